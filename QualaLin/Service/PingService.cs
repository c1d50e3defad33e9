/*
 * Finds a reachable API endpoint by probing AppConstants.PING_ENDPOINTS in order. It remembers the
 * first endpoint that answers in the application's Properties under ACTIVE_ENDPOINT.
 */
using QualaLin.Constants;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;
using Enums;

namespace QualaLin.Service
{
	class PingService
	{
        const string ACTIVE_ENDPOINT = "ACTIVE_ENDPOINT";

        /// <summary>
        /// Any exception, such as a failed name lookup or a timeout, counts as unreachable rather
        /// than being thrown.
        /// </summary>
        private async Task<bool> CheckEndpoint(string url)
        {
            using (HttpClient httpClient = new HttpClient())
            {
                try
                {
                    // Each endpoint must end with a slash, since "api/ping" is appended directly.
                    string _urlPing = url + "api/ping";

                    var httpResponse = await httpClient.GetAsync(_urlPing);

                    return httpResponse.IsSuccessStatusCode;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        //Проверяем до первого ответа.....
        public async Task<string> ActiveEndpoint()
        {
            // Endpoints are tried one at a time in list order; later ones are not probed once one
            // answers.
            foreach (string endpoint in AppConstants.PING_ENDPOINTS)
            {
                if(await CheckEndpoint(endpoint))
                {
                    Application.Current.Properties[ACTIVE_ENDPOINT] = endpoint;
                    return endpoint;
                }
            }

            // If none answers, an empty string is returned and ACTIVE_ENDPOINT keeps any earlier
            // value.
            return "";
        }
    }
}
