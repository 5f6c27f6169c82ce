/*
 * Sets LoginManager.IsMenuOrderform to true before calling TradeFactory.GTTOrderBuy with -1, so
 * the flag is already set during that call.
 */
using System;
using Controls;
using Core;
namespace Commands.Menus
{
    internal class TradeGTTBuyOrder : Command
    {
        public override String ID
        {
            get { return "GTTBUYORD"; }
        }

        public override void Action(Object obj)
        {
            LoginManager.IsMenuOrderform = true;
            TradeFactory.GTTOrderBuy(-1);
        }
    }
}
