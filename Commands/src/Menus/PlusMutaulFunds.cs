/*
 * Under the ID "MF", calls TradeFactory.ShowMutualFunds, which is a separate call from the "Mutual
 * Funds" command.
 */
using System;
using Core;

namespace Commands.Menus
{
    internal class PlusMutaulFunds: Command
    {
        public override String ID
        {
            get { return "MF"; }
        }

        public override void Action(Object obj)
        {
            TradeFactory.ShowMutualFunds();
        }
    }
}
