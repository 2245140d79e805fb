/*
 * Creates a company database on the SQL engine kept in the settings repo and returns its
 * connection string. It first connects to master, where DB_ID tells whether the name is taken, and
 * creates the database if not. It then reconnects to the new database, runs the CompanyTables
 * statements in array order and adds one FishHesab row per title. Any exception is logged and
 * reported as Failed, with the message.
 */
using System;
using System.Data.SqlClient;
using System.Threading.Tasks;
using PacketParser;
using PacketParser.Entities;

namespace AccSqlServerPersistence.AssistanceClasses
{
    public class BaseDataBaseAction
    {
        public static BaseDataBaseAction Instance { get; } = new BaseDataBaseAction();

        private static readonly string[] CompanyTables =
        {
            "CREATE TABLE Settings (ID int PRIMARY KEY, DailyWage decimal(18, 2), HaghMaskan decimal(18, 2), HaghSpouse decimal(18, 2), Bon decimal(18, 2))",
            "INSERT INTO Settings (ID, DailyWage, HaghMaskan, HaghSpouse, Bon) VALUES (1, 0, 0, 0, 0)",
            "CREATE TABLE FishHesab (ID int PRIMARY KEY, Title nvarchar(100), Account decimal(18, 2))",
        };

        private static readonly string[] FishHesabTitles = { "حق مسکن", "حق تاهل", "بن" };

        /// <summary>
        /// Makes the database on the engine of repo, with the company's tables, and gives its
        /// connection string. With no engine set, or when the name is taken, there is no connection
        /// string and the status is not Failed; when the engine fails, the status is Failed.
        /// </summary>
        public async Task<CreateDatabaseResult> CreateDataBaseAsync(BackupSettingsRepo repo, string dbName)
        {
            // EngineNotSet is the default, so the early return below leaves ConnectionString unset
            // with that status.
            var res = new CreateDatabaseResult { Status = EnCreateDataBase.EngineNotSet };
            if (string.IsNullOrWhiteSpace(repo.ConnectionString))
            {
                return res;
            }
            try
            {
                // Connects to master because the target database does not exist yet. The builder
                // keeps the server and credentials.
                var builder = new SqlConnectionStringBuilder(repo.ConnectionString) { InitialCatalog = "master" };
                using (var cn = new SqlConnection(builder.ConnectionString))
                {
                    await cn.OpenAsync();
                    using (var cmd = new SqlCommand("SELECT DB_ID(@Name)", cn))
                    {
                        cmd.Parameters.AddWithValue("@Name", dbName);
                        // DB_ID returns SQL NULL, read back as DBNull, when no database has the
                        // name. Any other result is an existing database's id.
                        if (!(await cmd.ExecuteScalarAsync() is DBNull))
                        {
                            res.Status = EnCreateDataBase.Exists;
                            return res;
                        }
                    }
                    // The name is bracketed into the text because T-SQL cannot take a parameter as
                    // a database name in CREATE DATABASE.
                    using (var cmd = new SqlCommand("CREATE DATABASE [" + dbName + "]", cn))
                    {
                        await cmd.ExecuteNonQueryAsync();
                    }
                }
                // Reuses the same builder, now pointing at the new database. Its string is both
                // what opens below and what goes back in the result.
                builder.InitialCatalog = dbName;
                using (var cn = new SqlConnection(builder.ConnectionString))
                {
                    await cn.OpenAsync();
                    // Order matters: each INSERT must follow its CREATE TABLE, and FishHesab must
                    // exist before the title rows below.
                    foreach (var sql in CompanyTables)
                    {
                        using (var cmd = new SqlCommand(sql, cn))
                        {
                            await cmd.ExecuteNonQueryAsync();
                        }
                    }
                    // IDs are i + 1, so three titles give rows 1, 2 and 3, each with Account 0.
                    for (int i = 0; i < FishHesabTitles.Length; i++)
                    {
                        using (var cmd = new SqlCommand("INSERT INTO FishHesab (ID, Title, Account) VALUES (@ID, @Title, 0)", cn))
                        {
                            cmd.Parameters.AddWithValue("@ID", i + 1);
                            cmd.Parameters.AddWithValue("@Title", FishHesabTitles[i]);
                            await cmd.ExecuteNonQueryAsync();
                        }
                    }
                }
                res.Status = EnCreateDataBase.Created;
                res.ConnectionString = builder.ConnectionString;
            }
            catch (Exception ex)
            {
                ex.StartLog();
                res.Status = EnCreateDataBase.Failed;
                res.ReturnedSaveFuncInfo.ErrorMessage = ex.Message;
            }
            return res;
        }
    }
}
