/*
 * Offers public ZoomOut and ZoomIn methods, neither of which does anything when called.
 */
using UnityEngine;

public class HomeController : MonoBehaviour {

    public void ZoomOut()
    {

    }

    public void ZoomIn()
    {

    }
}
