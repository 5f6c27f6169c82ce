/*
 * Handles OPPFINWKS by loading the Opportunitywks system workspace when the Opportunitywks feature
 * is accepted.
 */
using System;
using Core;
using Prog.WorkSpaces;

namespace Commands.ToolBar
{
    class Opportunitywks : Command
    {
        public override string ID { get { return "OPPFINWKS"; } }
        public override void Action(object obj) { if (Core.FeatureMaster.Accepted("Opportunitywks")) WorkSpaceManager.LoadSystemWS("Opportunitywks"); }
    }
}
