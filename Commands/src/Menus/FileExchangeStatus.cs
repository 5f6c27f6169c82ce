/*
 * Handles MARKETEXCHANGESTATUS. If that feature is accepted, it opens FrmExchangeMsg and passes
 * the caller's object as an IEventSource, which becomes null when the object is not one.
 */
using System;
using Core;
using Prog.WorkSpaces;
using System.Windows.Forms;
using Prog;
using Symbols;

namespace Commands.Menus
{
    class FileExchangeStatus : Command
    {
        public override string ID { get { return "MARKETEXCHANGESTATUS"; } }
        public override void Action(object obj) { if (Core.FeatureMaster.Accepted("MARKETEXCHANGESTATUS")) Core.WorkSpace.Manager.Create("FrmExchangeMsg", obj as Core.IEventSource, Core.WindowsBound.Get("FrmExchangeMsg")); }
    }
}
