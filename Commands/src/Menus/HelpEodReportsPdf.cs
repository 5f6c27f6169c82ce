/*
 * Handles EODREPORTSPDF by opening a guide PDF through the shell. By default this is an HTTPS path
 * on the data server, and any exception is logged.
 */
using System;
using Core;
using System.Windows.Forms;
using AppLogs;
using System.Diagnostics;

namespace Commands.Menus
{
    class HelpEodReportsPdf : Command
    {
        public override string ID { get { return "EODREPORTSPDF"; } }

        public override void Action(object obj)
        {
            try
            {
                string url = "https://" + LoginManager.DataserverIp + "/help/EodReportsGuide.pdf";
                // A configured ERP help link replaces the default URL entirely, so the data server
                // address is not used.
                if (FeatureMaster.HelpLinks.ContainsKey("ERP"))
                {
                    url = FeatureMaster.HelpLinks["ERP"];
                }
                Process.Start(url);

            }
            catch (Exception ex)
            {
                Logs.Write(ex, "Quick Ref Guide");
            }
        }
    }
}
