/*
 * Entry point that points Serilog at a daily-rolling file under Logs in the startup folder, runs
 * the start form, then flushes the log.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Serilog;
using TimeAttendance.MaliYear.MaliYear;

namespace TimeAttendance
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Log.Logger = new LoggerConfiguration()
                .WriteTo.File(Path.Combine(Application.StartupPath, "Logs", "log.log"), rollingInterval: RollingInterval.Day)
                .CreateLogger();
            // Nothing is called on the start form except construction and disposal; it gets a
            // fresh GUID as its context.
            using (new FrmStart(Guid.NewGuid().ToString()))
            {
            }
            Log.CloseAndFlush();
        }
    }
}
