// Stand-in for the phone's locale: the machine's own culture (from LANG) is the phone's.
using System.Globalization;
using futbolingles.Localization;

namespace futbolingles.Host
{
    public class PhoneLocale : ILocalize
    {
        public CultureInfo GetCurrentCultureInfo()
        {
            return CultureInfo.InstalledUICulture;
        }

        public void SetLocale(CultureInfo ci)
        {
            CultureInfo.CurrentCulture = ci;
            CultureInfo.CurrentUICulture = ci;
        }
    }
}
