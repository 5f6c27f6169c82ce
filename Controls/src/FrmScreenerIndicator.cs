/*
 * A window that hosts one ScreenerIndicator control filling its client area and keeps its
 * placement between sessions through the Controls user settings. The constructor builds the form
 * and the child control and hooks FormClosing. OnLoad then reads back the saved location, size and
 * maximised or minimised flags, and falls back to the default settings when the saved location
 * lies on no current screen. At closing the handler writes those same four settings and saves
 * them, and the next load's Reload picks them up.
 */
using Core;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Controls
{
    public class FrmScreenerIndicator : WSForm
    {
        public FrmScreenerIndicator()
        {
            InitializeComponent();

            InitializeDeliveryControl();
            // Set after InitializeComponent, so this title replaces the one assigned there.
            this.Text = "Technical Screener";
            this.FormClosing += FrmScreenerIndicator_FormClosing;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Placement is applied here, after base.OnLoad has run, rather than in the
            // constructor.
            ScreenSettings();
        }
        private void ScreenSettings()
        {
            // Reload reads the persisted values before the read, so values saved at the last close
            // are used here.
            global::Controls.Properties.Settings.Default.Reload();
            if (global::Controls.Properties.Settings.Default.FrmScreenerMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = global::Controls.Properties.Settings.Default.FrmScreenerWinLocation;
                Size = global::Controls.Properties.Settings.Default.FrmScreenerWinSize;
            }
            else if (global::Controls.Properties.Settings.Default.FrmScreenerMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = global::Controls.Properties.Settings.Default.FrmScreenerWinLocation;
                Size = global::Controls.Properties.Settings.Default.FrmScreenerWinSize;
            }
            else
            {
                Location = global::Controls.Properties.Settings.Default.FrmScreenerWinLocation;
                Size = global::Controls.Properties.Settings.Default.FrmScreenerWinSize;
            }

            // If no screens are reported, the loop body never runs and the saved placement is
            // kept. Example with two screens and a location on neither: i = 0 fails Contains and
            // continues; i = 1 fails Contains and, being the last index, resets.
            var screens = Screen.AllScreens;
            // Settings are reset only at the last screen and only when no screen contains the
            // saved location; a screen that contains it ends the loop.
            for (int i = 0; i < screens.Length; i++)
            {
                if (screens[i].Bounds.Contains(global::Controls.Properties.Settings.Default.FrmScreenerWinLocation))
                {
                    break;
                }
                if (i != screens.Length - 1)
                {
                    continue;
                }

                // The default placement is applied after this reset.
                global::Controls.Properties.Settings.Default.Reset();
                Location = global::Controls.Properties.Settings.Default.FrmScreenerWinLocation;
                Size = global::Controls.Properties.Settings.Default.FrmScreenerWinSize;
                return;
            }
        }

        private void FrmScreenerIndicator_FormClosing(object sender, FormClosingEventArgs e)
        {
            // RestoreBounds is stored instead of Location and Size, so the next session gets the
            // normal-state bounds, not the maximised ones.
            if (WindowState == FormWindowState.Maximized)
            {
                global::Controls.Properties.Settings.Default.FrmScreenerWinLocation = RestoreBounds.Location;
                global::Controls.Properties.Settings.Default.FrmScreenerWinSize = RestoreBounds.Size;
                global::Controls.Properties.Settings.Default.FrmScreenerMaximised = true;
                global::Controls.Properties.Settings.Default.FrmScreenerMinimised = false;

            }
            else if (WindowState == FormWindowState.Normal)
            {
                global::Controls.Properties.Settings.Default.FrmScreenerWinLocation = Location;
                global::Controls.Properties.Settings.Default.FrmScreenerWinSize = Size;
                global::Controls.Properties.Settings.Default.FrmScreenerMaximised = false;
                global::Controls.Properties.Settings.Default.FrmScreenerMinimised = false;
            }
            else
            {
                // As in the maximised case, RestoreBounds supplies the normal-state bounds of the
                // minimised window.
                global::Controls.Properties.Settings.Default.FrmScreenerWinLocation = RestoreBounds.Location;
                global::Controls.Properties.Settings.Default.FrmScreenerWinSize = RestoreBounds.Size;
                global::Controls.Properties.Settings.Default.FrmScreenerMaximised = false;
                global::Controls.Properties.Settings.Default.FrmScreenerMinimised = true;
            }

            // Save persists the four values, and ScreenSettings reads them back after Reload at
            // the next load.
            global::Controls.Properties.Settings.Default.Save();
        }

        private void InitializeDeliveryControl()
        {
            // Docked to fill and added to Controls, so the form's base Dispose also disposes it.
            ScreenerControl = new ScreenerIndicator();
            ScreenerControl.Dock = DockStyle.Fill;
            Controls.Add(ScreenerControl);
        }

        private ScreenerIndicator ScreenerControl = null;

        private IContainer components = null;

        /// <summary>
        /// Only the components container is disposed here; child controls are left to base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 450);
            this.Text = "FrmDeliveryVolume";
        }
    }
}
