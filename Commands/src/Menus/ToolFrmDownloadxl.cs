/*
 * Under the ID "DWDUPDATEXL", calls WorkSpace.Manager.Create for Frmdwdupdatexl with no argument.
 */
using Core;

namespace Commands.Menus
{
    internal class ToolFrmDownloadxl : Command
    {
        public override string ID
        {
            get { return "DWDUPDATEXL"; }
        }

        public override void Action(object obj)
        {
            WorkSpace.Manager.Create("Frmdwdupdatexl", null, WindowsBound.Get("Frmdwdupdatexl"));
        }
    }
}
