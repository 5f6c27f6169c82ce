/*
 * Calls TradeFactory.ShowAlertLog and logs any exception it throws under "ShowAlertLog Screen"
 * instead of passing it on.
 */
using System;
using AppLogs;
using Core;
namespace Commands.Menus
{
    public class TradeAlertLog : Command
    {
        public override String ID
        {
            get { return "AlertLog"; }
        }

        public override void Action(Object obj)
        {
            try
            {
                TradeFactory.ShowAlertLog();
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex, "ShowAlertLog Screen");
            }
        }
    }
}
