/*
 * Under the ID "FNOARBITRAGE", calls WorkSpace.Manager.Create for FrmArbitrage with no argument,
 * no feature check and bounds saved under that name.
 */
using System;
using Core;
namespace Commands.Menus
{
    /// <summary>
    /// Futures Spread
    /// </summary>
    internal class FNOFutSpread : Command
    {
        public override String ID
        {
            get { return "FNOARBITRAGE"; }
        }

        public override void Action(Object obj)
        {
            WorkSpace.Manager.Create("FrmArbitrage", null, WindowsBound.Get("FrmArbitrage"));
        }
    }
}
