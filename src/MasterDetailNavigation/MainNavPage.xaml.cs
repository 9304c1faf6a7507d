using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace futbolingles.MasterDetailNavigation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainNavPage : MasterDetailPage
    {
        public MainNavPage()
        {
            InitializeComponent();
        }

        void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            // A new page at each tap, so each visit is an appearance of its own.
            var page = (Page)Activator.CreateInstance((Type)((MenuItem)e.Item).CommandParameter);
            Detail = new NavigationPage(page);
            IsPresented = false;
        }
    }
}
