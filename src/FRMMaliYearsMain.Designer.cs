namespace TimeAttendance.MaliYear.MaliYear
{
    partial class FrmMaliYearsMain
    {
        private System.ComponentModel.Container components;

        internal DevComponents.DotNetBar.PanelEx PanelEx1;
        internal System.Windows.Forms.ListView LstMaliYears;
        private System.Windows.Forms.ColumnHeader ColTitle;
        private System.Windows.Forms.ColumnHeader ColServer;
        private System.Windows.Forms.ColumnHeader ColDataBase;
        private DevComponents.DotNetBar.ButtonX BTNNew;
        private DevComponents.DotNetBar.ButtonX BTNEdit;
        private DevComponents.DotNetBar.ButtonX BTNDelete;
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
            this.LstMaliYears = new System.Windows.Forms.ListView();
            this.ColTitle = new System.Windows.Forms.ColumnHeader();
            this.ColServer = new System.Windows.Forms.ColumnHeader();
            this.ColDataBase = new System.Windows.Forms.ColumnHeader();
            this.BTNNew = new DevComponents.DotNetBar.ButtonX();
            this.BTNNew.Click += new System.EventHandler(this.BTNNew_Click);
            this.BTNEdit = new DevComponents.DotNetBar.ButtonX();
            this.BTNEdit.Click += new System.EventHandler(this.BTNEdit_Click);
            this.BTNDelete = new DevComponents.DotNetBar.ButtonX();
            this.BTNDelete.Click += new System.EventHandler(this.BTNDelete_Click);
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
            this.PanelEx1.Controls.Add(this.LstMaliYears);
            this.PanelEx1.Controls.Add(this.BTNNew);
            this.PanelEx1.Controls.Add(this.BTNEdit);
            this.PanelEx1.Controls.Add(this.BTNDelete);
            this.PanelEx1.Controls.Add(this.BTNOK);
            this.PanelEx1.Controls.Add(this.BTNCancel);
            this.PanelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelEx1.Location = new System.Drawing.Point(0, 0);
            this.PanelEx1.Name = "PanelEx1";
            this.PanelEx1.Size = new System.Drawing.Size(507, 269);
            this.PanelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            // 
            // LstMaliYears
            // 
            this.LstMaliYears.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.LstMaliYears.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.ColTitle, this.ColServer, this.ColDataBase });
            this.LstMaliYears.FullRowSelect = true;
            this.LstMaliYears.HideSelection = false;
            this.LstMaliYears.Location = new System.Drawing.Point(12, 12);
            this.LstMaliYears.MultiSelect = false;
            this.LstMaliYears.Name = "LstMaliYears";
            this.LstMaliYears.RightToLeftLayout = true;
            this.LstMaliYears.Size = new System.Drawing.Size(483, 200);
            this.LstMaliYears.TabIndex = 0;
            this.LstMaliYears.View = System.Windows.Forms.View.Details;
            // 
            // ColTitle
            // 
            this.ColTitle.Text = "عنوان";
            this.ColTitle.Width = 200;
            // 
            // ColServer
            // 
            this.ColServer.Text = "سرور";
            this.ColServer.Width = 140;
            // 
            // ColDataBase
            // 
            this.ColDataBase.Text = "بانک اطلاعاتی";
            this.ColDataBase.Width = 120;
            // 
            // BTNNew
            // 
            this.BTNNew.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.BTNNew.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.BTNNew.Location = new System.Drawing.Point(420, 224);
            this.BTNNew.Name = "BTNNew";
            this.BTNNew.Size = new System.Drawing.Size(75, 33);
            this.BTNNew.TabIndex = 1;
            this.BTNNew.Text = "جدید";
            // 
            // BTNEdit
            // 
            this.BTNEdit.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.BTNEdit.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.BTNEdit.Location = new System.Drawing.Point(339, 224);
            this.BTNEdit.Name = "BTNEdit";
            this.BTNEdit.Size = new System.Drawing.Size(75, 33);
            this.BTNEdit.TabIndex = 2;
            this.BTNEdit.Text = "اصلاح";
            // 
            // BTNDelete
            // 
            this.BTNDelete.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.BTNDelete.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.BTNDelete.Location = new System.Drawing.Point(258, 224);
            this.BTNDelete.Name = "BTNDelete";
            this.BTNDelete.Size = new System.Drawing.Size(75, 33);
            this.BTNDelete.TabIndex = 3;
            this.BTNDelete.Text = "حذف";
            // 
            // BTNOK
            // 
            this.BTNOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.BTNOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.BTNOK.Image = TimeAttendance.Properties.Resources.accept;
            this.BTNOK.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.BTNOK.Location = new System.Drawing.Point(93, 224);
            this.BTNOK.Name = "BTNOK";
            this.BTNOK.Size = new System.Drawing.Size(75, 33);
            this.BTNOK.TabIndex = 4;
            this.BTNOK.Text = "تائيد";
            // 
            // BTNCancel
            // 
            this.BTNCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.BTNCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.BTNCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BTNCancel.Image = TimeAttendance.Properties.Resources.stop1;
            this.BTNCancel.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.BTNCancel.Location = new System.Drawing.Point(12, 224);
            this.BTNCancel.Name = "BTNCancel";
            this.BTNCancel.Size = new System.Drawing.Size(75, 33);
            this.BTNCancel.TabIndex = 5;
            this.BTNCancel.Text = "انصراف";
            // 
            // FrmMaliYearsMain
            // 
            this.AcceptButton = this.BTNOK;
            this.CancelButton = this.BTNCancel;
            this.ClientSize = new System.Drawing.Size(507, 269);
            this.Controls.Add(this.PanelEx1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMaliYearsMain";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "شرکت ها";
            this.PanelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
