/*
 * Wraps MessageBox.Show for right-to-left display: every call adds RightAlign and RtlReading.
 */
using System.Windows.Forms;

namespace TimeAttendanceDAL.Utility.FarsiMessageBox
{
    /// <summary>
    /// A message box that reads right to left.
    /// </summary>
    public static class FMessageBox
    {
        /// <summary>
        /// Each member holds the matching WinForms value, so the casts in Show map one to one.
        /// </summary>
        public enum FMessageBoxButtons { OK = MessageBoxButtons.OK, YesNo = MessageBoxButtons.YesNo }

        public enum FMessageBoxIcon { None = MessageBoxIcon.None, Error = MessageBoxIcon.Error }

        public enum FMessageBoxDefaultButton { Button1 = MessageBoxDefaultButton.Button1 }

        /// <summary>
        /// Short form with an empty caption, an OK button, no icon and the first button as default.
        /// </summary>
        public static DialogResult Show(string text) =>
            Show(text, "", FMessageBoxButtons.OK, FMessageBoxIcon.None, FMessageBoxDefaultButton.Button1);

        public static DialogResult Show(string text, string caption, FMessageBoxButtons buttons, FMessageBoxIcon icon, FMessageBoxDefaultButton defaultButton) =>
            MessageBox.Show(text, caption, (MessageBoxButtons)buttons, (MessageBoxIcon)icon, (MessageBoxDefaultButton)defaultButton,
                MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
    }
}
