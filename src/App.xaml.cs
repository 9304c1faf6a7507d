/*
 * Builds the app's start state in the constructor. On iOS and Android it takes the culture from a
 * saved "language" property, or else from the device, and applies it to the resources and the
 * platform locale. It then sets ShowAds to false when there is no internet, when the fetched text
 * is exactly "false", or when the fetch throws. Only after that is the main navigation page
 * created. The static members hold ad settings, ad unit IDs and screen sizes for other code to
 * read.
 */
using System;
using System.Globalization;
using System.Net.Http;
using futbolingles.Admob;
using futbolingles.Localization;
using futbolingles.MasterDetailNavigation;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace futbolingles
{
    public partial class App
    {
        public static IAdInterstitial adInterstitial;
         
        public App()
        {
            InitializeComponent();
            if (Device.RuntimePlatform == "iOS" || Device.RuntimePlatform == "Android")
            {

                CultureInfo ci;
                // A saved value takes priority over the device culture, and it must be a valid
                // culture name or the CultureInfo constructor throws.
                if (Application.Current.Properties.ContainsKey("language"))
                {
                    ci = new CultureInfo(Application.Current.Properties["language"].ToString());
                }
                else
                {
                    ci = DependencyService.Get<ILocalize>().GetCurrentCultureInfo();
                }

                AppResources.Culture = ci;
                DependencyService.Get<ILocalize>().SetLocale(ci);

            }


            // This stays empty on other platforms, so the fetch is skipped and ShowAds keeps its
            // default of true.
            string ShowAdsUrl = "";

            if (Device.RuntimePlatform == "iOS")
            {
                ShowAdsUrl = AppResources.iOSShowAdsUrl;
            }

            else if (Device.RuntimePlatform == "Android")
            {
                ShowAdsUrl = AppResources.AndroidShowAdsUrl;
            }

               
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                 ShowAds = false;
            } 
            else
           {
                   try
                   {
                       if (!ShowAdsUrl.Equals(""))
                       {

                           var client = new HttpClient();
                           // Result waits for the download synchronously, so the constructor
                           // blocks until the request finishes or fails; any failure lands in the
                           // catch below.
                           var response = client.GetStringAsync(ShowAdsUrl).Result;
                           // The comparison is exact and case-sensitive, so "False" or "false"
                           // with a trailing newline turns ads on.
                           if (response.Equals("false"))
                           {
                               ShowAds = false;
                           }
                           else
                           {
                               ShowAds = true;
                           }

                       }
                   }
                   catch (Exception)
                   {
                       ShowAds = false;
                   }  
            }
            MainPage = new MainNavPage();
        }
       
        public static int WebViewWidth = 320;
        public static int ScreenHeight { get; set; }
        public static int ScreenWidth { get; set; }
        public static int AdCounter = 1;
        public static int PagesLoadedTillShowAd = 2;
        public static bool ShowAds = true;

        public static string BannerAndroidId = "<admob-banner-android-id>";
        public static string BigBannerAndroidId = "<admob-big-banner-android-id>";
        public static string InterstitialAndroidId = "<admob-interstitial-android-id>";

        public static string BanneriOSId = "<admob-banner-ios-id>";
        public static string BigBanneriOSId = "<admob-big-banner-ios-id>";
        public static string InterstitialiOSId = "<admob-interstitial-ios-id>";

        protected override void OnStart()
        {
          
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }
    }
}
