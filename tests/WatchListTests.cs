/*
 * Drives the shared main window to check that symbols reach a user watch list, both in the open
 * FrmAllMarket grid and in the stored list, and that a saved default work space reopens when the
 * window is shown. Every test sets FeatureMaster.TotalSymbol to 50 through reflection, builds or
 * loads a user list, acts through the UI, and in its finally calls CloseAll. CloseAll closes the
 * child work-space windows, deletes the list and puts TotalSymbol back to 0. Private members of
 * FeatureMaster, CToolButton and CMenuItem are reached by reflection. Application.DoEvents runs
 * after UI steps so queued messages are handled before the asserts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Core;
using Prog.WorkSpaces;
using WL;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The user's watch list in a work space of the main window: symbols added from the search
    /// panel and from the window's own tool bar, and the default work space the start opens.
    /// </summary>
    [Collection("MainWindow")]
    public class WatchListTests
    {
        private readonly MainWindowFixture _main;

        /// <summary>
        /// xUnit passes in the fixture shared by the "MainWindow" collection; only the default
        /// work-space test reads its Frame.
        /// </summary>
        public WatchListTests(MainWindowFixture main)
        {
            _main = main;
        }

        private static readonly PropertyInfo TotalSymbol = typeof(FeatureMaster).GetProperty("TotalSymbol");

        /// <summary>
        /// The field is read again on each use, and the set is changed in place, so Add and Remove
        /// act on FeatureMaster's own set.
        /// </summary>
        private static HashSet<string> Features =>
            (HashSet<string>)typeof(FeatureMaster).GetField("Features", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

        private static Prog.FrmAllMarket OpenWatch()
        {
            // Pending messages are run first so a window opened by them is found. The result is
            // null when Wsforms is null or no watch is open. SingleOrDefault throws if two are
            // open, so earlier windows must be closed first.
            Application.DoEvents();
            return WorkSpace.Wsforms()?.SelectMany(f => f.Controls.OfType<Prog.FrmAllMarket>()).SingleOrDefault();
        }

        /// <summary>The Standard work space on a new user list, as Watch List ▸ Create leaves it.</summary>
        private static Prog.FrmAllMarket StandardOn(string list)
        {
            // STANDARD after its check.
            WorkSpaceManager.LoadSystemWS("Standard");
            // The test stops here if AddWL reports false for the name.
            Assert.True(WList.AddWL(list));
            // CreateWL.CreateNew once the name is given.
            EventManager.Invoke("CHANGEWL", new[] { "1", list, "W" });
            var watch = OpenWatch();
            Assert.Equal(list, watch.WatchName);
            return watch;
        }

        private static void CloseWindows()
        {
            // The matching forms are copied into a list before any is closed, so closing cannot
            // alter the sequence being walked. Parent forms stay open, so the main window
            // survives.
            foreach (var f in WorkSpace.Wsforms()?.Where(f => !f.IsParentForm).ToList() ?? new List<WSForm>()) f.Close();
            Application.DoEvents();
        }

        private static void CloseAll(string list)
        {
            CloseWindows();
            WList.DeleteWL(list);
            TotalSymbol.SetValue(null, 0);
        }

        [Fact]
        public void TheSearchPanelsAddSymbolPutsItsSymbolInTheOpenUserWatchList()
        {
            TotalSymbol.SetValue(null, 50);
            try
            {
                var watch = StandardOn("MYWATCH");
                var search = Controls.SearchPanelUC.Instance;
                var symbol = (ComboBox)search.Controls.Find("cboSymbol", true).Single();
                symbol.SelectedIndex = symbol.Items.IndexOf("RELIANCE");
                // The selection is checked before the click, so a failure here points at picking
                // the symbol rather than at adding it.
                Assert.Equal(1001, search.Token);
                ((Button)search.Controls.Find("btnaddsymbol", true).Single()).PerformClick();
                Application.DoEvents();

                // Three views must agree: the window's tokens, the grid's rows and the stored
                // list.
                Assert.Equal(new List<int> { 1001 }, watch.RowVectorTokens);
                Assert.Equal(1, Descendants(watch).OfType<DataGridView>().First().RowCount);
                Assert.Equal(new List<int> { 1001 }, WList.GetWLItems("MYWATCH"));
            }
            finally
            {
                CloseAll("MYWATCH");
            }
        }

        /// <summary>
        /// The watch window's own tool bar, Add Symbol: the picker opens for the list; the user
        /// types the ticker, ticks it, presses Add, then Cancel.
        /// </summary>
        [Fact]
        public void TheToolBarsAddSymbolShowsThePickedSymbolInTheOpenUserWatchList()
        {
            TotalSymbol.SetValue(null, 50);
            try
            {
                var watch = StandardOn("TBWATCH");
                // The button is found by its private _id; Single fails when no button or more than
                // one button carries that id.
                var add = Descendants(watch).OfType<ToolStrip>().SelectMany(t => t.Items.OfType<CToolButton>())
                    .Single(b => (string)typeof(CToolButton).GetField("_id", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(b) == "ADDSCRIP");
                JoinTests.Answer(f => f is SDlg.SymbolsSelectionDialog, picker =>
                {
                    try
                    {
                        JoinTests.Descendants(picker).OfType<TextBox>().First().Text = "RELIND";
                        JoinTests.Descendants(picker).OfType<ListView>().Single().Items[0].Checked = true;
                        JoinTests.Descendants(picker).OfType<Button>().Single(b => b.Text == "Add").PerformClick();
                        Application.DoEvents();
                    }
                    finally
                    {
                        // Cancel runs in the finally so the picker is closed even when a step
                        // above throws.
                        JoinTests.Descendants(picker).OfType<Button>().Single(b => b.Text == "Cancel").PerformClick();
                    }
                }, add.PerformClick);

                Assert.Equal(new List<int> { 4000001 }, watch.RowVectorTokens);
                Assert.Equal(1, Descendants(watch).OfType<DataGridView>().First().RowCount);
                Assert.Equal(new List<int> { 4000001 }, WList.GetWLItems("TBWATCH"));
            }
            finally
            {
                CloseAll("TBWATCH");
            }
        }

        [Fact]
        public void TheStartOpensTheSavedDefaultWorkSpaceOnTheListItShowed()
        {
            TotalSymbol.SetValue(null, 50);
            Features.Add("CUSTOMWORKSPACE");
            FieldInfo id = typeof(CMenuItem).GetField("id", BindingFlags.NonPublic | BindingFlags.Instance);
            // The recursive Items walk finds the menu item at any depth of the menu by its private
            // id.
            var menu = Items(_main.Frame.MainMenuStrip.Items).OfType<CMenuItem>().Single(i => (string)id.GetValue(i) == "SETDEFAULTWORKSPACE");
            // OnShown is protected, so it is invoked by reflection to replay the window's start
            // without making a new window.
            MethodInfo shown = typeof(Form).GetMethod("OnShown", BindingFlags.NonPublic | BindingFlags.Instance);
            try
            {
                StandardOn("DEFWATCH");
                WList.AddWLItems("DEFWATCH", new List<int> { 1001 }, 0);
                menu.PerformClick();

                // Quit, then the next sign-in reads the user's settings and the main window shows.
                CloseWindows();
                Assert.Null(OpenWatch());
                // Clearing the value first means the next assert passes only if LoadAppData reads
                // "Standard" back from the saved settings.
                LoginManager.DefaultWorkSpace = "";
                LoginManager.LoadAppData();
                Assert.Equal("Standard", LoginManager.DefaultWorkSpace);
                shown.Invoke(_main.Frame, new object[] { EventArgs.Empty });
                var watch = OpenWatch();
                Assert.Equal("DEFWATCH", watch.WatchName);
                Assert.Equal(new List<int> { 1001 }, watch.RowVectorTokens);
                Assert.Equal("Standard", WorkSpaceManager.ActiveWorkSpace);

                // With none saved, none opens.
                CloseWindows();
                // With DefaultWorkSpace empty, the same start must leave no child window open.
                LoginManager.DefaultWorkSpace = "";
                shown.Invoke(_main.Frame, new object[] { EventArgs.Empty });
                Application.DoEvents();
                Assert.DoesNotContain(WorkSpace.Wsforms() ?? new List<WSForm>(), f => !f.IsParentForm);
            }
            finally
            {
                // The default is cleared and saved, and the custom Standard space is deleted, so
                // later tests start from the system Standard space.
                LoginManager.DefaultWorkSpace = "";
                LoginManager.SaveAppData();
                WorkSpaceManager.DeleteCustomWorkSpace("Standard");
                Features.Remove("CUSTOMWORKSPACE");
                CloseAll("DEFWATCH");
            }
        }

        /// <summary>A work-space line names a user list plainly, as the system ones name "My Watch1".</summary>
        [Fact]
        public void AUserWatchListNamedLikeAListTypeOpensByItsOwnName()
        {
            TotalSymbol.SetValue(null, 50);
            try
            {
                Assert.True(WList.AddWL("Stocks"));
                WList.AddWLItems("Stocks", new List<int> { 1001 }, 0);
                // The work-space line gives the list as "Stocks" after "Standard;", and the test
                // checks that it opens under that exact name.
                WorkSpace.Manager.Load("Prog|FrmAllMarket|0 0 70 100|Standard;Stocks|");
                var watch = OpenWatch();
                Assert.Equal("Stocks", watch.WatchName);
                Assert.Equal(new List<int> { 1001 }, watch.RowVectorTokens);
            }
            finally
            {
                CloseAll("Stocks");
            }
        }

        private static IEnumerable<Control> Descendants(Control c) => JoinTests.Descendants(c);

        /// <summary>
        /// Flattens depth-first: each item comes before the items of its drop-down, and items
        /// without a drop-down add only themselves.
        /// </summary>
        private static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items) =>
            items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem d ? Items(d.DropDownItems) : new ToolStripItem[0]));
    }
}
