/*
 * Tests that the start-up code reaches the main window: a message filter that swallows the minus
 * key unless the focus is in a text box or an editable combo box, a workstation lock that a
 * password dialog lifts when the window comes back, and status text raised from another thread.
 * The tests share the main window through MainWindowFixture in the MainWindow collection, so they
 * run one at a time against the same frame and the same static state.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Core;
using Xunit;

namespace Tests
{
    /// <summary>
    /// What the start joins to the main window: the shortcut-key filter, the workstation lock and
    /// the status text.
    /// </summary>
    [Collection("MainWindow")]
    public class MainWindowJoinsTests
    {
        /// <summary>
        /// WmKeyDown is the Win32 key-down message; Filtered puts the key code in wParam, where the
        /// filter reads it.
        /// </summary>
        private const int WmKeyDown = 0x0100, MinusKey = 189;
        private readonly MainWindowFixture _main;

        public MainWindowJoinsTests(MainWindowFixture main)
        {
            _main = main;
        }

        /// <summary>The minus key through the program's message filters, with the focus on the control.</summary>
        private static bool Filtered(Control focused)
        {
            // Focus and DoEvents come first because the filter decides by the focused control, so
            // this control must hold the focus before the message is tested.
            focused.Focus();
            Application.DoEvents();
            var m = Message.Create(focused.Handle, WmKeyDown, (IntPtr)MinusKey, IntPtr.Zero);
            // FilterMessage runs only the registered message filters; true means one of them
            // consumed the key, so the focused control never gets it.
            return Application.FilterMessage(ref m);
        }

        [Fact]
        public void TheStartsKeyFilterSwallowsMinusOutsideTextBoxes()
        {
            using (var form = new Form())
            {
                var text = new TextBox();
                var combo = new ComboBox();
                var button = new Button();
                form.Controls.AddRange(new Control[] { text, combo, button });
                form.Show();
                Assert.False(Filtered(text));
                // An editable combo box types into its edit box.
                Assert.False(Filtered(combo));
                Assert.True(Filtered(button));
            }
        }

        /// <summary>The window system's notice that the main window is shown again (Xvfb, with no
        /// window manager, sends none).</summary>
        private void BringBack()
        {
            // OnResize is protected, so it is reached by reflection and run on the fixture's
            // frame, running the same handler a shown-again notice would run.
            typeof(Form).GetMethod("OnResize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_main.Frame, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void ALockedStationAsksForThePasswordWhenItsWindowComesBack()
        {
            string saved = LoginManager.TempNewPassword;
            // The password File > Change Password set.
            LoginManager.TempNewPassword = "secret";
            // Two answers are queued, one per BringBack: the first types a wrong password and
            // leaves the lock on, the second types the right one.
            var answers = new Queue<string>(new[] { "wrong", "secret" });
            using (var typist = new System.Windows.Forms.Timer { Interval = 100 })
            {
                typist.Tick += (s, e) =>
                {
                    // The timer ticks on the window thread while the dialog waits, so it can type
                    // into txtPwd and click OK; each tick does nothing until the dialog is visible
                    // and stops once the answers run out.
                    var dialog = UnlockWorkStation.Instance;
                    if (!dialog.Visible || answers.Count == 0) return;
                    dialog.Controls["txtPwd"].Text = answers.Dequeue();
                    ((Button)dialog.Controls["btnOK"]).PerformClick();
                };
                typist.Start();
                try
                {
                    EventManager.Invoke("LOCKWS", null);
                    Assert.True(WorkStation.IsLocked);
                    // A key does not unlock.
                    EventManager.Invoke("AppKeyUp", new KeyEventArgs(Keys.A));
                    Assert.True(WorkStation.IsLocked);
                    BringBack();
                    Assert.Single(answers);
                    Assert.True(WorkStation.IsLocked);
                    BringBack();
                    Assert.Empty(answers);
                    Assert.False(WorkStation.IsLocked);
                    Assert.False(WorkStation.IsWorkstationLocked);
                }
                finally
                {
                    // TempNewPassword is static and shared with other tests, so it is put back
                    // even when an assertion fails.
                    LoginManager.TempNewPassword = saved;
                }
            }
        }

        [Fact]
        public void StatusTextRaisedOffTheWindowThreadShowsAndClears()
        {
            var label = AppFrame.StatusBar.Items[0];
            // Each event is raised on a worker thread that is joined, then Pump gives the window
            // thread time to apply the update before the label is read.
            var worker = new Thread(() => EventManager.Invoke("ShowStatus", "Downloading master..."));
            worker.Start();
            worker.Join();
            WindowRun.Pump(200);
            Assert.Equal("Downloading master...", label.Text);
            worker = new Thread(() => EventManager.Invoke("HideStatus", null));
            worker.Start();
            worker.Join();
            WindowRun.Pump(200);
            Assert.Equal("", label.Text);
        }
    }
}
