/*
 * Shows a DwdResearchRpt in a fixed-border window titled "Research Report" and keeps its window
 * state, location and size in application settings between runs. OnLoad applies the saved values
 * and then resets the settings when no current screen contains the saved location. FormClosing
 * stores the bounds and state flags in a form that the next OnLoad can read back, then saves them.
 * Releasing Escape closes the window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Core;

namespace Prog
{
    public class FrmDwdReseachRpt : WSForm
    {
        /// <summary>
        /// ProcessKeyPreview matches this message, so Escape acts when the key is released.
        /// </summary>
        private const int WM_KEYUP = 0x101;
        private IContainer components;
        public FrmDwdReseachRpt()
        {
            InitializeComponent();
            Text = "Research Report";
            // Added without a Dock setting, so the child keeps its own designer size and position.
            var dwdRpt = new DwdResearchRpt();
            Controls.Add(dwdRpt);
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Maximised is checked first, so if both flags are true the window opens maximized.
            // Location and Size are applied in every branch.
            if (Properties.Settings.Default.DwdResearchRptMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = Properties.Settings.Default.DwdResearchRptWinLocation;
                Size = Properties.Settings.Default.DwdResearchRptWinSize;
            }
            else if (Properties.Settings.Default.DwdResearchRptMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = Properties.Settings.Default.DwdResearchRptWinLocation;
                Size = Properties.Settings.Default.DwdResearchRptWinSize;
            }
            else
            {
                Location = Properties.Settings.Default.DwdResearchRptWinLocation;
                Size = Properties.Settings.Default.DwdResearchRptWinSize;
            }

            // Reset runs only when the loop reaches the last screen and no screen contains the
            // saved location. The location applied above still stands for this load.
            var screens = Screen.AllScreens;
            for (var i = 0; i < screens.Length; i++)
            {
                if (screens[i].Bounds.Contains(Properties.Settings.Default.DwdResearchRptWinLocation)) break;
                if (i != screens.Length - 1) continue;

                // Restores every setting in Properties.Settings.Default to its default, not only
                // this form's settings.
                Properties.Settings.Default.Reset();
                break;
            }
        }
        private void FrmDwdResearchRpt_FormClosing(object sender, FormClosingEventArgs e)
        {

            // In the maximized and minimized branches, RestoreBounds is stored so the saved size
            // and location are those of the normal window, not the maximized or minimized one.
            if (WindowState == FormWindowState.Maximized)
            {
                // Setting these values causes the window to be maximized when the settings are
                // loaded in OnLoad()
                Properties.Settings.Default.DwdResearchRptWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.DwdResearchRptWinSize = RestoreBounds.Size;
                Properties.Settings.Default.DwdResearchRptMaximised = true;
                Properties.Settings.Default.DwdResearchRptMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                // Setting these values causes the window to be restored to normal when the
                // settings are loaded in OnLoad()
                Properties.Settings.Default.DwdResearchRptWinLocation = Location;
                Properties.Settings.Default.DwdResearchRptWinSize = Size;
                Properties.Settings.Default.DwdResearchRptMaximised = false;
                Properties.Settings.Default.DwdResearchRptMinimised = false;
            }
            else
            {
                // Setting these values causes the window to be minimized and in its restored location
                // when the settings are loaded in OnLoad()
                Properties.Settings.Default.DwdResearchRptWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.DwdResearchRptWinSize = RestoreBounds.Size;
                Properties.Settings.Default.DwdResearchRptMaximised = false;
                Properties.Settings.Default.DwdResearchRptMinimised = true;
            }
            // Saves all of Properties.Settings.Default, including values that other forms have
            // changed in memory.
            Properties.Settings.Default.Save();
        }
        /// <summary>
        /// Accepts any argument, including null.
        /// </summary>
        public override bool Accept(object args)
        {
            return true;
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg != WM_KEYUP) return base.ProcessKeyPreview(ref m);
            // Escape closes the form, and the message still goes on to the base handler.
            if (m.WParam.ToInt32() == (int) Keys.Escape) Close();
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

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(175, 169);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmDwdReseachRpt";
            Text = "FrmDwdReseachRpt";
            ResumeLayout(false);
            FormClosing += FrmDwdResearchRpt_FormClosing;
        }
    }
}
