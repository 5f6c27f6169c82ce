/*
 * Calls WorkSpace.Manager.Create for FrmCustomIndexManagerNew when "CUSTOMINDEX" is accepted.
 */
using System;
using Core;
using AppLogs;
using Controls;

namespace Commands.Menus
{
    internal class ToolsCustomIndex : Command
    {
        public override String ID
        {
            get { return "CUSTOMINDEX";  }
        }

        public override void Action(Object obj)
        {
            if (FeatureMaster.Accepted("CUSTOMINDEX"))
            {
                // obj becomes null unless it is an IEventSource; the bounds key leaves out the
                // form name's "New" suffix.
                Core.WorkSpace.Manager.Create("FrmCustomIndexManagerNew", (object)(obj as IEventSource),Core.WindowsBound.Get("FrmCustomIndexManager"));
            }
        }
    }
}
