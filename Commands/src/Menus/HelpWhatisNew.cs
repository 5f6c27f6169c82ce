using System;
using Core;
using AppLogs;
using System.Diagnostics;

namespace Commands.Menus
{
    /// <summary>
    /// Opens the document of what is new in this version, on the data server's help pages.
    /// </summary>
    class HelpWhatisNew : Command
    {
        public override string ID { get { return "WHATISNEW"; } }

        public override void Action(object obj)
        {
            if (!FeatureMaster.Accepted("WHATISNEW")) return;
            try
            {
                Process.Start("https://" + LoginManager.DataServerIP + "/help/WhatIsNew.pdf");
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "What is New");
            }
        }
    }
}
