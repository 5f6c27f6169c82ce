/*
 * Under the ID "GTTORDBOOK", calls TradeFactory.ShowGTTOrderBook with -1 and ignores its argument.
 */
using System;
using Core;
namespace Commands.Menus
{
    internal class TradeGTTOrderBook : Command
    {
        public override String ID
        {
            get { return "GTTORDBOOK"; }
        }

        public override void Action(Object obj)
        {
            TradeFactory.ShowGTTOrderBook(-1);
        }
    }
}
