using System.Configuration;

namespace NPResourceManagement.TextResourceManagement
{
    /// <summary>
    /// The support contact that the program shows, from App.config.
    /// </summary>
    public static class TextResource
    {
        public static string CompanyName => ConfigurationManager.AppSettings["CompanyName"];

        public static string Tel => ConfigurationManager.AppSettings["Tel"];

        public static string Url1 => ConfigurationManager.AppSettings["Url1"];
    }
}
