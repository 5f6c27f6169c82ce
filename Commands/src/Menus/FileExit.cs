using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Closes the main window, which ends the program.
    /// </summary>
    internal class FileExit : Command
    {
        public override string ID
        {
            get { return "EXIT"; }
        }

        public override void Action(object obj)
        {
            AppFrame.AppForm?.Close();
        }
    }
}
