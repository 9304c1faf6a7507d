// Stand-in for the AdMob interstitial ad service: prints the ad it would show.
using System;
using futbolingles.Admob;

namespace futbolingles.Host
{
    public class Interstitial : IAdInterstitial
    {
        public bool ShowAd()
        {
            if (!App.ShowAds)
            {
                return false;
            }
            Console.WriteLine("interstitial " + App.InterstitialAndroidId);
            return true;
        }
    }
}
