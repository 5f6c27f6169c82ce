/*
 * Calls WorkSpace.Manager.Create for FrmMarketPulse and passes obj as IEventSource, which is null
 * when obj is not one.
 */
using System;
using Core;
namespace Commands.Menus
{
    internal class ToolsMarketPulse : Command
    {
        public override String ID
        {
            get { return "MARKETPULSE"; }
        }

        public override void Action(Object obj)
        {
            // The bounds come from the "FrmMktBreadth" key.
            WorkSpace.Manager.Create("FrmMarketPulse", (object)(obj as IEventSource), WindowsBound.Get("FrmMktBreadth"));
        }
    }
}
