/*
 * Resolves a XAML Text key to its string from AppResources, in the culture AppResources.Culture
 * holds when the page loads; an unknown key gives null.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace futbolingles.Localization
{
    [ContentProperty("Text")]
    public class TranslateExtension : IMarkupExtension
    {
        public string Text { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return AppResources.ResourceManager.GetString(Text, AppResources.Culture);
        }
    }
}
