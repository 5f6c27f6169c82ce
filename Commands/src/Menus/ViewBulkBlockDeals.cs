/*
 * The BULKBLOCKDEALS command opens BulkBlockDeals from Prog, using bounds from WindowsBound.
 */
using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Opens the latest bulk and block deals (Prog.BulkBlockDeals).
    /// </summary>
    internal class ViewBulkBlockDeals : Command
    {
        public override string ID
        {
            get { return "BULKBLOCKDEALS"; }
        }

        public override void Action(object obj)
        {
            // The feature key BULKBLOCK and the bounds key FrmBulkBlockDeals both differ from the
            // form name.
            if (FeatureMaster.Accepted("BULKBLOCK"))
                WorkSpace.Manager.Create("Prog", "BulkBlockDeals", (IEventSource)null, WindowsBound.Get("FrmBulkBlockDeals"));
        }
    }
}
