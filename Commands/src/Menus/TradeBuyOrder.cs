/*
 * Sets LoginManager.IsMenuOrderform to true, then calls TradeFactory.BuyOrder with -1.
 */
using System;
using Core;
using Controls;

namespace Commands.Menus
{
    internal class TradeBuyOrder : Command
    {
        public override String ID
        {
            get { return "BUYORD"; }
        }

        public override void Action(Object obj)
        {
            // Because the flag is set first, it is already true while BuyOrder runs.
            LoginManager.IsMenuOrderform = true;
            TradeFactory.BuyOrder(-1);

        }
    }
}
