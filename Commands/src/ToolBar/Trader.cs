/*
 * Handles TRADER by loading the Trader system workspace with no feature check.
 */
using Core;
using Prog.WorkSpaces;

namespace Commands.ToolBar
{
    class Trader : Command
    {
        public override string ID { get { return "TRADER"; } }
        public override void Action(object obj) { WorkSpaceManager.LoadSystemWS("Trader"); }
    }
}
