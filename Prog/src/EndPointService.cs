/*
 * Static helpers for HTTP calls. Three async methods GET or POST and deserialize JSON, one GET
 * hands the body to MarketOutlookResponse.Parse, and GetHandlerData downloads a string or
 * LZ4-compressed bytes synchronously. Each async method creates and disposes its own HttpClient.
 * All of them log errors and non-success statuses and then return default or null instead of
 * throwing, so callers must treat that value as failure. Headers come from LoginManager: every
 * method but GetKeyMetricsDataAsync sends a Bearer token unless RestApiAuth is "NAUTH", and every
 * async method but PostApiDataAsync sends X-Authz.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Core;
using AppLogs;
using Newtonsoft.Json;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace Prog
{
    public class EndPointService
    {
        /// <summary>
        /// Returns the deserialized body on a 2xx status. For a value type such as int, a failure
        /// returns 0 and cannot be told apart from a real 0.
        /// </summary>
        public static async Task<T> GetApiDataAsync<T>(string url, CancellationToken cancellationToken = default)
        {
            using (var client = new HttpClient())
            {
                try
                {
                    // The token goes out whenever RestApiAuth differs from "NAUTH" in any way,
                    // including when it is null.
                    if (LoginManager.RestApiAuth != "NAUTH")
                    {
                        client.DefaultRequestHeaders
                            .Add("Authorization", "Bearer " + LoginManager.DartsToken);
                    }
                    client.DefaultRequestHeaders.Add("X-Authz", LoginManager.AuthKey);
                    // Call asynchronous network methods in a try/catch block to handle exceptions
                    HttpResponseMessage response = await client.GetAsync(url, cancellationToken);
                    // Logged only after a response arrives, so a request that throws is recorded
                    // only by the catch below.
                    AppLogs.Logs.Debug("API Request: " + url);
                    if (response.IsSuccessStatusCode)
                    {
                        string result = await response.Content.ReadAsStringAsync();
                        T data = JsonConvert.DeserializeObject<T>(result);
                        AppLogs.Logs.Debug("Response: " + result);
                        return data;
                    }
                    AppLogs.Logs.Trace(string.Format("API {0} failed with status code {1}", url, response.StatusCode));
                    return default;
                }
                catch (Exception exception)
                {
                    // Need to catch at least HttpRequestException and TaskCanceledException
                    AppLogs.Logs.Error(exception);
                    AppLogs.Logs.Trace("API " + url + " error occurred: " + exception.Message);
                    return default;
                }
            }
        }
        /// <summary>
        /// Same flow as GetApiDataAsync, but a 2xx body goes to MarketOutlookResponse.Parse;
        /// anything Parse throws is caught below and yields null.
        /// </summary>
        public static async Task<MarketOutlookResponse> GetMarketOutlookAsync(string url, CancellationToken cancellationToken = default)
        {
            using (var client = new HttpClient())
            {
                try
                {
                    client.DefaultRequestHeaders.Add("X-Authz", LoginManager.AuthKey);
                    if (LoginManager.RestApiAuth != "NAUTH")
                    {
                        client.DefaultRequestHeaders
                            .Add("Authorization", "Bearer " + LoginManager.DartsToken);
                    }

                    HttpResponseMessage response = await client.GetAsync(url, cancellationToken);
                    AppLogs.Logs.Debug("API Request: " + url);
                    if (response.IsSuccessStatusCode)
                    {
                        string result = await response.Content.ReadAsStringAsync();
                        AppLogs.Logs.Debug("Response: " + result);
                        return MarketOutlookResponse.Parse(result);
                    }
                    AppLogs.Logs.Trace(string.Format("API {0} failed with status code {1}", url, response.StatusCode));
                    return null;
                }
                catch (Exception exception)
                {
                    // Need to catch at least HttpRequestException and TaskCanceledException
                    AppLogs.Logs.Error(exception);
                    AppLogs.Logs.Trace("API " + url + " error occurred: " + exception.Message);
                    return null;
                }
            }
        }
        /// <summary>
        /// Takes no cancellation token and sends no X-Authz. content must already be JSON text and
        /// is sent as UTF-8 application/json.
        /// </summary>
        public static async Task<T> PostApiDataAsync<T>(string url, string content)
        {
            using (var client = new HttpClient())
            {
                try
                {
                    if (LoginManager.RestApiAuth != "NAUTH")
                    {
                        client.DefaultRequestHeaders
                            .Add("Authorization", "Bearer " + LoginManager.DartsToken);
                    }
                    // Call asynchronous network methods in a try/catch block to handle exceptions
                    HttpResponseMessage response = await client.PostAsync(url, new StringContent(content, Encoding.UTF8, "application/json"));
                    if (response.IsSuccessStatusCode)
                    {
                        string result = await response.Content.ReadAsStringAsync();
                        T data = JsonConvert.DeserializeObject<T>(result);
                        // Request and response are logged only on success; a failure logs only the
                        // trace line below.
                        AppLogs.Logs.Debug("API Request: " + url);
                        AppLogs.Logs.Debug("Response: " + result);
                        return data;
                    }
                    AppLogs.Logs.Trace(string.Format("API {0} failed with status code {1}", url, response.StatusCode));
                    return default;
                }
                catch (Exception exception)
                {
                    // Need to catch at least HttpRequestException and TaskCanceledException
                    AppLogs.Logs.Error(exception);
                    AppLogs.Logs.Trace("API " + url + " error occurred: " + exception.Message);
                    return default;
                }
            }
        }

        public static string GetHandlerData(String url, object[] parameters, bool isByte = false, int timeOutSeconds = 0, string header=null)
        {
            int timeOut = timeOutSeconds > 0 ? timeOutSeconds : 5;
            CWC wc = new CWC { RequestTimeout = 1000 * timeOut };
            // The value of header is not sent. Any non-empty string just adds "X-Comp: 1".
            if (!string.IsNullOrEmpty(header))
                wc.Headers.Add("X-Comp", "1");
            try
            {
                // Formatting happens inside the try, so a placeholder that has no parameter throws
                // FormatException, which is logged and yields null.
                url = string.Format(url, parameters);
                if (isByte)
                {
                    byte[] raw = wc.DownloadData(new Uri(url));
                    // An empty body returns null, not "".
                    if (raw.Length == 0)
                        return null;
                    // If decompression throws, this empty array is kept, and the method returns ""
                    // rather than null.
                    var complessed = new byte[0];
                    try
                    {
                        complessed = LZ4Compression.Decompress(raw);
                    }
                    catch (Exception exception)
                    {
                        Logs.Write(exception);
                    }
                    // ASCII decoding turns every byte above 127 into '?'.
                    return System.Text.Encoding.ASCII.GetString(complessed);
                }
                else
                {
                    return wc.DownloadString(new Uri(url));
                }
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Error(ex);
            }
            return null;
        }
        /// <summary>
        /// Sends only X-Authz and no Bearer token. The body is read before the status check, so the
        /// failure trace includes the server's response text.
        /// </summary>
        public static async Task<T> GetKeyMetricsDataAsync<T>(string url, CancellationToken cancellationToken = default)
        {
            using (var client = new HttpClient())
            {
                try
                {
                    client.DefaultRequestHeaders.Add("X-Authz", LoginManager.AuthKey);

                    AppLogs.Logs.Debug("API Request: " + url);

                    HttpResponseMessage response = await client.GetAsync(url, cancellationToken);
                    string result = await response.Content.ReadAsStringAsync();

                    if (response.IsSuccessStatusCode)
                    {
                        AppLogs.Logs.Debug("API Success: " + url + ", Response: " + result);
                        return JsonConvert.DeserializeObject<T>(result);
                    }

                    AppLogs.Logs.Trace(string.Format("API {0} failed with status code {1}, Response: {2}", url, response.StatusCode, result));
                    return default;
                }
                catch (Exception exception)
                {
                    AppLogs.Logs.Error(exception);
                    AppLogs.Logs.Trace("API " + url + " error occurred: " + exception.Message);
                    return default;
                }
            }
        }
    }
}
