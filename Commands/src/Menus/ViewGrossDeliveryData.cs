/*
 * The GROSSDELDATA command opens FrmGrossDeliverydata, using bounds from WindowsBound.
 */
using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Opens the gross delivery data window.
    /// </summary>
    internal class ViewGrossDeliveryData : Command
    {
        public override string ID
        {
            get { return "GROSSDELDATA"; }
        }

        public override void Action(object obj)
        {
            // The name FrmGrossDeliverydata serves both to create the form and to look up its
            // bounds.
            if (FeatureMaster.Accepted("GROSSDELDATA"))
                WorkSpace.Manager.Create("FrmGrossDeliverydata", null, WindowsBound.Get("FrmGrossDeliverydata"));
        }
    }
}
