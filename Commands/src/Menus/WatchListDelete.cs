/*
 * Menu command with ID DELETE, but its feature check uses the key DELETEWL. When accepted, it
 * creates FrmDeleteWatchList through the overload taking "Controls" and a null IEventSource, at
 * its stored bounds.
 */
using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Opens the window that deletes watch lists.
    /// </summary>
    internal class WatchListDelete : Command
    {
        public override string ID
        {
            get { return "DELETE"; }
        }

        public override void Action(object obj)
        {
            if (FeatureMaster.Accepted("DELETEWL"))
                WorkSpace.Manager.Create("Controls", "FrmDeleteWatchList", (IEventSource)null, WindowsBound.Get("FrmDeleteWatchList"));
        }
    }
}
