/*
 * Chooses a password-change path from TradeFactory.OmsVendorInitialized and
 * LoginManager.IsOMSValid, and falls back to creating the Frmchangepassword form.
 */
using System;
using Core;
using Controls;
namespace Commands.Menus
{
    internal class FileChangePassword : Command
    {
        public override String ID
        {
            get { return "CHANGEPASSWORD"; }
        }

        public override void Action(Object obj)
        {
           
            // Enrich and Obroria use the vendor dialog only when the OMS login is valid.
            if (TradeFactory.OmsVendorInitialized == OmsVendor.Enrich && LoginManager.IsOMSValid)
            {
                   // Only the Enrich branch uses the five-argument ChangePassword, passing four
                   // empty strings and false.
                   TradeFactory.ChangePassword("", "", "", "", false);
            }
            else if (TradeFactory.OmsVendorInitialized == OmsVendor.Obroria && LoginManager.IsOMSValid)
            {

                TradeFactory.ChangePassword("", "", "", "");
            }

            else if (TradeFactory.OmsVendorInitialized == OmsVendor.Odin)
            {
                // Odin is checked without IsOMSValid, so this call runs whether or not the OMS
                // login is valid.
                TradeFactory.ChangePassword("", "", "", "");

            }
            else
            {
                // This branch is reached for any other vendor, and for Enrich or Obroria when
                // IsOMSValid is false.
                WorkSpace.Manager.Create("Login", "Frmchangepassword", obj as IEventSource,
                                         WindowsBound.Get("Frmchangepassword"));
            }
        }
    }
}
