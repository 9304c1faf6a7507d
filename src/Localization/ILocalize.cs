/*
 * Gives shared code the phone's current culture and a way to apply a culture.
 */
using System.Globalization;

namespace futbolingles.Localization
{
    public interface ILocalize
    {
        CultureInfo GetCurrentCultureInfo();

        void SetLocale(CultureInfo ci);
    }
}
