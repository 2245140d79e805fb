/*
 * Gives this assembly's version number as text.
 */
namespace TimeAttendanceDAL.Utility
{
    public static class VersionManagment
    {
        public static string AssemblyVersion => typeof(VersionManagment).Assembly.GetName().Version.ToString();
    }
}
