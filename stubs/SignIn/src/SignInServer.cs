// Stand-in for the broker's sign-in, update and data server, on this machine only (127.0.0.1). It
// answers what the login window asks before and during sign-in:
//   GET  /                                        200, so the client's SSL check sees a server
//   GET  /AutoUpdateIM/AUVersionFlag.aspx         the released program version: "N<version>,false"
//   GET  /AutoUpdateIMTcpOrder/AUVersionFlag.aspx the released order-module version: "<version>,false"
//   GET  /oauth/authorize?response_type=code&redirect_uri=..&state=..
//        redirects to redirect_uri with a one-time code (or error=access_denied when the server
//        was started for no user)
//   POST /oauth/token (grant_type=authorization_code, code, redirect_uri)
//        {"access_token": a signed JWT whose fy_id claim is the user, ...} or 400 invalid_grant
// As the broker's data server (same address, LoginManager.DataServerIP), it answers from a data
// folder when it is given one (DataFolder):
//   the services of Routes.cs ([Route] methods), which compute their answer from the request and
//   the folder's files;
//   GET  /<path>                                  <folder>/<path> (found without regard to case), text
//        packed as the client unpacks the data server's downloads (UTF-8 with \r\n line ends, in
//        GZip: X.Pack.Compression), or in the LZ4 pickle where the request has "X-Comp: 1"
//   GET  /MXDS/tl.aspx?t=<token|index>&p=<n>      the trades of the token, or the index's values, that
//        the feed stand-in (Feed, Feed/FeedServer.cs) has sent since it started, as the program's
//        tick records (binary), from byte n on: n is what the client already holds
// Plain HTTP and TLS are told apart by the first byte, so one port serves both; TLS needs the
// certificate (a .pfx) to be given. It can listen on more ports (AddPort: plain http:// requests
// come to port 80). It serves no update files and keeps nothing on disk.
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;
using Microsoft.IdentityModel.Tokens;

namespace SignIn
{
    public sealed class SignInServer : IDisposable
    {
        private readonly string _user;
        private readonly X509Certificate2 _certificate;
        private readonly string _version;
        private readonly string _orderVersion;
        private readonly List<TcpListener> _listeners = new List<TcpListener>();
        private readonly SymmetricSecurityKey _key = new SymmetricSecurityKey(RandomBytes(32));
        private readonly Dictionary<string, string> _codes = new Dictionary<string, string>();

        /// <param name="user">The user the sign-in answers for; null refuses every sign-in.</param>
        /// <param name="port">The port on 127.0.0.1; 0 takes a free one.</param>
        /// <param name="certificate">The TLS certificate with its key; null serves plain HTTP only.</param>
        /// <param name="version">The released program version.</param>
        /// <param name="orderVersion">The released order-module version.</param>
        public SignInServer(string user, int port, X509Certificate2 certificate, string version, string orderVersion)
        {
            _user = string.IsNullOrEmpty(user) ? null : user;
            _certificate = certificate;
            _version = version;
            _orderVersion = orderVersion;
            AddPort(port);
        }

        /// <summary>Also listens on this port of 127.0.0.1 (before Start).</summary>
        public void AddPort(int port)
        {
            _listeners.Add(new TcpListener(IPAddress.Loopback, port));
        }

        public int Port => ((IPEndPoint)_listeners[0].LocalEndpoint).Port;

        /// <summary>The folder whose files are served as the data server's; null serves none.</summary>
        public string DataFolder { get; set; }

        /// <summary>The feed stand-in whose trades the tick queries answer; null answers none.</summary>
        public Feed.FeedServer Feed { get; set; }

        public Action<string> Log { get; set; } = _ => { };

        public void Start()
        {
            foreach (var listener in _listeners)
            {
                listener.Start();
                Task.Run(() => AcceptLoop(listener));
            }
        }

        public void Dispose()
        {
            foreach (var listener in _listeners)
                listener.Stop();
        }

