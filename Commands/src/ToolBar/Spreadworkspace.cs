/*
 * Handles SPREADWORKSPACE by loading the Spreadworkspace system workspace directly, with no
 * feature check.
 */
using Core;
using Prog.WorkSpaces;

namespace Commands.ToolBar
{
    class Spreadworkspace : Command
    {
        public override string ID { get { return "SPREADWORKSPACE"; } }
        public override void Action(object obj) { WorkSpaceManager.LoadSystemWS("Spreadworkspace"); }
    }
}
