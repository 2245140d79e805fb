using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AccSqlServerPersistence;
using AccSqlServerPersistence.AssistanceClasses;
using FormCustom.BackUp.Forms;
using PacketParser.Assistance;
using PacketParser.Attendance.LaborLaw;
using TimeAttendance;
using TimeAttendance.MaliYear.MaliYear;
using TimeAttendanceDAL;
using TimeAttendanceDAL.Utility.Settings;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A single StandIns instance serves the whole class; its processes start once and stop in its
/// Dispose.
/// </summary>
public class JobTests : IClassFixture<StandIns>
{
    private readonly StandIns _standIns;
    /// <summary>
    /// xUnit builds a new instance per test, so every test gets its own context GUID.
    /// </summary>
    private readonly string _guid = Guid.NewGuid().ToString();

    public JobTests(StandIns standIns)
    {
        _standIns = standIns;
        // Runs before every test, because the class is constructed once per test.
        StandIns.Reset();
        // fa-IR has the two-letter code "fa", which selects the Persian texts in GetTranslate.
        Language.ChangeLanguage("fa-IR");
    }

    private static ListView List(Form form) => Ui.Get<ListView>(form, "LstMaliYears");

    private static string[] Row(Form form, int index) =>
        List(form).Items[index].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();

    private static void Choose(Form form, int index, string button)
    {
        List(form).Items[index].Selected = true;
        Ui.Click(form, button);
    }

    /// <summary>
    /// True when only one form is open and the list shows the given number of companies, meaning
    /// the last change has been reloaded.
    /// </summary>
    private static bool Idle(FrmMaliYearsMain form, int companies) =>
        Application.OpenForms.Count == 1 && List(form).Items.Count == companies;

    private static void ShowDialog(Func<Form> create)
    {
        using (var form = create())
        {
            form.ShowDialog();
        }
    }

    private static string AddCompanies(params string[] titles)
    {
        var created = BaseDataBaseAction.Instance.CreateDataBaseAsync(new BackupSettingsRepo { ConnectionString = StandIns.Engine }, "Attendance7").Result.ConnectionString;
        foreach (var title in titles)
        {
            new ClsMaliYear { Title = title, Connection = created }.Add();
        }
        return created;
    }

    [Fact]
    public void Start_PassesItsChecks_RemovesTextLogs_AndOpensTheCompaniesWindow()
    {
        var textLog = Path.Combine(Application.StartupPath, "log.txt");
        File.WriteAllText(textLog, "");
        AddCompanies("A");
        // The handler picks the first company so that start-up can finish; afterwards the text log
        // written beforehand must be gone.
        Ui.Run(() => new FrmStart(_guid).Dispose(), Ui.On<FrmMaliYearsMain>(f => Choose(f, 0, "BTNOK")));
        Assert.False(File.Exists(textLog));
    }

    /// <summary>The file's text, or null while it is missing or still being written.</summary>
    private static string Read(string path)
    {
        try
        {
            return File.ReadAllText(path);
        }
        catch (IOException)
        {
            return null;
        }
    }

    [Fact]
    public void Start_FetchesTheNewVersionFile()
    {
        var site = Path.Combine(Path.GetTempPath(), "timeattendance-updates");
        Directory.CreateDirectory(Path.Combine(site, "download", "hozor"));
        // A made-up address whose text the start form is expected to copy into Url.txt.
        const string line = "http://updates.example/download/hozor/00001/TimeAttendance.exe";
        File.WriteAllText(Path.Combine(site, "download", "hozor", "UrlHozorLastVersion.txt"), line);
        var urlTxt = Path.Combine(Application.StartupPath, "Url.txt");
        AddCompanies("A");
        // python http.server on port 80 serves the site folder as the update host.
        var server = StandIns.Start(80, "-m http.server 80 --bind 127.0.0.1 --directory " + site);
        try
        {
            // Read returns null until Url.txt exists and can be read, so the condition holds only
            // once the whole line has been written.
            Ui.Run(() => new FrmStart(_guid).Dispose(),
                Ui.On<FrmMaliYearsMain>(f => Choose(f, 0, "BTNOK"), f => Read(urlTxt) == line));
        }
        finally
        {
            // Placed in finally so that port 80 is freed even when the run fails.
            server.Kill();
        }
    }

