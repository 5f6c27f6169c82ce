/*
 * Under the ID "ORDBOOK", calls TradeFactory.ShowOrderBook with -1 and ignores its argument.
 */
using System;
using Core;
namespace Commands.Menus
{
    internal class TradeOrderBook : Command
    {
        public override String ID
        {
            get { return "ORDBOOK"; }
        }

        public override void Action(Object obj)
        {
            TradeFactory.ShowOrderBook(-1); 
        }
    }
}
