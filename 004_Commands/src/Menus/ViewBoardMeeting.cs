using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Opens the board meetings window.
    /// </summary>
    internal class ViewBoardMeeting : Command
    {
        public override string ID
        {
            get { return "BOARDMEETINGS"; }
        }

        public override void Action(object obj)
        {
            if (FeatureMaster.Accepted("BOARDMEETINGS"))
                WorkSpace.Manager.Create("FrmBoardMeeting", null, WindowsBound.Get("FrmBoardMeeting"));
        }
    }
}
