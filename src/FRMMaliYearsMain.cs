/*
 * Lists the companies from the MaliYear table, keeping each row's ID in the item's Tag. Selection
 * reads that ID back. New and Edit open FrmMaliYear modally and then reload the list, and Delete
 * removes the row and reloads. OK closes the form with DialogResult.OK only when the selected
 * company's connection string passes ClsConnection.CheckConnectionString; otherwise it shows an
 * error and stays open.
 */
using System;
using System.Windows.Forms;
using FormCustom;
using PacketParser;
using TimeAttendanceDAL;

namespace TimeAttendance.MaliYear.MaliYear
{
    /// <summary>
    /// The companies of the settings file: add, edit, delete, or choose the one to work on.
    /// </summary>
    public partial class FrmMaliYearsMain : BaseForm
    {
        public FrmMaliYearsMain(string contextGuid) : base(contextGuid)
        {
            InitializeComponent();
            LoadList();
        }

        /// <summary>
        /// The list disallows multi-select, so at most one item is selected. The cast works because
        /// LoadList stores the int row.ID in the Tag.
        /// </summary>
        private int? SelectedId => LstMaliYears.SelectedItems.Count == 0 ? (int?)null : (int)LstMaliYears.SelectedItems[0].Tag;

        private void LoadList()
        {
            try
            {
                LstMaliYears.Items.Clear();
                foreach (DsSetting.MaliYearRow row in ClsMaliYear.DS.MaliYear.Rows)
                {
                    // A ClsMaliYear built from the row's connection string supplies the server and
                    // database columns.
                    var company = new ClsMaliYear { Connection = row.CN };
                    LstMaliYears.Items.Add(new ListViewItem(new[] { row.Name, company.ServerName, company.DbName }) { Tag = row.ID });
                }
            }
            catch (Exception ex)
            {
                // A failure is logged, and the list keeps whatever items were added before it.
                WebErrorLog.ErrorLogInstance.StartLog(ex);
            }
        }

        private void BTNNew_Click(object sender, EventArgs e)
        {
            using (var frm = new FrmMaliYear(ContextGuid))
            {
                frm.ShowDialog();
            }
            // Reloads whatever the dialog returned, so the list always reflects the settings
            // table.
            LoadList();
        }

        private void BTNEdit_Click(object sender, EventArgs e)
        {
            // With nothing selected, the Edit, Delete and OK buttons do nothing.
            if (SelectedId is int id)
            {
                using (var frm = new FrmMaliYear(ContextGuid, id))
                {
                    frm.ShowDialog();
                }
                LoadList();
            }
        }

        private void BTNDelete_Click(object sender, EventArgs e)
        {
            if (SelectedId is int id)
            {
                new ClsMaliYear(id).Delete();
                LoadList();
            }
        }

        private void BTNOK_Click(object sender, EventArgs e)
        {
            if (!(SelectedId is int id))
            {
                return;
            }
            if (ClsConnection.CheckConnectionString(new ClsMaliYear(id).Connection))
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                TimeAttendanceDAL.Utility.Utility.MessageBoxShowError(@"[ارتباط با بانک اطلاعاتی برقرار نیست]", ContextGuid);
            }
        }
    }
}
