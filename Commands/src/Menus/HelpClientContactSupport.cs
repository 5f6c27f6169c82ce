/*
 * Handles HELPCONTACTSUPPORT by creating the FrmClientContactSupport workspace window with a null
 * argument and no bounds.
 */
using System;
using Core;
using Prog.WorkSpaces;

namespace Commands.Menus
{
    public class HelpClientContactSupport : Command
    {
        public override string ID { get { return "HELPCONTACTSUPPORT"; } }
        public override void Action(object obj)
        {
            Core.WorkSpace.Manager.Create("FrmClientContactSupport", null);
        }
    }
}
