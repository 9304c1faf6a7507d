using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace futbolingles.Pages
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CountryPage : ContentPage
    {
        public CountryPage()
        {
            // InitializeComponent must run first, because it creates the XAML-named views (GroupA
            // to GroupI, Scorers, Round) that the calls below use.
            InitializeComponent();

// One table URL serves all nine groups; the height passed to each SetWebView call (197) matches
// the URL's own height parameter.
string groupTableUrl ="https://www.fctables.com/worldcupqualificationeu/iframe/?type=table&lang_id=4&country=689&stage=5821&timezone=Europe/London&time=24&po=1&ma=1&wi=0&dr=0&los=0&gf=1&ga=1&gd=1&pts=1&ng=0&form=0&width=320&height=197&font=Verdana&fs=12&lh=22&bg=f4999e&fc=333333&logo=0&tlink=0&ths=1&thb=1&thba=8e191f&thc=FFFFFF&bc=000000&hob=FFFFFF&hobc=ebe7e7&lc=333333&sh=1&hfb=1&hbc=8e191f&hfc=FFFFFF";

 GroupA.SetWebView(groupTableUrl, App.WebViewWidth, 197);
 // Replace swaps every "5821" in the string, and it occurs only in the stage parameter, so each
 // group gets stages 5822 to 5829 in turn.
 GroupB.SetWebView(groupTableUrl.Replace("5821","5822"), App.WebViewWidth, 197);
 GroupC.SetWebView(groupTableUrl.Replace("5821","5823"), App.WebViewWidth, 197);
 GroupD.SetWebView(groupTableUrl.Replace("5821","5824"), App.WebViewWidth, 197);
 GroupE.SetWebView(groupTableUrl.Replace("5821","5825"), App.WebViewWidth, 197);
 GroupF.SetWebView(groupTableUrl.Replace("5821","5826"), App.WebViewWidth, 197);
 GroupG.SetWebView(groupTableUrl.Replace("5821","5827"), App.WebViewWidth, 197);
 GroupH.SetWebView(groupTableUrl.Replace("5821","5828"), App.WebViewWidth, 197);
 GroupI.SetWebView(groupTableUrl.Replace("5821","5829"), App.WebViewWidth, 197);

 // The scorers and scores views pass heights (340, 440) that match the height parameters in their
 // URLs.
 Scorers.SetWebView("https://www.fctables.com/worldcupqualificationeu/iframe/?type=top-scorers&lang_id=2&country=689&stage=5821&team=&timezone=Europe/London&time=24&limit=10&ppo=1&pte=1&pgo=1&pma=1&pas=1&ppe=0&width=320&height=340&font=Verdana&fs=12&lh=22&bg=f4999e&fc=333333&logo=0&tlink=0&ths=1&thb=1&thba=8e191f&thc=FFFFFF&bc=000000&hob=FFFFFF&hobc=ebe7e7&lc=333333&sh=1&hfb=1&hbc=8e191f&hfc=FFFFFF", App.WebViewWidth, 340);
 Round.SetWebView("https://www.fctables.com/worldcupqualificationeu/iframe/?type=league-scores&lang_id=2&country=689&stage=5821&team=&timezone=Europe/London&time=24&width=320&height=440&font=Verdana&fs=12&lh=22&bg=f4999e&fc=333333&logo=0&tlink=0&scoreb=8e191f&scorefc=FFFFFF&sgdcoreb=8e191f&sgdcorefc=FFFFFF&sh=1&hfb=1&hbc=8e191f&hfc=FFFFFF", App.WebViewWidth, 440);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // With a threshold of 3, appearances at counter 0, 1 and 2 only increment, and the
            // fourth appearance tries the ad.
            if (App.AdCounter < App.PagesLoadedTillShowAd)
            {
                App.AdCounter++;
                return;
            }

            // The counter resets only when ShowAd returns true, so a failed show is retried on the
            // next appearance.
            if (App.adInterstitial.ShowAd())
            {
                App.AdCounter = 0;
            }
        }
    }
}
