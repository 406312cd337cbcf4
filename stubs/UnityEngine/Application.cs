// Stand-in for the engine's Application: scene loads go to the host; URLs and quitting print a line.
using System;

namespace UnityEngine
{
    public static class Application
    {
        public static void LoadLevel(string name)
        {
            EngineHost.pendingLoad = EngineHost.SceneIndex(name);
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            var operation = new AsyncOperation { scene = EngineHost.SceneIndex(name) };
            EngineHost.loads.Add(operation);
            return operation;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("open url: " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("quit");
            EngineHost.Quit();
        }
    }
}
