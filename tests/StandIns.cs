using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// Starts the stand-ins of stubs/ that the jobs need: the SQL Server stand-in and the rates service.
/// Reset gives each test a program folder and a SQL engine with nothing in them.
/// </summary>
public sealed class StandIns : IDisposable
{
    public const string Engine = "Data Source=127.0.0.1,14330;User ID=sa;Password=sa";
    private static readonly string Data = Path.Combine(Path.GetTempPath(), "timeattendance-tests");
    private static readonly string Stubs = FindStubs(AppDomain.CurrentDomain.BaseDirectory);
    private readonly Process _sqlServer;
    private Process _rates;

    public StandIns()
    {
        Directory.CreateDirectory(Data);
        _sqlServer = Start(14330, Path.Combine(Stubs, "sqlserver", "tds_server.py") + " --port 14330 --data " + Data);
        Rates(true);
    }

    public void Rates(bool up)
    {
        if (up)
        {
            _rates = Start(8765, "-m http.server 8765 --bind 127.0.0.1 --directory " + Path.Combine(Stubs, "laborlaw"));
        }
        else
        {
            _rates.Kill();
            // Waits for the exit so that port 8765 is free before a later Rates(true) binds it
            // again.
            _rates.WaitForExit();
        }
    }

    public static void Reset()
    {
        // Without this, pooled connections would outlive the deleted database files.
        SqlConnection.ClearAllPools();
        foreach (var file in Directory.GetFiles(Data))
        {
            File.Delete(file);
        }
        // File.Delete doesn't throw for a missing file, so every name is deleted without checking
        // first.
        foreach (var file in new[] { "datahozor.dat", "sqlengine.dat", "Url.txt", "log.txt" })
        {
            File.Delete(Path.Combine(Application.StartupPath, file));
        }
    }

    public static bool DatabaseExists(string name) => File.Exists(Path.Combine(Data, name + ".sqlite"));

    public void Dispose()
    {
        Reset();
        _sqlServer.Kill();
        if (!_rates.HasExited)
        {
            _rates.Kill();
        }
    }

    internal static Process Start(int port, string arguments)
    {
        var process = Process.Start(new ProcessStartInfo("python3", arguments) { UseShellExecute = false, RedirectStandardOutput = true });
        // Polls up to 100 times, 100 ms apart, so it waits about ten seconds before giving up.
        for (int i = 0; i < 100; i++)
        {
            try
            {
                new TcpClient("127.0.0.1", port).Close();
                return process;
            }
            catch (SocketException)
            {
                Thread.Sleep(100);
            }
        }
        throw new TimeoutException("nothing listens on port " + port + " for python3 " + arguments);
    }

    /// <summary>
    /// Walks up from the test binaries until a folder contains stubs; TrimEnd('/') stops a trailing
    /// slash from making GetDirectoryName return the same folder. At the root, GetDirectoryName
    /// returns null and Path.Combine throws.
    /// </summary>
    private static string FindStubs(string folder) =>
        Directory.Exists(Path.Combine(folder, "stubs")) ? Path.Combine(folder, "stubs") : FindStubs(Path.GetDirectoryName(folder.TrimEnd('/')));
}
