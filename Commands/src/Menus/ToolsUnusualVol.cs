/*
 * The UNUSUALVOL command opens FrmUnusualVol, using bounds from WindowsBound.
 */
using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Opens the unusual volume window.
    /// </summary>
    internal class ToolsUnusualVol : Command
    {
        public override string ID
        {
            get { return "UNUSUALVOL"; }
        }

        public override void Action(object obj)
        {
            // Nothing opens unless FeatureMaster accepts UNUSUALVOL, and a refusal shows no
            // message.
            if (FeatureMaster.Accepted("UNUSUALVOL"))
                WorkSpace.Manager.Create("FrmUnusualVol", null, WindowsBound.Get("FrmUnusualVol"));
        }
    }
}
