/*
 * Drives the login window and the session parsing against a local sign-in server. Each sign-in
 * test starts a SignInServer on a free port and points LoginManager's authentication and data
 * server addresses at it. It then presses Login through reflection and pumps window messages until
 * the window either reports OK or re-enables its controls. LoginManager's addresses and protocol,
 * and the thread's synchronization context, are static state that the tests change. The class
 * therefore captures them when it is built and restores them in Dispose, which xUnit calls after
 * each test. The session tests feed built session text straight to UC.GetAuthentication and check
 * what LoginManager and UC hold afterwards.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Core;
using SignIn;
using Xunit;

namespace Tests
{
    public class LoginTests : IDisposable
    {
        /// <summary>
        /// Includes Static as well as Instance, so the same flags reach the window's instance
        /// members and its static _loginState field.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        // The servers as the settings have them and the thread's context, put back after each test.
        private readonly string _authenticationIP = LoginManager.AuthenticationIP;
        private readonly string _dataServerIP = LoginManager.DataServerIP;
        private readonly string _protocol = LoginManager.HttpProtocal;
        /// <summary>
        /// This may be null when the test thread has no context; Dispose sets it back as it was,
        /// null included.
        /// </summary>
        private readonly SynchronizationContext _context = SynchronizationContext.Current;

        /// <summary>
        /// xUnit builds a new instance for each test, so these fields hold the values from before
        /// that test's own changes.
        /// </summary>
        public void Dispose()
        {
            LoginManager.AuthenticationIP = _authenticationIP;
            LoginManager.DataServerIP = _dataServerIP;
            LoginManager.HttpProtocal = _protocol;
            // PressLogin turns AutoInstall off; turning it back on lets windows made later in
            // other tests install the WinForms context as usual.
            WindowsFormsSynchronizationContext.AutoInstall = true;
            SynchronizationContext.SetSynchronizationContext(_context);
        }

        /// <summary>
        /// The window thread's context, as the program's UI thread has it: work posted to it runs
        /// on this thread's messages. (Mono's WindowsFormsSynchronizationContext posts to the one
        /// thread that used it first, which among parallel tests may be another one.)
        /// </summary>
        internal sealed class ThreadContext : SynchronizationContext
        {
            /// <summary>
            /// The control's handle is created on the constructing thread, so BeginInvoke and
            /// Invoke marshal to that thread's message queue. A ThreadContext must therefore be
            /// built on the thread whose messages are to run the work.
            /// </summary>
            private readonly Control _control = new Control();

            public ThreadContext()
            {
                _control.CreateControl();
            }

            /// <summary>
            /// Post returns at once (BeginInvoke), while Send blocks until the callback has run
            /// (Invoke), matching the SynchronizationContext contract.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state) => _control.BeginInvoke(d, state);

            public override void Send(SendOrPostCallback d, object state) => _control.Invoke(d, state);
        }

        /// <summary>The sign-in stand-in on a free port, with TLS once stubs/SignIn/trust-cert.sh has made its certificate.</summary>
        private static SignInServer StartServer(string user)
        {
            // Callers read the chosen port back from server.Port rather than knowing it in
            // advance; a missing certificate file gives the server null.
            string pfx = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "stubs", "SignIn", "cert", "signin.pfx");
            var server = new SignInServer(user, 0, File.Exists(pfx) ? new X509Certificate2(pfx, "") : null, LoginManager.Version, "0");
            server.Start();
            return server;
        }

        /// <summary>Presses Login on a login window whose servers are the stand-in, and runs the
        /// window's messages until the sign-in has ended one way or the other.</summary>
        private static Login.Login PressLogin(SignInServer server)
        {
            // The windows made here keep this context rather than putting Mono's in.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            // Installed before the Login window is constructed, so the window and the
            // continuations of its sign-in work capture this thread's context.
            SynchronizationContext.SetSynchronizationContext(new ThreadContext());
            var login = new Login.Login();
            LoginManager.AuthenticationIP = LoginManager.DataServerIP = "127.0.0.1:" + server.Port;
            LoginManager.HttpProtocal = "http://";
            // The test reads tblControls' Enabled state as its signal. The control is expected to
            // be disabled right after the press and enabled again once a refused sign-in has
            // finished.
            var controls = (Control)typeof(Login.Login).GetField("tblControls", Private).GetValue(login);
            // Invoking the private click handler runs the same code a user's press does, with a
            // null sender.
            typeof(Login.Login).GetMethod("btnLogin_Click", Private).Invoke(login, new object[] { null, EventArgs.Empty });
            Assert.False(controls.Enabled);
            var clock = Stopwatch.StartNew();
            // Stops on success (DialogResult OK), on failure (controls re-enabled) or after 30
            // seconds. A timeout returns the window as it stands, and the caller's asserts then
            // fail.
            while (login.DialogResult != DialogResult.OK && !controls.Enabled && clock.ElapsedMilliseconds < 30000)
            {
                // DoEvents runs the work posted through ThreadContext; the 10 ms sleep keeps the
                // loop from spinning.
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return login;
        }

        /// <summary>
        /// The field is static, so GetValue takes null as its target; it is read fresh on every
        /// access.
        /// </summary>
        private static bool LoginState => (bool)typeof(Login.Login).GetField("_loginState", Private).GetValue(null);

        [Fact]
        public void SigningInTakesTheUserFromTheToken()
        {
            using (var server = StartServer("CL4711"))
            {
                var login = PressLogin(server);
                Assert.Equal(DialogResult.OK, login.DialogResult);
                Assert.True(LoginState);
                Assert.Equal("CL4711", LoginManager.UserName);
                // No LoginWebView may be left open once the sign-in has ended.
                Assert.Empty(Application.OpenForms.OfType<Login.LoginWebView>());
                login.Dispose();
            }
        }

        [Fact]
        public void RefusedSignInStaysAtTheLoginWindow()
        {
            // With a null user the test expects the refusal path: controls enabled again, no OK
            // result and _loginState false.
            using (var server = StartServer(null))
            {
                var login = PressLogin(server);
                var controls = (Control)typeof(Login.Login).GetField("tblControls", Private).GetValue(login);
                Assert.True(controls.Enabled);
                Assert.NotEqual(DialogResult.OK, login.DialogResult);
                Assert.False(LoginState);
                Assert.Empty(Application.OpenForms.OfType<Login.LoginWebView>());
                login.Dispose();
            }
        }

        [Fact]
        public void APasswordChangeGoesOverTLSWhenTheServerAnswersIt()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                LoginManager.AuthenticationIP = "127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
                LoginManager.HttpProtocal = "https://";
                // Runs on the pool so the test thread is free to accept the connection.
                // change.Wait then ends the call before the listener stops and Dispose restores
                // the settings.
                var change = Task.Run(() => WebProcess.Changepassword("new1"));
                using (var client = listener.AcceptTcpClient())
                    Assert.Equal(0x16, client.GetStream().ReadByte());   // a TLS handshake, not "GET"
                change.Wait();
            }
            finally
            {
                // Stopped in finally, so a failed assertion does not leave the port listening.
                listener.Stop();
            }
        }

        /// <summary>
        /// Builds session text with the expiry and today's date spliced into otherwise fixed lines.
        /// Both session tests use the same four market lines.
        /// </summary>
        private static string Session(string expiry, string today) =>
            "\r\nSTOK\r\nUNCL9\r\nPRG\r\nPK8\r\nED" + expiry + "\r\nCD" + today + "\r\nMI0\r\nXC1,2\r\n"
            + "MK1,NSE,29990101,A,1,1,1\r\nMK2,BSE,20200101,A,1,1,0\r\nMK3,MCX,29990101,A,1,1,0\r\n"
            + "MK4,NCDEX,29990101,S,1,1,0\r\nDS127.0.0.2,127.0.0.3\r\nCF127.0.0.4\r\n";

        [Fact]
        public void SessionMarketsAreActiveWhenListedUnexpiredAndOpen()
        {
            // A far-future expiry against a 2025 today is expected to be accepted.
            Assert.True(UC.GetAuthentication(Session("29990101", "20250102"), null));
            Assert.Equal("CL9", LoginManager.UserName);
            Assert.Equal(new DateTime(2999, 1, 1), LoginManager.ExpiryDate);
            Assert.Equal(new[] { "127.0.0.2", "127.0.0.3" }, LoginManager.DADIPs);
            Assert.Equal(4, UC.GetBrokerMktCount());
            Assert.Equal(new[] { 1 }, UC.ActiveMarket);   // 2 expired, 3 not in XC, 4 not open
            // The lookup is given lower-case "bse" and is expected to find BSE, so it must match
            // regardless of case.
            Assert.Equal(2, UC.GetMarketID("bse"));
            Assert.Equal("MCX", UC.GetMarketName(3));
        }

        [Fact]
        public void ExpiredSessionIsRefused()
        {
            // The refusal is told in a message box; a timer closes it so the test goes on.
            using (var closer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                // Counts the modal forms the timer closes; exactly one is expected, the refusal
                // message.
                int closed = 0;
                closer.Tick += (s, e) =>
                {
                    // ToList snapshots OpenForms before closing, since closing a form changes that
                    // collection during enumeration.
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        box.Close();
                        closed++;
                    }
                };
                closer.Start();
                // GetAuthentication blocks while the message box is modal; the WinForms timer
                // still ticks because the box runs its own message loop.
                Assert.False(UC.GetAuthentication(Session("20250101", "20250102"), null));
                Assert.Equal(1, closed);
            }
        }
    }
}
