/*
 * Sets LoginManager.IsMenuOrderform to true before calling TradeFactory.SellOrder with -1, so the
 * flag is already set during that call.
 */
using System;
using Core;
using Controls;

namespace Commands.Menus
{
    internal class TradeSellOrder : Command
    {
        public override String ID
        {
            get { return "SELLORD"; }
        }

        public override void Action(Object obj)
        {
            LoginManager.IsMenuOrderform = true;
            TradeFactory.SellOrder(-1);
        }
    }
}
