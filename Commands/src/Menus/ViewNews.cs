/*
 * The NEWS command opens DowJonesNews from DJNews, guarded by the DJNEWS feature key.
 */
using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Opens the news (DJNews).
    /// </summary>
    internal class ViewNews : Command
    {
        public override string ID
        {
            get { return "NEWS"; }
        }

        public override void Action(object obj)
        {
            // The bounds are read under FrmSymNews, not under the form's own name.
            if (FeatureMaster.Accepted("DJNEWS"))
                WorkSpace.Manager.Create("DJNews", "DowJonesNews", (IEventSource)null, WindowsBound.Get("FrmSymNews"));
        }
    }
}
