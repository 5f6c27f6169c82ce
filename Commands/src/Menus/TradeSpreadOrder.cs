/*
 * Under the ID "SPREADORD", calls TradeFactory.SpreadOrder with -1 and, unlike the buy and sell
 * commands, leaves IsMenuOrderform unchanged.
 */
using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Spread order
    /// </summary>
    internal class TradeSpreadOrder : Command
    {
        public override String ID
        {
            get { return "SPREADORD"; }
        }

        public override void Action(Object obj)
        {
            TradeFactory.SpreadOrder(-1);
        }
    }
}
