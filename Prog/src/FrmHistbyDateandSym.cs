/*
 * Hosts a DwdHistbyDateandsym that fills the form and sets it to by-date or by-symbol mode from
 * DwdHistbacklog.DType. OnLoad restores the saved window state, location and size. It then resets
 * the settings and forces the size when the saved size differs from the WindowsBound entry for
 * this form, and resets them again when no screen contains the saved location. FormClosing writes
 * the values back and saves them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Core;
using Symbols;

namespace Prog
{
    public class FrmHistbyDateandSym : WSForm
    {
        private readonly DwdHistbyDateandsym dw;
        private IContainer components;

        public FrmHistbyDateandSym()
        {
            InitializeComponent();
            Text = "Hist By Symbol/Index";
            dw = new DwdHistbyDateandsym { Dock = DockStyle.Fill };
            // DType is compared through ToString. Any value other than "BYDATE" or "BYSYMBOL"
            // leaves the child's controls as they are. By date turns on the calendar and exchange
            // picker; by symbol turns on the symbol box and comparison instead.
            if (DwdHistbacklog.DType.ToString() == "BYDATE")
            {
                dw.rbtnbydate.Checked = true;
                dw.dtpcalender.Enabled = true;
                dw.rbtnbysymbol.Checked = false;
                dw.txtsymbol.Enabled = false;
                dw.cboCompare.Enabled = false;
                dw.cboExchange.Enabled = true;
                
            }
            else if (DwdHistbacklog.DType.ToString() == "BYSYMBOL")
            {
                dw.rbtnbysymbol.Checked = true;
                dw.txtsymbol.Enabled = true;
                dw.cboCompare.Enabled = true;
                dw.rbtnbydate.Checked = false;
                dw.dtpcalender.Enabled = false;
                dw.cboExchange.Enabled = false;
            }
            Controls.Add(dw);
           
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Properties.Settings.Default.HistbyDateandSymMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = Properties.Settings.Default.HistbyDateandSymWinLocation;
                Size = Properties.Settings.Default.HistbyDateandSymWinSize;
            }
            else if (Properties.Settings.Default.HistbyDateandSymMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = Properties.Settings.Default.HistbyDateandSymWinLocation;
                Size = Properties.Settings.Default.HistbyDateandSymWinSize;
            }
            else
            {
                Location = Properties.Settings.Default.HistbyDateandSymWinLocation;
                Size = Properties.Settings.Default.HistbyDateandSymWinSize;
            }
            // If the saved size is 400×150 and the bound is 366×124, the settings are reset and
            // the size becomes 366×124; a match on both dimensions changes nothing.
            var r = WindowsBound.Get(nameof(FrmHistbyDateandSym));
            if (Size.Height != r.Height || Size.Width != r.Width)
            {
                // After this reset, the screen check below tests the default location, not the
                // saved one.
                Properties.Settings.Default.Reset();
                Size = new Size(r.Width, r.Height);
            }
            var screens = Screen.AllScreens;
            // Reset runs only when no screen contains the saved location. Location was already
            // applied above, so this load keeps it.
            for (var i = 0; i < screens.Length; i++)
            {
                if (screens[i].Bounds.Contains(Properties.Settings.Default.HistbyDateandSymWinLocation)) break;
                if (i != screens.Length - 1) continue;

                Properties.Settings.Default.Reset();
                break;
            }
        }
        private void FrmHistbyDateandSym_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The maximized and minimized branches store RestoreBounds, so the normal-window
            // bounds are the ones saved.
            if (WindowState == FormWindowState.Maximized)
            {
                // Setting these values causes the window to be maximized when the settings are
                // loaded in OnLoad()
                Properties.Settings.Default.HistbyDateandSymWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.HistbyDateandSymWinSize = RestoreBounds.Size;
                Properties.Settings.Default.HistbyDateandSymMaximised = true;
                Properties.Settings.Default.HistbyDateandSymMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                // Setting these values causes the window to be restored to normal when the
                // settings are loaded in OnLoad()
                Properties.Settings.Default.HistbyDateandSymWinLocation = Location;
                Properties.Settings.Default.HistbyDateandSymWinSize = Size;
                Properties.Settings.Default.HistbyDateandSymMaximised = false;
                Properties.Settings.Default.HistbyDateandSymMinimised = false;
            }
            else
            {
                // Setting these values causes the window to be minimized and in its restored location
                // when the settings are loaded in OnLoad()
                Properties.Settings.Default.HistbyDateandSymWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.HistbyDateandSymWinSize = RestoreBounds.Size;
                Properties.Settings.Default.HistbyDateandSymMaximised = false;
                Properties.Settings.Default.HistbyDateandSymMinimised = true;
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
            ClientSize = new Size(366, 124);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "FrmHistbyDateandSym";
            Text = "Hist By Date & Symbol/Index";
            FormClosing += FrmHistbyDateandSym_FormClosing;
            ResumeLayout(false);
        }
    }
}
