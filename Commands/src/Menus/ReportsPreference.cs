/*
 * Under the ID "PREFERENCE", calls TradeFactory.Preference with no feature check.
 */
using System;
using Core;
using AppLogs;
using Controls;
namespace Commands.Menus
{
    internal class ReportsPreference: Command
    {
        public override String ID
        {
            get { return "PREFERENCE"; }
        }

        public override void Action(Object obj)
        {
            TradeFactory.Preference();
        }
    }
}
