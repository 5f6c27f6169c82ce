using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Opens the live scanner of the cash market (the F&amp;O menu's opens it with 1).
    /// </summary>
    internal class ToolsLiveScanner : Command
    {
        public override string ID
        {
            get { return "LIVESCANNER"; }
        }

        public override void Action(object obj)
        {
            if (FeatureMaster.Accepted("LIVESCANNER"))
                WorkSpace.Manager.Create("FrmLiveScanner", (object)new object[] { 0 }, WindowsBound.Get("FrmLiveScanner"));
        }
    }
}
