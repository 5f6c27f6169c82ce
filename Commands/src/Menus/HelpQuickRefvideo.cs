/*
 * Starts the "QRV" entry of FeatureMaster.EnrichURL through Process.Start, and logs any exception
 * under the label "Quick Ref Video".
 */
using System;
using Core;
using System.Diagnostics;
using AppLogs;

namespace Commands.Menus
{
    internal class HelpQuickRefvideo : Command
    {
        public override String ID
        {
            get { return "QRFVIDEO"; }
        }
        public override void Action(Object obj)
        {
            try
            {
                string strQuickRef;
                strQuickRef = "";
                // If the "QRV" key is missing, the string keeps its initial value and is still
                // passed to Process.Start.
                if (FeatureMaster.EnrichURL.ContainsKey("QRV"))
                {
                    strQuickRef = FeatureMaster.EnrichURL["QRV"];
                }


                System.Diagnostics.Process.Start(strQuickRef);
            }

            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex, "Quick Ref Video");
            }
        }
    }
}
