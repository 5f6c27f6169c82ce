/*
 * Under the ID "NAVBACKUP", makes one call to TradeFactory.ObroriaBackup.
 */
using System;
using Core;

namespace Commands.Menus
{
    internal class PlusObroriaBackup : Command
    {
        public override String ID
        {
            get { return "NAVBACKUP"; }
        }

        public override void Action(Object obj)
        {
            TradeFactory.ObroriaBackup();
        }
    }
}
