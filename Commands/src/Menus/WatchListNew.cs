using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Creates a watch list: asks its name (within the watch list limit).
    /// </summary>
    internal class WatchListNew : Command
    {
        public override string ID
        {
            get { return "CREATE"; }
        }

        public override void Action(object obj)
        {
            if (FeatureMaster.Accepted("CREATEWL")) CreateWL.CreateNew();
        }
    }
}
