using Microsoft.Win32;

namespace TimeAttendanceDAL.Utility
{
    public static class DetectNetFramwork
    {
        /// <summary>
        /// Whether .NET Framework 4.8 (release 528040) or later is installed.
        /// </summary>
        public static bool GetVersionFromRegistry()
        {
            using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full"))
            {
                return key?.GetValue("Release") is int release && release >= 528040;
            }
        }
    }
}
