/*
 * Provides thin HTTP helpers that log failures instead of throwing them. The three async methods
 * each create a fresh HttpClient and send a bearer token unless LoginManager.RestApiAuth is
 * "NAUTH". They always send the X-Authz key, and they deserialize JSON with Newtonsoft or return
 * raw bytes. A non-success status or any exception is logged, and the method returns default(T) or
 * null, so callers cannot tell a failure from an empty result. GetHandlerData is the synchronous
 * variant: it fills a URL template and downloads it as plain text or as LZ4-compressed bytes
 * decoded as ASCII.
 */
using Core;
using Newtonsoft.Json;
using System;
using System.Text;
using System.Threading.Tasks;
using System.Net.Http;
using AppLogs;
using System.Net;
using System.Net.Http.Headers;

namespace Controls
{
    public class EndPointService
    {
        
        /// <summary>
        /// Returns default(T) on failure, which is null for reference types and zero-valued for
        /// value types; a body of "null" gives the same result.
        /// </summary>
        public static async Task<T> GetApiDataAsync<T>(string url)
        {
            using (HttpClient client = new HttpClient())
            {
                try
                {
                    if (Core.LoginManager.RestApiAuth != "NAUTH")
                    {
                        // The header value is added as the literal text "bearer " plus the token;
                        // PostApiDataAsync builds the same value through
                        // AuthenticationHeaderValue.
                        client.DefaultRequestHeaders.Add("Authorization", "bearer " + Core.LoginManager.DartsToken);
                    }
                    client.DefaultRequestHeaders.Add("X-Authz", Core.LoginManager.AuthKey);

                    HttpResponseMessage response = await client.GetAsync(url);

                    if (response.IsSuccessStatusCode)
                    {
                        string jsonResponse = await response.Content.ReadAsStringAsync();
                        T data = JsonConvert.DeserializeObject<T>(jsonResponse);

                        // Request and response are logged only on success; failures are logged
                        // through Trace below.
                        AppLogs.Logs.Debug("API Request: " + url);
                        AppLogs.Logs.Debug("Response: " + jsonResponse);

                        return data;
                    }
                    else
                    {
                        AppLogs.Logs.Trace($"API {url} failed with status code {response.StatusCode}");
                        return default(T);
                    }                   
                }
                catch (Exception ex)
                {
                    Logs.Error(ex);
                    AppLogs.Logs.Trace("API " + url + " error occurred: " + ex.Message);
                    return default(T);

                }
            }
        }

        public static async Task<byte[]> DownloadBytesAsync(string url)
        {
            using (HttpClient client = new HttpClient())
            {
                try
                {
                    if (Core.LoginManager.RestApiAuth != "NAUTH")                       
                        client.DefaultRequestHeaders.Add("Authorization", "bearer " + Core.LoginManager.DartsToken);

                    client.DefaultRequestHeaders.Add("X-Authz", Core.LoginManager.AuthKey);

                    HttpResponseMessage response = await client.GetAsync(url);

                    if (response.IsSuccessStatusCode)
                    {
                        AppLogs.Logs.Debug("API Request: " + url);
                        return await response.Content.ReadAsByteArrayAsync();
                    }

                    AppLogs.Logs.Trace($"API {url} failed with status code {response.StatusCode}");
                    // A null return covers both a failed status and an exception, while a
                    // successful empty body yields an empty array.
                    return null;
                }
                catch (Exception ex)
                {
                    Logs.Error(ex);
                    AppLogs.Logs.Trace("API " + url + " error occurred: " + ex.Message);
                    return null;

                }
            }
        }

        public static async Task<T> PostApiDataAsync<T>(string url, string contentJson)
        {
            using (HttpClient client = new HttpClient())
            {
                try
                {
                    if (Core.LoginManager.RestApiAuth != "NAUTH")
                    {
                       client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("bearer", Core.LoginManager.DartsToken);
                    }
                    client.DefaultRequestHeaders.Add("X-Authz", Core.LoginManager.AuthKey);

                    var content = new StringContent(contentJson, Encoding.UTF8, "application/json");
                    HttpResponseMessage response = await client.PostAsync(url, content);

                    // The body is read before the status check, so the server's error text can be
                    // logged on failure.
                    string jsonResponse = await response.Content.ReadAsStringAsync();

                    if (response.IsSuccessStatusCode)
                    {
                        AppLogs.Logs.Debug("API Request [POST] " + url);
                        AppLogs.Logs.Debug("Request Body: " + contentJson);
                        AppLogs.Logs.Debug("Response: " + jsonResponse);

                        return JsonConvert.DeserializeObject<T>(jsonResponse);
                    }
                    else
                    {
                        AppLogs.Logs.Trace($"API {url} failed with status code {response.StatusCode}");
                        AppLogs.Logs.Trace("Response: " + jsonResponse);
                        return default(T);

                    }
                }
                catch (Exception ex)
                {
                    Logs.Error(ex);
                    AppLogs.Logs.Trace("API " + url + " error occurred: " + ex.Message);
                    return default(T);

                }
            }
        }

        

        /// <summary>
        /// url is a composite format string filled from parameters, so "...?t={0}" with { 123 }
        /// becomes "...?t=123"; a mismatched template throws FormatException, which is caught and
        /// returns null. A timeout of zero or less means 5 seconds, and 10 gives 10000 ms. A
        /// non-empty header adds "X-Comp: 1" whatever its value.
        /// </summary>
        public static string GetHandlerData(string url, object[] parameters, bool isByte = false, int timeOutSeconds = 0, string header = null)
        {
            var timeout = timeOutSeconds > 0 ? timeOutSeconds : 5;
            var wc = new CWC() { RequestTimeout = 1000 * timeout };
            if (!string.IsNullOrEmpty(header))
            {
                wc.Headers.Add("X-Comp", "1");
            }
            string s;
            try
            {
                url = string.Format(url, parameters);
                if (!isByte)
                {
                    s = wc.DownloadString(new Uri(url));
                }
                else
                {
                    byte[] val = wc.DownloadData(new Uri(url));
                    // An empty body returns null, while a body that fails to decompress logs the
                    // error and returns an empty string, because decrypted stays a zero-length
                    // array.
                    if (val.Length == 0) { return null; }
                    byte[] decrypted = new byte[0];
                    try
                    {
                        decrypted = LZ4Compression.Decompress(val);
                    }
                    catch (Exception ex)
                    {
                        Logs.Write(ex);
                    }
                    s = Encoding.ASCII.GetString(decrypted);
                }
            }
            catch (Exception ex)
            {
                Logs.Error(ex);
                return null;
            }
            return s;
        }
    }
}
