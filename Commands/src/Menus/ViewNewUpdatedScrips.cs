/*
 * The NEWLYUPDATEDSCRIPS command opens FrmNewUpdatedScrips, using bounds from WindowsBound.
 */
using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Opens the newly updated scrips window.
    /// </summary>
    internal class ViewNewUpdatedScrips : Command
    {
        public override string ID
        {
            get { return "NEWLYUPDATEDSCRIPS"; }
        }

        public override void Action(object obj)
        {
            // The feature key NEWLYUPDSCRIPS is shorter than the ID NEWLYUPDATEDSCRIPS, so each
            // must be matched as written.
            if (FeatureMaster.Accepted("NEWLYUPDSCRIPS"))
                WorkSpace.Manager.Create("FrmNewUpdatedScrips", null, WindowsBound.Get("FrmNewUpdatedScrips"));
        }
    }
}
