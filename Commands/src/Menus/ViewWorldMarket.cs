/*
 * Menu command with ID WORLDMARKET: when the WORLDMARKET feature is accepted, the workspace
 * manager creates FrmWorldMarket with no argument at its stored window bounds.
 */
using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Opens the world markets window.
    /// </summary>
    internal class ViewWorldMarket : Command
    {
        public override string ID
        {
            get { return "WORLDMARKET"; }
        }

        public override void Action(object obj)
        {
            if (FeatureMaster.Accepted("WORLDMARKET"))
                WorkSpace.Manager.Create("FrmWorldMarket", null, WindowsBound.Get("FrmWorldMarket"));
        }
    }
}
