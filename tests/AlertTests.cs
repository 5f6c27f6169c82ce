using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Core;
using Prog.Alertmanager;
using Xunit;

namespace Tests
{
    [Collection("MainWindow")]
    public class AlertTests
    {
        public AlertTests(MainWindowFixture main)
        {
        }

        private static Control Named(Control parent, string name) =>
            JoinTests.Descendants(parent).Single(c => c.Name == name);

        /// <summary>
        /// The alert window, opened as the alerts manager's Set Alert opens it, picks its symbol in
        /// the symbol picker (modal); once the picker is closed the window's own Save adds the alert.
        /// </summary>
        [Fact]
        public void TheAlertWindowSavesTheSymbolPickedInThePicker()
        {
            WorkSpace.Manager.Create("FrmAlert", 0, WindowsBound.Get("FrmAlert"));
            Application.DoEvents();
            var window = Application.OpenForms.OfType<Prog.FrmAlert>().Last(f => !f.IsDisposed);
            Alert saved = null;
            int picked = JoinTests.PickSymbol("RELIANCE", () => ((Button)Named(window, "btnChooseSymbol")).PerformClick());
            try
            {
                Named(window, "txtBoxAlertValue").Text = "100";
                Named(window, "txtPerMsg").Text = "above 100";
                ((Button)Named(window, "buttonSave")).PerformClick();
                Assert.Equal("RELIANCE INDUSTRIES", Symbols.Symbols.Name(picked));
                saved = AlertManager.Alerts.SingleOrDefault(a => a.Token == picked);
                Assert.NotNull(saved);
                Assert.Equal(100, saved.Value);
                Assert.Equal("above 100", saved.PersonalizeMsg);
                Assert.True(window.IsDisposed || !window.Visible);
            }
            finally
            {
                AlertManager.Alerts.Remove(saved);
                if (!window.IsDisposed) window.Close();
            }
        }

        /// <summary>
        /// The alerts manager, in a window of its own, over the given alerts (the program's own
        /// alerts are put back after).
        /// </summary>
        private static void WithManager(IEnumerable<Alert> alerts, Action<FrmAlertManager, DataGridView> act)
        {
            var kept = AlertManager.Alerts.ToList();
            var form = new Form();
            try
            {
                AlertManager.Alerts.Clear();
                AlertManager.Alerts.AddRange(alerts);
                var manager = new FrmAlertManager { Dock = DockStyle.Fill };
                form.Controls.Add(manager);
                form.Show();
                Application.DoEvents();
                act(manager, JoinTests.Descendants(manager).OfType<DataGridView>().Single());
            }
            finally
            {
                form.Dispose();
                AlertManager.Alerts.Clear();
                AlertManager.Alerts.AddRange(kept);
            }
        }

        private static Alert Set(DateTime date) =>
            new Alert(1001, AlertType.TargetPrice, AlertCriteria.GreaterThan, 100, AlertExpiry.Never, "") { SetDate = date };

