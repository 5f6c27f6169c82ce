/*
 * Calls WorkSpace.Manager.Create for FrmIndicatorAlertManager when "INDICATORALERT" is accepted,
 * passing obj as IEventSource, which is null when obj is not one.
 */
using System;
using Core;
using AppLogs;
using Controls;
namespace Commands.Menus
{
     
    public class ViewIndicatorAlertsManager : Command
    {
        public override String ID
        {
            get { return "INDICATORALERTMGR"; }
        }

        public override void Action(Object obj)
        {
           if (FeatureMaster.Accepted("INDICATORALERT")) 
            {
            // The bounds are read from "FrmAlertManager", not from the form's name.
            WorkSpace.Manager.Create("FrmIndicatorAlertManager", (object)(obj as IEventSource), WindowsBound.Get("FrmAlertManager"));
            }
        }
    }
}
