using System.IO;
using System.Windows.Forms;

namespace AccSqlServerPersistence
{
    /// <summary>
    /// The SQL engine that new company databases are made on: a connection string with the server, user
    /// and password (no user: Windows authentication), kept in sqlengine.dat beside the program.
    /// An empty one means that no engine is set.
    /// </summary>
    public class BackupSettingsRepo
    {
        private static string FilePath => Path.Combine(Application.StartupPath, "sqlengine.dat");

        public string ConnectionString { get; set; }

        public static BackupSettingsRepo GetInstance(string contextGuid) =>
            new BackupSettingsRepo { ConnectionString = File.Exists(FilePath) ? File.ReadAllText(FilePath) : "" };

        public void Save() => File.WriteAllText(FilePath, ConnectionString);
    }
}
