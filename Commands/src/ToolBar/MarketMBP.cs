/*
 * Handles MARKETMBP by loading the MarketMBP system workspace with no feature check.
 */
using System;
using Core;
using Prog.WorkSpaces;

namespace Commands.ToolBar
{
    class MarketMBP : Command
    {
        public override string ID { get { return "MARKETMBP"; } }
        public override void Action(object obj) { WorkSpaceManager.LoadSystemWS("MarketMBP"); }
    }
}
