/*
 * Fetches yearly labor-law rates as JSON from the address in the LaborLawUrl app setting and
 * returns them in a ReturnedSaveFuncInfo instead of throwing. A non-success status sets
 * ErrorMessage to the reason phrase and leaves Data null. Any exception is logged through StartLog
 * and its message becomes ErrorMessage; if the request itself failed, value stays null.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using PacketParser.Entities;

namespace PacketParser.Attendance.LaborLaw
{
    /// <summary>
    /// One year's labor-law rates, as the rates service lists them.
    /// </summary>
    public class WebLaborLawDet
    {
        /// <summary>
        /// Year the rates apply to; callers pick their row by comparing this with a year number.
        /// </summary>
        public short Sal { get; set; }
        public decimal DailyWage { get; set; }
        public decimal HaghMaskan { get; set; }
        public decimal HaghSpouse { get; set; }
        public decimal Bon { get; set; }

        public class ApiResult
        {
            public HttpStatusCode HttpClietnStatusCode { get; set; }
            public List<WebLaborLawDet> Data { get; set; }
        }

        /// <summary>
        /// Reads the list of yearly rates from the address in the setting LaborLawUrl.
        /// </summary>
        public static async Task<ReturnedSaveFuncInfo<ApiResult>> GetFromApi()
        {
            var res = new ReturnedSaveFuncInfo<ApiResult>();
            try
            {
                using (var client = new HttpClient())
                using (var response = await client.GetAsync(ConfigurationManager.AppSettings["LaborLawUrl"]))
                {
                    // Set before the status check so that a failed call still reports its status
                    // code.
                    res.value = new ApiResult { HttpClietnStatusCode = response.StatusCode };
                    if (!response.IsSuccessStatusCode)
                    {
                        res.ErrorMessage = response.ReasonPhrase;
                        return res;
                    }
                    // JavaScriptSerializer fills the properties by matching JSON names; a
                    // malformed body throws here and is handled by the catch below.
                    res.value.Data = new JavaScriptSerializer().Deserialize<List<WebLaborLawDet>>(await response.Content.ReadAsStringAsync());
                }
            }
            catch (Exception ex)
            {
                ex.StartLog();
                res.ErrorMessage = ex.Message;
            }
            return res;
        }
    }
}
