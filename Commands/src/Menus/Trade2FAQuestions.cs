/*
 * Under the ID "Modify2FAQuestions", calls TradeFactory.Modify2FaQuestions with no feature check
 * and ignores its argument.
 */
using System;
using Core;
namespace Commands.Menus
{
    /// <summary>
    /// Modify 2FA Questions
    /// </summary>
    internal class Trade2FAQuestions : Command
    {
        public override String ID
        {
            get { return "Modify2FAQuestions"; }
        }


        public override void Action(Object obj)
        {
           

            TradeFactory.Modify2FaQuestions();

        }

    }
}
