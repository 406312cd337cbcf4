using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: a console host doing the engine's part. It starts Main, then runs frames for the
/// commands read from standard input and prints the texts that changed.
/// </summary>
public static class Program
{
    const string Help = "commands: tap [top], hold N [top], wait N, key space|escape, click NAME";

    static readonly Dictionary<Text, string> _shown = new Dictionary<Text, string>();
    static string _scene;

    public static void Main()
    {
        Scenes.Setup();
        EngineHost.Start(0);
        Console.WriteLine(Help);
        Run("wait 1");
        string line;
        while (!EngineHost.Quitting && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    public static void Run(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        bool top = words.Last() == "top";
        switch (words[0])
        {
            case "tap":
                Touch(1, top);
                break;
            case "hold":
                Touch(int.Parse(words[1]), top);
                break;
            case "wait":
                for (int i = 0; i < int.Parse(words[1]); i++)
                    EngineHost.Frame();
                break;
            case "key":
                EngineHost.Frame(null, words[1] == "space" ? KeyCode.Space : KeyCode.Escape);
                break;
            case "click":
                Click(words[1]);
                EngineHost.Frame();
                break;
            default:
                Console.WriteLine(Help);
                break;
        }
        PrintChanges();
    }

    // A touch held for some frames, then released; on the upper half of the screen with top.
    static void Touch(int frames, bool top)
    {
        var position = new Vector2(Screen.width / 2f, Screen.height * (top ? 0.75f : 0.25f));
        for (int i = 0; i < frames; i++)
            EngineHost.Frame(new[] { new Touch { phase = i == 0 ? TouchPhase.Began : TouchPhase.Stationary, position = position } });
        EngineHost.Frame(new[] { new Touch { phase = TouchPhase.Ended, position = position } });
    }

    static void Click(string name)
    {
        Button button = EngineHost.All<Button>().FirstOrDefault(b => b.gameObject.name == name);
        Toggle toggle = EngineHost.All<Toggle>().FirstOrDefault(t => t.gameObject.name == name);
        if (button != null)
            button.onClick.Invoke();
        else if (toggle != null)
            toggle.isOn = !toggle.isOn;
        else
            Console.WriteLine("nothing to click named " + name);
    }

    static void PrintChanges()
    {
        if (_scene != EngineHost.Scene)
        {
            _scene = EngineHost.Scene;
            Console.WriteLine("scene " + _scene + ", buttons: " + string.Join(" ", EngineHost.All<Button>().Select(b => b.gameObject.name)));
        }
        foreach (Text text in EngineHost.All<Text>())
        {
            string shown;
            if (!_shown.TryGetValue(text, out shown) || shown != text.text)
                Console.WriteLine(text.gameObject.name + ": " + text.text);
            _shown[text] = text.text;
        }
    }
}
