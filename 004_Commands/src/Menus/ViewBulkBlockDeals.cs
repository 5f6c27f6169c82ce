using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Opens the bulk and block deals window.
    /// </summary>
    internal class ViewBulkBlockDeals : Command
    {
        public override string ID
        {
            get { return "BULKBLOCKDEALS"; }
        }

        public override void Action(object obj)
        {
            if (FeatureMaster.Accepted("BULKBLOCK"))
                WorkSpace.Manager.Create("FrmBulkBlockDeals", null, WindowsBound.Get("FrmBulkBlockDeals"));
        }
    }
}
