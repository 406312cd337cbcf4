// Stand-in for the iOS full-screen ad (an ad service, not rebuilt here): showing prints a line.
using System;

namespace UnityEngine.iOS
{
    public class ADInterstitialAd
    {
        public void Show()
        {
            Console.WriteLine("ad: interstitial shown");
        }
    }
}
