/*
 * Handles MARKETOVERVIEWADSM by loading the MarketOverviewADSM system workspace with no feature
 * check.
 */
using System;
using Core;
using Prog.WorkSpaces;

namespace Commands.ToolBar
{
    class MarketOverViewADSM : Command
    {
        public override string ID { get { return "MARKETOVERVIEWADSM"; } }
        public override void Action(object obj) { WorkSpaceManager.LoadSystemWS("MarketOverviewADSM"); }
    }
}
