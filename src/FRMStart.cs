/*
 * Runs the application's startup checks and launches the main window, all from the constructor. It
 * checks installed fonts, administrator rights, a fixed cutoff date and the installed .NET
 * Framework, stopping early when one fails. It then kills some processes, registers COM components
 * and starts a background update check. The update check is a chain of asynchronous downloads
 * whose completion handlers share the path properties and NewVer. A finished download is staged on
 * one run and swapped over the executable on a later one.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using FormCustom.Froms.LkManage;
using PacketParser;
using PacketParser.Entities;
using Serilog;
using TimeAttendanceDAL.Logger;
using TimeAttendanceDAL.Utility;
using TimeAttendanceDAL.Utility.FarsiMessageBox;
using TimeAttendanceDAL.Utility.Settings;
using static TimeAttendanceDAL.Utility.VersionManagment;
using FMessageBox = TimeAttendanceDAL.Utility.FarsiMessageBox.FMessageBox;
using Utility = TimeAttendanceDAL.Utility.Utility;

namespace TimeAttendance.MaliYear.MaliYear
{
    public class FrmStart : LkUiFactory
    {
        /// <summary>
        /// Set by Dispose so that repeated calls do nothing; IsDisposed also reports true once the
        /// base form is disposed.
        /// </summary>
        private bool _isDisposed;
        private System.ComponentModel.Container components;
        public bool IsDisposed => _isDisposed || base.IsDisposed;
        #region ctor

        public FrmStart(string contextGuid) : base(contextGuid)
        {
            // Runs on the thread pool, in parallel with the rest of startup.
            Task.Run(DeleteLogFiles);
            InitializeComponent();
            try
            {
                AttLogger.LoggerUi.Information("test fonts is working");
                // An empty result means every font was found; otherwise it is a comma-separated
                // list that is shown to the user, and startup stops.
                var failedfonts = TestFonts();
                if (!string.IsNullOrEmpty(failedfonts))
                {
                    Utility.MessageBoxShowError("لطفا ابتدا فونت های زیر را نصب نمائید\n\n\r" + failedfonts, ContextGuid);
                    return;
                }
                AttLogger.LoggerUi.Information("test fonts is ok");
                AttLogger.LoggerUi.Information("test IsAdministrator is working");
                // Without administrator rights a picture dialog is shown and the application
                // exits, since the registration steps below need those rights.
                if (!IsRunAdministrator.IsAdministrator())
                {
                    FrmShowPicture f = new FrmShowPicture();
                    f.ShowDialog();
                    f.Dispose();
                    Application.Exit();
                    return;
                }
                AttLogger.LoggerUi.Information("test IsAdministrator is ok");
                // After a fixed cutoff date, startup stops with a message to contact support.
                if (DateTime.Now > new DateTime(2027, 1, 1)) { Utility.MessageBoxShowError(@"نسخه نرم افزار بایستی بروز شود: لطفاً با پشتیبانی شرکت " + NPResourceManagement.TextResourceManagement.TextResource.CompanyName + " تماس بگیرید\r\nشماره تلفن : " + NPResourceManagement.TextResourceManagement.TextResource.Tel + "\r\n WebSite: " + NPResourceManagement.TextResourceManagement.TextResource.Url1, ContextGuid); return; }

                AttLogger.LoggerUi.Information("ProductName= " + Application.ProductName);
                Language.ChangeLanguage("fa-IR");

                // If the required framework is missing, the user may open a download link, but
                // startup stops either way.
                if (!DetectNetFramwork.GetVersionFromRegistry())
                {
                    if (FMessageBox.Show("این سیستم احتیاج به \r\ndot Net FrameWork 4,8 \r\n یا بالاتر دارد آیا مایل به دانلود آن هستید؟", @"خطا", FMessageBox.FMessageBoxButtons.YesNo, FMessageBox.FMessageBoxIcon.Error,
 FMessageBox.FMessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        try
                        {
                            Process.Start(@"http://downloads.example/Download/Software/Runtimes/NetFramework48.zip");
                        }
                        catch (Exception exception)
                        {
                           WebErrorLog.ErrorLogInstance.StartLog(exception);
                        }

                    }
                    return;
                }
                // Kills every process with one fixed name, and every other process that shares
                // this process's name, so only the current instance keeps running.
                foreach (Process process in Process.GetProcesses())
                {
                    if (process.ProcessName == "PayamakWeb")
                    {
                        process.Kill();
                    }
                    else
                    {
                        if (process.ProcessName != Process.GetCurrentProcess().ProcessName || process.Id == Process.GetCurrentProcess().Id) continue;
                        process.Kill();
                    }
                }
                Application.EnableVisualStyles();

                string x86 = Environment.GetFolderPath(Environment.SpecialFolder.SystemX86);
                if (File.Exists(x86))
                {
                    CopyFile(Environment.CurrentDirectory + @"\" + "RealSvrOcxTcp.ocx",
                        x86 + @"\" + "RealSvrOcxTcp.ocx");
                }
                // COM registration must finish before the main window is shown, because that
                // window may use these components.
                AutoRegister();
                RegisterManagement.RegisterOCXs_EBio();
                RegisterManagement.RegisterOCXs_Hysoon();
                RegisterManagement.Register_zkemkeeper();
                Application.DoEvents();
                // Starts the download and returns at once; the update continues in completion
                // handlers while the main dialog is open.
                GetNewVersionTxtFile();

                using (FrmMaliYearsMain frm = new FrmMaliYearsMain(ContextGuid))
                {
                    // The dialog is modal, so the constructor blocks here; only a Cancel result
                    // exits the application.
                    if (frm.ShowDialog() != DialogResult.Cancel) { return; }
                    Application.Exit();
                }
            }
            catch (Exception exp)
            {
                Utility.MessageBoxShowError(exp.Message, ContextGuid);
                WebErrorLog.ErrorLogInstance.StartLog(exp);
            }
        }

        /// <summary>
        /// Deletes any existing target first, because FileInfo.CopyTo without overwrite throws if
        /// the target exists.
        /// </summary>
        private static void CopyFile(string sourcePath, string targetPath)
        {
            FileInfo sourceFile = new FileInfo(sourcePath);
            FileInfo targetFile = new FileInfo(targetPath);
            if (File.Exists(targetPath))
            {
                targetFile.Delete();
            }
            sourceFile.CopyTo(targetPath);
        }

        private delegate uint DllRegisterServer();
        [DllImport("kernel32.dll")]
        private static extern IntPtr LoadLibrary(string LibFileName);
        [DllImport("kernel32.dll")]
        private static extern IntPtr GetProcAddress(IntPtr hModule, string ProcName);
        [DllImport("kernel32.dll")]
        private static extern bool FreeLibrary(IntPtr hModule);

        private static void AutoRegister()
        {
            RegisterDllOcx("RealSvrOcxTcp.ocx");
        }

        /// <summary>
        /// Loads the library by name through the normal DLL search order and calls its exported
        /// DllRegisterServer function. A missing file or missing export makes the call do nothing.
        /// Errors from the export are swallowed, and its return code is ignored.
        /// </summary>
        private static void RegisterDllOcx(string fileName)
        {
            IntPtr dllHandle = LoadLibrary(fileName);
            if (dllHandle == IntPtr.Zero)
                return;

            IntPtr pRegisterDll = GetProcAddress(dllHandle, "DllRegisterServer");
            if (pRegisterDll != IntPtr.Zero)
            {
                try
                {
                    ((DllRegisterServer)Marshal
                        .GetDelegateForFunctionPointer(
                            pRegisterDll, typeof(DllRegisterServer)))();
                }
                catch
                {
                }
            }
            // Freed after the registration call, whether it succeeded or not.
            FreeLibrary(dllHandle);
        }

        private static void DeleteLogFiles()
        {
            try
            {
                // Matches every .txt file under the startup folder, subfolders included, and so
                // also Url.txt written by the update check. A file that cannot be deleted is
                // skipped so the rest are still tried.
                var files = Directory.GetFiles(Application.StartupPath, "*.txt", SearchOption.AllDirectories);
                foreach (var file in files)
                {
                    try
                    {
                        File.Delete(file);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception exception)
            {
                WebErrorLog.ErrorLogInstance.StartLog(exception);
            }

        }

        /// <summary>
        /// Detects missing fonts by creating each of the five fonts: when a family is not
        /// installed, GDI+ substitutes another, so font.Name differs from the requested name.
        /// </summary>
        private static string TestFonts()
        {
            try
            {
                string returnVal = "";
                float fontSize = 8;
                string[] fonts = new string[] { "Tahoma", "B Titr", "Arial", "B Homa", "B Traffic" };
                foreach (string f in fonts)
                {
                    try
                    {
                        using (Font font = new Font(f, fontSize, FontStyle.Regular, GraphicsUnit.Pixel))
                        {
                            if (font.Name != f)
                            {
                                returnVal += f + @" , ";
                            }
                        }
                    }
                    catch (Exception exp)
                    {
                        WebErrorLog.ErrorLogInstance.StartLog(exp);
                    }
                }

                // Cuts the text at the last comma. For example, missing X and Y give "X , Y , ",
                // which becomes "X , Y ".
                if (returnVal.Length > 0)
                {
                    returnVal = returnVal.Substring(0, returnVal.LastIndexOf(@",", StringComparison.Ordinal));
                }
                return returnVal;
            }
            catch (Exception exception)
            {
                WebErrorLog.ErrorLogInstance.StartLog(exception);
            }
            return "";
        }

        #endregion
        #region property        

        /// <summary>
        /// Built from the first five characters of the assembly version, passed through
        /// RemoveNoNumbers and converted to an int; this throws if nothing convertible remains.
        /// </summary>
        private static int OldVer => Convert.ToInt32(TextManager.Instance.RemoveNoNumbers(AssemblyVersion.Substring(0, 5), ""));

        /// <summary>
        /// Stays 0 until a version is parsed from the downloaded text, so with no parsed version
        /// the update is skipped.
        /// </summary>
        private int NewVer { get; set; }

        private string HozorPath => Application.ExecutablePath;

        /// <summary>
        /// Inserts the version before the extension: for App.exe and NewVer 123 this gives
        /// App123.tmp, the staged new executable.
        /// </summary>
        private string NewVerPath => HozorPath.Replace(@".exe", NewVer + @".tmp");

        /// <summary>
        /// Download target. It is only renamed to NewVerPath once the file is larger than the size
        /// threshold.
        /// </summary>
        private string TempPath => HozorPath.Replace(@".exe", @".tmp");

        /// <summary>
        /// Backup name for the current executable when File.Replace swaps in the new one.
        /// </summary>
        private string OldVerBkPath => HozorPath.Replace(@".exe", OldVer + @".tmp");

        private static string UrlNewVerTxt => "http://updates.example/download/hozor/UrlHozorLastVersion.txt";

        private static string NewVerTxtPath => Path.Combine(Application.StartupPath, "Url.txt");

        #endregion

        #region NewVersion

        private void GetNewVersionTxtFile()
        {
            try
            {
                WebClient webClient = new WebClient();
                webClient.DownloadFileCompleted += GetNewVersionTxtCompleted;
                webClient.DownloadFileAsync(new Uri(UrlNewVerTxt), NewVerTxtPath);
            }
            catch (Exception exception)
            {
                WebErrorLog.ErrorLogInstance.StartLog(exception);
            }
        }

        /// <summary>
        /// The first line must contain the download URL. Five characters right after "hozor/" give
        /// the new version. If the staged file does not exist, the download starts into TempPath.
        /// If it does exist, a later run swaps it in.
        /// </summary>
        private void GetNewVersionTxtCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            try
            {
                if (!File.Exists(NewVerTxtPath))
                    return;
                string[] text = File.ReadAllLines(NewVerTxtPath);
                if (text.Length == 0)
                    return;
                // When "hozor/" is missing, IndexOf gives -1 and index becomes 5, which the next
                // check rejects. The check also needs at least six characters after the prefix.
                int index = text[0].IndexOf("hozor/", StringComparison.Ordinal) + 6;
                if (index > 6 && text[0].Length > index + 5)
                {
                    NewVer = Convert.ToInt32(TextManager.Instance.RemoveNoNumbers(text[0].Substring(index, 5), ""));
                }
                if (OldVer >= NewVer || !text[0].Contains("http"))
                    return;
                if (!File.Exists(NewVerPath))
                {
                    GetNewVersionHozor(text[0], TempPath);
                }
                else
                {
                    // Files of 30,000,000 bytes or less are treated as incomplete and left in
                    // place.
                    if (!File.Exists(NewVerPath) || new FileInfo(NewVerPath).Length <= 30000000)
                        return;
                    // Puts the staged file in place of the running executable, keeps the old one
                    // under OldVerBkPath, then starts the new executable.
                    File.Replace(NewVerPath, HozorPath, OldVerBkPath);
                    Process.Start(HozorPath);
                }
            }
            catch (Exception exception)
            {
                WebErrorLog.ErrorLogInstance.StartLog(exception);
            }
        }

        private void GetNewVersionHozor(string url, string clientPath)
        {
            try
            {
                WebClient webClient = new WebClient();
                webClient.DownloadFileCompleted += GetNewVersionHozorCompleted;
                webClient.DownloadFileAsync(new Uri(url), clientPath);
            }
            catch (Exception exception)
            {
                WebErrorLog.ErrorLogInstance.StartLog(exception);
            }
        }


        private void GetNewVersionHozorCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            try
            {
                // Renames only a download larger than the same size threshold, so a short or
                // failed download never becomes the staged version.
                if (!File.Exists(TempPath) || new FileInfo(TempPath).Length <= 30000000)
                    return;
                File.Move(TempPath, NewVerPath);
            }
            catch (Exception exception)
            {
                WebErrorLog.ErrorLogInstance.StartLog(exception);
            }
        }

        #endregion
        #region Disposed

        /// <summary>
        /// Exceptions from disposal are logged rather than thrown. The flag is set first, so a
        /// failing base dispose is not run again.
        /// </summary>
        protected override void Dispose(bool disposing = true)
        {
            try
            {
                if (_isDisposed) return;
                _isDisposed = true;
                components?.Dispose();
                base.Dispose(disposing);
            }
            catch (Exception exception)
            {
                Log.Error(exception, "");
            }
        }
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FRMStart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Name = "FRMStart";
            this.Text = "FRMStart";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
