using Xamarin.Forms;

namespace futbolingles.Admob
{
    public enum AdBannerSize
    {
        MediumRectangle,
        SmartBannerPortrait
    }

    // The ad itself is drawn by the platform's AdMob renderer.
    public class AdBanner : View
    {
        public static readonly BindableProperty SizeProperty =
            BindableProperty.Create(nameof(Size), typeof(AdBannerSize), typeof(AdBanner), AdBannerSize.SmartBannerPortrait);

        public AdBannerSize Size
        {
            get { return (AdBannerSize)GetValue(SizeProperty); }
            set { SetValue(SizeProperty, value); }
        }

        public AdBanner()
        {
            // App settles ShowAds before it builds the main page.
            IsVisible = App.ShowAds;
        }
    }
}
