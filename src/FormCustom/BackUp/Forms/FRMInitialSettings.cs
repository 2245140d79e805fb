/*
 * Edits a connection string through four text boxes. The constructor splits the given string into
 * server, database, user and password. OK builds a new string from the boxes into ConnectionString
 * and closes with DialogResult.OK. Callers read ConnectionString after the dialog returns.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using PacketParser;

namespace FormCustom.BackUp.Forms
{
    /// <summary>
    /// Edits a connection string: server, database, user and password (no user: Windows authentication).
    /// </summary>
    public partial class FRMInitialSettings : BaseForm
    {
        public string ConnectionString { get; private set; }

        public FRMInitialSettings(string contextGuid, string connectionString) : base(contextGuid)
        {
            InitializeComponent();
            try
            {
                // Null becomes empty, which gives empty fields. A string the builder cannot parse
                // throws before any box is filled, so all boxes stay blank and the error is
                // logged.
                var builder = new SqlConnectionStringBuilder(connectionString ?? "");
                TxtServer.Text = builder.DataSource;
                TxtDatabase.Text = builder.InitialCatalog;
                TxtUser.Text = builder.UserID;
                TxtPassword.Text = builder.Password;
            }
            catch (Exception ex)
            {
                WebErrorLog.ErrorLogInstance.StartLog(ex);
            }
        }

        private void BTNOK_Click(object sender, EventArgs e)
        {
            var builder = new SqlConnectionStringBuilder { DataSource = TxtServer.Text.Trim(), InitialCatalog = TxtDatabase.Text.Trim() };
            // A blank user selects Windows authentication, and the password box is then ignored.
            if (TxtUser.Text.Trim() == "")
            {
                builder.IntegratedSecurity = true;
            }
            else
            {
                builder.UserID = TxtUser.Text.Trim();
                // The password is the only field not trimmed.
                builder.Password = TxtPassword.Text;
            }
            ConnectionString = builder.ConnectionString;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
