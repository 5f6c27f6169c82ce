/*
 * Handles HOMEPAGE by loading the HomePage system workspace with no feature check.
 */
using Core;
using Prog.WorkSpaces;

namespace Commands.ToolBar
{
    class HomePage : Command
    {
        public override string ID { get { return "HOMEPAGE"; } }
        public override void Action(object obj) { WorkSpaceManager.LoadSystemWS("HomePage"); }
    }
}
