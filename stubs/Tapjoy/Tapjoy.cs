// Stand-in for the Tapjoy SDK (an ad service, not rebuilt here): a completed action prints a line.
using System;

namespace TapjoyUnity
{
    public static class Tapjoy
    {
        public static void ActionComplete(string actionId)
        {
            Console.WriteLine("tapjoy: action " + actionId + " complete");
        }
    }
}
