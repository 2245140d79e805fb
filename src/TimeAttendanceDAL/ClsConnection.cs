using System;
using System.Data.SqlClient;
using PacketParser;

namespace TimeAttendanceDAL
{
    /// <summary>
    /// The chosen company's database, which the DAL works on.
    /// </summary>
    public static class ClsConnection
    {
        public static string ContextGuid { get; set; }

        public static string ConnectionString { get; private set; }

        /// <summary>
        /// Opens the connection; when it opens, it becomes the current one.
        /// </summary>
        public static bool CheckConnectionString(string connectionString)
        {
            try
            {
                using (var cn = new SqlConnection(connectionString))
                {
                    cn.Open();
                }
                ConnectionString = connectionString;
                return true;
            }
            catch (Exception ex)
            {
                ex.StartLog();
                return false;
            }
        }
    }
}
