/*
 * Handles MARKETOVERVIEWDFM by loading the MarketOverviewDFM system workspace with no feature
 * check.
 */
using System;
using Core;
using Prog.WorkSpaces;

namespace Commands.ToolBar
{
    class MarketOverViewDFM : Command
    {
        public override string ID { get { return "MARKETOVERVIEWDFM"; } }
        public override void Action(object obj) { WorkSpaceManager.LoadSystemWS("MarketOverviewDFM"); }
    }
}
