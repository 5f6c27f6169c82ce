/*
 * Handles FEATUREBENIFITDOC by opening a guide PDF through the shell. By default this is an HTTPS
 * path on the data server, and any exception is logged.
 */
using System;
using Core;
using System.Windows.Forms;
using AppLogs;
using System.Diagnostics;

namespace Commands.Menus
{
    class HelpFeatureBenifitDoc : Command
    {
        public override string ID { get { return "FEATUREBENIFITDOC"; } }

        public override void Action(object obj)
        {
            try
            {
                string url = "https://" + LoginManager.DataserverIp + "/help/FeatureBenifitGuide.pdf";

                // A configured FBG help link replaces the default URL entirely, so the data server
                // address is not used.
                if (FeatureMaster.HelpLinks.ContainsKey("FBG"))
                {
                    url = FeatureMaster.HelpLinks["FBG"];
                }
                Process.Start(url);
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "Feature Benifit Guide");
            }
        }
    }
}
