/*
 * Handles TECHINDICATORSPDF by opening a guide PDF through the shell. By default this is an HTTPS
 * path on the data server, and any exception is logged.
 */
using System;
using Core;
using AppLogs;
using System.Diagnostics;

namespace Commands.Menus
{
    class HelpTechnicalIndicatorsPdf : Command
    {
        public override string ID { get { return "TECHINDICATORSPDF"; } }

        public override void Action(object obj)
        {
            try
            {
                string url = "https://" + LoginManager.DataserverIp + "/help/TechnicalIndicatorsGuide.pdf";
                // A configured TIG help link replaces the default URL entirely, so the data server
                // address is not used.
                if (FeatureMaster.HelpLinks.ContainsKey("TIG"))
                {
                    url = FeatureMaster.HelpLinks["TIG"];
                }
                Process.Start(url);

            }
            catch (Exception ex)
            {
                Logs.Write(ex, "Technical Indicators Guide");
            }
        }
    }
}
