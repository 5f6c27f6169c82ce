/*
 * Handles MARKETTS by loading the MarketTS system workspace with no feature check.
 */
using System;
using Core;
using Prog.WorkSpaces;

namespace Commands.ToolBar
{
    class MarketTS : Command
    {
        public override string ID { get { return "MARKETTS"; } }
        public override void Action(object obj) { WorkSpaceManager.LoadSystemWS("MarketTS"); }
    }
}
