/*
 * The ANNOUNCEMENTS command opens FrmAnnouncements, guarded by the ANN feature key.
 */
using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Opens the announcements window.
    /// </summary>
    internal class ViewAnnouncements : Command
    {
        public override string ID
        {
            get { return "ANNOUNCEMENTS"; }
        }

        public override void Action(object obj)
        {
            // The three-argument Create gets only the form name, and the bounds are read under
            // that same name.
            if (FeatureMaster.Accepted("ANN"))
                WorkSpace.Manager.Create("FrmAnnouncements", null, WindowsBound.Get("FrmAnnouncements"));
        }
    }
}
