using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Commands;
using Core;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The main window as the start builds it after sign-in: the frame, then Commands.Init (every
    /// command registered, the work-space manager, the panels, the tool bar and the menu bar),
    /// with the index panel's saved choices read from the user's Inds.dat.
    /// </summary>
    public class MainWindowFixture : IDisposable
    {
        public const string SavedChoices = "0,3,5||1,2||1";
        public readonly Form Frame;

        public MainWindowFixture()
        {
            // The master and the markets first: the search panel lists the broker's markets.
            new MasterFixture();
            LoginManager.UserName = "cmdtest";
            LoginManager.LoadAppData();
            File.WriteAllText(Path.Combine(LoginManager.UserPath, "Inds.dat"), SavedChoices);
            Frame = AppFrame.Create();
            Commands.Commands.Init();
            Frame.Show();
        }

        public void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                if (f != Frame) f.Dispose();
            // The search panel is the program's one instance (other windows use it): it outlives this window.
            var search = Controls.SearchPanelUC.Instance;
            search.Parent?.Controls.Remove(search);
            Frame.Dispose();
        }
    }

    /// <summary>One main window for the classes that use it: the search panel it hosts is the program's one instance.</summary>
    [CollectionDefinition("MainWindow")]
    public class MainWindowCollection : ICollectionFixture<MainWindowFixture>
    {
    }

    [Collection("MainWindow")]
    public class CommandsTests
    {
        private const BindingFlags Static = BindingFlags.NonPublic | BindingFlags.Static;
        private readonly MainWindowFixture _main;

        public CommandsTests(MainWindowFixture main)
        {
            _main = main;
        }

        private static Delegate Handler(string id)
        {
            var handlers = (IDictionary)typeof(EventManager).GetField("Handlers", Static).GetValue(null);
            return handlers.Contains(id) ? (Delegate)handlers[id] : null;
        }

        [Fact]
        public void EveryListedCommandIsRegisteredUnderItsId()
        {
            var names = (string[])typeof(Events).GetField("events", Static).GetValue(null);
            Assembly asm = typeof(Events).Assembly;
            Assert.Equal("Commands", asm.GetName().Name);
            int found = 0;
            foreach (string name in names)
            {
                Type type = asm.GetType("Commands." + name.Trim());
                if (type == null) continue;
                found++;
                var command = (Command)Activator.CreateInstance(type, true);
                Delegate handler = Handler(command.ID);
                Assert.True(handler != null, name + " is not registered under " + command.ID);
                Assert.Contains(handler.GetInvocationList(), h => h.Target != null && h.Target.GetType() == type);
            }
            Assert.True(found > 150, found + " commands found");
        }

        [Fact]
        public void EveryMenuBarAndToolBarItemReachesACommand()
        {
            var items = new System.Collections.Generic.List<ToolStripItem>();
            void Walk(ToolStripItemCollection c)
            {
                foreach (ToolStripItem i in c)
                {
                    items.Add(i);
                    if (i is ToolStripDropDownItem d) Walk(d.DropDownItems);
                }
            }
            Walk(_main.Frame.MainMenuStrip.Items);
            Walk(((ToolStrip)AppFrame.ToolStripPanelDockLeft.Controls[0]).Items);
            Assert.Contains(items, i => i is CMenu);
            foreach (var item in items.OfType<CMenuItem>())
            {
                var id = (string)typeof(CMenuItem).GetField("id", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(item);
                // Set as default work space is handled by the menu itself.
                if (id == "SETDEFAULTWORKSPACE") continue;
                Assert.True(Handler(id) != null, "menu item " + id + " reaches no command");
            }
        }

        [Fact]
        public void AMenuIdInvokedThroughTheEventManagerOpensItsWindow()
        {
            // The index panel, the sectors and the context menus ask for the main chart this way
            // (after their own MAINCHART check).
            EventManager.Invoke("MAINCHART", new Controls.ChartSelection("NIFTY 50"));
            var chart = Application.OpenForms.OfType<Prog.FrmMainChart>().SingleOrDefault();
            Assert.NotNull(chart);
            Assert.Equal("NIFTY 50", ((Controls.ChartSelection)chart.Args).IndexName);
            Assert.Contains(chart, WorkSpace.Wsforms());
            chart.Close();
        }

        [Fact]
        public void AWorkSpaceToolBarCommandOpensItsWorkSpacesWindows()
        {
            EventManager.Invoke("DASHBOARD", null);
            var views = WorkSpace.Wsforms().SelectMany(f => f.Controls.Cast<Control>()).Select(c => c.GetType().Name).ToList();
            Assert.Equal(new[] { "FrmMarketBreadth", "FrmSectors", "MktTopStocks", "NewFlash" }, views.OrderBy(n => n));
            Assert.Equal("DashBoard", Prog.WorkSpaces.WorkSpaceManager.ActiveWorkSpace);
        }

        [Fact]
        public void ThePanelToggleHidesAndShowsTheSearchPanel()
        {
            Control search = AppFrame.ControlPanel.Controls[2];
            bool before = search.Visible;
            EventManager.Invoke("SEARCHPANEL", null);
            Assert.Equal(!before, search.Visible);
            Assert.Equal(!before, AppFrame.IsCtrlPnlRRSearchPanel);
            EventManager.Invoke("SEARCHPANEL", null);
            Assert.Equal(before, search.Visible);
        }

        [Fact]
        public void TheIndexPanelsSavedChoicesRoundTrip()
        {
            string file = Path.Combine(LoginManager.UserPath, "Inds.dat");
            File.Delete(file);
            // Init read the saved choices; the save request writes them back in the same layout.
            EventManager.Invoke("SaveUserData", "Inds.dat");
            Assert.Equal("0,3,5,||1,2,||1", File.ReadAllText(file).Trim());
        }
    }
}
