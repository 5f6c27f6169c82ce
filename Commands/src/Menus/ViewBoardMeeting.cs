/*
 * The BOARDMEETINGS command opens BoardMeetings from Prog, using bounds from WindowsBound.
 */
using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Opens the upcoming board meetings (Prog.BoardMeetings).
    /// </summary>
    internal class ViewBoardMeeting : Command
    {
        public override string ID
        {
            get { return "BOARDMEETINGS"; }
        }

        public override void Action(object obj)
        {
            // The bounds key FrmBoardMeeting differs from the form name BoardMeetings, so renaming
            // one does not move the other.
            if (FeatureMaster.Accepted("BOARDMEETINGS"))
                WorkSpace.Manager.Create("Prog", "BoardMeetings", (IEventSource)null, WindowsBound.Get("FrmBoardMeeting"));
        }
    }
}
