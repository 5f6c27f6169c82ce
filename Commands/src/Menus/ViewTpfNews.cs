using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Opens the TPF news view of the Controls module.
    /// </summary>
    internal class ViewTpfNews : Command
    {
        public override string ID
        {
            get { return "TPFNEWS"; }
        }

        public override void Action(object obj)
        {
            if (FeatureMaster.Accepted("TPFNEWS"))
                WorkSpace.Manager.Create("Controls", "FrmTPFnews", (IEventSource)null, WindowsBound.Get("FrmTPFnews"));
        }
    }
}
