/*
 * Calls TradeFactory.BackOfficeDashBoard and logs any exception as one string prefixed "Dash
 * board: ", not through the overload that takes the exception.
 */
using System;
using Core;
namespace Commands.Menus
{
    internal class PlusBackOfficeDashBoard : Command
    {
        public override String ID
        {
            get { return "Back Office DashBoard"; }
        }

        public override void Action(Object obj)
        {
            try
            {

                TradeFactory.BackOfficeDashBoard();
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write("Dash board: " + ex.ToString());
            }
        }
    }
}
