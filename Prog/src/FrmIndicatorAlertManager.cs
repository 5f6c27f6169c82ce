/*
 * Hosts the indicator alert manager control in a window that remembers its placement. OnLoad adds
 * the control to fill the window and then applies the saved state, location and size from
 * application settings. If the saved location lies on no screen, it falls back to defaults.
 * OnFormClosed writes the placement back and saves it. The title comes from the localized
 * INDICATORALERTMGR string, releasing Escape closes the window, and both Accept overloads return
 * true for any argument.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Core;
using Prog.Alertmanager;

namespace Prog
{
    public class FrmIndicatorAlertManager : WSForm
    {
        private const int WM_KEYUP = 0x101;
        /// <summary>
        /// Created in BuildControls during OnLoad, so it is null before the form loads.
        /// </summary>
        private FrmIndicatorAlertMgr mainCrtl;
        private System.ComponentModel.IContainer components;

        #region Overrides

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            BuildControls();

            // Maximised is checked first, so if both flags were saved as true the window opens
            // maximized.
            if (Properties.Settings.Default.IndicatorAlertManagerMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = Properties.Settings.Default.IndicatorAlertManagerWinLocation;
                Size = Properties.Settings.Default.IndicatorAlertManagerWinSize;
            }
            else if (Properties.Settings.Default.IndicatorAlertManagerMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = Properties.Settings.Default.IndicatorAlertManagerWinLocation;
                Size = Properties.Settings.Default.IndicatorAlertManagerWinSize;
            }
            else
            {
                Location = Properties.Settings.Default.IndicatorAlertManagerWinLocation;
                Size = Properties.Settings.Default.IndicatorAlertManagerWinSize;
            }

            // If the saved location lies on no attached screen, the settings are reset, as the
            // other windows do, and the window takes the default location, which closing saves.
            // Reset restores every value in Properties.Settings.Default, not only this window's.
            var screens = Screen.AllScreens;
            // Only the top-left point is tested. With two screens and a point on neither, the
            // reset runs only at i = 1, and size and window state keep the values already applied.
            for (int i = 0; i < screens.Length; i++)
            {
                if (screens[i].Bounds.Contains(Properties.Settings.Default.IndicatorAlertManagerWinLocation))
                    break;
                else if (i == screens.Length - 1)
                {
                    Properties.Settings.Default.Reset();
                    Location = Properties.Settings.Default.IndicatorAlertManagerWinLocation;
                }
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);

            // For maximized and minimized windows RestoreBounds is saved, which holds the bounds
            // the window has in normal state, so the next load gets a normal-sized window under
            // the saved state flag.
            if (WindowState == FormWindowState.Maximized)
            {
                Properties.Settings.Default.IndicatorAlertManagerWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.IndicatorAlertManagerWinSize = RestoreBounds.Size;
                Properties.Settings.Default.IndicatorAlertManagerMaximised = true;
                Properties.Settings.Default.IndicatorAlertManagerMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.IndicatorAlertManagerWinLocation = Location;
                Properties.Settings.Default.IndicatorAlertManagerWinSize = Size;
                Properties.Settings.Default.IndicatorAlertManagerMaximised = false;
                Properties.Settings.Default.IndicatorAlertManagerMinimised = false;
            }
            else
            {
                Properties.Settings.Default.IndicatorAlertManagerWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.IndicatorAlertManagerWinSize = RestoreBounds.Size;
                Properties.Settings.Default.IndicatorAlertManagerMaximised = false;
                Properties.Settings.Default.IndicatorAlertManagerMinimised = true;
            }

            // Persists the values that OnLoad reads the next time the window opens.
            Properties.Settings.Default.Save();
        }

        public override bool Accept(object args) => true;

        /// <summary>
        /// WM_KEYUP is the Win32 key-release message and its WParam holds the virtual-key code, so
        /// the window closes on releasing Escape, not on pressing it. The message still goes on to
        /// the base handler.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    Close();
                }
            }

            return base.ProcessKeyPreview(ref m);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Other methods

        private void BuildControls()
        {
            mainCrtl = new FrmIndicatorAlertMgr() { Dock = DockStyle.Fill };
            Controls.Add(mainCrtl);
        }

        protected override void SetText()
        {
            base.SetText();
            this.Text = Strings.Strings.Get("INDICATORALERTMGR");
        }

        public override bool Accept(IEventSource eventSrc) => true;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(690, 204);
            this.Name = "FrmIndicatorAlertManager";
            this.Text = "FrmIndicatorAlertManager";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
