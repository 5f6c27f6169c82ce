// Stand-in for the WebView2 browser control. The served package needs the Edge runtime and
// user32 painting, which Mono does not have, so this plain control takes its place with only the
// members the program calls: it loads a page over HTTP(S) (or a data: / file: address), follows
// redirects, raises NavigationStarting for each address (a handler may cancel it) and
// NavigationCompleted at the end, and shows the page's text. It runs no scripts and renders no
// HTML or PDF.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Microsoft.Web.WebView2.Core
{
    /// <summary>The browser environment; the stand-in has no settings in it.</summary>
    public class CoreWebView2Environment
    {
    }

    public enum CoreWebView2WebErrorStatus
    {
        Unknown,
        CertificateIsInvalid,
        ServerUnreachable,
        Timeout,
        ErrorHttpInvalidServerResponse,
        ConnectionAborted,
        CannotConnect,
        HostNameNotResolved,
        OperationCanceled,
        RedirectFailed,
        UnexpectedError,
    }

    public class CoreWebView2InitializationCompletedEventArgs : EventArgs
    {
        internal CoreWebView2InitializationCompletedEventArgs(Exception error)
        {
            InitializationException = error;
        }

        public bool IsSuccess => InitializationException == null;
        public Exception InitializationException { get; }
    }

    public class CoreWebView2NavigationStartingEventArgs : EventArgs
    {
        internal CoreWebView2NavigationStartingEventArgs(string uri)
        {
            Uri = uri;
        }

        public string Uri { get; }
        public bool Cancel { get; set; }
    }

    public class CoreWebView2NavigationCompletedEventArgs : EventArgs
    {
        internal CoreWebView2NavigationCompletedEventArgs(bool isSuccess, CoreWebView2WebErrorStatus status)
        {
            IsSuccess = isSuccess;
            WebErrorStatus = status;
        }

        public bool IsSuccess { get; }
        public CoreWebView2WebErrorStatus WebErrorStatus { get; }
    }

    /// <summary>The browser core behind a WebView2 control: navigation and its events.</summary>
    public class CoreWebView2
    {
        private const int MaxRedirects = 20;
        /// <summary>
        /// This cookie container lives only in memory for this one instance, unlike WebView2, which
        /// keeps cookies in its user data folder across runs.
        /// </summary>
        private readonly CookieContainer _cookies = new CookieContainer();
        private int _navigation;

        internal CoreWebView2()
        {
        }

        public event EventHandler<CoreWebView2NavigationStartingEventArgs> NavigationStarting;
        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;

        /// <summary>The address of the current page.</summary>
        public string Source { get; private set; } = "about:blank";

        /// <summary>The text the current page shows.</summary>
        internal string DocumentText { get; private set; } = "";

        internal event EventHandler DocumentChanged;

        /// <summary>Starts loading the address; a later navigation supersedes this one.</summary>
        public async void Navigate(string uri)
        {
            int navigation = ++_navigation;
            string address = uri;
            for (int hop = 0; hop <= MaxRedirects; hop++)
            {
                var starting = new CoreWebView2NavigationStartingEventArgs(address);
                NavigationStarting?.Invoke(this, starting);
                if (starting.Cancel)
                {
                    Complete(navigation, false, CoreWebView2WebErrorStatus.OperationCanceled);
                    return;
                }

                Page page;
                try
                {
                    string current = address;
                    page = await Task.Run(() => Load(current));
                }
                catch (WebException ex)
                {
                    Complete(navigation, false, ToStatus(ex.Status));
                    return;
                }
                catch (Exception)
                {
                    Complete(navigation, false, CoreWebView2WebErrorStatus.UnexpectedError);
                    return;
                }
                if (navigation != _navigation) return;

                if (page.Location != null)
                {
                    address = new Uri(new Uri(address), page.Location).AbsoluteUri;
                    continue;
                }

                Source = address;
                DocumentText = page.Text;
                DocumentChanged?.Invoke(this, EventArgs.Empty);
                bool ok = page.Status < 400;
                Complete(navigation, ok, ok ? CoreWebView2WebErrorStatus.Unknown : CoreWebView2WebErrorStatus.ErrorHttpInvalidServerResponse);
                return;
            }
            Complete(navigation, false, CoreWebView2WebErrorStatus.RedirectFailed);
        }

        private void Complete(int navigation, bool ok, CoreWebView2WebErrorStatus status)
        {
            if (navigation == _navigation)
                NavigationCompleted?.Invoke(this, new CoreWebView2NavigationCompletedEventArgs(ok, status));
        }

        private class Page
        {
            public int Status = 200;
            public string Location;
            public string Text = "";
        }

        private Page Load(string address)
        {
            var uri = new Uri(address);
            if (uri.Scheme == "data")
            {
                // data:[<type>][;base64],<data>
                string spec = address.Substring(5);
                int comma = spec.IndexOf(',');
                string head = comma < 0 ? "" : spec.Substring(0, comma);
                string data = comma < 0 ? "" : spec.Substring(comma + 1);
                string text = head.EndsWith(";base64")
                    ? Encoding.UTF8.GetString(Convert.FromBase64String(Uri.UnescapeDataString(data)))
                    : Uri.UnescapeDataString(data);
                return new Page { Text = ToText(head, text) };
            }
            if (uri.IsFile)
            {
                string path = uri.LocalPath;
                bool isText = path.EndsWith(".htm", StringComparison.OrdinalIgnoreCase) || path.EndsWith(".html", StringComparison.OrdinalIgnoreCase) || path.EndsWith(".txt", StringComparison.OrdinalIgnoreCase);
                if (!File.Exists(path)) throw new WebException("Not found: " + path, WebExceptionStatus.ConnectFailure);
                return new Page { Text = isText ? ToText("text/html", File.ReadAllText(path)) : "[" + Path.GetFileName(path) + "]" };
            }

            var request = (HttpWebRequest)WebRequest.Create(uri);
            request.AllowAutoRedirect = false;
            request.CookieContainer = _cookies;
            // Every request sends this fixed user agent string, unlike WebView2, which sends the
            // Edge browser's own.
            request.UserAgent = "WebView2";
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse)
            {
                response = (HttpWebResponse)ex.Response;
            }
            using (response)
            {
                int status = (int)response.StatusCode;
                string location = response.Headers[HttpResponseHeader.Location];
                if (status >= 300 && status < 400 && !string.IsNullOrEmpty(location))
                    return new Page { Status = status, Location = location };
                using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    string type = response.ContentType ?? "";
                    string body = reader.ReadToEnd();
                    bool isText = type.StartsWith("text/") || type.Contains("json") || type.Contains("xml") || type == "";
                    return new Page { Status = status, Text = isText ? ToText(type, body) : "[" + type + "]" };
                }
            }
        }

        /// <summary>The readable text of a page: for HTML the title and body without tags.</summary>
        private static string ToText(string contentType, string body)
        {
            if (contentType.IndexOf("html", StringComparison.OrdinalIgnoreCase) < 0) return body;
            string text = Regex.Replace(body, @"<(script|style)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<(br|p|div|h\d|li|tr|title)\b[^>]*>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<[^>]+>", "");
            text = Regex.Replace(WebUtility.HtmlDecode(text), @"[ \t]*\n\s*", "\n");
            return text.Trim();
        }

        private static CoreWebView2WebErrorStatus ToStatus(WebExceptionStatus status)
        {
            switch (status)
            {
                case WebExceptionStatus.NameResolutionFailure: return CoreWebView2WebErrorStatus.HostNameNotResolved;
                case WebExceptionStatus.ConnectFailure: return CoreWebView2WebErrorStatus.CannotConnect;
                case WebExceptionStatus.Timeout: return CoreWebView2WebErrorStatus.Timeout;
                case WebExceptionStatus.TrustFailure:
                case WebExceptionStatus.SecureChannelFailure: return CoreWebView2WebErrorStatus.CertificateIsInvalid;
                case WebExceptionStatus.ConnectionClosed:
                case WebExceptionStatus.ReceiveFailure: return CoreWebView2WebErrorStatus.ConnectionAborted;
                case WebExceptionStatus.ServerProtocolViolation: return CoreWebView2WebErrorStatus.ErrorHttpInvalidServerResponse;
                default: return CoreWebView2WebErrorStatus.Unknown;
            }
        }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    using Microsoft.Web.WebView2.Core;

    /// <summary>Options for creating the browser; the stand-in reads none.</summary>
    public class CoreWebView2CreationProperties
    {
    }

    /// <summary>The browser control: hosts a CoreWebView2 and paints its page's text.</summary>
    public class WebView2 : Control, ISupportInitialize
    {
        public WebView2()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public event EventHandler<CoreWebView2InitializationCompletedEventArgs> CoreWebView2InitializationCompleted;
        public event EventHandler<CoreWebView2NavigationStartingEventArgs> NavigationStarting;
        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;

        /// <summary>The browser core; null until EnsureCoreWebView2Async has run.</summary>
        [Browsable(false)]
        public CoreWebView2 CoreWebView2 { get; private set; }

        /// <summary>
        /// Nothing in this stub reads these properties, unlike WebView2, which uses them to build
        /// the environment when EnsureCoreWebView2Async gets none.
        /// </summary>
        public CoreWebView2CreationProperties CreationProperties { get; set; }

        public Color DefaultBackgroundColor
        {
            get => BackColor;
            set => BackColor = value;
        }

        /// <summary>
        /// Here the zoom only scales the font that OnPaint draws the page text with, unlike
        /// WebView2, where it zooms the rendered page.
        /// </summary>
        public double ZoomFactor { get; set; } = 1d;

        /// <summary>The current page's address; setting it starts the browser and navigates.</summary>
        public Uri Source
        {
            get => CoreWebView2 == null ? null : new Uri(CoreWebView2.Source);
            set
            {
                EnsureCore();
                CoreWebView2.Navigate(value.AbsoluteUri);
            }
        }

        /// <summary>
        /// The environment argument is ignored and the returned task is already complete, so
        /// CoreWebView2InitializationCompleted has fired before this returns, unlike WebView2,
        /// which creates its browser process asynchronously.
        /// </summary>
        public Task EnsureCoreWebView2Async(CoreWebView2Environment environment = null)
        {
            EnsureCore();
            return Task.FromResult(0);
        }

        private void EnsureCore()
        {
            if (CoreWebView2 != null) return;
            CoreWebView2 = new CoreWebView2();
            CoreWebView2.NavigationStarting += (s, e) => NavigationStarting?.Invoke(this, e);
            CoreWebView2.NavigationCompleted += (s, e) => NavigationCompleted?.Invoke(this, e);
            CoreWebView2.DocumentChanged += (s, e) => Invalidate();
            CoreWebView2InitializationCompleted?.Invoke(this, new CoreWebView2InitializationCompletedEventArgs(null));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (CoreWebView2 == null) return;
            var bounds = Rectangle.Inflate(ClientRectangle, -8, -8);
            using (var font = new Font(Font.FontFamily, (float)(Font.Size * ZoomFactor)))
                TextRenderer.DrawText(e.Graphics, CoreWebView2.DocumentText, font, bounds, ForeColor,
                    TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix | TextFormatFlags.Left | TextFormatFlags.Top);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
