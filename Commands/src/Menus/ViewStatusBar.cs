using System;
using Core;

namespace Commands.Menus
{
    /// <summary>
    /// Shows or hides the status bar. The flag records the new state, and PanelDisplay lays the window out with it.
    /// </summary>
    internal class ViewStatusBar : Command
    {
        public override String ID
        {
            get { return "STATUSBAR"; }
        }

        public override void Action(Object obj)
        {
            AppFrame.IsStatPnl = !AppFrame.StatusBar.Visible;
            AppFrame.PanelDisplay();
        }
    }
}
