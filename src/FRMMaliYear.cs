/*
 * Creates or edits a record held in ClsMaliYear. The one-argument constructor starts a new record;
 * the id constructor loads an existing one and shows its title. On confirm, BtnOK_Click checks the
 * title. For a new record in normal mode it then creates databases named Attendance1, Attendance2
 * and so on until one returns a connection string that ClsConnection accepts, and calls Add or
 * Edit. Shift+F1 turns on a mode that shows a settings button for choosing the connection by hand
 * and skips automatic creation. After a successful save the dialog closes, then labor-law values
 * from a web API are written to the settings and to three FishHesab records.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using FormCustom;
using FormCustom.BackUp.Forms;
using FormCustom.Waiting;
using PacketParser;
using PacketParser.Assistance;
using PacketParser.Entities;
using TimeAttendanceDAL;

namespace TimeAttendance.MaliYear.MaliYear
{
    public partial class FrmMaliYear : BaseForm
    {
        /// <summary>
        /// The record being created or edited; it is assigned only in the constructors.
        /// </summary>
        private ClsMaliYear Cls { get; }

        private bool _profesional;
        /// <summary>
        /// The setter applies the layout straight away: the settings button is shown and the height
        /// is 208 when true, and it is hidden with a height of 153 when false. Only Shift+F1 sets
        /// it to true here.
        /// </summary>
        private bool Profesional
        {
            get => _profesional;
            set
            {
                try
                {
                    _profesional = value;
                    if (Profesional)
                    {
                        BTNSettings.Visible = true;
                        Height = 208;
                    }
                    else
                    {
                        BTNSettings.Visible = false;
                        Height = 153;
                    }
                }
                catch (Exception ex)
                {
                    WebErrorLog.ErrorLogInstance.StartLog(ex);
                }
            }
        }

        /// <summary>
        /// A bracketed text key, not final text; FRMMaliYears_Load passes it through GetTranslate
        /// before it becomes the caption.
        /// </summary>
        string Frm_Text = "[تعریف شرکت]";

        public FrmMaliYear(string contextGuid) : base(contextGuid)
        {
            try
            {
                InitializeComponent();
                Cls = new ClsMaliYear();
                Frm_Text = "[تعریف شرکت]";
            }
            catch (Exception ex)
            {
                WebErrorLog.ErrorLogInstance.StartLog(ex);
            }
        }
        
        public FrmMaliYear(string contextGuid, int id) : base(contextGuid)
        {
            try
            {
                InitializeComponent();
                Cls = new ClsMaliYear(id);
                Frm_Text = "[اصلاح شرکت]";
                // Convert.ToString turns a null title into an empty string rather than failing.
                Title.Text = Convert.ToString(Cls.Title);
            }
            catch (Exception ex)
            {
                WebErrorLog.ErrorLogInstance.StartLog(ex);
            }
        }
        
        /// <summary>
        /// KeyPreview is on, so the form sees these keys even while Title has focus. Escape goes
        /// through the cancel button's handler, and Shift+F1 switches on the manual-connection
        /// mode.
        /// </summary>
        private void FRMMaliYears_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyCode)
                {
                    case Keys.Escape:
                        BTNCancel.PerformClick();
                        break;
                    case Keys.F1:
                        if (e.Shift)
                        {
                            Profesional = true;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                WebErrorLog.ErrorLogInstance.StartLog(ex);
            }
        }

        private void FRMMaliYears_Load(object sender, EventArgs e)
        {
            // Translation runs at load time, so the key chosen by whichever constructor ran (add
            // or edit) is the one translated.
            Frm_Text = PacketParser.Utilities.GetTranslate(Frm_Text);
            Text = Frm_Text;
            // Assigning the property to itself runs its setter, which applies the height and
            // button visibility for the current value (false by default).
            Profesional = Profesional;
        }
        
        private void BTNCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                WebErrorLog.ErrorLogInstance.StartLog(ex);
            }
        }
        
        private void BTNSettings_Click(object sender, EventArgs e)
        {
            try
            {
                // The settings dialog starts from the current connection string, and
                // Cls.Connection is replaced only when that dialog returns OK.
                var frm = new FRMInitialSettings(ContextGuid, Cls.Connection);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    Cls.Connection = frm.ConnectionString;
                }
            }
            catch (Exception ex)
            {
                WebErrorLog.ErrorLogInstance.StartLog(ex);
            }
        }

        private void Title_GotFocus(object sender, EventArgs e)
        {
            try
            {
                // Title is yellow while it has focus and turns white again in Title_LostFocus.
                Title.BackColor = Color.Yellow;
                Title.SelectAll();
            }
            catch (Exception ex)
            {
                WebErrorLog.ErrorLogInstance.StartLog(ex);
            }
        }

        private void Title_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    // Enter confirms through BTNOK.PerformClick, so it passes the same guards and
                    // checks as a mouse click.
                    BTNOK.PerformClick();
                }
            }
            catch (Exception ex)
            {
                WebErrorLog.ErrorLogInstance.StartLog(ex);
            }
        }
        
        private void Title_LostFocus(object sender, EventArgs e)
        {
            try
            {
                Title.BackColor = Color.White;
            }
            catch (Exception ex)
            {
                WebErrorLog.ErrorLogInstance.StartLog(ex);
            }
        }
        
        /// <summary>
        /// Every exception is caught and logged here, because an async void handler has no caller
        /// that could observe it.
        /// </summary>
        private async void BtnOK_Click(object sender, EventArgs e)
        {
            Waiter waiter = null;
            try
            {
                waiter = new Waiter(@"در حال ایجاد شرکت");

                // The cache for ContextGuid is disposed here and again in the finally block, and
                // Context gets a new uniquely named CacheContext on each click.
                EntityCache.ClsCache.GetCache(ContextGuid)?.Dispose();
                Context = new FormCustom.Cache.CacheContext($"AddSaleKari{Guid.NewGuid()}");

                // This exits when the button is disabled or hidden, which blocks a second confirm
                // while an earlier one is still awaiting.
                if (BTNOK.Enabled == false || BTNOK.Visible == false)
                {
                    return;
                }
                Cls.Title = Title.Text.Trim();
                if (string.IsNullOrEmpty(Convert.ToString(Cls.Title)))
                {
                    TimeAttendanceDAL.Utility.Utility.MessageBoxShowError("[SaleKariStr1]", ContextGuid);
                    
                    return;
                }
                // The button stays disabled from here on; every early return after this point must
                // re-enable it or the dialog cannot be confirmed again.
                BTNOK.Enabled = false;
                // A null Id counts as a new record: zero leads to Add below, and any other value
                // leads to Edit.
                if (Cls.Id == null)
                {
                    Cls.Id = 0;
                }
                if (Profesional == false)
                {
                    if (Convert.ToInt32(Cls.Id) == 0)
                    {
                        // For example, if creating Attendance1 returns an empty connection string,
                        // the loop moves on to Attendance2. The first name whose string passes the
                        // check is kept and ends the loop. A Failed status or a string that fails
                        // the check stops everything with an error.
                        for (int i = 1; i <= 100; i++)
                        {
                            var dbName = "Attendance" + i;
                            CreateDatabaseResult createResult = await AccSqlServerPersistence.AssistanceClasses.BaseDataBaseAction.Instance.CreateDataBaseAsync(
                                    AccSqlServerPersistence.BackupSettingsRepo.GetInstance(ContextGuid),
                                    dbName);

                            if (createResult != null && createResult.Status == EnCreateDataBase.Failed)
                            {
                                TimeAttendanceDAL.Utility.Utility.MessageBoxShowError(createResult.ReturnedSaveFuncInfo.ErrorMessage, ContextGuid);
                                BTNOK.Enabled = true;
                                return;
                            }
                            string conTemp = createResult.ConnectionString;
                            if (!string.IsNullOrEmpty(conTemp))
                            {
                                if (ClsConnection.CheckConnectionString(conTemp) == false)
                                {

                                    TimeAttendanceDAL.Utility.Utility.MessageBoxShowError(@"[ارتباط با بانک اطلاعاتی برقرار نیست]", ContextGuid);
                                    BTNOK.Enabled = true;
                                    return;
                                }
                                if (ClsConnection.CheckConnectionString(conTemp))
                                {
                                    Cls.Connection = conTemp;
                                    ClsConnection.ContextGuid = ContextGuid;
                                    break;
                                }
                            }
                        }
                    }
                }
                // This check also covers manual mode and edits, where the connection comes from
                // the settings dialog or the loaded record. With no connection, an error is shown,
                // the SQL engine dialog opens, and the dialog stays open for another try.
                if (Cls.Connection == null || Cls.Connection.Trim() == "")
                {
                    TimeAttendanceDAL.Utility.Utility.MessageBoxShowError(@"[CanNotCreateBank]", ContextGuid);
                    var frm = new FRMSetSqlEngine(ContextGuid);
                    frm.ShowDialog();
                    frm.Dispose();
                    BTNOK.Enabled = true;
                    return;
                }
                // When Add or Edit returns false, the button is enabled again and the dialog stays
                // open with DialogResult unset.
                if (Convert.ToInt32(Cls.Id) == 0)
                {
                    if (!Cls.Add())
                    {
                        BTNOK.Enabled = true;
                        return;
                    }
                }
                else if (!Cls.Edit())
                {
                    BTNOK.Enabled = true;
                    return;
                }
                // The result and Close come before the labor-law update. A failure in that update
                // is only shown or logged, and does not change the OK result.
                DialogResult = DialogResult.OK;
                Close();
                await UpdateLaborLawDetAsync();

            }
            catch (Exception ex)
            {
                WebErrorLog.ErrorLogInstance.StartLog(ex);
            }
            finally
            {
                // This runs on every path, including the early returns, so the waiter is always
                // dismissed.
                EntityCache.ClsCache.GetCache(ContextGuid)?.Dispose();
                waiter?.Dispose();
            }
        }

        /// <summary>
        /// The update goes ahead only when the API call has no error, returns HTTP OK and carries
        /// at least one row; otherwise the API error text is shown.
        /// </summary>
        private async Task UpdateLaborLawDetAsync()
        {
            try
            {
                var res = await PacketParser.Attendance.LaborLaw.WebLaborLawDet.GetFromApi();
                if (!res.HasError &&
                    res.value?.HttpClietnStatusCode == HttpStatusCode.OK &&
                    res.value?.Data?.Count > 0)
                {
                    List<PacketParser.Attendance.LaborLaw.WebLaborLawDet> data = res.value.Data;

                    // The current date is converted with Calendar.MiladiToCalture, and its first
                    // four characters are read as a year and matched against Sal. When no row
                    // matches, nothing is updated and no message appears.
                    var webLaborLawDet = data.FirstOrDefault(p =>
                        p.Sal == Convert.ToInt16(Calendar.MiladiToCalture(DateTime.Now).Substring(0, 4)));

                    if (webLaborLawDet != null)
                    {
                        // The settings are saved before the three FishHesab records. If a later
                        // save throws, the settings stay updated and the exception is only logged.
                        var settings = await TimeAttendanceDAL.Settings.TimeAttendanceSettings.GeTimeAttendanceSettingsAsync(ContextGuid);
                        settings.LaborLaw.DailyWage = webLaborLawDet.DailyWage;
                        settings.LaborLaw.HaghMaskan = webLaborLawDet.HaghMaskan;
                        settings.LaborLaw.HaghSpouse = webLaborLawDet.HaghSpouse;
                        settings.LaborLaw.Bon = webLaborLawDet.Bon;
                        await settings.SaveAsync(ContextGuid);
                        // FishHesab records 1, 2 and 3 receive HaghMaskan, HaghSpouse and Bon in
                        // that order; DailyWage is stored only in the settings.
                        var fish = await TimeAttendanceDAL.Dal.Salary.FishHesab.GetAsync(ContextGuid, 1);
                        fish.Account = settings.LaborLaw.HaghMaskan;
                        await fish.SaveAsync();
                        fish = await TimeAttendanceDAL.Dal.Salary.FishHesab.GetAsync(ContextGuid, 2);
                        fish.Account = settings.LaborLaw.HaghSpouse;
                        await fish.SaveAsync();
                        fish = await TimeAttendanceDAL.Dal.Salary.FishHesab.GetAsync(ContextGuid, 3);
                        fish.Account = settings.LaborLaw.Bon;
                        await fish.SaveAsync();
                    }
                }
                else
                {
                    TimeAttendanceDAL.Utility.Utility.MessageBoxShowError(
                        "[بدلیل خطای ارتباطی بروزرسانی انجام نشد.]\r\n " + res.ErrorMessage, ContextGuid);
                }
            }
            catch (Exception ex)
            {
                WebErrorLog.ErrorLogInstance.StartLog(ex);
            }
        }


    }
}
