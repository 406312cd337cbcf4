/*
 * Drives the main menu with console-style commands and checks what follows: scene changes, saved
 * PlayerPrefs counters, audio volumes, and the ad, store and leaderboard lines the program prints.
 * Every test starts from cleared prefs and a fresh run in Main, so the Interstitial counts include
 * the ad shown at startup. NewRun restarts the program but keeps the prefs, which is how the tests
 * check remembered settings and preset ad counters.
 */
using System.Collections.Generic;
using System.Linq;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class MenuTests : WorldTest
{
    [Fact]
    public void SinglePlayFadesTheMenuThenLoadsGame()
    {
        UIMainController ui = Find<UIMainController>("UI");
        Run("click Single", "wait 5");
        Assert.True(Find<AudioSource>("music").volume < 1f);
        Assert.Equal(1, Count("ad: banner hidden"));
        Assert.Equal(1, PlayerPrefs.GetInt("GameCount"));
        Assert.False(ui.Loader.gameObject.activeSelf);

        // Samples the loader's vertical fill once per frame until the scene leaves Main. The cap
        // of 100 samples ends the loop if the scene never changes, so the final assert fails
        // instead of hanging.
        var fills = new List<float>();
        while (EngineHost.Scene == "Main" && fills.Count < 100)
        {
            fills.Add(ui.Loader.LoaderFillImage.transform.localScale.y);
            Run("wait 1");
        }
        // A sample strictly between 0 and 1 shows the bar grows gradually, and the last sample
        // must be full before Game loads.
        Assert.Contains(fills, y => y > 0f && y < 1f);
        Assert.Equal(1f, fills.Last());
        Assert.Equal("Game", EngineHost.Scene);
    }

    [Fact]
    public void VSPlayLoadsMultiWithoutCountingAGame()
    {
        ToScene("VS", "Multi");
        Assert.Equal(0, PlayerPrefs.GetInt("GameCount"));
    }

    [Fact]
    public void SettingsShowTheStatsAndHideAfterTheirAnimation()
    {
        Run("click Setting", "wait 10");
        Assert.Equal("0", TextOf("Average"));
        GameObject panel = Find<UISettingController>("Settings").gameObject;
        Run("click SettingsBack");
        // The back click starts a hide animation, so the panel stays active until the following
        // ten frames have run.
        Assert.True(panel.activeSelf);
        Run("wait 10");
        Assert.False(panel.activeSelf);

        PlayerPrefs.SetInt("GameCount", 4);
        PlayerPrefs.SetInt("TotalLoops", 25);
        PlayerPrefs.SetInt("BestScore", 9);
        Run("click Setting", "wait 10");
        // Average is TotalLoops over GameCount: 25 over 4 is 6.25, which is shown as "6". Best
        // shows BestScore as saved.
        Assert.Equal(new[] { "4", "25", "6", "9" }, new[] { TextOf("Games"), TextOf("TotalLoops"), TextOf("Average"), TextOf("Best") });
        // Startup, then every other opening.
        Assert.Equal(2, Count(Interstitial));
    }

    [Fact]
    public void TogglesMuteTheSourcesAndAreRememberedByTheNextStart()
    {
        AudioSource music = Find<AudioSource>("music");
        Run("click Setting", "wait 10", "click MusicToggle");
        Assert.Equal(0f, music.volume);
        Run("click MusicToggle");
        Assert.Equal(1f, music.volume);
        Run("click MusicToggle", "click SoundToggle");

        // NewRun keeps PlayerPrefs, so both muted states must come back from the saved settings.
        // The music stays stopped, and the game scene's flag source starts at zero volume.
        NewRun();
        Assert.True(AudioManager.Instance.IsMute());
        Assert.False(Find<AudioSource>("music").isPlaying);
        Run("click Setting", "wait 10", "click MusicToggle");
        Assert.True(Find<AudioSource>("music").isPlaying);
        ToScene("Single", "Game");
        Assert.Equal(0f, Find<AudioSource>("flag").volume);
    }

    [Fact]
    public void LeaderboardShowsWithAnInterstitialEveryOtherOpen()
    {
        Run("click LeaderBoard", "click LeaderBoard", "click LeaderBoard");
        Assert.Equal(3, Count("leaderboard shown"));
        // Three opens give two interstitials besides the startup one, so the first and third opens
        // show an ad.
        Assert.Equal(1 + 2, Count(Interstitial));
    }

    [Fact]
    public void HeartOpensTheStorePage()
    {
        Run("click Heart");
        Assert.Equal(1, Count("open url: https://"));
    }

    [Fact]
    public void AdRemovalIsCancelledUnpaidAndStopsAdsOncePaid()
    {
        bool cancelled = false;
        IAPController.OnCancelPurchase += item => cancelled = true;
        Run("click NoAds");
        Assert.True(cancelled);
        // A cancelled purchase leaves NOADS at 0, and only the approved purchase below sets it.
        Assert.Equal(0, PlayerPrefs.GetInt("NOADS"));

        StoreInventory.ApproveNextPurchase();
        Run("click NoAds");
        Assert.Equal(1, PlayerPrefs.GetInt("NOADS"));
        // Paying hides the banner, and the next leaderboard open adds no interstitial, so the
        // single one counted is the startup ad.
        Assert.Equal(1, Count("ad: banner hidden"));
        Run("click LeaderBoard");
        Assert.Equal(1, Count(Interstitial));
    }

    [Fact]
    public void RestoreAsksTheStore()
    {
        Run("click Setting", "wait 10", "click Restore");
        Assert.Equal(1, Count("store: nothing to restore"));
    }

    [Fact]
    public void InterstitialsFollowTheirSchedule()
    {
        // Both counters are saved before NewRun so the new start reads them. With these values,
        // the third round's tap and the following Back each add exactly one interstitial.
        PlayerPrefs.SetInt("LC", 2);
        PlayerPrefs.SetInt("Back", 4);
        NewRun();
        ToScene("Single", "Game");
        GameController controller = Find<GameController>("Controller");
        Run("tap");
        UntilDeath(controller);
        Run("tap", "tap");
        UntilDeath(controller);
        // One startup ad a run; the game's on every third round, the home one on every fourth return.
        Assert.Equal(2, Count(Interstitial));
        Run("tap");
        Assert.Equal(3, Count(Interstitial));
        Run("click Back", "wait 1");
        Assert.Equal(4, Count(Interstitial));
    }

    [Fact]
    public void EscapeQuits()
    {
        Run("key escape");
        Assert.True(EngineHost.Quitting);
    }
}
