using System;
using Core;

namespace Commands.Menus
{
    /// <summary>
    /// Shows or hides the ticker. The flag records the new state, and PanelDisplay lays the window out with it.
    /// </summary>
    internal class ViewTicker : Command
    {
        public override String ID
        {
            get { return "TICKER"; }
        }

        public override void Action(Object obj)
        {
            var b = AppFrame.TickerPanel.Controls[0];
            var updown = !b.Visible;
            AppFrame.IsTicPnl = updown;
            b.Visible = updown;
            AppFrame.PanelDisplay();
        }
    }
}
