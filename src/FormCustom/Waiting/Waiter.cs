/*
 * Shows a small topmost, centred window with the message followed by " ..." as soon as it is
 * constructed. It stays open until Dispose, so it suits a using block around lengthy work.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FormCustom.Waiting
{
    /// <summary>
    /// A small "please wait" window, shown until disposed.
    /// </summary>
    public class Waiter : IDisposable
    {
        private readonly Form _form;

        public Waiter(string message)
        {
            _form = new Form
            {
                ClientSize = new Size(240, 50),
                ControlBox = false,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                RightToLeft = RightToLeft.Yes,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.CenterScreen,
                TopMost = true,
            };
            _form.Controls.Add(new Label { Dock = DockStyle.Fill, Font = new Font("Tahoma", 8.25F), Text = message + " ...", TextAlign = ContentAlignment.MiddleCenter });
            _form.Show();
            // Forces an immediate paint so the text appears before the caller carries on working
            // on the same thread.
            _form.Refresh();
        }

        public void Dispose() => _form.Dispose();
    }
}
