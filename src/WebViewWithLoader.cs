/*
 * Shows a web view with a running spinner in the same grid cell. The first Navigated event stops
 * and hides the spinner for good, and SetWebView sets the page's address and size.
 */
using Xamarin.Forms;

namespace futbolingles
{
    public class WebViewWithLoader : Grid
    {
        readonly WebView webView = new WebView();
        readonly ActivityIndicator loader = new ActivityIndicator { IsRunning = true };

        public WebViewWithLoader()
        {
            webView.Navigated += (sender, e) =>
            {
                loader.IsRunning = false;
                loader.IsVisible = false;
            };
            Children.Add(webView);
            // Added after the web view, so it is drawn over it in the same cell.
            Children.Add(loader);
        }

        public void SetWebView(string url, int width, int height)
        {
            webView.Source = url;
            webView.WidthRequest = width;
            webView.HeightRequest = height;
        }
    }
}
