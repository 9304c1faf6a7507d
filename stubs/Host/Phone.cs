// Stand-in phone: plays the platform's part for the shared code (services, start, taps) and
// prints the screen as text, since this machine has no Android or iOS renderer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using futbolingles.Admob;
using futbolingles.Localization;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace futbolingles.Host
{
    public static class Phone
    {
        public static void SetUp()
        {
            Device.PlatformServices = new PlatformServices();
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(new SystemResources());
            DependencyService.RegisterSingleton<IDeserializer>(new PropertiesFile());
            DependencyService.RegisterSingleton<ILocalize>(new PhoneLocale());
            App.adInterstitial = new Interstitial();
        }

        public static IEnumerable<Element> Descendants(Element element)
        {
            foreach (var child in ((IElementController)element).LogicalChildren)
            {
                yield return child;
                foreach (var descendant in Descendants(child))
                {
                    yield return descendant;
                }
            }
        }

        public static void Main()
        {
            SetUp();
            var main = (MasterDetailPage)new App().MainPage;
            var menu = (ListView)((ContentPage)main.Master).Content;
            var entries = ((ITemplatedItemsView<Cell>)menu).TemplatedItems;
            main.Detail.SendAppearing();
            Print(main, entries);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (!int.TryParse(line, out var entry) || entry < 1 || entry > entries.Count)
                {
                    Console.WriteLine("no such entry");
                    continue;
                }
                var old = main.Detail;
                menu.NotifyRowTapped(entry - 1, null);
                old.SendDisappearing();
                main.Detail.SendAppearing();
                Print(main, entries);
            }
        }

        static void Print(MasterDetailPage main, IReadOnlyList<Cell> entries)
        {
            for (var i = 0; i < entries.Count; i++)
            {
                Console.WriteLine($"{i + 1} {((TextCell)entries[i]).Text}");
            }
            var page = ((NavigationPage)main.Detail).CurrentPage;
            Console.WriteLine($"== {page.Title}");
            foreach (var element in Descendants(page))
            {
                if (element is Label label)
                {
                    Console.WriteLine(label.Text);
                }
                else if (element is WebView web)
                {
                    var loading = ((Layout<View>)web.Parent).Children.OfType<ActivityIndicator>().Any(a => a.IsRunning);
                    Console.WriteLine($"web view {web.WidthRequest}x{web.HeightRequest}{(loading ? " loading" : "")} {((UrlWebViewSource)web.Source).Url}");
                }
                else if (element is AdBanner banner)
                {
                    Console.WriteLine($"ad banner {banner.Size} {(banner.IsVisible ? "shown" : "hidden")}");
                }
            }
        }

        class PlatformServices : IPlatformServices
        {
            /// <summary>
            /// Always reports Android, whatever machine runs it.
            /// </summary>
            public string RuntimePlatform => Device.Android;
            public bool IsInvokeRequired => false;
            /// <summary>
            /// Runs the action at once on the calling thread, unlike the Android platform, which
            /// posts it to the UI thread to run later.
            /// </summary>
            public void BeginInvokeOnMainThread(Action action) => action();
            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
            public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;
            /// <summary>
            /// Timers, named sizes and colors, streams, storage, opening links, quitting and native
            /// measuring all throw here, where the phone platform provides them.
            /// </summary>
            public Ticker CreateTicker() => throw new NotSupportedException();
            public string GetHash(string input) => throw new NotSupportedException();
            public string GetMD5Hash(string input) => throw new NotSupportedException();
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => throw new NotSupportedException();
            public Color GetNamedColor(string name) => throw new NotSupportedException();
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
            public void OpenUriAction(Uri uri) => throw new NotSupportedException();
            public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
            public void QuitApplication() => throw new NotSupportedException();
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();
        }

        class SystemResources : ISystemResourcesProvider
        {
            /// <summary>
            /// Gives an empty dictionary, with none of the platform's system styles.
            /// </summary>
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        // Application.Properties, read from properties.json in the working directory.
        class PropertiesFile : IDeserializer
        {
            public Task<IDictionary<string, object>> DeserializePropertiesAsync()
            {
                var properties = File.Exists("properties.json")
                    ? JsonSerializer.Deserialize<Dictionary<string, object>>(File.ReadAllText("properties.json"))
                    : new Dictionary<string, object>();
                return Task.FromResult<IDictionary<string, object>>(properties);
            }

            /// <summary>
            /// Saving throws, so Application.Properties cannot be written back as it can on a
            /// phone.
            /// </summary>
            public Task SerializePropertiesAsync(IDictionary<string, object> properties) => throw new NotSupportedException();
        }
    }
}
