namespace futbolingles.Admob
{
    public interface IAdInterstitial
    {
        // True when an interstitial was shown.
        bool ShowAd();
    }
}
