/*
 * Calls WorkSpace.Manager.Create for FrmMostBullBear under "Prog", with no event source and no
 * feature check.
 */
using System;

using Core;
using AppLogs;
namespace Commands.Menus
{
    /// <summary>
    /// FNOAMostBullBear
    /// </summary>
    internal class FNOAMostBullBear: Command
    {
        public override String ID
        {
            get { return "MOSTBULLBEAR"; }
        }

        public override void Action(Object obj)
        {
            // The null is typed as IEventSource so that the call binds to the overload of Create
            // that takes one.
            WorkSpace.Manager.Create("Prog", "FrmMostBullBear", (IEventSource)null, WindowsBound.Get("FrmMostBullBear"));
        }
    }
}
