/*
 * A fixed, centered dialog that shows the shield icon beside a Persian text, telling the user to
 * start the program with Run as administrator.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TimeAttendanceDAL.Utility
{
    /// <summary>
    /// Shows how to start the program as administrator.
    /// </summary>
    public class FrmShowPicture : Form
    {
        public FrmShowPicture()
        {
            var picture = new PictureBox { Dock = DockStyle.Left, Width = 48, Image = SystemIcons.Shield.ToBitmap(), SizeMode = PictureBoxSizeMode.CenterImage };
            var label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = "لطفا برنامه را با کلیک راست و انتخاب Run as administrator اجرا نمائید" };
            // The Fill label is added before the picture because docking lays out the last-added
            // control first. The picture therefore takes its 48-pixel strip and the label fills
            // the rest.
            Controls.Add(label);
            Controls.Add(picture);
            ClientSize = new Size(360, 80);
            Font = new Font("Tahoma", 8.25F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            RightToLeft = RightToLeft.Yes;
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
