/*
 * Calls WorkSpace.Manager.Create for FrmVolumeScanner under "Prog", with a null event source and
 * bounds saved under the form's own name.
 */
using System;
using Core;
namespace Commands.Menus
{
    /// <summary>
    /// VolumeScanner
    /// </summary>
    internal class ToolsVolumeScanner : Command
    {
        public override String ID
        {
            get { return "VOLUMESCANNER"; }
        }

        public override void Action(Object obj)
        {
            WorkSpace.Manager.Create("Prog", "FrmVolumeScanner", (IEventSource)null, WindowsBound.Get("FrmVolumeScanner"));
        }
    }
}
