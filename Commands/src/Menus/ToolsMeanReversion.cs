/*
 * Calls WorkSpace.Manager.Create for FrmMeanreversion under "Prog" with a null event source.
 */
using System;
using Core;

namespace Commands.Menus
{
    /// <summary>
    /// Mean Reversion
    /// </summary>
    internal class ToolsMeanReversion : Command
    {
        public override String ID
        {
            get { return "MEANREVERSION"; }
        }

        public override void Action(Object obj)
        {
            // The bounds are read from the "FrmSCRSLevels" key, not from the form's name.
            WorkSpace.Manager.Create("Prog", "FrmMeanreversion", (IEventSource)null, WindowsBound.Get("FrmSCRSLevels"));
        }
    }
}
