/*
 * Loads and saves the Account value of one FishHesab row, using the connection string held by
 * ClsConnection. CheckConnectionString must already have set that string.
 */
using System;
using System.Data.SqlClient;
using System.Threading.Tasks;

namespace TimeAttendanceDAL.Dal.Salary
{
    /// <summary>
    /// A wage-slip entry: one row of the table FishHesab in the current connection's database.
    /// </summary>
    public class FishHesab
    {
        /// <summary>
        /// Only GetAsync sets this; an instance made with new keeps 0, so its SaveAsync targets ID
        /// 0.
        /// </summary>
        private int _id;

        public decimal Account { get; set; }

        public static async Task<FishHesab> GetAsync(string contextGuid, int id)
        {
            using (var cn = new SqlConnection(ClsConnection.ConnectionString))
            using (var cmd = new SqlCommand("SELECT Account FROM FishHesab WHERE ID = @ID", cn))
            {
                cmd.Parameters.AddWithValue("@ID", id);
                await cn.OpenAsync();
                // When no row matches, ExecuteScalar returns null and Convert.ToDecimal turns it
                // into 0. A later SaveAsync then updates no row.
                return new FishHesab { _id = id, Account = Convert.ToDecimal(await cmd.ExecuteScalarAsync()) };
            }
        }

        public async Task SaveAsync()
        {
            using (var cn = new SqlConnection(ClsConnection.ConnectionString))
            using (var cmd = new SqlCommand("UPDATE FishHesab SET Account = @Account WHERE ID = @ID", cn))
            {
                cmd.Parameters.AddWithValue("@Account", Account);
                cmd.Parameters.AddWithValue("@ID", _id);
                await cn.OpenAsync();
                await cmd.ExecuteNonQueryAsync();
            }
        }
    }
}
