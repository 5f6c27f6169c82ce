/*
 * Sets LoginManager.IsMenuOrderform to true before calling TradeFactory.GTTOrderSell with -1, so
 * the flag is already set during that call.
 */
using System;
using Core;
using Controls;
namespace Commands.Menus
{
    internal class TradeGTTSellOrder : Command
    {
        public override String ID
        {
            get { return "GTTSELLORD"; }
        }

        public override void Action(Object obj)
        {
            LoginManager.IsMenuOrderform = true;
            TradeFactory.GTTOrderSell(-1);
        }
    }
}
