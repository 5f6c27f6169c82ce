/*
 * Checks that windows opened by name through WorkSpace.Manager keep what they are given: the heat
 * map holds the watch's tokens, and the live and trend scanners open on the tab whose index they
 * are handed. Opened makes each window on an STA run, pumps for 300 ms, takes the last open form
 * with that name or type name, reads the wanted control from it and closes the form.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Core;
using Prog.WorkSpaces;
using Xunit;

namespace Tests
{
    /// <summary>Windows that take what their callers hand them through the work-space manager.</summary>
    [Collection("Master")]
    public class WindowArgsTests : IClassFixture<MasterFixture>
    {
        private static T Opened<T>(string assembly, string name, object args) where T : Control
        {
            T found = null;
            var run = WindowRun.OnSta(r =>
            {
                WorkSpace.Manager.Create(assembly, name, args, WindowsBound.Get(name));
                WindowRun.Pump(300);
                // Last picks the newest matching form if an earlier one is still open, and throws
                // when there is none.
                var form = Application.OpenForms.Cast<Form>().Last(f => f.Name == name || f.GetType().Name == name);
                found = NewsTests.Find<T>(form);
                form.Close();
            });
            // Failures recorded on the STA run are reported here with their messages.
            Assert.True(run.Failures.Count == 0, string.Join("\n", run.Failures));
            return found;
        }

        [Fact]
        public void TheWatchListsHeatMapShowsTheWatchsTokensAndTheScannersOpenOnTheTabTheMenuHands()
        {
            // A signed-in user, the MDI manager and a live AppFrame are set up before any window
            // is made.
            ControlsTests.SignedIn();
            WorkSpace.SetWorkSpaceManager(new MDIWorkSpace());
            if (AppFrame.AppForm == null || AppFrame.AppForm.IsDisposed) AppFrame.Create();
            var watch = new List<int> { 1001 };
            var map = Opened<Controls.HeatMap>("Controls", "FrmHeatMap", new object[] { watch, "My Watch1" });
            Assert.Equal(watch, (List<int>)typeof(Controls.HeatMap).GetField("_tokens", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(map));
            // The single argument 1 must select the tab at index 1; the trend scanner likewise
            // gets 2.
            Assert.Equal(1, Opened<TabControl>("Prog", "FrmLiveScanner", new object[] { 1 }).SelectedIndex);
            var trend = Opened<Prog.FrmTrendScanner>("Prog", "FrmTrendScan", new object[] { 2 });
            Assert.Equal(2, ((TabControl)typeof(Prog.FrmTrendScanner).GetField("tabCtrlTS", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(trend)).SelectedIndex);
        }
    }
}
