/*
 * Under the ID "SPREADORDRPT", calls TradeFactory.ShowSpreadOrder with -1 and ignores the object
 * it is invoked with.
 */
using System;
using Core;
namespace Commands.Menus
{
    internal class TradeSpreadOrderReport : Command
    {
        public override String ID
        {
            get { return "SPREADORDRPT"; }
        }

        public override void Action(Object obj)
        {
            TradeFactory.ShowSpreadOrder(-1);
            
        }
    }
}
