/*
 * Calls WorkSpace.Manager.Create for FrmHeatMap under "Controls", with a null event source and no
 * feature check.
 */
using System;
using Core;
namespace Commands.Menus
{
    ///<summary>
    /// HeatMap Command
    ///</summary>
    internal class ToolsHeatMap : Command
    {
        public override String ID
        {
            get { return "HEATMAP"; }
        }

        public override void Action(Object obj)
        {
            Core.WorkSpace.Manager.Create("Controls", "FrmHeatMap", (IEventSource)null, WindowsBound.Get("FrmHeatMap"));
        }
    }
}
