/*
 * The INDEXMETER command opens FrmIndexMeter, using bounds from WindowsBound.
 */
using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Opens the index meter.
    /// </summary>
    internal class ToolsIndexMeter : Command
    {
        public override string ID
        {
            get { return "INDEXMETER"; }
        }

        public override void Action(object obj)
        {
            // If FeatureMaster refuses INDEXMETER, the command does nothing and shows no message.
            if (FeatureMaster.Accepted("INDEXMETER"))
                WorkSpace.Manager.Create("FrmIndexMeter", null, WindowsBound.Get("FrmIndexMeter"));
        }
    }
}
