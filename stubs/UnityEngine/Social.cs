// Stand-in for the engine's Social (sign-in and leaderboard service): there is no account here.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        public static LocalUser localUser = new LocalUser();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Console.WriteLine("leaderboard " + board + ": report " + score);
            callback(false);
        }

        public static void ShowLeaderboardUI()
        {
            Console.WriteLine("leaderboard shown");
        }
    }
}
