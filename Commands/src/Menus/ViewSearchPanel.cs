using System;
using Core;

namespace Commands.Menus
{
    /// <summary>
    /// Shows or hides the search panel, the third control-panel child. The flag records the new state, and PanelDisplay lays the window out with it.
    /// </summary>
    internal class ViewSearchPanel : Command
    {
        public override String ID
        {
            get { return "SEARCHPANEL"; }
        }

        public override void Action(Object obj)
        {
            var b = AppFrame.ControlPanel.Controls[2];
            var updown = !b.Visible;
            AppFrame.IsCtrlPnlRRSearchPanel = updown;
            b.Visible = updown;
            AppFrame.PanelDisplay();
        }
    }
}
