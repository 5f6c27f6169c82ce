/*
 * Builds and shows a new FrmNewFlash directly, unless WorkSpace.Accepted returns true for that
 * name and the invoking event source.
 */
using System;
using Core;
using Prog;

namespace Commands.Menus
{
    /// <summary>
    /// NEWFLASH OR NEWS
    /// </summary>
    internal class ViewFlashData : Command
    {
        public override string ID
        {
            get { return "NEWFLASH"; }
        }

        public override void Action(object obj)
        {
            // When Accepted returns true, no new form is made.
            if (WorkSpace.Accepted("FrmNewFlash", obj as IEventSource)) return;
            FrmNewFlash p = new FrmNewFlash();
            p.Show();
        }
    }
}
