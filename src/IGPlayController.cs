using UnityEngine;

/// <summary>
/// The leaderboard, on the ADStore prefab.
/// </summary>
public class IGPlayController : MonoSingleton<IGPlayController>
{
    const string LeaderboardId = "BestScore";

    public void ShowLeaderBoard()
    {
        Social.ShowLeaderboardUI();
    }

    /// <summary>
    /// Reports the saved best score.
    /// </summary>
    public void Score()
    {
        Social.ReportScore(PlayerPrefs.GetInt("BestScore"), LeaderboardId, (bool success) => {
            if (!success)
            {
                Debug.Log("Score not reported");
            }
        });
    }
}
