/*
 * Calls WorkSpace.Manager.Create for FrmOpeninterest under "Prog", with a null event source and
 * bounds saved under the form's own name.
 */
using System;
using Core;
namespace Commands.Menus
{
    /// <summary>
    /// FNO open Intrerest
    /// </summary>
    internal class FNOAOpeninterest : Command
    {
        public override String ID
        {
            get { return "OPENINTEREST"; }
        }

        public override void Action(Object obj)
        {
            WorkSpace.Manager.Create("Prog", "FrmOpeninterest", (IEventSource)null, WindowsBound.Get("FrmOpeninterest"));
        }
    }
}
