/*
 * Shows a right-to-left error box with an OK button, a Persian caption and the message translated
 * through GetTranslate.
 */
using PacketParser;
using TimeAttendanceDAL.Utility.FarsiMessageBox;

namespace TimeAttendanceDAL.Utility
{
    public static class Utility
    {
        public static void MessageBoxShowError(string message, string contextGuid) =>
            FMessageBox.Show(Utilities.GetTranslate(message), "خطا", FMessageBox.FMessageBoxButtons.OK,
                FMessageBox.FMessageBoxIcon.Error, FMessageBox.FMessageBoxDefaultButton.Button1);
    }
}
