/*
 * Handles DELETEWORKSPACE by showing FrmDeleteWorkspace as a modal dialog when the feature is
 * accepted, so Action blocks until the dialog closes.
 */
using System;
using Core;
using Prog;

namespace Commands.ToolBar
{
    class DeleteWorkspace : Command
    {
        public override string ID { get { return "DELETEWORKSPACE"; } }
        public override void Action(object obj)
        {
            if (Core.FeatureMaster.Accepted("DELETEWORKSPACE"))
            {
                var f = new FrmDeleteWorkspace();
                f.ShowDialog();
            }
        }
    }
}
