using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Clears the user's saved settings and window preferences, after the user confirms.
    /// </summary>
    internal class FileClearWindowPersistance : Command
    {
        public override string ID
        {
            get { return "FILECLEARWINDOWPERSISTANCE"; }
        }

        public override void Action(object obj)
        {
            CleanUserPersistance.CleanUp();
        }
    }
}
