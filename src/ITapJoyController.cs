using UnityEngine;
using TapjoyUnity;

/// <summary>
/// Tapjoy actions, on the ADStore prefab.
/// </summary>
public class ITapJoyController : MonoSingleton<ITapJoyController>
{
    const string HighScoreAction = "HIGH_SCORE";

    /// <summary>
    /// Reports the high-score action when the score beats the saved best.
    /// </summary>
    public void CompleteHighScoreAction(int score)
    {
        if (score > PlayerPrefs.GetInt("BestScore"))
        {
            Tapjoy.ActionComplete(HighScoreAction);
        }
    }
}
