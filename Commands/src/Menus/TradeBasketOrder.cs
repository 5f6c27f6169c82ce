/*
 * Under the ID "BSTORD", calls TradeFactory.BasketOrderBuy with -1 and does not set
 * IsMenuOrderform.
 */
using System;

using Core;

namespace Commands.Menus
{
    internal class TradeBasketOrder : Command
    {
        public override String ID
        {
            get { return "BSTORD"; }
        }

        public override void Action(Object obj)
        {
            TradeFactory.BasketOrderBuy(-1);
        }
    }
}
