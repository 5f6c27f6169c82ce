/*
 * The ALERTSMANAGER command opens FrmAlertManager from Prog, using bounds from WindowsBound.
 */
using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Opens the alerts manager.
    /// </summary>
    internal class ViewAlertsManager : Command
    {
        public override string ID
        {
            get { return "ALERTSMANAGER"; }
        }

        public override void Action(object obj)
        {
            // The cast selects the overload that takes an assembly name and an event source; no
            // source is passed.
            if (FeatureMaster.Accepted("ALERTSMANAGER"))
                WorkSpace.Manager.Create("Prog", "FrmAlertManager", (IEventSource)null, WindowsBound.Get("FrmAlertManager"));
        }
    }
}
