/*
 * Sends log records to the API's logger route. Log builds a record from the app version, store id,
 * level, section, message and details; Post takes a ready record. Both add a device description
 * and put a salted hash of a shifted UTC date into the route. This class has its own PostAsync,
 * which sends no token and never logs its own failures. A failing logger call therefore returns a
 * failed result instead of calling Log again.
 */
using QualaLin.Constants;
using QualaLin.DbEntities;
using QualaLin.Helpers;
using CoreBase;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Text;
using Xamarin.Essentials;
using Enums;

namespace QualaLin.Service
{
    public class LogService
    {
        public static async System.Threading.Tasks.Task<OperationResult> Post(QualaLin.DbEntities.Log log)
        {
            DateTime now = DateTime.UtcNow;
            // The UTC date is moved forward 369 days; only the day part is used below.
            now = now.AddDays(369);

            // The day.month.year string is hashed, so the route token is the same for all calls
            // within one UTC day and changes at UTC midnight.
            string hasher = Crypto.GenerateSaltedHash(now.ToString("dd.MM.yyyy"), "API_TOKEN_SALT_PLACEHOLDER");

            // Overwrites any Device value already set on the record, using Xamarin.Essentials
            // DeviceInfo.
            log.Device =  $"[{DeviceInfo.Idiom}] by {DeviceInfo.Manufacturer} name: {DeviceInfo.Name}, platform: {DeviceInfo.DeviceType} {DeviceInfo.Platform} {DeviceInfo.VersionString}";

            return await PostAsync("api/Logger/Write/" + hasher, log);
        }

        protected static async System.Threading.Tasks.Task<OperationResult> PostAsync(string urlSegment, object data)
        {
            try
            {
                using (HttpClient httpClient = new HttpClient())
                {
                    string _dataJson = JsonConvert.SerializeObject(data);

                    HttpContent content = null;
                    if (data != null)
                    {
                        content = new StringContent(_dataJson, Encoding.UTF8, "application/json");
                    }

                    HttpResponseMessage res = await httpClient.PostAsync(AppConstants.URL + urlSegment, content);
                    if (res.IsSuccessStatusCode)
                    {
                        return JsonConvert.DeserializeObject<OperationResult>(await res.Content.ReadAsStringAsync());
                    }
                    else
                    {
                        // A non-success status is returned with the URL and reason phrase, and
                        // nothing is logged.
                        return new OperationResult()
                        {
                            IsSuccess = false,
                            Message = "URL: " + AppConstants.URL + urlSegment + ", " + res.ReasonPhrase
                        };
                    }

                }
            }
            catch (Exception)
            {
                // Exceptions are swallowed into a failed result with no message.
                return new OperationResult() { IsSuccess = false };
            }
        }

        /// <summary>
        /// Write log
        /// </summary>
        public static async System.Threading.Tasks.Task<OperationResult> Log(string message, LogLevels level = LogLevels.Error, LogSections section = LogSections.AppLog, string det = "")
        {
            Log log = new Log
            {
                AppVersion = AppConstants.Version,
                StoreId = AppConstants.STORE_ID,
                LogSection = section,
                LogLevel = level,
                Message = message,
                Details = det
            };

            DateTime now = DateTime.UtcNow;
            now = now.AddDays(369);

            string hasher = Crypto.GenerateSaltedHash(now.ToString("dd.MM.yyyy"), "API_TOKEN_SALT_PLACEHOLDER");

            // Unlike Post, the device string here also repeats the app version and store id.
            log.Device = $"AppVersion:{ AppConstants.Version }, StoreId: {AppConstants.STORE_ID} [{DeviceInfo.Idiom}] by {DeviceInfo.Manufacturer} name: {DeviceInfo.Name}, platform: {DeviceInfo.DeviceType} {DeviceInfo.Platform} {DeviceInfo.VersionString}";

            return await PostAsync("api/Logger/Write/" + hasher, log);
        }
    }
}
