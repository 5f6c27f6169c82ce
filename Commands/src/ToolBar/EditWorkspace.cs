/*
 * Handles EDITWORKSPACE by showing FrmEditWorkSpace modally with no feature check, blocking until
 * the dialog closes.
 */
using System;
using Core;
using Prog;

namespace Commands.ToolBar
{
    class EditWorkspace : Command
    {
        public override string ID { get { return "EDITWORKSPACE"; } }
        public override void Action(object obj)
        {
            var f = new FrmEditWorkSpace();
            f.ShowDialog();
        }
    }
}