        private async Task AcceptLoop(TcpListener listener)
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = await listener.AcceptTcpClientAsync();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                _ = Task.Run(() => Serve(client));
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    client.ReceiveTimeout = 10000;
                    var first = new byte[1];
                    if (client.Client.Receive(first, 0, 1, SocketFlags.Peek) < 1) return;
                    Stream stream = client.GetStream();
                    if (first[0] == 0x16) // a TLS handshake
                    {
                        if (_certificate == null) return;
                        var ssl = new SslStream(stream);
                        ssl.AuthenticateAsServer(_certificate, false, SslProtocols.Tls12, false);
                        stream = ssl;
                    }
                    using (stream)
                        Handle(stream);
                }
                catch (Exception ex)
                {
                    Log("connection failed: " + ex.Message);
                }
            }
        }

        private void Handle(Stream stream)
        {
            // Request line and headers, up to the blank line.
            var head = new StringBuilder();
            while (!head.ToString().EndsWith("\r\n\r\n"))
            {
                int b = stream.ReadByte();
                if (b < 0) return;
                head.Append((char)b);
            }
            var lines = head.ToString().Split(new[] { "\r\n" }, StringSplitOptions.None);
            var request = lines[0].Split(' ');
            if (request.Length < 2) return;
            int length = 0;
            var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var line in lines.Skip(1))
            {
                int colon = line.IndexOf(':');
                if (colon > 0) headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }
            if (headers.TryGetValue("Content-Length", out var contentLength))
                int.TryParse(contentLength, out length);
            var body = new byte[length];
            for (int read = 0; read < length;)
            {
                int n = stream.Read(body, read, length - read);
                if (n <= 0) break;
                read += n;
            }

            string method = request[0], target = request[1];
            int q = target.IndexOf('?');
            string path = Regex.Replace(q < 0 ? target : target.Substring(0, q), "/+", "/").TrimEnd('/');
            var query = HttpUtility.ParseQueryString(q < 0 ? "" : target.Substring(q + 1));
            Log(method + " " + target);

            if (path == "")
                Reply(stream, 200, "text/plain", "sign-in stand-in");
            else if (path.Equals("/AutoUpdateIM/AUVersionFlag.aspx", StringComparison.OrdinalIgnoreCase))
                Reply(stream, 200, "text/plain", "N" + _version + ",false");
            else if (path.Equals("/AutoUpdateIMTcpOrder/AUVersionFlag.aspx", StringComparison.OrdinalIgnoreCase))
                Reply(stream, 200, "text/plain", _orderVersion + ",false");
            else if (path == "/oauth/authorize" && method == "GET")
                Authorize(stream, query);
            else if (path == "/oauth/token" && method == "POST")
                Token(stream, HttpUtility.ParseQueryString(Encoding.UTF8.GetString(body)));
            else if (path.Equals("/MXDS/tl.aspx", StringComparison.OrdinalIgnoreCase) && Feed != null)
            {
                int.TryParse(query["p"], out int from);
                Reply(stream, 200, "application/octet-stream", Feed.Ticks(query["t"], from));
            }
            else
            {
                var req = new Request
                {
                    Method = method, Path = path, Query = query, Headers = headers, Body = body,
                    Folder = DataFolder == null ? null : Path.GetFullPath(DataFolder),
                };
                var answer = req.Folder == null ? null : Routes.Answer(req);
                if (answer != null)
                    Reply(stream, answer.Status, answer.Type, answer.Bytes);
                else if (method != "GET" || !DataFile(stream, req))
                    Reply(stream, 404, "text/plain", "not found");
            }
        }

        /// <summary>Sends a file of the data folder (see the top of this file); false when there is none.</summary>
        private bool DataFile(Stream stream, Request request)
        {
            if (request.Folder == null) return false;
            string file = request.FindFile(Uri.UnescapeDataString(request.Path));
            if (file == null) return false;
            string text = Encoding.UTF8.GetString(File.ReadAllBytes(file));
            Reply(stream, 200, "application/octet-stream", (request.Lz4 ? Answer.Lz4(text) : Answer.Packed(text)).Bytes);
            return true;
        }

        private void Authorize(Stream stream, System.Collections.Specialized.NameValueCollection query)
        {
            string redirect = query["redirect_uri"];
            if (string.IsNullOrEmpty(redirect) || !Uri.IsWellFormedUriString(redirect, UriKind.Absolute))
            {
                Reply(stream, 400, "text/plain", "redirect_uri missing");
                return;
            }
            string answer;
            if (query["response_type"] != "code")
                answer = "error=unsupported_response_type";
            else if (_user == null)
                answer = "error=access_denied";
            else
            {
                string code = Base64Url(RandomBytes(24));
                lock (_codes) _codes[code] = redirect;
                answer = "code=" + code;
            }
            if (query["state"] != null) answer += "&state=" + Uri.EscapeDataString(query["state"]);
            Reply(stream, 302, "text/plain", "", (redirect.Contains("?") ? redirect + "&" : redirect + "?") + answer);
        }

        private void Token(Stream stream, System.Collections.Specialized.NameValueCollection form)
        {
            string code = form["code"] ?? "", redirect;
            bool known;
            lock (_codes)
            {
                known = _codes.TryGetValue(code, out redirect);
                _codes.Remove(code); // a code is good once
            }
            if (form["grant_type"] != "authorization_code" || !known || redirect != form["redirect_uri"])
            {
                Reply(stream, 400, "application/json", "{\"error\":\"invalid_grant\"}");
                return;
            }
            var now = DateTime.UtcNow;
            var jwt = new JwtSecurityToken("signin-stand-in", "marketclient",
                new[] { new Claim("sub", _user), new Claim("fy_id", _user) }, now, now.AddDays(1),
                new SigningCredentials(_key, SecurityAlgorithms.HmacSha256));
            string token = new JwtSecurityTokenHandler().WriteToken(jwt);
            Reply(stream, 200, "application/json",
                "{\"access_token\":\"" + token + "\",\"token_type\":\"Bearer\",\"expires_in\":86400}");
        }

        private static void Reply(Stream stream, int status, string type, string body, string location = null)
        {
            Reply(stream, status, type + "; charset=utf-8", Encoding.UTF8.GetBytes(body), location);
        }

        private static void Reply(Stream stream, int status, string type, byte[] bytes, string location = null)
        {
            var head = "HTTP/1.1 " + status + " " + (status == 200 ? "OK" : status == 302 ? "Found" : status == 400 ? "Bad Request" : status == 404 ? "Not Found" : "Error") + "\r\n"
                + "Content-Type: " + type + "\r\n"
                + "Content-Length: " + bytes.Length + "\r\n"
                + (location == null ? "" : "Location: " + location + "\r\n")
                + "Cache-Control: no-store\r\nConnection: close\r\n\r\n";
            var headBytes = Encoding.ASCII.GetBytes(head);
            stream.Write(headBytes, 0, headBytes.Length);
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
        }

        private static byte[] RandomBytes(int count)
        {
            var bytes = new byte[count];
            using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(bytes);
            return bytes;
        }

        private static string Base64Url(byte[] bytes) =>
            Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
    }
}
