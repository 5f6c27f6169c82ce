/*
 * Under the ID "UPI", makes one call to TradeFactory.UPI and ignores its argument.
 */
using System;
using Core;

namespace Commands.Menus
{
    internal class FundTransferUPI : Command
    {
        public override String ID
        {
            get { return "UPI"; }
        }

        public override void Action(Object obj)
        {
            TradeFactory.UPI();
        }
    }
}
