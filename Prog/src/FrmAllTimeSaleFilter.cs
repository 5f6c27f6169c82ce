/*
 * Fills the form with an FrmAllTSWithFilter control (built with true and its toolbar hidden),
 * restores the window's state, location and size from application settings on load, and writes
 * them back when the form closes. A static counter goes up in the constructor and down in
 * OnFormClosing, and Accept reads it. Releasing Escape closes the form.
 */
using Core;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Prog
{
	public class FrmAllTimeSaleFilter : WSForm
	{
        public FrmAllTimeSaleFilter()
        {
            // Counted before the form is built and released again in OnFormClosing, so the count
            // covers every instance between construction and closing.
            ATSFilterCount++;
            InitializeComponent();

            this.Text = Strings.Strings.Get("ALLTIMESALESFILTER");
            
            FrmAllTSWithFilter ctrl = new FrmAllTSWithFilter(true);

            ctrl.Dock = DockStyle.Fill;
            ctrl.ToolBarVisible = false;
            this.Controls.Add(ctrl);
        }
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// The saved location and size are applied in every branch; only the window state
			// differs between them.
			if (Properties.Settings.Default.AllTimeSaleFilterMaximised == true)
			{
				this.WindowState = FormWindowState.Maximized;
				this.Location = Prog.Properties.Settings.Default.AllTimeSaleFilterWinLocation;
				this.Size = Prog.Properties.Settings.Default.AllTimeSaleFilterWinSize;
			}
			else if (Properties.Settings.Default.AllTimeSaleFilterMinimised == true)
			{
				this.WindowState = FormWindowState.Minimized;
				this.Location = Prog.Properties.Settings.Default.AllTimeSaleFilterWinLocation;
				this.Size = Prog.Properties.Settings.Default.AllTimeSaleFilterWinSize;
			}
			else
			{
				this.Location = Properties.Settings.Default.AllTimeSaleFilterWinLocation;
				this.Size = Properties.Settings.Default.AllTimeSaleFilterWinSize;
			}

			// Looks for a screen whose bounds hold the saved location; if the loop reaches the
			// last screen with no match, all settings are reset to their defaults. The location
			// was already applied above, so the reset only changes what later reads of the
			// settings return. With no screens the loop does not run.
			Screen[] allScreens = Screen.AllScreens;
			for (int i = 0; i < allScreens.Length; i++)
			{
				Rectangle screen = allScreens[i].Bounds;
				if (screen.Contains(Prog.Properties.Settings.Default.AllTimeSaleFilterWinLocation))
				{
					break;
				}
				else if (i == allScreens.Length - 1)
				{
					Prog.Properties.Settings.Default.Reset();
					break;
				}
			}
		}

		/// <summary>
		/// For a maximized or minimized window, RestoreBounds is saved instead of the current
		/// bounds, so the next load gets the normal-size rectangle back; the two flags record which
		/// state to reapply.
		/// </summary>
		private void FrmAllTimeSaleFilter_FormClosing
            (object sender, FormClosingEventArgs e)
		{
            if (WindowState == FormWindowState.Maximized)
            {
                Prog.Properties.Settings.Default.AllTimeSaleFilterWinLocation =
                    RestoreBounds.Location;
                Prog.Properties.Settings.Default.AllTimeSaleFilterWinSize =
                    RestoreBounds.Size;
                Prog.Properties.Settings.Default.AllTimeSaleFilterMaximised =
                    true;
                Prog.Properties.Settings.Default.AllTimeSaleFilterMinimised =
                    false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Prog.Properties.Settings.Default.AllTimeSaleFilterWinLocation =
                    this.Location;
                Prog.Properties.Settings.Default.AllTimeSaleFilterWinSize =
                    this.Size;
                Prog.Properties.Settings.Default.AllTimeSaleFilterMaximised =
                    false;
                Prog.Properties.Settings.Default.AllTimeSaleFilterMinimised =
                    false;
            }
            else
            {
                Prog.Properties.Settings.Default.AllTimeSaleFilterWinLocation =
                    this.RestoreBounds.Location;
                Prog.Properties.Settings.Default.AllTimeSaleFilterWinSize =
                    this.RestoreBounds.Size;
                Prog.Properties.Settings.Default.AllTimeSaleFilterMaximised =
                    false;
                Prog.Properties.Settings.Default.AllTimeSaleFilterMinimised =
                    true;
            }
            
            // Persists the values so the next OnLoad can read them.
            Prog.Properties.Settings.Default.Save();
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                // 27 is the Escape virtual-key code, checked on key-up.
                if(m.WParam.ToInt32() == 27)
                {
                    this.Close();
                }
            }

            return base.ProcessKeyPreview(ref m);
        }
        const int WM_KEYUP = 0x0101;
        /// <summary>
        /// True once two or more instances are counted: the first instance makes the count 1 and
        /// gets false, and a second makes it 2 and gets true.
        /// </summary>
        public override bool Accept(object args)
		{
            if (ATSFilterCount >= 2)
                return true;
            else
                return false;
		}
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
            ATSFilterCount--;
            base.OnFormClosing(e);
        }
        /// <summary>
        /// Static, so every instance of this form shares one count.
        /// </summary>
        public static int ATSFilterCount = 0;

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(287, 264);
            this.Name = "FrmAllTimeSaleFilter";
            this.Text = "Time & Sales Filter";
            this.ResumeLayout(false);
            this.FormClosing += new FormClosingEventHandler(this.FrmAllTimeSaleFilter_FormClosing);
        }
	}
}
