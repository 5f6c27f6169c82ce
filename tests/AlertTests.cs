using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Core;
using Prog.Alertmanager;
using SignIn;
using Xunit;

namespace Tests
{
    public class AlertTests
    {
        /// <summary>The start (Startup.Run after sign-in) of one session in a domain of its own.</summary>
        public sealed class Session : MarshalByRefObject
        {
            public void Start(string baseDir, string folder)
            {
                LoginManager.AllUsersPath = folder;
                string pfx = Path.Combine(baseDir, "..", "..", "..", "stubs", "SignIn", "cert", "signin.pfx");
                var server = new SignInServer("demo", 0, new X509Certificate2(pfx, ""), LoginManager.Version, "0")
                {
                    DataFolder = Path.Combine(baseDir, "..", "..", "..", "stubs", "SignIn", "data"),
                };
                server.Start();
                LoginManager.DataServerIP = "127.0.0.1:" + server.Port;
                UC.GetAuthentication("STOK\r\nUNdemo\r\nPK8\r\nED29990101\r\nXC1\r\nMK1,NSE,29990101,A\r\nDS127.0.0.1\r\nCF127.0.0.1", null);
                Type.GetType("Start.Startup, Start", true).GetMethod("Run").Invoke(null, null);
            }

            public void SetAlert(string ticker, double value, string message)
            {
                AlertManager.AddAlerts(new Alert(Symbols.Symbols.Token(1, ticker, "EQ"), AlertType.TargetPrice,
                    AlertCriteria.GreaterThan, value, AlertExpiry.Never, message));
            }

            public string[] Alerts() =>
                AlertManager.Alerts.Select(a => Symbols.Symbols.Ticker(a.Token) + " " + a.Value + " " + a.PersonalizeMsg).ToArray();
        }

        private static AppDomain Run(string folder, out Session session)
        {
            var domain = AppDomain.CreateDomain("session", null, AppDomain.CurrentDomain.SetupInformation);
            session = (Session)domain.CreateInstanceAndUnwrap(typeof(Session).Assembly.FullName, typeof(Session).FullName);
            session.Start(AppDomain.CurrentDomain.BaseDirectory, folder);
            return domain;
        }

        /// <summary>An alert set in one session is saved as that session ends and is there in the next.</summary>
        [Fact]
        public void AnAlertSetInOneSessionIsThereInTheNext()
        {
            string folder = Path.Combine(Path.GetTempPath(), "mc-alerts-" + Guid.NewGuid().ToString("N")) + "/";
            AppDomain first = Run(folder, out Session session);
            Assert.Empty(session.Alerts());
            session.SetAlert("RELIANCE", 2959, "above 2959");
            AppDomain.Unload(first);

            AppDomain next = Run(folder, out session);
            Assert.Equal(new[] { "RELIANCE 2959 above 2959" }, session.Alerts());
            AppDomain.Unload(next);
        }
    }
}
