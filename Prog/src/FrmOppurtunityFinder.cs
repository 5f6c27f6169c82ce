/*
 * Hosts an OppurtunityFinder control, with its toolbar hidden, in a window that cannot be
 * maximised from its title bar and is capped at 937x631. Window state, location and size are
 * restored from application settings on load and saved after the form closes. A saved location
 * that falls outside every screen triggers a reset of the settings. Releasing Escape closes the
 * form.
 */
namespace Prog
{

    using System;
    using System.Windows.Forms;
	using Core;
	using Strings;

    public class FrmOppurtunityFinder : WSForm
    {
        private const int WM_KEYUP = 0x101;

        protected override void SetText()
        {
            if (Args == null)
            {
                return;
            }
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    this.Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        public override bool Accept(object args)
        {
            return true;
        }

        /// <summary>
        /// Geometry is restored before the title, the control and the size cap are applied.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
			base.OnLoad(e);

		// Maximised is checked first, so it wins if both stored flags are true.
		if (Properties.Settings.Default.OppurtunityFinderMaximised)
		{
			WindowState = FormWindowState.Maximized;
			Location = Properties.Settings.Default.OppurtunityFinderWinLocation;
			Size = Properties.Settings.Default.OppurtunityFinderWinSize;
		}
		else if (Properties.Settings.Default.OppurtunityFinderMinimised)
		{
			WindowState = FormWindowState.Minimized;
			Location = Properties.Settings.Default.OppurtunityFinderWinLocation;
			Size = Properties.Settings.Default.OppurtunityFinderWinSize;
		}
		else
		{
			Location = Properties.Settings.Default.OppurtunityFinderWinLocation;
			Size = Properties.Settings.Default.OppurtunityFinderWinSize;

		}

		// If the location is off every screen, Reset returns every setting to its default, but
		// only the location is reapplied. The size set above stays on the form.
		Screen[] screens = Screen.AllScreens;
			for (int index = 0; index < screens.Length; index++)
			{
				if (screens[index].Bounds.Contains(Properties.Settings.Default.OppurtunityFinderWinLocation))
				{
					break;
				}
				else if (index == (screens.Length - 1))
				{
					Properties.Settings.Default.Reset();
					Location = Properties.Settings.Default.OppurtunityFinderWinLocation;
					break;
				}
			}

            this.Text = Strings.Get("OPPURTUNITYFINDER");
			
			// The control is created on every load and docked to fill the form.
			OppurtunityFinder opp = new OppurtunityFinder(true);
			opp.ToolBarVisible = false;
            opp.Dock = DockStyle.Fill;
			MaximizeBox = false;
// Caps the form at 937x631, the limit on how large it can be made.
this.MaximumSize = new System.Drawing.Size(937, 631);
            this.Controls.Add(opp);

        }

        /// <summary>
        /// Stores RestoreBounds for maximised or minimised windows and the live bounds otherwise.
        /// It then saves everything, so the next OnLoad reads these values.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
			base.OnFormClosed(e);

		if (WindowState == FormWindowState.Maximized)
		{
            Properties.Settings.Default.OppurtunityFinderWinLocation = RestoreBounds.Location;
			Properties.Settings.Default.OppurtunityFinderWinSize = RestoreBounds.Size;
			Properties.Settings.Default.OppurtunityFinderMaximised = true;
			Properties.Settings.Default.OppurtunityFinderMinimised = false;
		}
		else if (WindowState == FormWindowState.Normal)
		{
            Properties.Settings.Default.OppurtunityFinderWinLocation = Location;
			Properties.Settings.Default.OppurtunityFinderWinSize = Size;
			Properties.Settings.Default.OppurtunityFinderMaximised = false;
			Properties.Settings.Default.OppurtunityFinderMinimised = false;
		}
		else
		{
            Properties.Settings.Default.OppurtunityFinderWinLocation = RestoreBounds.Location;
			Properties.Settings.Default.OppurtunityFinderWinSize = RestoreBounds.Size;
			Properties.Settings.Default.OppurtunityFinderMaximised = false;
			Properties.Settings.Default.OppurtunityFinderMinimised = true;
		}
            Properties.Settings.Default.Save();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrmOppurtunityFinder
            // 
            this.ClientSize = new System.Drawing.Size(284, 0);
			MaximizeBox = false;
this.MaximumSize = new System.Drawing.Size(937, 631);
            this.Name = "FrmOppurtunityFinder";
            this.ResumeLayout(false);

        }

    }

}
