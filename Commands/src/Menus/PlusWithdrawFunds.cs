/*
 * Under the ID "Withdraw Funds", calls TradeFactory.WithdrawFunds and ignores the object it is
 * invoked with.
 */
using System;
using Core;
namespace Commands.Menus
{
    /// <summary>
    /// Withdraw funds
    /// </summary>
    internal class PlusWithdrawFunds : Command
    {
        public override String ID
        {
            get { return "Withdraw Funds"; }
        }

        public override void Action(Object obj)
        {
            TradeFactory.WithdrawFunds();
        }
    }
}
