using System;
using Core;

namespace Commands.Menus
{
    /// <summary>
    /// Shows or hides the left tool bar. The flag records the new state, and PanelDisplay lays the window out with it.
    /// </summary>
    internal class ViewSideToolbar : Command
    {
        public override String ID
        {
            get { return "SIDETOOLBAR"; }
        }

        public override void Action(Object obj)
        {
            AppFrame.IsLeftSideToolbar = !AppFrame.ToolStripPanelDockLeft.Controls[0].Visible;
            AppFrame.PanelDisplay();
        }
    }
}
