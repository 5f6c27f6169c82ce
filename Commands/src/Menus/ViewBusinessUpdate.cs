/*
 * Calls WorkSpace.Manager.Create for BusinessUpdateForm under "Controls" with a null event source,
 * but only when FeatureMaster.Accepted returns true for "BUSINESSUPDATE", the same string as the
 * ID.
 */
using System;
using Core;
using AppLogs;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Business Update
    /// </summary>
    internal class ViewBusinessUpdate : Command
    {
        public override String ID
        {
            get { return "BUSINESSUPDATE"; }
        }

        public override void Action(Object obj)
        {
            if (FeatureMaster.Accepted("BUSINESSUPDATE"))
            {
                Core.WorkSpace.Manager.Create("Controls", "BusinessUpdateForm", (IEventSource)null, WindowsBound.Get("BusinessUpdateForm"));
            }
        }
    }
}
