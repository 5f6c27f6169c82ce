/*
 * Handles UAEMARKETS by loading the UAEMarkets system workspace with no feature check.
 */
using System;
using Core;
using Prog.WorkSpaces;

namespace Commands.ToolBar
{
    class UAEMarkets : Command
    {
        public override string ID { get { return "UAEMARKETS"; } }
        public override void Action(object obj) { WorkSpaceManager.LoadSystemWS("UAEMarkets"); }
    }
}
