using UnityEngine;

/// <summary>
/// On the root of a plucky: its runner and its art.
/// </summary>
public class RootPluckyController : MonoBehaviour
{
    public PluckyController controller;
    public GameObject PluckySource;

    public void SetDirection(PluckyDirection direction)
    {
        controller.Direction = direction;
    }
}
