/*
 * Handles IMPANN by opening the help link configured under IANN through the shell and logging any
 * exception.
 */
using System;
using Core;
using AppLogs;
using System.Windows.Forms;
using System.Diagnostics;

namespace Commands.Menus
{
    class HelpImportantAnnouncement : Command
    {
        public override string ID { get { return "IMPANN"; } }

        public override void Action(object obj)
        {
            try
            {
                string url = "";
                // There is no default here, so without an IANN entry the url stays empty and
                // Process.Start throws into the catch.
                if (FeatureMaster.HelpLinks.ContainsKey("IANN"))
                {
                    url = FeatureMaster.HelpLinks["IANN"];
                }
            Process.Start(url);

            }
            catch (Exception ex)
            {
                Logs.Write(ex, "Important Announcement");
            }
        }
    }
}
