// Stand-in for the iOS banner ad (an ad service, not rebuilt here): showing or hiding prints a line.
using System;

namespace UnityEngine.iOS
{
    public class ADBannerView
    {
        public bool visible
        {
            set { Console.WriteLine(value ? "ad: banner shown" : "ad: banner hidden"); }
        }
    }
}
