/*
 * Hosts a FutSpread control in a window whose placement is kept across runs in application
 * settings. OnLoad reloads the saved location, size and maximised/minimised flags, applies them,
 * then builds the FutSpread from a watch-list argument or with its default constructor and docks
 * it to fill the form. FrmArbitrage_FormClosing, wired in the designer, writes the placement and
 * state back and saves them for the next OnLoad.
 */
#region Using Derective
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Core;
#endregion


namespace Prog
{
    public partial class FrmArbitrage : WSForm
    {
        #region Constructor
        public FrmArbitrage()
        {
            InitializeComponent();
        }
        #endregion Constructor

        /// <summary>
        /// Sees key messages before child controls do; releasing Escape closes the window, and the
        /// message still goes to the base class so normal key handling continues.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            const int WM_KEYUP = 0x0101;
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    this.Close();
                }
            }

            return base.ProcessKeyPreview(ref m);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Reload drops unsaved in-memory values, so the placement read below is the one last
            // saved by FrmArbitrage_FormClosing.
            Properties.Settings.Default.Reload();
            if (Properties.Settings.Default.ArbitrageMaximised)
            {

                WindowState = FormWindowState.Maximized;
                this.Location = Properties.Settings.Default.ArbitrageWinLocation;
                this.Size = Properties.Settings.Default.ArbitrageWinSize;
            }
            else if (Properties.Settings.Default.ArbitrageMinimised)
            {

                WindowState = FormWindowState.Minimized;
                this.Location = Properties.Settings.Default.ArbitrageWinLocation;
                this.Size = Properties.Settings.Default.ArbitrageWinSize;

            }
            else
            {

                Location = Properties.Settings.Default.ArbitrageWinLocation;
                Size = Properties.Settings.Default.ArbitrageWinSize;

            }
            // If the last screen is reached without any screen containing the saved location,
            // every setting in Properties.Settings.Default is reset to its default; the Location
            // and Size already assigned above stay in effect for this load.
            Screen[] screens = Screen.AllScreens;
            for (int i = 0; i < screens.Length; i++)
            {
                if (screens[i].Bounds.Contains(Properties.Settings.Default.ArbitrageWinLocation))
                {
                    break;
                }
                else if (i == screens.Length - 1)
                {
                    Properties.Settings.Default.Reset();
                    break;
                }

            }

            FutSpread c;
            // Args, when set, is expected to be an object array with the id list at index 0 and a
            // watch-list name at index 1; a non-empty name W1 gives the title "Future Spread
            // [WatchList - W1]".
            var obj = Args as object[];
            if (obj != null)
            {
                c = new FutSpread((List<int>)obj[0], obj[1] as string);
                if(!string.IsNullOrEmpty(obj[1].ToString()))
                    Text = "Future Spread [WatchList - " + obj[1]?.ToString() + "]";
                else
                    Text = "Future Spread";

            }
            else
            {
                c = new FutSpread(true);
                Text = "Future Spread";
            }

            c.ToolBarVisible = false;
            c.Dock = DockStyle.Fill;
            Controls.Add(c);
        }

        private void FrmArbitrage_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When maximised or minimised, Location and Size describe that state rather than the
            // normal window, so RestoreBounds is stored instead; the flags record which state
            // OnLoad reapplies.
            if (WindowState == FormWindowState.Maximized)
            {
                Properties.Settings.Default.ArbitrageWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.ArbitrageWinSize = RestoreBounds.Size;
                Properties.Settings.Default.ArbitrageMaximised = true;
                Properties.Settings.Default.ArbitrageMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {

                Properties.Settings.Default.ArbitrageWinLocation = Location;
                Properties.Settings.Default.ArbitrageWinSize = Size;
                Properties.Settings.Default.ArbitrageMaximised = false;
                Properties.Settings.Default.ArbitrageMinimised = false;

            }
            else
            {
                Properties.Settings.Default.ArbitrageWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.ArbitrageWinSize = RestoreBounds.Size;
                Properties.Settings.Default.ArbitrageMaximised = false;
                Properties.Settings.Default.ArbitrageMinimised = true;

            }

            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Returns true for any argument.
        /// </summary>
        public override bool Accept(object args)
        {
            return true;
        }
    }
}
