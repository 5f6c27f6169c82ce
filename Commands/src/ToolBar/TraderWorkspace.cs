/*
 * Handles TRADERWORKSPACE by loading the TraderWorkspace system workspace when its feature is
 * accepted. In one case it first asks the user to confirm and then closes the order-related
 * windows.
 */
using System;
using Core;
using Prog.WorkSpaces;

namespace Commands.ToolBar
{
    class TraderWorkspace : Command
    {
        public override string ID { get { return "TRADERWORKSPACE"; } }
        public override void Action(object obj)
        {
            // Case one: no trading window is open and the OMS vendor is one of the three listed,
            // so the workspace loads directly.
            if (!Core.LoginManager.IsTradingWindowOpen && (Core.TradeFactory.OmsVendorInitialized == OmsVendor.SOLLEZAFinance || Core.TradeFactory.OmsVendorInitialized == OmsVendor.HostOmsSocket || Core.TradeFactory.OmsVendorInitialized == OmsVendor.NorenBrokerOms))
            {
                if (Core.FeatureMaster.Accepted("TraderWorkspace")) WorkSpaceManager.LoadSystemWS("TraderWorkspace");
            }
            else if ((Core.TradeFactory.OmsVendorInitialized == OmsVendor.SOLLEZAFinance || Core.TradeFactory.OmsVendorInitialized == OmsVendor.HostOmsSocket || Core.TradeFactory.OmsVendorInitialized == OmsVendor.NorenBrokerOms) && WorkSpaceManager.ActiveWorkSpace != "TraderWorkspace")
            {
                // Case two, a listed vendor with a trading window open while another workspace is
                // active: on OK, order windows close and the workspace loads; Cancel does nothing.
                if (Core.ConfirmBox.Show("You are switching to Trader workspace. All open order related windows will be closed", Core.ConfirmBox.Buttons.OKCancel).ToString() == "OK")
                {
                    Core.TradeFactory.CloseOrderRelatedWindows();
                    if (Core.FeatureMaster.Accepted("TraderWorkspace")) WorkSpaceManager.LoadSystemWS("TraderWorkspace");
                }
            }
            else
            {
                // Any other vendor, or a listed vendor with TraderWorkspace already active, loads
                // without a prompt.
                if (Core.FeatureMaster.Accepted("TraderWorkspace")) WorkSpaceManager.LoadSystemWS("TraderWorkspace");
            }
        }
    }
}
