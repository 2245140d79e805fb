using System.Globalization;
using System.Threading;

namespace TimeAttendanceDAL.Utility.Settings
{
    public static class Language
    {
        /// <summary>
        /// Sets the culture of the program's threads, and so the language GetTranslate uses.
        /// </summary>
        public static void ChangeLanguage(string name)
        {
            var culture = CultureInfo.GetCultureInfo(name);
            CultureInfo.DefaultThreadCurrentUICulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
        }
    }
}
