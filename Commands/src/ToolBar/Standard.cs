/*
 * Handles STANDARD by loading the Standard system workspace when the Standard feature is accepted.
 */
using System;
using Core;
using Prog.WorkSpaces;

namespace Commands.ToolBar
{
    class Standard : Command
    {
        public override string ID { get { return "STANDARD"; } }
        public override void Action(object obj) { if (Core.FeatureMaster.Accepted("Standard")) WorkSpaceManager.LoadSystemWS("Standard"); }
    }
}
