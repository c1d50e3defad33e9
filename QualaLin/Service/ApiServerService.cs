/*
 * Asks the server which server is active, once per call, using a new HttpClient each time. The
 * call is counted under the ACTIVE_SERVER key before the request goes out.
 */
using CoreBase;
using QualaLin.Constants;
using QualaLin.Helpers;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using Plugin.SecureStorage;
using Plugin.SecureStorage.Abstractions;
using Newtonsoft.Json;
using System.Threading.Tasks;

namespace QualaLin.Service
{
    public class ApiServerService
    {
        public async Task<OperationResult> GetAsync()
        {
            try
            {
                using (HttpClient httpClient = new HttpClient())
                {
                    CallCounter.Called("ACTIVE_SERVER");

                    httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    var response = await httpClient.GetAsync(AppConstants.URL + "api/ActiveServer");
                    if (response.IsSuccessStatusCode)
                    {
                        // On a 2xx status the JSON body is read as the OperationResult itself, so
                        // its success flag comes from the server; any other status, or any
                        // exception, yields a result with IsSuccess false.
                        return JsonConvert.DeserializeObject<OperationResult>(await response.Content.ReadAsStringAsync());
                    }
                }
                return new OperationResult() { IsSuccess = false };
            }
            catch (Exception)
            {
                return new OperationResult() { IsSuccess = false };

            }
        }
    }
}
