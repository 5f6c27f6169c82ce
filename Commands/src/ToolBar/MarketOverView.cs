/*
 * Handles MARKETOVERVIEW by loading the MarketOverview system workspace when the MarketOverview
 * feature is accepted.
 */
using Core;
using Prog.WorkSpaces;

namespace Commands.ToolBar
{
    class MarketOverView : Command
    {
        public override string ID { get { return "MARKETOVERVIEW"; } }
        public override void Action(object obj) { if (Core.FeatureMaster.Accepted("MarketOverview")) WorkSpaceManager.LoadSystemWS("MarketOverview"); }
    }
}
