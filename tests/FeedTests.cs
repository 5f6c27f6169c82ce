using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Core;
using SignIn;
using SignIn.Feed;
using Xunit;

namespace Tests
{
    [Collection("Master")]
    public class FeedTests : IClassFixture<MasterFixture>
    {
        internal static string Folder(string quotes)
        {
            string dir = Path.Combine(Path.GetTempPath(), "mc-feed-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "IM"));
            Directory.CreateDirectory(Path.Combine(dir, "feed"));
            File.WriteAllText(Path.Combine(dir, "IM", "2.MasterMxCmp.txt"), MasterFixture.Bse);
            File.WriteAllText(Path.Combine(dir, "feed", "quotes.txt"), quotes);
            return dir;
        }

        /// <summary>
        /// The feed as CONNECT opens it (NetStatus, TcpHandler) on the stand-in: once the server's
        /// connection record came, a token asked for as the windows ask (on demand) gets its
        /// trades, and the Symbol table shows the traded price.
        /// </summary>
        [Fact]
        public void SubscribedTokensTradeReachesTheSymbolTable()
        {
            // Closing the feed starts the program's no-snapshot window; the other tests' snapshots
            // come after it as after a first connection.
            var snapTime = typeof(Data.DataParseSnap).GetField("_snapTime", BindingFlags.NonPublic | BindingFlags.Static);
            object before = snapTime.GetValue(null);
            using (var server = new FeedServer(Folder("4000001,100.00,101.00,101.50/10 102.25/20"), 0))
            {
                server.Start();
                LoginManager.CurrentPubIP = "127.0.0.1";
                LoginManager.TcpPort = server.Port;
                Net.NetStatus.FeedConnect = true;
                try
                {
                    for (int i = 0; i < 100 && !LoginManager.IsTcpClientConnect; i++) Thread.Sleep(50);
                    Assert.True(LoginManager.IsTcpClientConnect);
                    Data.DataParseSnap.AddOnDemandFnOTokens(new List<int> { 4000001 }).Wait();
                    string price = "";
                    for (int i = 0; i < 100 && price != "101.50" && price != "102.25"; i++)
                    {
                        Thread.Sleep(50);
                        price = Data.Symbol.Value(4000001, "SYMBOL_TPRICE");
                    }
                    Assert.Contains(price, new[] { "101.50", "102.25" });
                    Assert.Equal("100.00", Data.Symbol.Value(4000001, "SYMBOL_CLOSE"));
                }
                finally
                {
                    Net.NetStatus.FeedConnect = false;
                    snapTime.SetValue(null, before);
                }
            }
        }

        /// <summary>
        /// A standard work space opens its watch first, which selects its row; the quote panel
        /// made after it shows that symbol instead of "Loading...".
        /// </summary>
        [Fact]
        public void WorkSpaceQuotePanelShowsTheWatchsSelectedSymbol()
        {
            LoginManager.LastTokenSelected = 4000001;
            using (var panel = new Controls.SnapQuoteDQ("Standard"))
            {
                var name = (Label)typeof(Controls.SnapQuoteDQ).GetField("lblSymbolName", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
                Assert.Equal("RELIANCE INDUSTRIES", name.Text);
            }
        }

        /// <summary>
        /// Two work spaces' quote panels: the one whose watch selects the symbol the other panel
        /// was just showing shows that symbol.
        /// </summary>
        [Fact]
        public void WorkSpaceQuotePanelShowsTheSymbolAnotherPanelShowedBefore()
        {
            LoginManager.LastTokenSelected = 1001;
            using (var standard = new Controls.SnapQuoteDQ("QuoteA"))
            using (var other = new Controls.SnapQuoteDQ("QuoteB"))
            {
                EventManager.Invoke("QuoteB", 4000001);
                EventManager.Invoke("QuoteA", 4000001);
                var info = (Label)typeof(Controls.SnapQuoteDQ).GetField("lblSymbolInfo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(standard);
                Assert.Equal("RELIND.EQ-BSE", info.Text);
            }
        }

        /// <summary>The alert manager's Status column: a fired alert reads Triggered, one still waiting Active.</summary>
        /// <summary>The start (Startup.Run after sign-in) in a domain of its own, since it loads its own master.</summary>
        public sealed class StartProbe : MarshalByRefObject
        {
            /// <summary>The sign-in's answer of the unpaid session on NSE ("PK8") that these starts take.</summary>
            internal const string Answer = "STOK\r\nUNdemo\r\nPK8\r\nED29990101\r\nXC1\r\nMK1,NSE,29990101,A\r\nDS127.0.0.1\r\nCF127.0.0.1";

            /// <summary>Signs in as the start does, with a data server stand-in of this domain.</summary>
            internal static void SignIn()
            {
                LoginManager.DataServerIP = "127.0.0.1:" + DataServerSession.StandIn().Port;
                UC.GetAuthentication(Answer, null);
            }

            public string Run()
            {
                LoginManager.AllUsersPath = Path.Combine(Path.GetTempPath(), "mc-start-" + Guid.NewGuid().ToString("N")) + "/";
                SignIn();
                // The user chose the dark theme in an earlier session.
                int fresh = LoginManager.ThemeId;
                LoginManager.LoadAppData();
                LoginManager.ThemeId = (int)Core.Table.Themes.ThemesName.DARK;
                LoginManager.SaveAppData();
                LoginManager.ThemeId = fresh;

                Assembly.Load("Start").GetType("Start.Startup").GetMethod("Run").Invoke(null, null);
                return Core.Table.Themes.CurrentThemeId() + " " + Core.Table.Themes.Color1.ToArgb() + " " + string.Join(",", LoginManager.DADIPs);
            }
        }

        [Fact]
        public void TheStartLoadsTheUsersSavedTheme()
        {
            var domain = AppDomain.CreateDomain("start", null, AppDomain.CurrentDomain.SetupInformation);
            var probe = (StartProbe)domain.CreateInstanceAndUnwrap(typeof(StartProbe).Assembly.FullName, typeof(StartProbe).FullName);
            Assert.Equal("0 " + System.Drawing.Color.FromArgb(22, 32, 42).ToArgb() + " 127.0.0.1", probe.Run());
        }
    }
}
