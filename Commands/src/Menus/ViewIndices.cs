using System;
using Core;

namespace Commands.Menus
{
    /// <summary>
    /// Shows or hides the indices panel, the second control-panel child (after the index-futures panel). The flag records the new state, and PanelDisplay lays the window out with it.
    /// </summary>
    internal class ViewIndices : Command
    {
        public override String ID
        {
            get { return "INDICESPANEL"; }
        }

        public override void Action(Object obj)
        {
            var b = AppFrame.ControlPanel.Controls[1];
            var updown = !b.Visible;
            AppFrame.IsCtrlPnl = updown;
            b.Visible = updown;
            AppFrame.PanelDisplay();
        }
    }
}
