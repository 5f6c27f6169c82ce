/*
 * Under the ID "DWDRESEARCHRPT", calls WorkSpace.Manager.Create for FrmDwdReseachRpt with no
 * argument and no feature check.
 */
using System;
using Controls;
using Core;
namespace Commands.Menus
{
    internal class ToolsFrmDwdReseachRpt : Command
    {
        public override String ID
        {
            get { return "DWDRESEARCHRPT"; }
        }

        public override void Action(Object obj)
        {
            WorkSpace.Manager.Create("FrmDwdReseachRpt",null, WindowsBound.Get("FrmDwdReseachRpt"));
        }
    }
}
