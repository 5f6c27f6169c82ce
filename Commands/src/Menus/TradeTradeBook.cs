/*
 * Under the ID "TRDBOOK", calls TradeFactory.ShowTradeBook with -1 and ignores its argument.
 */
using System;
using Core;
namespace Commands.Menus
{
    internal class TradeTradeBook : Command
    {
        public override String ID
        {
            get { return "TRDBOOK"; }
        }

        public override void Action(Object obj)
        {
            TradeFactory.ShowTradeBook(-1);
           
        }
    }
}
