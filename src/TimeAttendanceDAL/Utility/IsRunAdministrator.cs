/*
 * True when the current Windows token is in the Administrators role; under UAC, that holds only
 * for an elevated process.
 */
using System.Security.Principal;

namespace TimeAttendanceDAL.Utility
{
    public static class IsRunAdministrator
    {
        public static bool IsAdministrator() =>
            new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
    }
}
