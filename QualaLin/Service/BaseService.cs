/*
 * Serves as the base for the API service classes. It holds an optional bearer token and offers
 * PostAsync, GetAsync and DeleteAsync. Each helper creates its own HttpClient, calls
 * AppConstants.URL plus a route segment, and parses a successful body as an OperationResult. Error
 * status codes and exceptions are logged through LogService and returned as results with IsSuccess
 * false rather than thrown, so callers test IsSuccess.
 */
using QualaLin.Constants;
using CoreBase;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Enums;

namespace QualaLin.Service
{
    public class BaseService
    {
        /// <summary>
        /// Null when the service is built with the parameterless constructor.
        /// </summary>
        protected string AccessToken { get; set; }

        public BaseService()
        {
        }

        public BaseService(string accessToken)
        {
            this.AccessToken = accessToken;
        }

        protected async Task<OperationResult> PostAsync(string urlSegment, object data)
        {
            try
            {
                using (HttpClient httpClient = new HttpClient())
                {
                    // Unlike GetAsync, this sets the header even when AccessToken is null.
                    httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", AccessToken);

                    string _dataJson = JsonConvert.SerializeObject(data);

                    HttpContent content = null;
                    // Null data leaves content null, so the POST goes out with no body.
                    if (data != null)
                    {
                        content = new StringContent(_dataJson, Encoding.UTF8, "application/json");
                    }
                    
                    HttpResponseMessage res = await httpClient.PostAsync(AppConstants.URL + urlSegment, content);
                    if (res.IsSuccessStatusCode)
                    {
                        // Any 2xx body is parsed as an OperationResult; the server's own IsSuccess
                        // and Message are kept.
                        return JsonConvert.DeserializeObject<OperationResult>(await res.Content.ReadAsStringAsync());
                    }
                    else
                    {
                        // For an error status the log entry and the returned Message both hold the
                        // full URL and the reason phrase, and the Message also includes the
                        // response headers.
                        await LogService.Log("URL: " + AppConstants.URL + urlSegment + ", " + res.ReasonPhrase, LogLevels.Error, LogSections.AppLog);

                        return new OperationResult()
                        {
                            IsSuccess = false,
                            Message = $"URL: { AppConstants.URL + urlSegment}, {res.ReasonPhrase}, Headers: {res.Headers}, urlSegment: {urlSegment}"
                        };
                    }
                }
            }
            catch (Exception e)
            {
                // The exception text is logged with urlSegment as its details; the returned result
                // carries no message.
                await LogService.Log(LogException.ToLogString(e), LogLevels.Error, LogSections.AppLog, urlSegment);

                return new OperationResult() { IsSuccess = false };
            }
        }

        protected async Task<OperationResult> GetAsync(string urlSegment)
        {
            try
            {
                using (HttpClient httpClient = new HttpClient())
                {
                    // The Authorization header is added only when a token exists, so calls without
                    // a token go out with no credentials.
                    if (AccessToken != null)
                    {
                        httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", AccessToken);
                    }

                    // Asks the server for a JSON response.
                    httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    HttpResponseMessage res = await httpClient.GetAsync(AppConstants.URL + urlSegment);
                    if (res.IsSuccessStatusCode)
                    {
                        return JsonConvert.DeserializeObject<OperationResult>(await res.Content.ReadAsStringAsync());
                    }
                    else
                    {
                        await LogService.Log($"URL: {AppConstants.URL + urlSegment}, {res.ReasonPhrase}, Headers: {res.Headers}, urlSegment: {urlSegment}", LogLevels.Error, LogSections.AppLog);
                    }
                }
                
                // Reached only after a non-success status; unlike PostAsync, the result has no
                // Message.
                return new OperationResult() { IsSuccess = false };
            }
            catch (Exception e)
            {
                await LogService.Log(LogException.ToLogString(e), LogLevels.Error, LogSections.AppLog, urlSegment);

                return new OperationResult() { IsSuccess = false };
            }
        }

        protected async Task<OperationResult> DeleteAsync(string urlSegment)
        {
            try
            {
                using (HttpClient httpClient = new HttpClient())
                {
                    httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", AccessToken);

                    // The request is sent as a POST with no body, like PostAsync with null data.
                    HttpResponseMessage res = await httpClient.PostAsync(AppConstants.URL + urlSegment, null);
                    if (res.IsSuccessStatusCode)
                    {
                        return JsonConvert.DeserializeObject<OperationResult>(await res.Content.ReadAsStringAsync());
                    }
                    else
                    {
                        await LogService.Log($"URL: {AppConstants.URL + urlSegment}, {res.ReasonPhrase}, Headers: {res.Headers}, urlSegment: {urlSegment}", LogLevels.Error, LogSections.AppLog);
                    }

                }


                // Same as GetAsync: after an error status the failed result carries no message.
                return new OperationResult() { IsSuccess = false };
            }
            catch (Exception e)
            {
                await LogService.Log(LogException.ToLogString(e), LogLevels.Error, LogSections.AppLog, urlSegment);

                return new OperationResult() { IsSuccess = false };
            }
        }
    }
}
