using System.Windows.Forms;
using AccSqlServerPersistence;

namespace FormCustom.BackUp.Forms
{
    /// <summary>
    /// Edits the SQL engine that new company databases are made on: server, user and password.
    /// </summary>
    public class FRMSetSqlEngine : FRMInitialSettings
    {
        public FRMSetSqlEngine(string contextGuid) : base(contextGuid, BackupSettingsRepo.GetInstance(contextGuid).ConnectionString)
        {
            LabelX2.Visible = false;
            TxtDatabase.Visible = false;
            TxtDatabase.Text = "";
            Text = "تنظیم موتور SQL";
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (DialogResult == DialogResult.OK)
            {
                new BackupSettingsRepo { ConnectionString = ConnectionString }.Save();
            }
        }
    }
}
