/*
 * Calls WorkSpace.Manager.Create for FrmOptionsCalculator with no argument, but only when
 * FeatureMaster.Accepted returns true for "OPTIONSCALC", which is the same string the ID returns.
 */
using System;
using Core;
using Controls;
namespace Commands.Menus
{
    /// <summary>
    /// Fno OptionCalc
    /// </summary>
    internal class FNOAOptionCalc : Command
    {
        public override String ID
        {
            get { return "OPTIONSCALC"; }
        }

        public override void Action(Object obj)
        {
            if (FeatureMaster.Accepted("OPTIONSCALC"))
            {
                WorkSpace.Manager.Create("FrmOptionsCalculator", null, WindowsBound.Get("FrmOptionsCalculator"));
            }
        }
    }
}
