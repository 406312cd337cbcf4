/*
 * Plays one-player and two-player rounds through frames, taps and held touches, and checks
 * scoring, enemy spawning, restarts and the return to the menu. UntilDeath runs frames until a
 * controller reports death, optionally with fingers held still at given points. The tests that
 * hold at Bottom then send an Ended touch there, to check that lifting a finger held through a
 * death does not start a new round. A restart replaces the player object, so the tests compare
 * _plController references or read the transforms again after each restart.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests : WorldTest
{
    /// <summary>
    /// Screen point where a finger is kept down through a death and then lifted.
    /// </summary>
    static readonly Vector2 Bottom = new Vector2(360f, 320f);

    [Fact]
    public void OnePlayerRoundScoresLoopsUntilItMeetsAnEnemy()
    {
        ToScene("Single", "Game");
        GameController controller = Find<GameController>("Controller");
        Transform player = controller._plController.transform;
        // Twenty frames let the scene settle before the tap starts the round. After the tap the
        // label reads SCORE and the score starts at zero.
        Run("wait 20", "tap");
        Assert.Equal("SCORE", TextOf("Notify"));
        Assert.Equal("0", TextOf("Score"));

        float start = player.eulerAngles.z;
        Run("wait 5");
        // The turn over five untouched frames is the baseline. Four held frames must turn the
        // player further than that.
        float free = start - player.eulerAngles.z;
        start = player.eulerAngles.z;
        Run("hold 4");
        Assert.True(start - player.eulerAngles.z > free);

        UntilDeath(controller);
        int loops = PlayerPrefs.GetInt("TotalLoops");
        Assert.True(loops >= 4);
        // On a first game the total loops equal the new best score, one flag sound plays per loop,
        // and the best label reads NEW BEST.
        Assert.Equal(loops, PlayerPrefs.GetInt("BestScore"));
        Assert.Equal(loops, Count("sound: flag plays"));
        Assert.Equal("NEW BEST", TextOf("BestLabel"));
        Assert.Equal(loops.ToString(), TextOf("Best"));
        Assert.Equal(1, Count("tapjoy: action"));
        // The leaderboard gets more reports than there are loops.
        Assert.True(Count("leaderboard BestScore: report") > loops);
    }

    [Fact]
    public void EnemiesComeAtTheirMilestones()
    {
        ToScene("Single", "Game");
        GameController controller = Find<GameController>("Controller");
        var counts = new int[20];
        // LoopFinish is called directly to finish loops 1 to 19 without playing them, and
        // counts[0] stays unused.
        for (int loop = 1; loop <= 19; loop++)
        {
            controller.LoopFinish();
            counts[loop] = controller.mainController.GetEvilList().Count;
        }
        // The list holds one enemy at loop 3, two from loop 4 through 9, three from loop 10
        // through 18, and four at loop 19.
        Assert.Equal(new[] { 1, 2, 2, 3, 3, 4 }, new[] { counts[3], counts[4], counts[9], counts[10], counts[18], counts[19] });
    }

    [Fact]
    public void NextRoundsStartFreshAndCanEachBeLost()
    {
        ToScene("Single", "Game");
        GameController controller = Find<GameController>("Controller");
        Run("tap");
        UntilDeath(controller);

        Run("tap");
        Assert.False(controller.IsDie());
        Assert.Equal("Tap to Start", TextOf("Score"));
        Assert.Equal(2, PlayerPrefs.GetInt("GameCount"));
        // A restart cuts the enemies back to one and counts a second game. The enemy circle holds
        // its one child after a further frame.
        Assert.Single(controller.mainController.GetEvilList());
        Run("wait 1");
        Assert.Equal(1, controller.mainController.EvilCircle.transform.childCount);
        Run("tap");
        UntilDeath(controller);

        // The space key restarts a round just as a tap does.
        Run("key space");
        Assert.False(controller.IsDie());
        Run("tap");
        UntilDeath(controller, Bottom);
        PluckyController dead = controller._plController;
        // Lifting the finger held through the death must not start a new round, so the dead player
        // object is still in place.
        EngineHost.Frame(new[] { new Touch { phase = TouchPhase.Ended, position = Bottom } });
        Assert.Same(dead, controller._plController);

        // A scene without the Notify label.
        Find<UIGameController>("UI").Notify = null;
        Run("tap");
        // The restart must still work when the label is missing.
        Assert.NotSame(dead, controller._plController);
    }

    [Fact]
    public void BackReturnsToTheMenuFromEitherGame()
    {
        ToScene("Single", "Game");
        int banners = Count("ad: banner shown");
        Run("click Back", "wait 1");
        Assert.Equal("Main", EngineHost.Scene);
        Assert.True(Find<AudioSource>("music").isPlaying);
        // Returning to the menu resumes the music and shows the banner again.
        Assert.True(Count("ad: banner shown") > banners);

        ToScene("VS", "Multi");
        Run("click Back", "wait 1");
        Assert.Equal("Main", EngineHost.Scene);
    }

    [Fact]
    public void TwoPlayerRoundHasALoserAndAWinnerThenTwoTapsRestartBoth()
    {
        ToScene("VS", "Multi");
        GameController first = Find<GameController>("FirstController");
        GameController second = Find<GameController>("SecondController");
        Run("wait 20", "tap", "wait 1");
        // A plain tap starts only the first player. The second keeps its 180-degree start angle
        // until a tap at the top.
        Assert.Equal(180f, second._plController.transform.eulerAngles.z);
        Assert.NotEqual(0f, first._plController.transform.eulerAngles.z);
        Run("tap top", "wait 1");
        Assert.NotEqual(180f, second._plController.transform.eulerAngles.z);

        UntilDeath(first);
        Assert.True(second.IsDie());
        // The texts are sorted so the check passes whichever player got which text. Once the first
        // player dies, the second is dead as well.
        Assert.Equal(new[] { "YOU LOSE", "YOU WIN" }, new[] { TextOf("FirstNotify"), TextOf("SecondNotify") }.OrderBy(t => t));

        // The first tap after the round restarts it. The players are replaced, so their transforms
        // are read again before the next tap starts both.
        Run("tap", "wait 30");
        Assert.Equal("Tap to Start", TextOf("FirstScore"));
        Transform newFirst = first._plController.transform;
        Transform newSecond = second._plController.transform;
        Run("tap", "wait 1");
        Assert.NotEqual(0f, newFirst.eulerAngles.z);
        Assert.NotEqual(180f, newSecond.eulerAngles.z);
    }

    [Fact]
    public void TouchHeldAtATwoPlayerDeathDoesNotRestartTheRound()
    {
        ToScene("VS", "Multi");
        GameController first = Find<GameController>("FirstController");
        Run("wait 20", "tap", "tap top");
        // Both players are started, then frames run with a finger held at Bottom until the first
        // player dies.
        UntilDeath(first, Bottom);
        PluckyController dead = first._plController;

        EngineHost.Frame(new[] { new Touch { phase = TouchPhase.Ended, position = Bottom } });
        Assert.Same(dead, first._plController);
        Run("tap");
        Assert.NotSame(dead, first._plController);
    }
}
