/*
 * Handles LOCKWS by calling WorkStation.Lock, with no feature check and no use of the argument.
 */
using System;
using Core;
using Prog.WorkSpaces;

namespace Commands.Menus
{
    class FileAppLockWS : Command
    {
        public override string ID { get { return "LOCKWS"; } }
        public override void Action(object obj) { WorkStation.Lock(); }
    }
}
