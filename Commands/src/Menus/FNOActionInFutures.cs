/*
 * Opens the FrmActionInFutures window from the Controls module for the ACTIONINFUTURES command,
 * with bounds looked up under that form's name.
 */
using System;
using Core;
using Prog.WorkSpaces;

namespace Commands.Menus
{
    class FNOActionInFutures : Command
    {
        public override string ID { get { return "ACTIONINFUTURES"; } }
        public override void Action(object obj) { Core.WorkSpace.Manager.Create("Controls", "FrmActionInFutures", null, Core.WindowsBound.Get("FrmActionInFutures")); }
    }
}
