/*
 * Under the ID "Add Funds", takes the fund-transfer path when FeatureMaster.AcceptedSilent accepts
 * "FUNDTRANSFER", and otherwise calls TradeFactory.Addfunds.
 */
using System;
using Core;
namespace Commands.Menus
{
    internal class PlusAddFunds : Command
    {
        public override String ID
        {
            get { return "Add Funds"; }
        }

        public override void Action(Object obj)
        {
            if (FeatureMaster.AcceptedSilent("FUNDTRANSFER"))
            {
                // Creates FrmFundTransfer, then calls Getsessionid and then FundTransfer; the
                // return stops Addfunds from also running.
                Core.WorkSpace.Manager.Create("TradeNt", "FrmFundTransfer", (IEventSource)null, Core.WindowsBound.Get("FrmFundTransfer"));
                TradeFactory.Getsessionid();
                TradeFactory.FundTransfer();
                return;
            }
            TradeFactory.Addfunds();
        }
    }
}
