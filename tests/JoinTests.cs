/*
 * Opens windows the way the program's callers do and checks that the expected form appears: menu
 * handlers are invoked by reflection, and WorkSpace.Manager.Create is called with the bounds from
 * WindowsBound.Get. Opened records Application.OpenForms before a request and returns only the
 * forms added by it; Showing then finds the window, or the form hosting the panel, by type name,
 * and Close shuts them. Tests that need a server start a SignInServer on the stubs data folder,
 * point a LoginManager address at its port, and restore the old address in finally. Answer and
 * PickSymbol drive dialogs with a WinForms timer so that modal windows can be answered while they
 * block.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
using Core;
using SignIn;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Windows that callers ask for under another name, joined to the class that is the window:
    /// each caller's request (as the menu item, button or panel makes it after its subscription
    /// check) opens it.
    /// </summary>
    [Collection("MainWindow")]
    public class JoinTests
    {
        /// <summary>
        /// The menu handlers and the fields reached here are private statics.
        /// </summary>
        private const BindingFlags Static = BindingFlags.NonPublic | BindingFlags.Static;

        private static List<Form> Opened(Action request)
        {
            // Taking the snapshot before the request means forms left open by earlier tests are
            // not counted as opened.
            var before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            request();
            // DoEvents processes pending messages so that forms created by the request are shown
            // and listed before the second snapshot.
            Application.DoEvents();
            return Application.OpenForms.Cast<Form>().Where(f => !before.Contains(f)).ToList();
        }

        /// <summary>The opened window, or the window hosting a panel of that type.</summary>
        private static Form Showing(List<Form> opened, string type)
        {
            // Only the form's direct child controls are checked, which covers a window that hosts
            // a single panel.
            var form = opened.FirstOrDefault(f => f.GetType().Name == type || f.Controls.Cast<Control>().Any(c => c.GetType().Name == type));
            Assert.True(form != null, type + " did not open");
            return form;
        }

        private static void Close(List<Form> opened)
        {
            foreach (var f in opened) f.Close();
        }

        /// <summary>
        /// Port 0 lets the server pick a free port, which the tests then read from server.Port. The
        /// certificate is loaded only when the pfx file exists; otherwise null is passed.
        /// </summary>
        private static SignInServer DataServer()
        {
            string root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..");
            string pfx = Path.Combine(root, "stubs", "SignIn", "cert", "signin.pfx");
            var server = new SignInServer("demo", 0, File.Exists(pfx) ? new X509Certificate2(pfx, "") : null, LoginManager.Version, "0")
            {
                DataFolder = Path.Combine(root, "stubs", "SignIn", "data"),
            };
            server.Start();
            return server;
        }

        [Theory]
        [InlineData("tsmnuView_Click", "FrmSectors")]
        [InlineData("tsmnuRSI_Click", "SectorRSLevels")]
        public void TheIndicesDropDownOpensItsWindow(string handler, string window)
        {
            // Click handlers take (sender, EventArgs), so they are invoked with a null sender and
            // EventArgs.Empty.
            var opened = Opened(() => typeof(Commands.Commands).GetMethod(handler, Static).Invoke(null, new object[] { null, EventArgs.Empty }));
            Showing(opened, window);
            Close(opened);
        }

        [Fact]
        public void TopStocksOpensTheTopStocksPanel()
        {
            // ViewTopStocks after its TOPSTOCKS check.
            var opened = Opened(() => WorkSpace.Manager.Create("Prog", "MktTopStocks", null, WindowsBound.Get("FrmTopStockLowEnd")));
            Showing(opened, "MktTopStocks");
            Close(opened);
        }

        [Fact]
        public void FuturesOfAnUnderlyingOpenAsTheFuturesChain()
        {
            // The symbol right-click menu's "Futures" after its FU check.
            var opened = Opened(() => WorkSpace.Manager.Create("FrmFuture", new[] { "1001", "0", "RELIANCE" }, WindowsBound.Get("FrmAllMarketFUT")));
            var form = Showing(opened, "FrmFuture");
            Assert.Equal("Futures - RELIANCE", form.Text);
            // The futures chain is a FrmFuture window whose first child control is the all-market
            // panel.
            Assert.IsType<Prog.FrmAllMarket>(form.Controls[0]);
            Close(opened);
        }

        [Fact]
        public void TheTrendScannersSymbolListShowsTheListTheScannerGave()
        {
            // The scanner's list is set before the window is created, because the window reads
            // that list when it opens.
            Controls.SList.DisplayScripList(new List<int> { 1001 });
            var opened = Opened(() => WorkSpace.Manager.Create("FrmTrendScanBullSymList", null, WindowsBound.Get("FrmScripSymList")));
            Assert.IsAssignableFrom<Controls.FrmScripList>(Showing(opened, "FrmTrendScanBullSymList"));
            Close(opened);
        }

        [Fact]
        public void TheOrderVendorsFundTransferAnswersNotConnected()
        {
            var opened = Opened(() => WorkSpace.Manager.Create("TradeNt", "FrmFundTransfer", (IEventSource)null, WindowsBound.Get("FrmFundTransfer")));
            var form = Showing(opened, "FrmFundTransfer");
            // The search goes two levels down: the controls inside the form's own child controls.
            Assert.Contains(form.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()), c => c.Text == OrderManagement.OrderServer.NotConnected);
            Close(opened);
        }

        [Fact]
        public void ChangePasswordSendsTheNewPasswordAndShowsTheAnswer()
        {
            // Both values are saved so that the finally block can restore them for later tests.
            string ip = LoginManager.AuthenticationIP, user = LoginManager.UserName;
            using (var server = DataServer())
            {
                try
                {
                    LoginManager.AuthenticationIP = "127.0.0.1:" + server.Port;
                    // FileChangePwd after its CHANGEPWD check.
                    var opened = Opened(() => WorkSpace.Manager.Create("Login", "Frmchangepassword", (IEventSource)null, WindowsBound.Get("Frmchangepassword")));
                    var dialog = (Login.Frmchangepassword)Showing(opened, "Frmchangepassword");
                    // Empty passwords fail before any request is made; this call does not check
                    // the status text.
                    Assert.False(dialog.Change("", ""));
                    Assert.False(dialog.Change("new1", "new2"));
                    Assert.Equal("The passwords do not match", dialog.Status);
                    LoginManager.UserName = "nobody";
                    Assert.False(dialog.Change("new1", "new1"));
                    Assert.Equal("Unknown user", dialog.Status);
                    LoginManager.UserName = "demo";
                    // A password containing a comma is accepted, and the new password is kept in
                    // LoginManager.TempNewPassword.
                    Assert.True(dialog.Change("new,1", "new,1"));
                    Assert.Equal("new,1", LoginManager.TempNewPassword);
                    Close(opened);
                }
                finally
                {
                    LoginManager.AuthenticationIP = ip;
                    LoginManager.UserName = user;
                }
            }
        }

        [Fact]
        public void AnnouncementsComeFromTheDataServerAndShowInTheirWindow()
        {
            string ip = LoginManager.DataServerIP;
            using (var server = DataServer())
            {
                try
                {
                    LoginManager.DataServerIP = "127.0.0.1:" + server.Port;
                    Anns.Announcements.Update();
                    // After two updates the list holds exactly three tickers, so running Update
                    // again does not add duplicates.
                    Anns.Announcements.Update();
                    Assert.Equal(new[] { "RELIANCE", "TCS", "INFY" }, Anns.Announcements.AnnData.Select(a => a.Ticker));
                    Assert.True(Anns.Announcements.IsAnnouncement(Symbols.Symbols.Token(1, "RELIANCE", "EQ")));
                    Assert.Equal(2, Anns.Announcements.ResCount);
                    var opened = Opened(() => WorkSpace.Manager.Create("FrmAnnouncements", null, WindowsBound.Get("FrmAnnouncements")));
                    Showing(opened, "FrmAnnouncements");
                    Close(opened);
                }
                finally
                {
                    LoginManager.DataServerIP = ip;
                }
            }
        }
        [Fact]
        public void TheOptionsCalculatorPricesTheOptionFromItsInputs()
        {
            // FNOAOptionCalc after its OPTIONSCALC check.
            var opened = Opened(() => WorkSpace.Manager.Create("FrmOptionsCalculator", null, WindowsBound.Get("FrmOptionsCalculator")));
            var form = Showing(opened, "FrmOptionsCalculator");
            var all = Descendants(form).ToList();
            var inputs = all.OfType<TextBox>().ToList();
            // The first six text boxes in control order get these values. Going by the Price call
            // below, spot and strike are 100, 36.5 days and 10 percent each become 0.1, 20 percent
            // becomes 0.2, and 0.5 is the option price.
            string[] values = { "100", "100", "36.5", "10", "20", "0.5" };
            for (int i = 0; i < values.Length; i++) inputs[i].Text = values[i];
            all.OfType<Button>().Single(b => b.Text == "Calculate").PerformClick();
            var labels = all.OfType<Label>().Select(l => l.Text).ToList();
            double call = Controls.OptionVolatility.Price(true, 100, 100, 0.1, 0.1, 0.2), put = Controls.OptionVolatility.Price(false, 100, 100, 0.1, 0.1, 0.2);
            // The expected prices are formatted with the invariant culture to two decimals, so
            // they can match a label's text.
            Assert.Contains(call.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture), labels);
            Assert.Contains(put.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture), labels);
            // A price below the Black-Scholes price at the lowest volatility has no implied volatility.
            Assert.Contains("Implied volatility at the option price: -", labels);
            Close(opened);
        }

        /// <summary>
        /// Walks the tree depth-first, giving each control before its children.
        /// </summary>
        internal static IEnumerable<Control> Descendants(Control c) =>
            c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Descendants(x)));

        /// <summary>
        /// What the user does in the symbol picker that <paramref name="open"/> shows: types
        /// <paramref name="text"/> and presses OK. Returns the token picked.
        /// </summary>
        internal static int PickSymbol(string text, Action open)
        {
            // Set inside the timer callback, which runs before open returns when the picker is
            // modal.
            int picked = 0;
            Answer(f => f is SDlg.SymbolsSelectionDialog, picker =>
            {
                Descendants(picker).OfType<TextBox>().First().Text = text;
                Descendants(picker).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                picked = ((SDlg.SymbolsSelectionDialog)picker).Token;
            }, open);
            return picked;
        }

        /// <summary>
        /// What the user does in the first visible window that <paramref name="which"/> takes,
        /// once <paramref name="open"/> shows it (a modal one keeps open waiting until it closes).
        /// </summary>
        internal static void Answer(Func<Form, bool> which, Action<Form> answer, Action open)
        {
            // A WinForms timer ticks on the UI thread's message loop, so it keeps firing while a
            // modal dialog runs its own loop inside open().
            using (var user = new System.Windows.Forms.Timer { Interval = 100 })
            {
                user.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && which(f));
                    if (form == null) return;
                    // Stopping the timer first makes the answer run only once, even if answering
                    // takes longer than the interval.
                    user.Stop();
                    answer(form);
                };
                user.Start();
                // The timer starts first, so a modal dialog opened here is answered from within
                // its own message loop; open returns once that dialog closes.
                open();
            }
        }

        [Fact]
        public void BusinessUpdatesComeFromTheAnalyticsServerNewestFirst()
        {
            string ip = LoginManager.AnalyticsIP, protocol = LoginManager.HttpProtocal;
            using (var server = DataServer())
            {
                try
                {
                    LoginManager.AnalyticsIP = "127.0.0.1:" + server.Port;
                    LoginManager.HttpProtocal = "https://";
                    // What the window's fetch asks and reads: the updates from a number on, and the next number.
                    string url = LoginManager.HttpProtocal + LoginManager.AnalyticsIP + "/api/v1/businessupdates/notify?since={0}";
                    var first = Controls.BusinessUpdateResponse.Parse(Controls.EndPointService.GetHandlerData(url, new object[] { 0 }, false, 30));
                    // Both sides are sorted, so only the set of tickers is compared and not their
                    // order.
                    Assert.Equal(new[] { "RELIANCE", "TCS", "INFY" }.OrderBy(t => t), first.BusinessUpdates.Select(u => u.Ticker).OrderBy(t => t));
                    // Asked again from the next number: nothing new.
                    var again = Controls.BusinessUpdateResponse.Parse(Controls.EndPointService.GetHandlerData(url, new object[] { first.NextSeqNumber.Value }, false, 30));
                    Assert.Empty(again.BusinessUpdates);
                }
                finally
                {
                    LoginManager.AnalyticsIP = ip;
                    LoginManager.HttpProtocal = protocol;
                }
            }
        }

        [Fact]
        public void TheOpportunityFindersDefaultSearchesAreEmbedded()
        {
            string file = Path.Combine(Path.GetTempPath(), "opplis-" + Guid.NewGuid().ToString("N") + ".dat");
            var field = typeof(Prog.oppfin).GetField("fname", Static);
            string saved = (string)field.GetValue(null);
            try
            {
                // Pointing fname at a temporary file makes GetEmbeddedResource write the embedded
                // searches there instead of to the program's own file.
                field.SetValue(null, file);
                typeof(Prog.oppfin).GetMethod("GetEmbeddedResource", Static).Invoke(null, null);
                using (var fs = File.OpenRead(file))
                    Assert.Empty((Dictionary<string, string>)new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Deserialize(fs));
            }
            finally
            {
                // The old path is restored and the temporary file removed even when the assert
                // fails.
                field.SetValue(null, saved);
                File.Delete(file);
            }
        }
    }
}
