/*
 * The LIVESCANNER command opens FrmLiveScanner, using bounds from WindowsBound.
 */
using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Opens the live scanner.
    /// </summary>
    internal class ToolsLiveScanner : Command
    {
        public override string ID
        {
            get { return "LIVESCANNER"; }
        }

        public override void Action(object obj)
        {
            // The feature key matches the ID. If it is refused, the command does nothing.
            if (FeatureMaster.Accepted("LIVESCANNER"))
                WorkSpace.Manager.Create("FrmLiveScanner", null, WindowsBound.Get("FrmLiveScanner"));
        }
    }
}
