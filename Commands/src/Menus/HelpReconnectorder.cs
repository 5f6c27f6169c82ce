/*
 * Calls TradeFactory.Reconnect and drops any exception it throws without logging it, so the menu
 * action does not throw.
 */
using System;
using Core;
using AppLogs;
using Controls;
using System.Windows.Forms;

namespace Commands.Menus
{
    public class HelpReconnectorder : Command
    {
        public override String ID
        {
            get { return "RECONNECTORDER"; }
        }
        public override void Action(Object obj)
        {
            try
            {
                TradeFactory.Reconnect();
            }
            catch (Exception)
            {
            }
        }
    }
}
