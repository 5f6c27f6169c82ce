/*
 * Calls WorkSpace.Manager.Create for FrmMktGalaxy under "Controls" with a null event source, but
 * only when FeatureMaster accepts "MKTGALAXY".
 */
using System;
using Core;
namespace Commands.Menus
{
    internal class ToolsMktGalaxy : Command
    {
        public override String ID
        {
            get { return "MKTGALAXY"; }
        }

        public override void Action(Object obj)
        {
            if (FeatureMaster.Accepted("MKTGALAXY"))
            {

                WorkSpace.Manager.Create("Controls", "FrmMktGalaxy", (IEventSource)null, WindowsBound.Get("FrmMktGalaxy"));
            }

        }
    }
}
