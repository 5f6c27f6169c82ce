/*
 * Menu command with ID POPOUTWORKSPACE, gated by the feature key POPOUTWS. When accepted, the
 * workspace manager creates FrmPopupWSpace with no argument at its stored bounds.
 */
using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Opens the pop-out work space window.
    /// </summary>
    internal class WorkspacePopout : Command
    {
        public override string ID
        {
            get { return "POPOUTWORKSPACE"; }
        }

        public override void Action(object obj)
        {
            if (FeatureMaster.Accepted("POPOUTWS"))
                WorkSpace.Manager.Create("FrmPopupWSpace", null, WindowsBound.Get("FrmPopupWSpace"));
        }
    }
}