        /// <summary>A click on the Set Date header puts the alerts in date order, across years.</summary>
        [Fact]
        public void TheAlertsManagerSortsBySetDateInDateOrder()
        {
            WithManager(new[] { Set(new DateTime(2024, 11, 10)), Set(new DateTime(2025, 6, 1)), Set(new DateTime(2025, 2, 3)) }, (manager, grid) =>
            {
                typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[]
                {
                    new DataGridViewCellMouseEventArgs(grid.Columns["SETDATE"].Index, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)),
                });
                var dates = AlertManager.Alerts.Select(a => a.SetDate.ToString("yyyy-MM-dd")).ToArray();
                var order = new[] { "2024-11-10", "2025-02-03", "2025-06-01" };
                Assert.True(dates.SequenceEqual(order) || dates.SequenceEqual(Enumerable.Reverse(order)), string.Join(" ", dates));
            });
        }

        /// <summary>
        /// Copy to Excel writes a custom index alert (token -1) with the index's name, price and
        /// change, as its grid row shows them. The save dialog is answered with a file name.
        /// </summary>
        [Fact]
        public void TheExportWritesACustomIndexAlertsNameAndPrice()
        {
            string file = Path.Combine(Path.GetTempPath(), "mc-alerts-" + Guid.NewGuid().ToString("N") + ".csv");
            var features = (HashSet<string>)typeof(FeatureMaster).GetField("Features", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // No tokens: the custom index timer leaves this index's values as they are set here.
            Prog.CustomIndexManager.CustomIndexDataDict["MY BASKET"] = new Prog.CustomIndexData { IndexValue = 250.5, ChangePer = 1.25f };
            features.Add("COPYTOEXCEL");
            var custom = new Alert(-1, AlertType.TargetPrice, AlertCriteria.GreaterThan, 300, AlertExpiry.Never, "", null, "MY BASKET");
            try
            {
                WithManager(new[] { custom }, (manager, grid) => JoinTests.Answer(f => f.Modal, form =>
                {
                    var dialog = form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = file;
                    ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
                }, () => manager.toolStripexcel.PerformClick()));
                Assert.Equal("MY BASKET\t250.50\t1.25", string.Join("\t", File.ReadAllLines(file)[1].Split('\t').Skip(1).Take(3)));
            }
            finally
            {
                features.Remove("COPYTOEXCEL");
                Prog.CustomIndexManager.CustomIndexDataDict.Remove("MY BASKET");
                File.Delete(file);
            }
        }

        /// <summary>A closed alerts manager is no longer called by the alert and symbol events.</summary>
        [Fact]
        public void AClosedAlertsManagerLeavesTheEvents()
        {
            FrmAlertManager closed = null;
            WithManager(new Alert[0], (manager, grid) => closed = manager);
            var handlers = (System.Collections.IDictionary)typeof(EventManager).GetField("Handlers", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var lists = new[] { "OnAlertsRaised", "AlertModified" }.Select(n => (Delegate)typeof(AlertManager).GetField(n, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))
                .Concat(new[] { "UpdateSymbol", "CustomIndexDelete" }.Select(id => (Delegate)handlers[id]));
            Assert.DoesNotContain(lists.Where(d => d != null).SelectMany(d => d.GetInvocationList()), h => h.Target == closed);
        }

        /// <summary>The start (Startup.Run after sign-in) of one session in a domain of its own.</summary>
        public sealed class Session : MarshalByRefObject
        {
            public void Start(string folder)
            {
                LoginManager.AllUsersPath = folder;
                FeedTests.StartProbe.SignIn();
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
            session.Start(folder);
            return domain;
        }

        /// <summary>
        /// An alert set in one session is saved as that session ends and is there in the next. Its
        /// target is above every sample price, so it never fires and plays no sound while its session's
        /// domain unloads (a CI run's test host crashed right after two such sounds).
        /// </summary>
        [Fact]
        public void AnAlertSetInOneSessionIsThereInTheNext()
        {
            string folder = Path.Combine(Path.GetTempPath(), "mc-alerts-" + Guid.NewGuid().ToString("N")) + "/";
            AppDomain first = Run(folder, out Session session);
            Assert.Empty(session.Alerts());
            session.SetAlert("RELIANCE", 9999, "above 9999");
            AppDomain.Unload(first);

            AppDomain next = Run(folder, out session);
            Assert.Equal(new[] { "RELIANCE 9999 above 9999" }, session.Alerts());
            AppDomain.Unload(next);
        }

        /// <summary>In a started session's domain: the notices its window thread showed, and the
        /// alert timer's passes where the alert's condition held.</summary>
        private static readonly List<string> Shown = new List<string>();
        private static int _held;

        /// <summary>
        /// A started session's alert whose condition is met (RELIANCE trades above 100 on the
        /// feed): the alert timer raises it and the start's listener shows one notice with its
        /// message on the window thread; the passes after it show none.
        /// </summary>
        [Fact]
        public void AMetAlertShowsOneNoticeWithItsMessage()
        {
            using (var session = new StartedSession())
            {
                session.Get(() =>
                {
                    AppFrame.Create().Show();
                    var text = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic)
                        .GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    // Each notice is closed as it shows.
                    var closer = new System.Windows.Forms.Timer { Interval = 100 };
                    closer.Tick += (s, e) =>
                    {
                        foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        {
                            Shown.Add(box.InvokeRequired ? "off the window thread" : (string)text.GetValue(box));
                            box.Close();
                        }
                    };
                    closer.Start();
                    AlertManager.OnAlertsRaised += () => Interlocked.Increment(ref _held);
                    AlertManager.AddAlerts(new Alert(Symbols.Symbols.Token(1, "RELIANCE", "EQ"), AlertType.TargetPrice,
                        AlertCriteria.GreaterThan, 100, AlertExpiry.Never, "above 100"));
                    return 0;
                });
                // The third pass starts after the second one's notice, if any, was posted; what
                // was posted shows before this is asked on the window thread.
                string[] notices = session.When(() => _held >= 3 && !Application.OpenForms.Cast<Form>().Any(f => f.Modal) ? Shown.ToArray() : null, n => n != null);
                Assert.Single(notices);
                Assert.Contains("RELIANCE", notices[0]);
                Assert.EndsWith("above 100", notices[0]);
            }
        }
    }
}
