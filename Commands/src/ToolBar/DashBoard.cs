/*
 * Handles DASHBOARD by loading the DashBoard system workspace without any feature check.
 */
using Core;
using Prog.WorkSpaces;

namespace Commands.ToolBar
{
    class DashBoard : Command
    {
        public override string ID { get { return "DASHBOARD"; } }
        public override void Action(object obj) { WorkSpaceManager.LoadSystemWS("DashBoard"); }
    }
}
