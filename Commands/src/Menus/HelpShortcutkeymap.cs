/*
 * When FeatureMaster.AcceptedSilent accepts "SHORTCUTKEYMAP", starts a shortcut-key PDF link
 * through Process.Start, and logs any exception under "Shortcutkey Map".
 */
using System;
using Core;
using System.Diagnostics;
using AppLogs;

namespace Commands.Menus
{
    internal class HelpShortcutkeymap : Command
    {
        public override String ID
        {
            get { return "SHORTCUTKEYMAP"; }
        }


        public override void Action(Object obj)
        {
            try
            {
                if (FeatureMaster.AcceptedSilent("SHORTCUTKEYMAP"))
                {
                    // The default is an https link to /help/ShortcutKeys.pdf on
                    // LoginManager.DataServerIP; an "SKM" entry in FeatureMaster.HelpLinks
                    // replaces it completely.
                    string keymap = "https://" + LoginManager.DataServerIP + "/help/ShortcutKeys.pdf";
                    if (FeatureMaster.HelpLinks.ContainsKey("SKM"))
                    {
                        keymap = FeatureMaster.HelpLinks["SKM"];
                    }

                    System.Diagnostics.Process.Start(keymap);

                }
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex, "Shortcutkey Map");
            }
        }
    }
}
