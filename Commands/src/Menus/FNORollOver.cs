/*
 * Calls the three-argument WorkSpace.Manager.Create for FrmRollOver, with no argument, no feature
 * check and bounds saved under that name.
 */
using System;

using Core;
using AppLogs;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// RollOver
    /// </summary>
    internal class FNORollOver : Command
    {
        public override String ID
        {
            get { return "FNOROLLOVER"; }
        }

        public override void Action(Object obj)
        {
            WorkSpace.Manager.Create("FrmRollOver", null,WindowsBound.Get("FrmRollOver"));
        }
    }
}
