/*
 * Window hosting a SectorView that keeps its size, position and maximized or minimized state
 * between runs in the Controls application settings. OnLoad applies the saved state and bounds,
 * then checks the saved location against the connected screens. FrmSectorView_FormClosing, wired
 * in InitializeComponent, writes the current state back and saves it. Values therefore pass from
 * one close to the next load.
 */
using Core;
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


namespace Controls
{
	public class FrmSectorView : WSForm
	{
		/// <summary>
		/// First string of the form arguments, stored by SetText.
		/// </summary>
		string mmval;
		SectorView sv ;
		private System.ComponentModel.IContainer components = null;

		public FrmSectorView()
		{
			InitializeComponent();
		}
		protected override void SetText()
		{
			// The cast needs Args to be null or a string array, and args[0] needs at least one
			// element.
			String[] args = (String[])Args;
			if (args == null)
				return;
			mmval = args[0];
		}
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			 sv = new SectorView();
			this.Text = Strings.Strings.Get("SECTORPERF");
			sv.Dock = DockStyle.Fill;
			this.Controls.Add(sv);

			// form size and position saving

			if (global::Controls.Properties.Settings.Default.SectorViewMaximised)
			{
				// Maximized and minimized windows still get the saved normal bounds, which the
				// close handler takes from RestoreBounds.
				WindowState = FormWindowState.Maximized;
				Location = global::Controls.Properties.Settings.Default.SectorViewWinLocation;
				Size = global::Controls.Properties.Settings.Default.SectorViewWinSize;
			}
			else if (global::Controls.Properties.Settings.Default.SectorViewMinimised)
			{
				WindowState = FormWindowState.Minimized;
				Location = global::Controls.Properties.Settings.Default.SectorViewWinLocation;
				Size = global::Controls.Properties.Settings.Default.SectorViewWinSize;
			}
			else
			{
				this.Location = global::Controls.Properties.Settings.Default.SectorViewWinLocation;
				this.Size = global::Controls.Properties.Settings.Default.SectorViewWinSize;
			}

			// If no screen contains the saved location, the settings are reset and OnLoad returns;
			// the window keeps the bounds already applied for this run. Example: with two screens
			// and a saved point of (5000, 100) outside both, i = 0 misses, and i = 1 is the last
			// index and misses too, so Reset runs.
			var screens = Screen.AllScreens;
			for (int i = 0; i < screens.Length; i++)
			{
				if (screens[i].Bounds.Contains(global::Controls.Properties.Settings.Default.SectorViewWinLocation))
					break;
				else if (i == screens.Length - 1)
				{
					global::Controls.Properties.Settings.Default.Reset();
					return;
				}
			}

		}
		private void FrmSectorView_FormClosing(object sender, FormClosingEventArgs e)
		{
			// For maximized and minimized windows, RestoreBounds gives the normal-state rectangle,
			// so restoring after the next load returns the earlier normal size.
			if (this.WindowState == FormWindowState.Maximized)
			{
				global::Controls.Properties.Settings.Default.SectorViewWinLocation = this.RestoreBounds.Location;
				global::Controls.Properties.Settings.Default.SectorViewWinSize = this.RestoreBounds.Size;
				global::Controls.Properties.Settings.Default.SectorViewMaximised = true;
				global::Controls.Properties.Settings.Default.SectorViewMinimised = false;
			}
			else if (this.WindowState == FormWindowState.Normal)
			{
				global::Controls.Properties.Settings.Default.SectorViewWinLocation = this.Location;
				global::Controls.Properties.Settings.Default.SectorViewWinSize = this.Size;
				global::Controls.Properties.Settings.Default.SectorViewMaximised = false;
				global::Controls.Properties.Settings.Default.SectorViewMinimised = false;
			}
			else
			{
				global::Controls.Properties.Settings.Default.SectorViewWinLocation = this.RestoreBounds.Location;
				global::Controls.Properties.Settings.Default.SectorViewWinSize = this.RestoreBounds.Size;
				global::Controls.Properties.Settings.Default.SectorViewMaximised = false;
				global::Controls.Properties.Settings.Default.SectorViewMinimised = true;
			}

			// Persists the values so the next OnLoad reads them.
			global::Controls.Properties.Settings.Default.Save();
		}

		public override bool Accept(IEventSource eventSrc)
		{
			return true;
		}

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
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "FrmSectorView";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSectorView_FormClosing);
		}
	}
}
