/*
 * Handles STANDARDWITHFO by loading the StandardAndFO system workspace when the StandardAndFO
 * feature is accepted.
 */
using System;
using Core;
using Prog.WorkSpaces;

namespace Commands.ToolBar
{
    class StandardandFO : Command
    {
        public override string ID { get { return "STANDARDWITHFO"; } }
        public override void Action(object obj) { if (Core.FeatureMaster.Accepted("StandardAndFO")) WorkSpaceManager.LoadSystemWS("StandardAndFO"); }
    }
}
