/*
 * The OPTIONSALERTSMANAGER command opens FrmOptionsAlertManager from Prog, using bounds from
 * WindowsBound.
 */
using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Opens the options alerts manager.
    /// </summary>
    internal class ViewOptionsAlertsManager : Command
    {
        public override string ID
        {
            get { return "OPTIONSALERTSMANAGER"; }
        }

        public override void Action(object obj)
        {
            // The feature key matches the ID. The cast selects the overload that takes an assembly
            // name, with no event source.
            if (FeatureMaster.Accepted("OPTIONSALERTSMANAGER"))
                WorkSpace.Manager.Create("Prog", "FrmOptionsAlertManager", (IEventSource)null, WindowsBound.Get("FrmOptionsAlertManager"));
        }
    }
}
