/*
 * Hosts a docked PutcallRatio control in a form whose title comes from a localized string, and
 * remembers the window's position, size and maximised or minimised state across runs in
 * application settings. OnLoad applies the saved values and moves the window to the primary screen
 * if the saved location is on no attached screen. The FormClosing handler, wired in
 * InitializeComponent, writes the values back and saves them. Releasing Escape closes the form.
 */
using Core;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Prog;
using Prog.Properties;

namespace Prog
{
    public class FrmPutcallRatios : WSForm
    {
        private readonly PutcallRatio SDA;
        /// <summary>
        /// Win32 message identifier for a key release, checked in ProcessKeyPreview.
        /// </summary>
        private const int WM_KEYUP = 0x101;
        private System.ComponentModel.IContainer components = null;

        public FrmPutcallRatios()
        {
            InitializeComponent();
            // Set after InitializeComponent so it replaces the fixed title that method assigns.
            Text = Strings.Strings.Get("PUTCALLRATIO");

            SDA = new PutcallRatio(true, false)
            {
                Dock = DockStyle.Fill
            };
            Controls.Add((Control)SDA);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Maximised is tested before minimised, so if both flags were saved as true the window
            // opens maximised. Location and size are applied in every branch.
            if (Prog.Properties.Settings.Default.PutcallRatiosMaximised)
            {
                this.WindowState = FormWindowState.Maximized;
                this.Location = Prog.Properties.Settings.Default.PutcallRatiosWinLocation;
                this.Size = Prog.Properties.Settings.Default.PutcallRatiosWinSize;
            }
            else if (Prog.Properties.Settings.Default.PutcallRatiosMinimised)
            {
                this.WindowState = FormWindowState.Minimized;
                this.Location = Prog.Properties.Settings.Default.PutcallRatiosWinLocation;
                this.Size = Prog.Properties.Settings.Default.PutcallRatiosWinSize;
            }
            else
            {
                this.Location = Prog.Properties.Settings.Default.PutcallRatiosWinLocation;
                this.Size = Prog.Properties.Settings.Default.PutcallRatiosWinSize;
            }

            // If the saved location lies on no attached screen, the window is moved to the
            // primary screen's working area. The window has already been placed by then.
            foreach (var screen in Screen.AllScreens)
            {
                if (screen.Bounds.Contains(Prog.Properties.Settings.Default.PutcallRatiosWinLocation))
                {
                    break;
                }
                // True only on the last pass with no earlier match. Example: with two screens and
                // a saved point left of both, the first pass fails and is not last, and the second
                // fails and is last. The window then moves to the top-left of the primary working
                // area.
                if (Screen.AllScreens[Screen.AllScreens.Length - 1].Equals(screen))
                {
                    this.Location = Screen.PrimaryScreen.WorkingArea.Location;
                    break;
                }
            }
        }

        /// <summary>
        /// Maximised and minimised windows store RestoreBounds instead of their current bounds, so
        /// the saved rectangle is the normal-state one. At most one of the two state flags ends up
        /// true.
        /// </summary>
        private void FrmPutcallRatios_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                // Use RestoreBounds if maximized to get the last non-maximized window size and location
                Prog.Properties.Settings.Default.PutcallRatiosWinLocation = this.RestoreBounds.Location;
                Prog.Properties.Settings.Default.PutcallRatiosWinSize = this.RestoreBounds.Size;
                Prog.Properties.Settings.Default.PutcallRatiosMaximised = true;
                Prog.Properties.Settings.Default.PutcallRatiosMinimised = false;
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                // If normal, save the current size and location
                Prog.Properties.Settings.Default.PutcallRatiosWinLocation = this.Location;
                Prog.Properties.Settings.Default.PutcallRatiosWinSize = this.Size;
                Prog.Properties.Settings.Default.PutcallRatiosMaximised = false;
                Prog.Properties.Settings.Default.PutcallRatiosMinimised = false;
            }
            else
            {
                // If minimized, save the last known normal size and location
                Prog.Properties.Settings.Default.PutcallRatiosWinLocation = this.RestoreBounds.Location;
                Prog.Properties.Settings.Default.PutcallRatiosWinSize = this.RestoreBounds.Size;
                Prog.Properties.Settings.Default.PutcallRatiosMaximised = false;
                Prog.Properties.Settings.Default.PutcallRatiosMinimised = true;
            }

            // Save the settings
            Prog.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Both overloads return true for any input without inspecting it.
        /// </summary>
        public override bool Accept(object args)
        {
            return true;
        }

        public override bool Accept(IEventSource src)
        {
            return true;
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                // Acts on key release, and the message is still passed to the base class
                // afterwards.
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Subscribes the closing handler that persists the window placement.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "PutCallratios";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPutcallRatios_FormClosing);
        }
    }
}
