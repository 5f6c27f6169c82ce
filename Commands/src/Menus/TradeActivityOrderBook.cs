/*
 * Under the ID "ACTORDBOOK", calls TradeFactory.ShowActivityOrderbook with -1.
 */
using System;
using Core;

namespace Commands.Menus

{
    internal class TradeActivityOrderBook : Command
    {
        public override String ID
        {
            get { return "ACTORDBOOK"; }
        }

        public override void Action(Object obj)
        {
            TradeFactory.ShowActivityOrderbook(-1);
        }
    }
}
