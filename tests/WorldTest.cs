using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean world: nothing saved, a new run of the example's scenes from Main,
/// and the console captured.
/// </summary>
public abstract class WorldTest
{
    protected const string Interstitial = "ad: interstitial shown";

    readonly StringWriter _output = new StringWriter();

    protected WorldTest()
    {
        Console.SetOut(_output);
        PlayerPrefs.DeleteAll();
        NewRun();
    }

    // A new start of the program: the game's static state as at launch.
    protected void NewRun()
    {
        SetStatic(typeof(UIMainController), "_firstStart", true);
        SetStatic(typeof(UIMainController), "_backCount", 0);
        SetStatic(typeof(UIMainController), "_leaderBoardCount", 0);
        SetStatic(typeof(IAPController), "OnPurchase", null);
        SetStatic(typeof(IAPController), "OnCancelPurchase", null);
        StoreEvents.OnMarketPurchase = delegate { };
        StoreEvents.OnMarketPurchaseCancelled = delegate { };
        EngineHost.Reset();
        Scenes.Setup();
        EngineHost.Start(0);
        Run("wait 1");
    }

    static void SetStatic(Type type, string field, object value)
    {
        type.GetField(field, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
            Program.Run(command);
    }

    // How many lines the program printed that start so.
    protected int Count(string start)
    {
        return _output.ToString().Split('\n').Count(l => l.StartsWith(start));
    }

    protected static T Find<T>(string name) where T : Component
    {
        return EngineHost.All<T>().First(c => c.gameObject.name == name);
    }

    protected static string TextOf(string name)
    {
        return Find<Text>(name).text;
    }

    protected static void ToScene(string button, string scene)
    {
        Run("click " + button, "wait 40");
        Assert.Equal(scene, EngineHost.Scene);
    }

    // Frames until the player dies, with a finger held at each given place.
    protected static void UntilDeath(GameController controller, params Vector2[] held)
    {
        for (int i = 0; i < 3000 && !controller.IsDie(); i++)
            EngineHost.Frame(held.Select(place => new Touch { phase = TouchPhase.Stationary, position = place }).ToArray());
        Assert.True(controller.IsDie());
    }
}
