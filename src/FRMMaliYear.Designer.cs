namespace TimeAttendance.MaliYear.MaliYear
{
    partial class FrmMaliYear
    {
        private System.ComponentModel.Container components;

        internal System.Windows.Forms.TextBox Title;
        internal System.Windows.Forms.GroupBox GroupBox1;
        internal DevComponents.DotNetBar.PanelEx PanelEx1;
        internal DevComponents.DotNetBar.LabelX LabelX1;
        private DevComponents.DotNetBar.ButtonX BTNOK;
        private DevComponents.DotNetBar.ButtonX BTNCancel;
        private DevComponents.DotNetBar.ButtonX BTNSettings;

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
            this.Title = new System.Windows.Forms.TextBox();
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FRMMaliYears_KeyDown);
            this.Load += new System.EventHandler(this.FRMMaliYears_Load);
            this.Title.GotFocus += new System.EventHandler(this.Title_GotFocus);
            this.Title.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Title_KeyDown);
            this.Title.LostFocus += new System.EventHandler(this.Title_LostFocus);
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.LabelX1 = new DevComponents.DotNetBar.LabelX();
            this.BTNSettings = new DevComponents.DotNetBar.ButtonX();
            this.BTNSettings.Click += new System.EventHandler(this.BTNSettings_Click);
            this.PanelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.BTNOK = new DevComponents.DotNetBar.ButtonX();
            this.BTNOK.Click += new System.EventHandler(this.BtnOK_Click);
            this.BTNCancel = new DevComponents.DotNetBar.ButtonX();
            this.BTNCancel.Click += new System.EventHandler(this.BTNCancel_Click);
            this.GroupBox1.SuspendLayout();
            this.PanelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Title
            // 
            this.Title.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.Title.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.Title.Location = new System.Drawing.Point(6, 22);
            this.Title.Name = "Title";
            this.Title.Size = new System.Drawing.Size(256, 20);
            this.Title.TabIndex = 1;
            // 
            // GroupBox1
            // 
            this.GroupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.GroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.GroupBox1.Controls.Add(this.LabelX1);
            this.GroupBox1.Controls.Add(this.BTNSettings);
            this.GroupBox1.Controls.Add(this.Title);
            this.GroupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GroupBox1.Location = new System.Drawing.Point(12, 12);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(314, 62);
            this.GroupBox1.TabIndex = 0;
            this.GroupBox1.TabStop = false;
            // 
            // LabelX1
            // 
            this.LabelX1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.LabelX1.BackgroundStyle.Class = "";
            this.LabelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.LabelX1.Location = new System.Drawing.Point(267, 20);
            this.LabelX1.Name = "LabelX1";
            this.LabelX1.Size = new System.Drawing.Size(47, 29);
            this.LabelX1.TabIndex = 0;
            this.LabelX1.Text = "عنوان :";
            this.LabelX1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // BTNSettings
            // 
            this.BTNSettings.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BTNSettings.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.BTNSettings.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.BTNSettings.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.BTNSettings.Location = new System.Drawing.Point(6, 62);
            this.BTNSettings.Name = "BTNSettings";
            this.BTNSettings.Size = new System.Drawing.Size(256, 38);
            this.BTNSettings.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.BTNSettings.TabIndex = 2;
            this.BTNSettings.Text = "تنظیم پارامتر های اتصال";
            // 
            // PanelEx1
            // 
            this.PanelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.PanelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.PanelEx1.Controls.Add(this.BTNOK);
            this.PanelEx1.Controls.Add(this.GroupBox1);
            this.PanelEx1.Controls.Add(this.BTNCancel);
            this.PanelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelEx1.Location = new System.Drawing.Point(0, 0);
            this.PanelEx1.Name = "PanelEx1";
            this.PanelEx1.Size = new System.Drawing.Size(338, 125);
            this.PanelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.PanelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.PanelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.PanelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.PanelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.PanelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.PanelEx1.Style.GradientAngle = 90;
            this.PanelEx1.TabIndex = 0;
            // 
            // BTNOK
            // 
            this.BTNOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BTNOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.BTNOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.BTNOK.Image = TimeAttendance.Properties.Resources.accept;
            this.BTNOK.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.BTNOK.Location = new System.Drawing.Point(93, 80);
            this.BTNOK.Name = "BTNOK";
            this.BTNOK.Size = new System.Drawing.Size(75, 33);
            this.BTNOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.BTNOK.TabIndex = 1;
            this.BTNOK.Text = "تائيد";
            // 
            // BTNCancel
            // 
            this.BTNCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BTNCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.BTNCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.BTNCancel.Image = TimeAttendance.Properties.Resources.stop1;
            this.BTNCancel.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.BTNCancel.Location = new System.Drawing.Point(12, 80);
            this.BTNCancel.Name = "BTNCancel";
            this.BTNCancel.Size = new System.Drawing.Size(75, 33);
            this.BTNCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.BTNCancel.TabIndex = 2;
            this.BTNCancel.Text = "انصراف";
            // 
            // FrmMaliYear
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(338, 125);
            this.Controls.Add(this.PanelEx1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FRMMaliYear";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "تعریف دوره کاری";
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            this.PanelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
