using System.Drawing;
using System.Windows.Forms;

namespace Core
{
    /// <summary>
    /// The main window and its areas: the menu bar on top, the ticker, the control panel (index
    /// tool strips and search), the left tool bar and navigation panel, the work panel where the
    /// windows open, and the status bar. The Is…Pnl flags say which areas show; PanelDisplay
    /// applies them. Create makes the window once, after sign-in.
    /// </summary>
    public static class AppFrame
    {
        public static bool IsTicPnl { get; set; } = true;
        public static bool IsStatPnl { get; set; } = true;
        public static bool IsNavPnl { get; set; } = true;
        public static bool IsCtrlPnl { get; set; } = true;
        public static bool IsCtrlPnlFUT { get; set; } = true;
        public static bool IsCtrlPnlRRSearchPanel { get; set; } = true;
        public static bool IsLeftSideToolbar { get; set; } = true;

        public static Form AppForm { get; private set; }
        public static Panel TickerPanel { get; private set; }
        public static Panel ControlPanel { get; private set; }
        public static Panel NavigationPanel { get; private set; }
        public static Panel WorkPanel { get; private set; }
        public static StatusStrip StatusBar { get; private set; }
        public static ToolStripPanel ToolStripPanelDockLeft { get; private set; }
        private static ToolStripPanel _toolStripPanelTop;

        public static Form Create()
        {
            var form = new WSForm(true) { Text = Res.Strings.Get("APPTITLE") ?? "", Icon = Images.Images.AppIcon };
            AppForm = form;
            // The window opens maximized; these are its bounds where no window manager maximizes it.
            form.StartPosition = FormStartPosition.Manual;
            form.Bounds = Screen.PrimaryScreen.WorkingArea;
            WorkPanel = new CPanel { Dock = DockStyle.Fill, Name = "WorkPanel" };
            NavigationPanel = new CPanel { Dock = DockStyle.Left, Width = 180, Name = "NavigationPanel" };
            ToolStripPanelDockLeft = new ToolStripPanel { Dock = DockStyle.Left, Orientation = Orientation.Vertical };
            ControlPanel = new CPanel { Dock = DockStyle.Top, Height = 28, Name = "ControlPanel", AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
            TickerPanel = new CPanel { Dock = DockStyle.Top, Height = 24, Name = "TickerPanel" };
            _toolStripPanelTop = new ToolStripPanel { Dock = DockStyle.Top };
            StatusBar = new StatusStrip { Dock = DockStyle.Bottom, Name = "StatusBar" };
            StatusBar.Items.Add(new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft });
            // Docked controls lay out from the last added back: the top strips first, the work
            // panel last, filling what is left.
            form.Controls.Add(WorkPanel);
            form.Controls.Add(NavigationPanel);
            form.Controls.Add(ToolStripPanelDockLeft);
            form.Controls.Add(ControlPanel);
            form.Controls.Add(TickerPanel);
            form.Controls.Add(_toolStripPanelTop);
            form.Controls.Add(StatusBar);
            PanelDisplay();
            // The status text of downloads, backups and clean-ups, which may run off the UI thread.
            EventManager.Add("ShowStatus", text => ShowStatus(text as string));
            EventManager.Add("HideStatus", _ => ShowStatus(""));
            // The workstation lock: the idle timer runs from now on, a key restarts it unless the
            // station is locked, and the locked window brought back asks for the password.
            WorkStation.ResetLock();
            EventManager.Add("AppKeyUp", _ => { if (!WorkStation.IsLocked) WorkStation.SetActive = true; });
            form.Resize += (s, e) => { if (form.WindowState != FormWindowState.Minimized) WorkStation.UnLock(); };
            return form;
        }

        private static void ShowStatus(string text)
        {
            if (StatusBar.InvokeRequired) StatusBar.BeginInvoke(new System.Action(() => ShowStatus(text)));
            else StatusBar.Items[0].Text = text;
        }

        public static void AddMenuBar(MenuStrip menu)
        {
            menu.Dock = DockStyle.Top;
            AppForm.MainMenuStrip = menu;
            AppForm.Controls.Add(menu);
        }

        /// <summary>Adds a tool bar on the left ('L') or under the menu bar (any other side).</summary>
        public static void AddToolBar(ToolStrip toolStrip, char side)
        {
            if (side == 'L')
            {
                toolStrip.Dock = DockStyle.None;
                ToolStripPanelDockLeft.Controls.Add(toolStrip);
            }
            else
            {
                _toolStripPanelTop.Controls.Add(toolStrip);
            }
        }

        /// <summary>Shows and hides the areas as the flags say, and lays the window out again.</summary>
        public static void PanelDisplay()
        {
            TickerPanel.Visible = IsTicPnl;
            StatusBar.Visible = IsStatPnl;
            NavigationPanel.Visible = IsNavPnl;
            if (ToolStripPanelDockLeft.Controls.Count > 0)
                ToolStripPanelDockLeft.Controls[0].Visible = IsLeftSideToolbar;
            bool anyControl = false;
            foreach (Control c in ControlPanel.Controls)
                anyControl |= c.Visible;
            ControlPanel.Visible = anyControl || ControlPanel.Controls.Count == 0;
            AppForm.PerformLayout();
        }
    }
}
