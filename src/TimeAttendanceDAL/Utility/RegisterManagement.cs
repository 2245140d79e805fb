using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace TimeAttendanceDAL.Utility
{
    /// <summary>
    /// Registers the COM files of the attendance devices' SDKs that lie in the program's folder.
    /// </summary>
    public static class RegisterManagement
    {
        public static void RegisterOCXs_EBio() => Register("*EBio*.ocx");

        public static void RegisterOCXs_Hysoon() => Register("*Hysoon*.ocx");

        public static void Register_zkemkeeper() => Register("zkemkeeper.dll");

        private static void Register(string pattern)
        {
            foreach (var file in Directory.GetFiles(Application.StartupPath, pattern))
            {
                using (var process = Process.Start("regsvr32", "/s \"" + file + "\""))
                {
                    process?.WaitForExit();
                }
            }
        }
    }
}
