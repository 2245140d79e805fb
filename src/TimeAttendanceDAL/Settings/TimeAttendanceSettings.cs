/*
 * Reads and writes the labor-law rate columns of the Settings row with ID 1. Whatever a context
 * has read is kept in ClsCache under the key "TimeAttendanceSettings".
 * GeTimeAttendanceSettingsAsync returns the cached object when there is one and queries the
 * database only otherwise, so a context's first read decides which connection's values it sees
 * from then on. SaveAsync writes the current LaborLaw values back but leaves the cache alone.
 */
using System;
using System.Data.SqlClient;
using System.Threading.Tasks;
using EntityCache;

namespace TimeAttendanceDAL.Settings
{
    /// <summary>
    /// The company's settings: the one row of the table Settings in the current connection's database.
    /// </summary>
    public class TimeAttendanceSettings
    {
        public class LaborLawSettings
        {
            public decimal DailyWage { get; set; }
            public decimal HaghMaskan { get; set; }
            public decimal HaghSpouse { get; set; }
            public decimal Bon { get; set; }
        }

        public LaborLawSettings LaborLaw { get; } = new LaborLawSettings();

        /// <summary>
        /// The settings that this context has read already, else those of the database.
        /// </summary>
        public static async Task<TimeAttendanceSettings> GeTimeAttendanceSettingsAsync(string contextGuid)
        {
            var cache = ClsCache.GetOrCreate(contextGuid);
            if (cache.Items.TryGetValue(nameof(TimeAttendanceSettings), out var cached))
            {
                return (TimeAttendanceSettings)cached;
            }
            var settings = new TimeAttendanceSettings();
            using (var cn = new SqlConnection(ClsConnection.ConnectionString))
            using (var cmd = new SqlCommand("SELECT DailyWage, HaghMaskan, HaghSpouse, Bon FROM Settings WHERE ID = 1", cn))
            {
                await cn.OpenAsync();
                using (var reader = await cmd.ExecuteReaderAsync())
                {
                    // If there is no row with ID 1, every rate stays 0, and those zeros are cached
                    // just like a real read.
                    if (await reader.ReadAsync())
                    {
                        // A NULL column makes Convert.ToDecimal throw InvalidCastException, and in
                        // that case nothing is cached.
                        settings.LaborLaw.DailyWage = Convert.ToDecimal(reader[0]);
                        settings.LaborLaw.HaghMaskan = Convert.ToDecimal(reader[1]);
                        settings.LaborLaw.HaghSpouse = Convert.ToDecimal(reader[2]);
                        settings.LaborLaw.Bon = Convert.ToDecimal(reader[3]);
                    }
                }
            }
            // Stored only after a complete read, so after a failed query the next call queries
            // again.
            cache.Items[nameof(TimeAttendanceSettings)] = settings;
            return settings;
        }

        public async Task SaveAsync(string contextGuid)
        {
            // If no row has ID 1, the update changes nothing and raises no error.
            using (var cn = new SqlConnection(ClsConnection.ConnectionString))
            using (var cmd = new SqlCommand("UPDATE Settings SET DailyWage = @DailyWage, HaghMaskan = @HaghMaskan, HaghSpouse = @HaghSpouse, Bon = @Bon WHERE ID = 1", cn))
            {
                cmd.Parameters.AddWithValue("@DailyWage", LaborLaw.DailyWage);
                cmd.Parameters.AddWithValue("@HaghMaskan", LaborLaw.HaghMaskan);
                cmd.Parameters.AddWithValue("@HaghSpouse", LaborLaw.HaghSpouse);
                cmd.Parameters.AddWithValue("@Bon", LaborLaw.Bon);
                await cn.OpenAsync();
                await cmd.ExecuteNonQueryAsync();
            }
        }
    }
}