    [Fact]
    public void NewCompany_AsksForTheEngine_ThenCreatesADatabaseEach_AndStoresThisYearsRates()
    {
        // No engine is saved, so the first OK asks for the SQL engine. Once it is set, OK is
        // pressed again, a second company is added, and the window is cancelled when two companies
        // are listed.
        Ui.Run(() => ShowDialog(() => new FrmMaliYearsMain(_guid)),
            Ui.On<FrmMaliYearsMain>(f => Ui.Click(f, "BTNNew")),
            Ui.On<FrmMaliYear>(f => { Ui.Type(f, "Title", "شرکت الف"); Ui.Click(f, "BTNOK"); }),
            Ui.Message("موتور SQL"),
            Ui.On<FRMSetSqlEngine>(f =>
            {
                Ui.Type(f, "TxtServer", "127.0.0.1,14330");
                Ui.Type(f, "TxtUser", "sa");
                Ui.Type(f, "TxtPassword", "sa");
                Ui.Click(f, "BTNOK");
            }),
            Ui.On<FrmMaliYear>(f => Ui.Click(f, "BTNOK")),
            Ui.On<FrmMaliYearsMain>(f => Ui.Click(f, "BTNNew"), f => Idle(f, 1)),
            Ui.On<FrmMaliYear>(f => { Ui.Type(f, "Title", "شرکت ب"); Ui.Click(f, "BTNOK"); }),
            Ui.On<FrmMaliYearsMain>(f => Ui.Click(f, "BTNCancel"), f => Idle(f, 2)));

        var companies = ClsMaliYear.DS.MaliYear.Rows.Cast<DsSetting.MaliYearRow>().ToList();
        Assert.Equal(new[] { "شرکت الف", "شرکت ب" }, companies.Select(c => c.Name));
        // Each new company gets its own database named Attendance plus a counter: 1, then 2.
        Assert.Equal(new[] { "Attendance1", "Attendance2" }, companies.Select(c => new ClsMaliYear { Connection = c.CN }.DbName));

        // The current year in the program's calendar, taken from the first four characters of the
        // converted date.
        var year = Convert.ToInt16(Calendar.MiladiToCalture(DateTime.Now).Substring(0, 4));
        var rates = WebLaborLawDet.GetFromApi().Result.value.Data.Single(r => r.Sal == year);
        using (var cn = new SqlConnection(companies[1].CN))
        {
            cn.Open();
            var settings = new SqlCommand("SELECT DailyWage, HaghMaskan, HaghSpouse, Bon FROM Settings", cn).ExecuteReader();
            settings.Read();
            Assert.Equal(new[] { rates.DailyWage, rates.HaghMaskan, rates.HaghSpouse, rates.Bon },
                Enumerable.Range(0, 4).Select(i => Convert.ToDecimal(settings[i])));
            settings.Close();
            var fish = new SqlCommand("SELECT Account FROM FishHesab ORDER BY ID", cn).ExecuteReader();
            // The FishHesab rows, in ID order, must hold HaghMaskan, HaghSpouse and Bon. A missing
            // row yields -1, so the assertion fails instead of the reader throwing.
            Assert.Equal(new[] { rates.HaghMaskan, rates.HaghSpouse, rates.Bon },
                Enumerable.Range(0, 3).Select(i => fish.Read() ? Convert.ToDecimal(fish[0]) : -1));
        }
    }

    [Fact]
    public void NewCompany_IsRefusedWithoutATitle_AndCanBeConfirmedAgainAfterTheEngineFails()
    {
        new BackupSettingsRepo { ConnectionString = "Data Source=127.0.0.1,14339;User ID=sa;Password=sa;Connect Timeout=3" }.Save();
        bool enabledAgain = false;
        // OK with an empty title must bring up the title prompt. After the engine error, BTNOK
        // must be enabled again before cancelling.
        Ui.Run(() => ShowDialog(() => new FrmMaliYear(_guid)),
            Ui.On<FrmMaliYear>(f => Ui.Click(f, "BTNOK")),
            Ui.Message("عنوان شرکت"),
            Ui.On<FrmMaliYear>(f => { Ui.Type(f, "Title", "شرکت"); Ui.Click(f, "BTNOK"); }),
            Ui.Message(""),
            Ui.On<FrmMaliYear>(f => { enabledAgain = Ui.Get<Button>(f, "BTNOK").Enabled; Ui.Click(f, "BTNCancel"); }));
        Assert.True(enabledAgain);
        Assert.Empty(ClsMaliYear.DS.MaliYear.Rows);
    }

    [Fact]
    public void NewCompany_IsNotSaved_OverASettingsFileThatCannotBeRead()
    {
        var path = Path.Combine(Application.StartupPath, "datahozor.dat");
        // A settings file the program cannot read back. Add must return false and leave the file
        // exactly as written.
        const string unreadable = "<DsSetting><MaliYear><ID>1</ID><Name>A</Name><CN>?</CN></MaliYear></DsSetting>";
        File.WriteAllText(path, unreadable);
        Assert.False(new ClsMaliYear { Title = "B", Connection = StandIns.Engine + ";Initial Catalog=B" }.Add());
        Assert.Equal(unreadable, File.ReadAllText(path));
    }

