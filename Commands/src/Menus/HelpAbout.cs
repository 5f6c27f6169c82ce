/*
 * The ABOUT command shows the application title and LoginManager.Version in an OK information box.
 */
using System;
using Core;

namespace Commands.Menus
{
    /// <summary>
    /// Tells the program's name and version.
    /// </summary>
    internal class HelpAbout : Command
    {
        public override String ID
        {
            get { return "ABOUT"; }
        }

        public override void Action(Object obj)
        {
            // No FeatureMaster check guards this box, unlike the window commands.
            ConfirmBox.Show(Core.Res.Strings.Get("APPTITLE") + "\r\nVersion " + LoginManager.Version,
                ConfirmBox.Buttons.OK, ConfirmBox.Icons.Information);
        }
    }
}
