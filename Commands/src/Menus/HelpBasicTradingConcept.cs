/*
 * Handles BASICTRADINGCONCEPT by opening, through the shell, a PDF URL built from the HTTP
 * protocol prefix and the first entry of DADIPs, and logs any failure.
 */
using System;
using Core;
using System.Windows.Forms;
using AppLogs;

namespace Commands.Menus
{
    class HelpBasicTradingConcept : Command
    {
        public override string ID { get { return "BASICTRADINGCONCEPT"; } }

        public override void Action(object obj)
        {
            try
            {
                // An empty DADIPs list throws here and the catch handles it.
                System.Diagnostics.Process.Start(LoginManager.HttpProtocal + LoginManager.DADIPs[0] + "/help/BasicTradingConcepts.pdf");

            }
            catch (Exception ex)
            {
                Logs.Write(ex, "What's New");
            }
        }
    }
}
