using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Opens the advanced chart of the ChartSelection given (a token or an index name); a chart of it already open comes forward. The callers check MAINCHART before they invoke this.
    /// </summary>
    internal class MainChart : Command
    {
        public override string ID
        {
            get { return "MAINCHART"; }
        }

        public override void Action(object obj)
        {
            WorkSpace.Manager.Create("FrmMainChart", obj, WindowsBound.Get("FrmMainChart"));
        }
    }
}
