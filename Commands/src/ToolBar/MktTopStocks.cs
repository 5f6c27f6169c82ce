/*
 * Handles MKTTOPSTOCKS by loading the MktTopStocks system workspace with no feature check.
 */
using System;
using Core;
using Prog.WorkSpaces;

namespace Commands.ToolBar
{
    class MktTopStocks : Command
    {
        public override string ID { get { return "MKTTOPSTOCKS"; } }
        public override void Action(object obj) { WorkSpaceManager.LoadSystemWS("MktTopStocks"); }
    }
}
