/*
 * Under the ID "Mutual Funds", calls TradeFactory.MutualFunds, which is a separate call from
 * ShowMutualFunds used by "MF".
 */
using System;
using Core;
namespace Commands.Menus
{
    /// <summary>
    /// Mutual Fund
    /// </summary>
    internal class PlusMutualFunds : Command
    {
        public override String ID
        {
            get { return "Mutual Funds"; }
        }

        public override void Action(Object obj)
        {
            TradeFactory.MutualFunds();
        }
    }
}
