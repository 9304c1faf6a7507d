using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using futbolingles.Admob;
using futbolingles.Host;
using futbolingles.Localization;
using futbolingles.Pages;
using Xamarin.Forms;
using Xunit;

// App's statics and Device are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace futbolingles.Tests
{
    public class AppTests
    {
        static MasterDetailPage Start()
        {
            Phone.SetUp();
            return (MasterDetailPage)new App().MainPage;
        }

        static CountryPage Country(MasterDetailPage main)
        {
            // The cast throws unless the detail's current page is a CountryPage.
            return (CountryPage)((NavigationPage)main.Detail).CurrentPage;
        }

        /// <summary>
        /// The cases expect ads for any reply except exactly "false", so "false" with a newline
        /// still shows them. With no reply, nothing listens on port 8080 and ads stay off.
        /// </summary>
        [Theory]
        [InlineData("false", false)]
        [InlineData("true", true)]
        [InlineData("false\n", true)]
        [InlineData(null, false)]
        public void SwitchServerReplyTurnsAdsOnOrOff(string reply, bool shown)
        {
            using (var server = new HttpListener())
            {
                if (reply != null)
                {
                    // Only served when a reply is given, so the null case finds no listener.
                    server.Prefixes.Add("http://localhost:8080/");
                    server.Start();
                    // Answers just the first request, with the raw reply as its body.
                    server.GetContextAsync().ContinueWith(request =>
                    {
                        var body = Encoding.UTF8.GetBytes(reply);
                        request.Result.Response.OutputStream.Write(body, 0, body.Length);
                        request.Result.Response.Close();
                    });
                }
                var main = Start();
                Assert.Equal(shown, App.ShowAds);
                // Four banners are expected on the country page, each visible exactly when ads are
                // on.
                Assert.Equal(4, Phone.Descendants(Country(main)).OfType<AdBanner>().Count(b => b.IsVisible == shown));
            }
        }

        [Fact]
        public void SavedLanguageComesBeforeThePhoneCulture()
        {
            // PropertiesFile reads this file, so Application.Properties holds language "es" before
            // App starts.
            File.WriteAllText("properties.json", "{\"language\":\"es\"}");
            try
            {
                var main = Start();
                Assert.Equal("es", AppResources.Culture.Name);
                Assert.Equal("País", Country(main).Title);
            }
            finally
            {
                // Deleted before the second Start, so that run has no saved language and falls
                // back to the installed UI culture that PhoneLocale reports.
                File.Delete("properties.json");
            }
            Start();
            Assert.Equal(CultureInfo.InstalledUICulture, AppResources.Culture);
        }

        [Fact]
        public void MenuEntryOpensANewCountryPage()
        {
            var main = Start();
            var first = Country(main);
            // Opened first, so the check below shows that the tap closes the menu.
            main.IsPresented = true;
            ((ListView)((ContentPage)main.Master).Content).NotifyRowTapped(0, null);
            Assert.NotSame(first, Country(main));
            Assert.False(main.IsPresented);
        }

        [Fact]
        public void EachTableLoadsInAWebViewOfItsSize()
        {
            var page = Country(Start());
            // There are eleven tables, GroupA to GroupI and then Scorers and Round, in that order,
            // so indexes 0 to 8 are the groups.
            var views = "ABCDEFGHI".Select(group => "Group" + group).Concat(new[] { "Scorers", "Round" })
                .Select(name => page.FindByName<WebViewWithLoader>(name)).ToList();
            var webViews = views.Select(view => view.Children.OfType<WebView>().Single()).ToList();
            var loaders = views.Select(view => view.Children.OfType<ActivityIndicator>().Single()).ToList();
            for (var group = 0; group < 9; group++)
            {
                // Index 0 must use stage=5821 and index 8 must use stage=5829; the trailing &
                // keeps the match from running into a longer number.
                Assert.Contains("stage=582" + (group + 1) + "&", ((UrlWebViewSource)webViews[group].Source).Url);
            }
            Assert.All(webViews, webView => Assert.Equal(320, webView.WidthRequest));
            // The nine group tables are 197 high, then Scorers is 340 and Round is 440.
            Assert.Equal(Enumerable.Repeat(197.0, 9).Concat(new[] { 340.0, 440.0 }), webViews.Select(webView => webView.HeightRequest));
            Assert.All(loaders, loader => Assert.True(loader.IsRunning && loader.IsVisible));

            // Raising Navigated on the first web view alone must stop only that table's loader and
            // leave the other ten running.
            webViews[0].SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, webViews[0].Source, "", WebNavigationResult.Success));
            Assert.False(loaders[0].IsRunning || loaders[0].IsVisible);
            Assert.All(loaders.Skip(1), loader => Assert.True(loader.IsRunning && loader.IsVisible));
        }

        /// <summary>
        /// Stands in for the ad service: each call logs the test's current appearance number and
        /// returns Shows.
        /// </summary>
        class RecordingInterstitial : IAdInterstitial
        {
            public bool Shows;
            public int Appearance;
            public List<int> Calls = new List<int>();

            public bool ShowAd()
            {
                Calls.Add(Appearance);
                return Shows;
            }
        }

        /// <summary>
        /// When ShowAd returns true, calls land on appearances 2 and 5, three apart. When it
        /// returns false, every appearance from 2 on asks again.
        /// </summary>
        [Theory]
        [InlineData(true, new[] { 2, 5 })]
        [InlineData(false, new[] { 2, 3, 4, 5, 6 })]
        public void InterstitialComesEveryFewVisits(bool shows, int[] calls)
        {
            Start();
            var interstitial = new RecordingInterstitial { Shows = shows };
            App.adInterstitial = interstitial;
            // Fixes the counter's start value so the appearance numbers in the cases line up.
            App.AdCounter = 1;
            for (interstitial.Appearance = 1; interstitial.Appearance <= 6; interstitial.Appearance++)
            {
                // Each new CountryPage stands for one visit, as a menu tap makes.
                new CountryPage().SendAppearing();
            }
            Assert.Equal(calls, interstitial.Calls);
        }
    }
}
