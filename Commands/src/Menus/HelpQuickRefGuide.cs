using System;
using Core;
using AppLogs;
using System.Diagnostics;

namespace Commands.Menus
{
    /// <summary>
    /// Opens the quick reference guide, on the data server's help pages.
    /// </summary>
    class HelpQuickRefGuide : Command
    {
        public override string ID { get { return "QUICKREFGUIDE"; } }

        public override void Action(object obj)
        {
            try
            {
                Process.Start("https://" + LoginManager.DataServerIP + "/help/QuickRefGuide.pdf");
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "Quick Ref Guide");
            }
        }
    }
}