    [Fact]
    public void NewCompany_InExpertMode_KeepsTheConnectionTyped_AndCreatesNoDatabase()
    {
        new BackupSettingsRepo { ConnectionString = StandIns.Engine }.Save();
        // Shift+F1 switches to expert mode, where BTNSettings opens FRMInitialSettings so the
        // connection can be typed directly.
        Ui.Run(() => ShowDialog(() => new FrmMaliYear(_guid)),
            Ui.On<FrmMaliYear>(f => { Ui.Press(f, Keys.Shift | Keys.F1); Ui.Click(f, "BTNSettings"); }),
            Ui.On<FRMInitialSettings>(f =>
            {
                Ui.Type(f, "TxtServer", "127.0.0.1,14330");
                Ui.Type(f, "TxtDatabase", "Manual");
                Ui.Type(f, "TxtUser", "sa");
                Ui.Type(f, "TxtPassword", "secret");
                Ui.Click(f, "BTNOK");
            }),
            Ui.On<FrmMaliYear>(f => { Ui.Type(f, "Title", "شرکت"); Ui.Click(f, "BTNOK"); }));
        var saved = new SqlConnectionStringBuilder(ClsMaliYear.DS.MaliYear[0].CN);
        Assert.Equal(new[] { "127.0.0.1,14330", "Manual", "sa", "secret" }, new[] { saved.DataSource, saved.InitialCatalog, saved.UserID, saved.Password });
        Assert.False(StandIns.DatabaseExists("Attendance1"));
    }

    [Fact]
    public void NewCompany_WithTheRatesServiceDown_IsSaved_AndTheErrorIsShown()
    {
        new BackupSettingsRepo { ConnectionString = StandIns.Engine }.Save();
        // Stops the rates service for this test only; the finally block restarts it because later
        // tests share the fixture.
        _standIns.Rates(false);
        try
        {
            Ui.Run(() => ShowDialog(() => new FrmMaliYear(_guid)),
                Ui.On<FrmMaliYear>(f => { Ui.Type(f, "Title", "شرکت"); Ui.Click(f, "BTNOK"); }),
                Ui.Message("بدلیل خطای ارتباطی بروزرسانی انجام نشد."));
        }
        finally
        {
            _standIns.Rates(true);
        }
        // The company and its database Attendance1 exist even though fetching the rates failed.
        Assert.Equal("Attendance1", new ClsMaliYear(ClsMaliYear.DS.MaliYear[0].ID).DbName);
    }

    [Fact]
    public void CompaniesWindow_Lists_Edits_Deletes_AndChoosesACompany()
    {
        var created = AddCompanies("A", "B");
        string[] listed = null;
        string loaded = null;
        var result = DialogResult.None;
        // Renames the first company to A2 and deletes B once the list shows A2 on top. It then
        // chooses the remaining company, which closes the window with OK.
        Ui.Run(() =>
            {
                using (var main = new FrmMaliYearsMain(_guid))
                {
                    result = main.ShowDialog();
                }
            },
            Ui.On<FrmMaliYearsMain>(f => { listed = Row(f, 0); Choose(f, 0, "BTNEdit"); }),
            Ui.On<FrmMaliYear>(f => { loaded = Ui.Get<TextBox>(f, "Title").Text; Ui.Type(f, "Title", "A2"); Ui.Click(f, "BTNOK"); }),
            Ui.On<FrmMaliYearsMain>(f => Choose(f, 1, "BTNDelete"), f => Idle(f, 2) && Row(f, 0)[0] == "A2"),
            Ui.On<FrmMaliYearsMain>(f => Choose(f, 0, "BTNOK"), f => Idle(f, 1)));

        // A row lists the title, the server and the database name of the shared Attendance7
        // connection.
        Assert.Equal(new[] { "A", "127.0.0.1,14330", "Attendance7" }, listed);
        Assert.Equal("A", loaded);
        Assert.Equal(DialogResult.OK, result);
        // Choosing a company makes its connection the current one.
        Assert.Equal(created, ClsConnection.ConnectionString);
        var file = File.ReadAllText(Path.Combine(Application.StartupPath, "datahozor.dat"));
        Assert.Contains("<Name>A2</Name>", file);
        Assert.DoesNotContain("<Name>B</Name>", file);
        // The settings file must not hold a connection string in readable form.
        Assert.DoesNotContain("Data Source", file);
    }
}
