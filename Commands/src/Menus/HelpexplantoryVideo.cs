/*
 * Reads Data\HelpLinks.txt under LoginManager.AllUsersPath, takes the URL from the "Explanatory
 * Video" line and starts it through Process.Start.
 */
using System;
using Core;
using System.Diagnostics;
using System.IO;
using AppLogs;

namespace Commands.Menus
{
    internal class HelpExplantoryVideo : Command
    {
        public override String ID
        {
            get { return "EXPVIDEO"; }
        }
        public override void Action(Object obj)
        {
            try
            {
                string loadretdata = LoginManager.AllUsersPath + "\\Data\\HelpLinks.txt";
                string explantoryVideourl = "";
                if (File.Exists(loadretdata))
                {
                    string[] filelines = File.ReadAllLines(loadretdata);
                    if (filelines != null && filelines.Length > 0)
                    {
                        foreach (string str in filelines)
                        {

                            // Empty fields are dropped, so a line of "Explanatory Video", two
                            // tabs, then X splits into two fields and gives X.
                            string[] eachLine = str.Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                            // The loop does not break, so when several lines match, the last one
                            // wins.
                            if (eachLine.Length > 1 && eachLine[0].ToString().StartsWith("Explanatory Video"))
                            {
                                explantoryVideourl = eachLine[1].ToString();

                            }
                        }
                    }
                }
                // A missing file or no matching line leaves the URL at its initial value; any
                // exception is logged under "Explanatory Video".
                System.Diagnostics.Process.Start(explantoryVideourl);

            }

            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex, "Explanatory Video");
            }
        }
    }
}
