/*
 * Handles CREATEWORKSPACE by loading the WorkSpaceCreator system workspace, but only when the
 * CREATEWORKSPACE feature is accepted.
 */
using System;
using Core;
using Prog.WorkSpaces;

namespace Commands.ToolBar
{
    class CreateWorkspace : Command
    {
        public override string ID { get { return "CREATEWORKSPACE"; } }
        public override void Action(object obj)
        {
            if (Core.FeatureMaster.Accepted("CREATEWORKSPACE")) WorkSpaceManager.LoadSystemWS("WorkSpaceCreator");
        }
    }
}
