/*
 * Runs one authorization-code sign-in inside a WebView2 control. OnShown loads the request's Url,
 * and NavigationStarting watches for the request's redirect address. When the redirect comes, that
 * handler cancels it, checks the state and error values in its query, and exchanges the code with
 * ExchangeCode. _finished is the one flag all the handlers share. It keeps later redirects and
 * page errors from being handled again, and it makes Fail and OnFormClosed raise OnLoginError at
 * most once. Handlers must be attached to the events before Show, because navigation begins in
 * OnShown.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Net;
using System.Text;
using System.Web;
using System.Windows.Forms;
using Core;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;

namespace Login
{
    /// <summary>
    /// The sign-in window: shows the sign-in server's page for the authorize request, catches the
    /// redirect that brings the authorization code back, exchanges the code for the tokens and
    /// raises OnLoginSuccess with them. A refused sign-in, a failed page or exchange, and closing
    /// the window before the end raise OnLoginError instead; the window closes itself then.
    /// </summary>
    public class LoginWebView : Form
    {
        private readonly AuthorizeRequest _request;
        private readonly WebView2 _browser;
        /// <summary>
        /// True once an outcome has been reached or a code exchange is under way. While it is true,
        /// redirects and page errors are ignored and Fail does nothing.
        /// </summary>
        private bool _finished;

        public event Action<TokenResponse> OnLoginSuccess;
        public event Action<string> OnLoginError;

        public LoginWebView(AuthorizeRequest request)
        {
            _request = request;
            Text = "Login";
            Icon = Res.Images.AppIcon;
            ClientSize = new Size(480, 600);
            StartPosition = FormStartPosition.CenterScreen;
            _browser = new WebView2 { Dock = DockStyle.Fill, DefaultBackgroundColor = Color.White };
            _browser.NavigationStarting += Browser_NavigationStarting;
            _browser.NavigationCompleted += Browser_NavigationCompleted;
            Controls.Add(_browser);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Loading the page here, once the window is shown, means the navigation handlers
            // attached in the constructor are already in place for the first navigation.
            _browser.Source = new Uri(_request.Url);
        }

        private async void Browser_NavigationStarting(object sender, CoreWebView2NavigationStartingEventArgs e)
        {
            // Every other navigation, including the sign-in server's own pages and forms, runs
            // normally.
            if (_finished || !_request.IsRedirect(e.Uri)) return;
            e.Cancel = true;
            var answer = HttpUtility.ParseQueryString(new Uri(e.Uri).Query);
            // An answer with a missing or different state is rejected before its code is used.
            if (answer["state"] != _request.State)
            {
                Fail("The sign-in answer does not belong to this sign-in.");
                return;
            }
            if (!string.IsNullOrEmpty(answer["error"]))
            {
                // error_description is shown when present. For example, error=access_denied with
                // no description gives "Sign-in refused: access_denied".
                Fail("Sign-in refused: " + (answer["error_description"] ?? answer["error"]));
                return;
            }
            // This is set before the await so that a repeated redirect during the exchange is
            // ignored. The failure paths below reset it, because Fail returns without reporting
            // while the flag is set.
            _finished = true;
            TokenResponse token;
            try
            {
                token = await ExchangeCode(answer["code"]);
            }
            catch (Exception ex)
            {
                _finished = false;
                Fail("Sign-in failed: " + ex.Message);
                return;
            }
            if (string.IsNullOrEmpty(token?.AccessToken))
            {
                _finished = false;
                Fail("Sign-in failed: the server sent no access token.");
                return;
            }
            // On success the window stays open. If it is closed later, no error is raised, because
            // _finished stays true.
            OnLoginSuccess?.Invoke(token);
        }

        /// <summary>Trades the authorization code for the tokens at the token address.</summary>
        private async System.Threading.Tasks.Task<TokenResponse> ExchangeCode(string code)
        {
            using (var wc = new CWC())
            {
                // The form body carries the grant type, the code and the same redirect address the
                // request was made with. A null code is sent as an empty value.
                var form = new NameValueCollection
                {
                    { "grant_type", "authorization_code" },
                    { "code", code ?? "" },
                    { "redirect_uri", _request.RedirectUri },
                };
                // Only a WebException that carries a response is wrapped again, with the server's
                // reply body as the message and the original exception inside it. Other failures,
                // such as failed connections, reach the caller's catch unchanged.
                try
                {
                    byte[] body = await wc.UploadValuesTaskAsync(new Uri(_request.TokenEndpoint), form);
                    // The reply is read as UTF-8 JSON. A reply of JSON null gives a null
                    // TokenResponse, which the caller treats as having no access token.
                    return JsonConvert.DeserializeObject<TokenResponse>(Encoding.UTF8.GetString(body));
                }
                catch (WebException ex) when (ex.Response != null)
                {
                    // The server's error answer ({"error": ...}) says more than the status.
                    using (var reader = new System.IO.StreamReader(ex.Response.GetResponseStream()))
                        throw new WebException(reader.ReadToEnd(), ex);
                }
            }
        }

        private void Browser_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            // OperationCanceled is skipped because cancelling the redirect in NavigationStarting
            // itself ends as a cancelled navigation. Once _finished is set, later errors are also
            // ignored.
            if (!e.IsSuccess && !_finished && e.WebErrorStatus != CoreWebView2WebErrorStatus.OperationCanceled)
                Fail("The sign-in page could not be opened (" + e.WebErrorStatus + ").");
        }

        private void Fail(string message)
        {
            // This guard makes Fail act once: later failures, and the close that Fail itself
            // starts, raise no second error.
            if (_finished) return;
            _finished = true;
            OnLoginError?.Invoke(message);
            // Closing runs OnFormClosed, which finds _finished already set and stays quiet.
            Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // A close before any outcome, such as the user shutting the window, is reported as a
            // cancellation.
            if (!_finished)
            {
                _finished = true;
                OnLoginError?.Invoke("Sign-in cancelled.");
            }
            base.OnFormClosed(e);
        }
    }
}
