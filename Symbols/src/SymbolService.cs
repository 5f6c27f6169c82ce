/*
 * Sends market-data subscription requests and holds related status and contract data. Requests go
 * either as HTTP calls or as framed binary messages on a plain or SSL TCP stream. All HTTP paths
 * share one static HttpClient. Its auth headers are set from LoginManager in the static
 * constructor and the X-Authz header can be refreshed by CreateAuthToken. The TCP paths write only
 * to a stream already stored by SetClientForSubscribe; until then they send nothing and only log.
 * Exchange status rows are fetched once by PostStatus and then read by row index, and most
 * failures are logged rather than thrown.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using AppLogs;
using Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

#endregion

namespace Symbols
{
    /// <summary>
    /// Plain holder of one contract's trading details; the dates, lot and freeze values are kept as
    /// the strings they were given, not parsed.
    /// </summary>
    public class Contractinfo
    {
        /// <summary>
        /// Copies each argument into the field of the same meaning, so argument order must match
        /// this parameter list exactly.
        /// </summary>
        public Contractinfo(string mktlot, float pricetick, float margin, string series, string qtyfreeze, string assetname, string pricequat, string qtyunit, string deliverunit, string maturity, string contstartdt, string contenddt, string tenderstartdt, string tenderenddt, string delstartdt, string delenddt, float multiplier, int minlotqty)
        {
            MarketLot = mktlot;
            PriceTick = pricetick;
            Margin = margin;
            SeriesType = series;
            QtyFreeze = qtyfreeze;
            UnderAsset = assetname;
            PriceQuatation = pricequat;
            QtyUnit = qtyunit;
            DeliverUnit = deliverunit;
            Maturity = maturity;
            ContStartDate = contstartdt;
            ContEndDate = contenddt;
            TenderStartDate = tenderstartdt;
            TenderEndDate = tenderenddt;
            DelStartDate = delstartdt;
            DelEndDate = delenddt;
            Multiplier = multiplier;
            MinLotQty = minlotqty;
        }

        public string MarketLot;
        public float PriceTick;
        public float Margin;
        public string SeriesType;
        public string QtyFreeze;
        public string UnderAsset;
        public string PriceQuatation;
        public string QtyUnit;
        public string DeliverUnit;
        public string Maturity;
        public string ContStartDate;
        public string ContEndDate;
        public string TenderStartDate;
        public string TenderEndDate;
        public string DelStartDate;
        public string DelEndDate;
        public float Multiplier;
        public int MinLotQty;
    }

    /// <summary>
    /// Static cache of exchange/segment status rows, filled by PostStatus and read by row number
    /// through GetData and Count.
    /// </summary>
    public static class DataExchangeStatus
    {
        /// <summary>
        /// Rebuilds the cache from the status endpoint; on any failure the cache stays as far as it
        /// got, possibly empty, and the error is logged.
        /// </summary>
        public static void PostStatus()
        {
            // Both collections are cleared first, so a failed download leaves no stale rows and
            // Count returns 0.
            _keys.Clear();
            _statusTuples.Clear();

            var apiServerRefsPath = "https://" + LoginManager.DataServerIP + "/APIEXGINFO/api/status";
            try
            {
                var response = new CWC().DownloadString(new Uri(apiServerRefsPath));
                // The response is expected to be an object whose "Data" member is an array of
                // objects with Exchange, Segment and Status fields.
                var jArray = (JArray)JToken.Parse(response).SelectToken("Data");

                foreach (var ii in jArray)
                {
                    // Row key is exchange and segment joined by a space, e.g. Exchange "NSE" and
                    // Segment "CM" give "NSE CM"; a later entry with the same key overwrites the
                    // earlier one.
                    var key = ii["Exchange"] + " " + ii["Segment"];
                    var data = ii["Status"].ToString();

                    var tupleData = new Tuple<string, string>(key, data);

                    _statusTuples[key] = tupleData;
                    // The list is rebuilt from the dictionary after each entry, so it always holds
                    // one row per distinct key and matches Count even if parsing stops partway.
                    _keys = _statusTuples.Values.ToList();
                }
            }
            catch(Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Row-indexed view of the dictionary values; the row order is the dictionary's enumeration
        /// order, not the order in the response.
        /// </summary>
        private static List<Tuple<string, string>> _keys = new List<Tuple<string, string>>();
        /// <summary>
        /// Keyed by "Exchange Segment" so duplicate keys in the response collapse to one row.
        /// </summary>
        private static readonly Dictionary<string, Tuple<string, string>> _statusTuples = new Dictionary<string, Tuple<string, string>>();

        /// <summary>
        /// Returns display text for one row, with underscores turned into spaces and letters
        /// upper-cased, e.g. ("NSE CM", "open_market") becomes ("NSE CM", "OPEN MARKET").
        /// </summary>
        public static Tuple<string, string> GetData(int rowId)
        {
            // Rows past the end yield a pair of empty strings instead of throwing, so a caller can
            // loop over a fixed number of rows.
            if(rowId >= _keys.Count)
            {
                return new Tuple<string, string>("", "");
            }

            var name1 = _keys[rowId].Item1;
            var data = _keys[rowId].Item2;

            return new Tuple<string, string>(name1.ToString().Replace("_", " ").ToUpper(), data.ToString().Replace("_", " ").ToUpper());
        }

        /// <summary>
        /// Number of distinct exchange/segment keys loaded by the last PostStatus.
        /// </summary>
        public static int Count()
        {
            return _statusTuples.Count;
        }
    }
    
    /// <summary>
    /// Static gateway for subscription traffic: HTTP requests through one shared client, and binary
    /// TCP frames through whichever stream was handed in.
    /// </summary>
    public class DataSubscribe
    {
        private static readonly HttpClient HttpClient;
        private static readonly string      ApiServer;
        private static readonly string      UserName;

        /// <summary>
        /// Runs once, on first use of the class, so the LoginManager values it reads must already
        /// be set by then; later changes to them are not picked up here.
        /// </summary>
        static DataSubscribe()
        {
            writeLock = new object();
            HttpClient = new HttpClient();
            // Auth headers are added only when a value exists and the auth mode is not "NAUTH",
            // compared case-insensitively by upper-casing.
            if(!string.IsNullOrEmpty(LoginManager.AuthKey) && LoginManager.MxdsAuth.ToUpper() != "NAUTH")
            {
                HttpClient.DefaultRequestHeaders.Add("X-Authz", LoginManager.AuthKey);
            }
            if(!string.IsNullOrEmpty(LoginManager.DartsToken) && LoginManager.MxdsAuth.ToUpper() != "NAUTH")
            {
                HttpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + LoginManager.DartsToken);
            }

            // Server address, user name and the SSL choice are captured once; every later URL uses
            // LoginManager.CurrentPubIP directly, except the common watch list.
            ApiServer = LoginManager.CurrentPubIP;
            UserName  = LoginManager.UserName;
            _isSslClient = LoginManager.IsTCPStreamonSSL;
        }

        private static TcpClient _client;
        private static NetworkStream _stream;
        private static SslStream _sslStream;
        /// <summary>
        /// Decides which stored stream the TCP methods write to, regardless of which
        /// SetClientForSubscribe overload was called.
        /// </summary>
        private static bool _isSslClient;
        private static object writeLock;

        /// <summary>
        /// Plain TCP path: keeps the client and its NetworkStream for later frame writes.
        /// </summary>
        public static void SetClientForSubscribe(TcpClient client)
        {
            _client = client;
            _stream = _client.GetStream();
        }

        /// <summary>
        /// SSL path: keeps the client and the already-created SslStream; the plain stream field is
        /// left as it was.
        /// </summary>
        public static void SetClientForSubscribe(TcpClient client,SslStream stream)
        {
            _client = client;
            _sslStream = stream;
        }

        /// <summary>
        /// Fetches a fresh authorization key for this user and stores it in LoginManager.AuthKey;
        /// on failure the key becomes an empty string.
        /// </summary>
        public static void CreateAuthToken()
        {
            var url = string.Format(
                LoginManager.HttpProtocal + "{0}/api/authzgen/{1}",
                LoginManager.CurrentPubIP, UserName);
            string response;
            using(var cwc = new CWC())
            {
                try
                {
                    response = cwc.DownloadString(new Uri(url));
                }
                catch(Exception ex)
                {
                    Logs.Instance.Error(ex);
                    response = string.Empty;
                }
            }

            LoginManager.AuthKey = response;
            // The old header is removed before adding, because adding alone would attach a second
            // value to X-Authz; TryAddWithoutValidation accepts the key without header-format
            // checks.
            if(!string.IsNullOrEmpty(response) && LoginManager.MxdsAuth.ToUpper() != "NAUTH")
            {
                HttpClient.DefaultRequestHeaders.Remove("X-Authz");
                HttpClient.DefaultRequestHeaders.TryAddWithoutValidation("X-Authz", response);
            }
        }
        
        /// <summary>
        /// Gate for the HTTP calls that check it: while it is null or cancelled, Subscribe and
        /// GetSnapData send nothing.
        /// </summary>
        public static CancellationTokenSource CancellationTokenSource
        {
            get;
            set;
        }

        /// <summary>
        /// Subscribes or unsubscribes one token over HTTP; the response is not inspected, and
        /// errors, including cancellation during the send, are only logged.
        /// </summary>
        public static async Task Subscribe(string token, string key, bool isSub)
        {
            // URL layout is /api/Stream/{SUB|UNSUB}/{user}/{key}/{token}; the format indexes are
            // deliberately out of argument order.
            var url = string.Format(
                LoginManager.HttpProtocal + "{0}/api/Stream/{4}/{1}/{3}/{2}",
                LoginManager.CurrentPubIP, UserName, token, key, isSub ? "SUB" : "UNSUB");
            
            try
            {
                // Nothing is sent unless a live CancellationTokenSource has been assigned, so
                // callers must set it first.
                if(CancellationTokenSource == null || CancellationTokenSource.IsCancellationRequested)
                {
                    return;
                }
                
                await HttpClient.SendAsync(new HttpRequestMessage(HttpMethod.Post, new Uri(url)), CancellationTokenSource.Token);
            }
            catch(Exception exception)
            {
                Logs.Instance.Error(exception);
            }
        }

        public static async Task Subscribe(List<int> tokens, string key, bool isSub)
        {
        }

        /// <summary>
        /// Logs and posts the token list to /api/{key}; a null list is ignored, but an empty list
        /// is still posted.
        /// </summary>
        public static async Task SubscribeWithSnap(List<int> tokens, string key, bool isSub)
        {
            
            if(tokens == null)
            {
                return;
            }

            Logs.Instance.Trace("{1} {2} (with snapshot): Token count: {0}", tokens.Count, key, isSub ? "Subscribe" : "Unsubscribe");

            var url = string.Format(
                LoginManager.HttpProtocal + "{0}/api/{2}",
                LoginManager.CurrentPubIP, UserName, key, isSub ? "SUB" : "UNSUB");

            await PostUrl(tokens, url);
        }

        /// <summary>
        /// Shared POST helper: sends the tokens as a JSON array body, e.g. [101,202], and ignores
        /// the response status; failures are logged, not thrown.
        /// </summary>
        private static async Task PostUrl(List<int> tokens, string url)
        {
            try
            {
                var payload = JsonConvert.SerializeObject(tokens);
                await
                    HttpClient.PostAsync(url, new StringContent(payload, System.Text.Encoding.UTF8, "application/json"));
            }
            catch(AggregateException exception)
            {
                Logs.Instance.Error(exception);
            }
            catch(Exception exception)
            {
                Logs.Instance.Error(exception);
            }
        }
        
        /// <summary>
        /// Posts the whole index-name list as one JSON array; null or empty lists send nothing.
        /// </summary>
        public static async Task IndexSubscribe(List<string> nameList, bool isSub)
        {
            if(nameList == null || nameList.Count <= 0)
            {
                return;
            }

            var url = string.Format(
                LoginManager.HttpProtocal + "{0}/api/Stream/{2}/{1}/Indices", LoginManager.CurrentPubIP, UserName, isSub ? "SUB" : "UNSUB");
            try
            {
                var payload = JsonConvert.SerializeObject(nameList);
                await
                    HttpClient.PostAsync(url,
                        new StringContent(payload, System.Text.Encoding.UTF8, "application/json"));
            }
            catch(Exception exception)
            {
                Logs.Instance.Error(exception);
            }

            // Logged after the attempt whether or not the post succeeded.
            Logs.Instance.Info("Index subscribe: Index count: {0}", nameList.Count);
        }

        /// <summary>
        /// Single-index variant: the name is placed in the URL path instead of a body.
        /// </summary>
        private static async Task IndexSubscribe(string name, bool isSub)
        {
            var url = string.Format(
                LoginManager.HttpProtocal + "{0}/api/Stream/{3}/{1}/Indices/{2}", LoginManager.CurrentPubIP, UserName, name, isSub ? "SUB" : "UNSUB");
            try
            {
                await HttpClient.SendAsync(new HttpRequestMessage(HttpMethod.Post, new Uri(url))).ConfigureAwait(false);
            }
            catch(Exception exception)
            {
                Logs.Instance.Error(exception);
            }
        }
        
        /// <summary>
        /// Sends two TCP frames for the same tokens, one for Refs and one for Trade, each asking
        /// for a snapshot.
        /// </summary>
        public static async Task OnDemandTokenSubscribe(List<int> tokens, bool isSub)
        {
            if(tokens == null || tokens.Count <= 0)
            {
                return;
            }

            try
            {
                SubscribeTcp(tokens, isSub, PacketType.Refs, true);
                SubscribeTcp(tokens, isSub, PacketType.Trade, true);
            }
            catch(Exception ex)
            {
                Logs.Instance.Error(ex);
            }
        }
        
        /// <summary>
        /// Requests a snapshot for the tokens and returns the LZ4-decompressed body as ASCII text;
        /// a non-OK status, an empty body or an error yields an empty string.
        /// </summary>
        public static async Task<string> GetSnapData(List<int> tokens, string key)
        {
            Logs.Instance.Info("Snap Request: {1}, Token count: {0}", tokens.Count, key);
            var url = string.Format(
            LoginManager.HttpProtocal + "{0}/api/refs/{1}", LoginManager.CurrentPubIP, key);
            try
            {
                // The cancellation source is only a gate here; it is not passed to PostAsync, so
                // the request itself cannot be cancelled.
                if(CancellationTokenSource == null || CancellationTokenSource.IsCancellationRequested)
                {
                    return "'";
                }
            
                var payload = JsonConvert.SerializeObject(tokens);
                HttpResponseMessage response =
                    await HttpClient.PostAsync(url, new StringContent(payload, System.Text.Encoding.UTF8, "application/json"));

                if(response.StatusCode != HttpStatusCode.OK)
                {
                    Logs.Instance.Info(
                        "No snapshot: {0}, response status code: {1}",
                        url,
                        response.StatusCode);
                    return "";
                }

                byte[] resp    = await response.Content.ReadAsByteArrayAsync();
                var    snapLen = resp.Length;

                if(snapLen <= 0)
                {
                    return "";
                }

                Logs.Instance.Info("Received snapshot length(compressed): {0}", snapLen);

                // Decompression starts at offset 0, so the whole response body is taken as the
                // compressed block.
                var res = LZ4Compression.Decompress(resp, 0);
                var str = System.Text.Encoding.ASCII.GetString(res);
                
                return str;
            }
            catch(Exception ex)
            {
                Logs.Instance.Error(ex);
                return "";
            }
        }

        /// <summary>
        /// Downloads the user's common watch list from the first configured server address and
        /// returns its positive tokens, or null if the download or parse fails.
        /// </summary>
        public static List<int> GetCommonWatchList()
        {
            Logs.Info("Common Watchlist Request:");
            var url = string.Format(LoginManager.HttpProtocal + "{0}/api/Watch/{1}/Tokens/CM?format=json", LoginManager.CFSIPs[0], UserName);

            Logs.Debug("get common watchlist url:\t" + url);
            List<int> tokens = new List<int>();
            try
            {
                var response = new CWC().DownloadString(new Uri(url));
                var res = JArray.Parse(response);
                
                // Each array element is an object; only its "Token" property is used, and other
                // properties are skipped.
                foreach (var jToken in res)
                {
                    foreach (KeyValuePair<string, JToken> kvp in (JObject)jToken)
                    {
                        if (kvp.Key != "Token") continue;
                        int token;
                        // A value that does not parse leaves token at 0, so it is dropped by the
                        // check below, e.g. [{"Token":"26000"},{"Token":"x"}] yields [26000].
                        int.TryParse((string)kvp.Value, out token);
                        if (token <= 0) break;  // Shouldn't go beyond one iteration.
                        tokens.Add(token);
                        break;  // Hopefully, there shouldn't be more than one "Token" key ;)
                    }
                }
            }
            catch(Exception exception)
            {
                Logs.Instance.Error(exception);
                return null;
            }

            return tokens;
        }

        /// <summary>
        /// Adds tokens to the named watch list through the shared POST helper; a null list sends
        /// nothing.
        /// </summary>
        public static async Task AddScripWatchList(List<int> tokens, string watchName)
        {
            if(tokens == null)
            {
                return;
            }

            Logs.Instance.Info("{1} WatchList added Token count: {0}", tokens.Count, watchName);

            var url = string.Format(LoginManager.HttpProtocal + "{0}/api/Watch/{1}/AddScrips/{2}", LoginManager.CurrentPubIP, UserName, watchName);

            await PostUrl(tokens, url);
        }

        /// <summary>
        /// Removes tokens from the named watch list; same body format and error handling as adding.
        /// </summary>
        public static async Task RemoveScripWatchList(List<int> tokens, string watchName)
        {
            if(tokens == null)
            {
                return;
            }

            Logs.Instance.Info("{1} WatchList Removed Token count: {0}", tokens.Count, watchName);
            
            var url = string.Format(LoginManager.HttpProtocal + "{0}/api/Watch/{1}/RemoveScrips/{2}", LoginManager.CurrentPubIP, UserName, watchName);

            await PostUrl(tokens, url);
        }

        /// <summary>
        /// Builds the same frame as SubscribeTcp but flushes synchronously. Frame layout is int32
        /// body length, byte 0, flags byte, ushort token count, then one int32 per token, in
        /// machine byte order.
        /// </summary>
        public static void SubscribeOnlySnapTcp(List<int> tokens, bool isSub, PacketType type, bool isSnapNeeded)
        {
            try
            {
                var toSend = new List<byte>();
                toSend.Add(0); // the type of message: subscribe and snapshot request
                // Flags start as the packet type value; bit 128 marks unsubscribe and bit 64 marks
                // no snapshot, e.g. a type value of 2 sent as unsubscribe without snapshot becomes
                // 2|128|64 = 194.
                var flags = (int) type;
                if(isSub == false)
                {
                    flags |= 128;
                }

                if(isSnapNeeded == false)
                {
                    flags |= 64;
                }

                toSend.Add((byte) flags); // (flags)
                // The count is cast to ushort, so only the low 16 bits of a list larger than 65535
                // are sent, while every token is still written.
                toSend.AddRange(BitConverter.GetBytes((ushort) tokens.Count));
                foreach(var token in tokens)
                {
                    toSend.AddRange(BitConverter.GetBytes(token));
                }

                // The length is taken before the prefix is inserted, so it excludes itself, e.g.
                // two tokens give 1+1+2+8 = 12 and 16 bytes on the wire.
                var count = toSend.Count;
                toSend.InsertRange(0, BitConverter.GetBytes(count));

                // Writes only to the stream matching the SSL setting; if that stream is missing or
                // unwritable, nothing is sent but the log line below is still written.
                if (_isSslClient)
                {
                    if(_sslStream!=null &&_sslStream.CanWrite )
                    {
                        _sslStream.Write(toSend.ToArray(), 0, toSend.Count);
                        _sslStream.Flush();
                    }
                }
                else
                {
                    if(_stream != null && _stream.CanWrite)
                    {
                        _stream.Write(toSend.ToArray(), 0, toSend.Count);
                        _stream.Flush();
                    }
                }
                // Token lists under 300 are logged in full; longer ones only by count, to keep log
                // lines short.
                if(tokens.Count < 300)
                {
                    Logs.Info("TCP Doing snapshot of: Token count of " + tokens.Count + " for type " + type + " Tokens: " + string.Join(",", tokens.ToArray()));
                }
                else
                {
                    Logs.Info("TCP Doing snapshot of: Token count of " + tokens.Count + " for type " + type);
                }
            }
            catch(Exception exception)
            {
                Logs.Instance.Error(exception);
            }
        }
        
        /// <summary>
        /// Async form of the token frame writer; the frame layout, flags and length prefix are the
        /// same as in SubscribeOnlySnapTcp, and the write itself is synchronous with only the flush
        /// awaited.
        /// </summary>
        public static async Task SubscribeTcp(List<int> tokens, bool isSub, PacketType type, bool isSnapNeeded)
        {
            try
            {
                var toSend = new List<byte>();
                toSend.Add(0); // the type of message: subscribe and snapshot request
                var flags = (int) type;
                if(isSub == false)
                {
                    flags |= 128;   // additional flag 
                }

                if(isSnapNeeded == false)
                {
                    flags |= 64;   // additional flag 
                }
                
                toSend.Add((byte) flags); // (flags)
                toSend.AddRange(BitConverter.GetBytes((ushort) tokens.Count));
                foreach(var token in tokens)
                {
                    toSend.AddRange(BitConverter.GetBytes(token));
                }
                
                var count = toSend.Count;
                toSend.InsertRange(0, BitConverter.GetBytes(count));
                
                if (_isSslClient)
                {
                    if(_sslStream!=null &&_sslStream.CanWrite )
                    {
                        _sslStream.Write(toSend.ToArray(), 0, toSend.Count);
                        await _sslStream.FlushAsync();
                    }
                }
                else
                {
                    if(_stream != null && _stream.CanWrite)
                    {
                        _stream.Write(toSend.ToArray(), 0, toSend.Count);
                        await _stream.FlushAsync();
                    }
                }

                if(tokens.Count < 300)
                {
                    Logs.Info(
                        "TCP doing " + (isSub ? "subscription" : "unsubscription") + " of : Token count of " +
                        tokens.Count + " for type " + type + " Tokens: " + string.Join(",", tokens.ToArray()));
                }
                else
                {
                    Logs.Info(
                        "TCP doing " + (isSub ? "subscription" : "unsubscription") + " of : Token count of " +
                        tokens.Count + " for type " + type);
                }
            }
            catch(Exception exception)
            {
                Logs.Instance.Error(exception);
            }
        }

        /// <summary>
        /// Sends index names instead of tokens: int32 body length, byte 0, flags byte, int16
        /// name-text length, then the ASCII names joined by "|".
        /// </summary>
        public static async Task IndexSubscribeTcp(List<string> indices, bool isSub, PacketType type, bool isSnapNeeded)
        {
            try
            {
                var toSend = new List<byte>();
                var names  = new System.Text.StringBuilder();

                toSend.Add(0); // the type of message: subscribe and snapshot request
                var flags = (int)type;
                if(isSub == false)
                {
                    flags |= 128;   // additional flag 
                }

                if(isSnapNeeded == false)
                {
                    flags |= 64;   // additional flag 
                }

                toSend.Add((byte)flags); // (flags)

                // A separator is added after each name that differs from the last name, e.g.
                // ["A","BC"] becomes "A|BC".
                foreach(var ind in indices)
                {
                    names.Append(ind);
                    if(ind != indices[indices.Count - 1])
                    {
                        names.Append("|");
                    }
                }

                var index = names.ToString();
                // The text length is in characters, which equals the byte count only because the
                // names are ASCII encoded.
                toSend.AddRange(BitConverter.GetBytes((short)index.Length));
                toSend.AddRange(System.Text.Encoding.ASCII.GetBytes(index));

                var count = toSend.Count;
                // Body length excludes the prefix, e.g. "A|BC" gives 1+1+2+4 = 8, so 12 bytes are
                // written.
                toSend.InsertRange(0, BitConverter.GetBytes(count));

                if(_isSslClient)
                {
                    if(_sslStream != null && _sslStream.CanWrite)
                    {
                        _sslStream.Write(toSend.ToArray(), 0, toSend.Count);
                        await _sslStream.FlushAsync();
                    }
                }
                else
                {
                    if(_stream != null && _stream.CanWrite)
                    {
                        _stream.Write(toSend.ToArray(), 0, toSend.Count);
                        await _stream.FlushAsync();
                    }
                }
                Logs.Info(
                    "TCP Doing" + (isSub? "Subscribed" : "Unsubscribed") + " of : Indices count of " +
                    indices.Count + " for type " + type + " Tokens: " + string.Join(",", indices.ToArray()));
            }
            catch(Exception exception)
            {
                Logs.Instance.Error(exception);
            }
        }
    }
}
