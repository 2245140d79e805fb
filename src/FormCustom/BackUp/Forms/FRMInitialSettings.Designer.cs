namespace FormCustom.BackUp.Forms
{
    partial class FRMInitialSettings
    {
        private System.ComponentModel.Container components;

        internal DevComponents.DotNetBar.PanelEx PanelEx1;
        internal DevComponents.DotNetBar.LabelX LabelX1;
        internal System.Windows.Forms.TextBox TxtServer;
        internal DevComponents.DotNetBar.LabelX LabelX2;
        internal System.Windows.Forms.TextBox TxtDatabase;
        internal DevComponents.DotNetBar.LabelX LabelX3;
        internal System.Windows.Forms.TextBox TxtUser;
        internal DevComponents.DotNetBar.LabelX LabelX4;
        internal System.Windows.Forms.TextBox TxtPassword;
        private DevComponents.DotNetBar.ButtonX BTNOK;
        private DevComponents.DotNetBar.ButtonX BTNCancel;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.PanelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.LabelX1 = new DevComponents.DotNetBar.LabelX();
            this.TxtServer = new System.Windows.Forms.TextBox();
            this.LabelX2 = new DevComponents.DotNetBar.LabelX();
            this.TxtDatabase = new System.Windows.Forms.TextBox();
            this.LabelX3 = new DevComponents.DotNetBar.LabelX();
            this.TxtUser = new System.Windows.Forms.TextBox();
            this.LabelX4 = new DevComponents.DotNetBar.LabelX();
            this.TxtPassword = new System.Windows.Forms.TextBox();
            this.BTNOK = new DevComponents.DotNetBar.ButtonX();
            this.BTNOK.Click += new System.EventHandler(this.BTNOK_Click);
            this.BTNCancel = new DevComponents.DotNetBar.ButtonX();
            this.PanelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelEx1
            // 
            this.PanelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.PanelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.PanelEx1.Controls.Add(this.LabelX1);
            this.PanelEx1.Controls.Add(this.TxtServer);
            this.PanelEx1.Controls.Add(this.LabelX2);
            this.PanelEx1.Controls.Add(this.TxtDatabase);
            this.PanelEx1.Controls.Add(this.LabelX3);
            this.PanelEx1.Controls.Add(this.TxtUser);
            this.PanelEx1.Controls.Add(this.LabelX4);
            this.PanelEx1.Controls.Add(this.TxtPassword);
            this.PanelEx1.Controls.Add(this.BTNOK);
            this.PanelEx1.Controls.Add(this.BTNCancel);
            this.PanelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelEx1.Name = "PanelEx1";
            this.PanelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            // 
            // LabelX1
            // 
            this.LabelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelX1.Location = new System.Drawing.Point(240, 12);
            this.LabelX1.Name = "LabelX1";
            this.LabelX1.Size = new System.Drawing.Size(90, 20);
            this.LabelX1.Text = "سرور :";
            this.LabelX1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // TxtServer
            // 
            this.TxtServer.Location = new System.Drawing.Point(12, 12);
            this.TxtServer.Name = "TxtServer";
            this.TxtServer.Size = new System.Drawing.Size(225, 20);
            this.TxtServer.TabIndex = 0;
            // 
            // LabelX2
            // 
            this.LabelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelX2.Location = new System.Drawing.Point(240, 40);
            this.LabelX2.Name = "LabelX2";
            this.LabelX2.Size = new System.Drawing.Size(90, 20);
            this.LabelX2.Text = "بانک اطلاعاتی :";
            this.LabelX2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // TxtDatabase
            // 
            this.TxtDatabase.Location = new System.Drawing.Point(12, 40);
            this.TxtDatabase.Name = "TxtDatabase";
            this.TxtDatabase.Size = new System.Drawing.Size(225, 20);
            this.TxtDatabase.TabIndex = 1;
            // 
            // LabelX3
            // 
            this.LabelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelX3.Location = new System.Drawing.Point(240, 68);
            this.LabelX3.Name = "LabelX3";
            this.LabelX3.Size = new System.Drawing.Size(90, 20);
            this.LabelX3.Text = "نام کاربری :";
            this.LabelX3.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // TxtUser
            // 
            this.TxtUser.Location = new System.Drawing.Point(12, 68);
            this.TxtUser.Name = "TxtUser";
            this.TxtUser.Size = new System.Drawing.Size(225, 20);
            this.TxtUser.TabIndex = 2;
            // 
            // LabelX4
            // 
            this.LabelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelX4.Location = new System.Drawing.Point(240, 96);
            this.LabelX4.Name = "LabelX4";
            this.LabelX4.Size = new System.Drawing.Size(90, 20);
            this.LabelX4.Text = "رمز عبور :";
            this.LabelX4.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // TxtPassword
            // 
            this.TxtPassword.Location = new System.Drawing.Point(12, 96);
            this.TxtPassword.Name = "TxtPassword";
            this.TxtPassword.Size = new System.Drawing.Size(225, 20);
            this.TxtPassword.TabIndex = 3;
            this.TxtPassword.UseSystemPasswordChar = true;
            // 
            // BTNOK
            // 
            this.BTNOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.BTNOK.Image = TimeAttendance.Properties.Resources.accept;
            this.BTNOK.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.BTNOK.Location = new System.Drawing.Point(93, 124);
            this.BTNOK.Name = "BTNOK";
            this.BTNOK.Size = new System.Drawing.Size(75, 33);
            this.BTNOK.TabIndex = 4;
            this.BTNOK.Text = "تائيد";
            // 
            // BTNCancel
            // 
            this.BTNCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.BTNCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BTNCancel.Image = TimeAttendance.Properties.Resources.stop1;
            this.BTNCancel.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.BTNCancel.Location = new System.Drawing.Point(12, 124);
            this.BTNCancel.Name = "BTNCancel";
            this.BTNCancel.Size = new System.Drawing.Size(75, 33);
            this.BTNCancel.TabIndex = 5;
            this.BTNCancel.Text = "انصراف";
            // 
            // FRMInitialSettings
            // 
            this.AcceptButton = this.BTNOK;
            this.CancelButton = this.BTNCancel;
            this.ClientSize = new System.Drawing.Size(338, 169);
            this.Controls.Add(this.PanelEx1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FRMInitialSettings";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "تنظیم پارامتر های اتصال";
            this.PanelEx1.ResumeLayout(false);
            this.PanelEx1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
