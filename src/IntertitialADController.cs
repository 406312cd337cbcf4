using UnityEngine;
using UnityEngine.iOS;

/// <summary>
/// Full-screen ads at the game's moments, on the ADStore prefab; none once ads are bought off.
/// </summary>
public class IntertitialADController : MonoSingleton<IntertitialADController>
{
    bool _hidden;

    public void ShowStartup()
    {
        Show();
    }

    public void ShowHome()
    {
        Show();
    }

    public void ShowGame()
    {
        Show();
    }

    public void ShowLeaderboard()
    {
        Show();
    }

    public void ShowSetting()
    {
        Show();
    }

    public void Hide()
    {
        _hidden = true;
    }

    void Show()
    {
        if (_hidden || PlayerPrefs.GetInt("NOADS") == 1)
            return;

        new ADInterstitialAd().Show();
    }
}
