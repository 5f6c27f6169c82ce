using System;
using Core;
namespace Commands.Menus
{
    /// <summary>
    /// This will redirect to client referral page
    /// </summary>
    internal class PlusReferaClient : Command
    {
        /// <summary>
        /// The ID "Refer a Client" contains spaces and must match the menu key exactly.
        /// </summary>
        public override String ID
        {
            get { return "Refer a Client"; }
        }

        public override void Action(Object obj)
        {
            TradeFactory.ReferClient();
        }
    }
}
