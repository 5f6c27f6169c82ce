/*
 * Under the ID "FUNDTRANS", calls TradeFactory.FundTransfer with no feature check.
 */
using System;
using Core;
namespace Commands.Menus
{
    internal class LimitFundTransfer : Command
    {
        public override String ID
        {
            get { return "FUNDTRANS"; }
        }

        public override void Action(Object obj)
        {
            TradeFactory.FundTransfer();
        }
    }
}
