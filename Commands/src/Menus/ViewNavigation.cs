using System;
using Core;

namespace Commands.Menus
{
    /// <summary>
    /// Shows or hides the navigation panel. The flag records the new state, and PanelDisplay lays the window out with it.
    /// </summary>
    internal class ViewNavigation : Command
    {
        public override String ID
        {
            get { return "NAVIGATION"; }
        }

        public override void Action(Object obj)
        {
            AppFrame.IsNavPnl = !AppFrame.NavigationPanel.Visible;
            AppFrame.PanelDisplay();
        }
    }
}
