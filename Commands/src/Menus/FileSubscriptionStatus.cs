using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Opens the subscription status: the markets and segments subscribed and their state.
    /// </summary>
    internal class FileSubscriptionStatus : Command
    {
        public override string ID
        {
            get { return "SUBSCRIPTIONSTATUS"; }
        }

        public override void Action(object obj)
        {
            if (FeatureMaster.Accepted("SUBSCRIPTIONSTATUS"))
                WorkSpace.Manager.Create("Prog", "SubScriptionStatus", (IEventSource)null, WindowsBound.Get("SubScriptionStatus"));
        }
    }
}
