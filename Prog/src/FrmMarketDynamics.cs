/*
 * Hosts a MarketDynamics control in a fixed-border window with no maximise or minimise buttons.
 * Its window state, location and size are read from application settings on load and written back
 * after the form has closed. If the saved location lies outside every screen, the form is centred
 * and the stored settings are left alone. Releasing Escape closes the form.
 */
namespace Prog
{

    using System;
    using System.Windows.Forms;
	using Core;
	using Strings;
	using Symbols;

    public class FrmMarketDynamics : WSForm
    {
        private const int WM_KEYUP = 0x101;
        MarketDynamics mainctrl = null;

        /// <summary>
        /// Title comes from the localised string table.
        /// </summary>
        protected override void SetText()
        {
            Text = Strings.Get("MKTDYNAMICS");
        }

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

        /// <summary>
        /// The control is added before the border and geometry change, so it is already docked when
        /// the form is sized.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
			base.OnLoad(e);
            BuildControls();
			MaximizeBox = false;
			MinimizeBox = false;
			FormBorderStyle = FormBorderStyle.FixedSingle;

		// A stored maximised or minimised flag is still applied even though the buttons for those
		// states are hidden above.
		if (Properties.Settings.Default.MarketDynamicsMaximised)
		{
			WindowState = FormWindowState.Maximized;
			Location = Properties.Settings.Default.MarketDynamicsWinLocation;
			Size = Properties.Settings.Default.MarketDynamicsWinSize;
		}
		else if (Properties.Settings.Default.MarketDynamicsMinimised)
		{
			WindowState = FormWindowState.Minimized;
			Location = Properties.Settings.Default.MarketDynamicsWinLocation;
			Size = Properties.Settings.Default.MarketDynamicsWinSize;
		}
		else
		{
			Location = Properties.Settings.Default.MarketDynamicsWinLocation;
			Size = Properties.Settings.Default.MarketDynamicsWinSize;

		}

		// If no screen contains the saved location, CenterToScreen moves the form onto the screen.
		// The stored values stay until the form closes and overwrites them.
		Screen[] screens = Screen.AllScreens;
			for (int index = 0; index < screens.Length; index++)
			{
				if (screens[index].Bounds.Contains(Properties.Settings.Default.MarketDynamicsWinLocation))
				{
					break;
				}
				else if (index == (screens.Length - 1))
				{
					CenterToScreen();
					break;
				}
			}

        }

        private void BuildControls()
        {
            mainctrl = new MarketDynamics(true);
            mainctrl.Dock = DockStyle.Fill;
            mainctrl.RightToLeft = RightToLeft.Inherit;
            Controls.Add(mainctrl);

        }

        public override bool Accept(object args)
        {
            return true;
        }

        /// <summary>
        /// This runs after base.OnFormClosed, and WindowState and RestoreBounds still give the last
        /// geometry. For maximised and minimised states the normal-placement rectangle is stored.
        /// Save writes every setting in the class, including values that other forms have changed
        /// in memory.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
			base.OnFormClosed(e);

		if (WindowState == FormWindowState.Maximized)
		{
            Properties.Settings.Default.MarketDynamicsWinLocation = RestoreBounds.Location;
			Properties.Settings.Default.MarketDynamicsWinSize = RestoreBounds.Size;
			Properties.Settings.Default.MarketDynamicsMaximised = true;
			Properties.Settings.Default.MarketDynamicsMinimised = false;
		}
		else if (WindowState == FormWindowState.Normal)
		{
            Properties.Settings.Default.MarketDynamicsWinLocation = Location;
			Properties.Settings.Default.MarketDynamicsWinSize = Size;
			Properties.Settings.Default.MarketDynamicsMaximised = false;
			Properties.Settings.Default.MarketDynamicsMinimised = false;
		}
		else
		{
            Properties.Settings.Default.MarketDynamicsWinLocation = RestoreBounds.Location;
			Properties.Settings.Default.MarketDynamicsWinSize = RestoreBounds.Size;
			Properties.Settings.Default.MarketDynamicsMaximised = false;
			Properties.Settings.Default.MarketDynamicsMinimised = true;
		}
            Properties.Settings.Default.Save();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrmMarketDynamics
            // 
            this.ClientSize = new System.Drawing.Size(947, 391);
            this.Name = "FrmMarketDynamics";
            this.ResumeLayout(false);

        }

    }

}
