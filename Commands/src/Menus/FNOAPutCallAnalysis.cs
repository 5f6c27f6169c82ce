/*
 * Calls WorkSpace.Manager.Create for FrmNiftyPutCall under "Controls" when the "NIFTYPCANLY"
 * feature is accepted.
 */
using System;
using Core;
using Controls;
namespace Commands.Menus
{
    /// <summary>
    /// FNO Put call analysis
    /// </summary>
    internal class FNOAPutCallAnalysis : Command
    {
        public override String ID
        {
            get { return "NIFTYPCANLY"; }
        }

        public override void Action(Object obj)
        {
            if (FeatureMaster.Accepted("NIFTYPCANLY"))
            {
                // The invoking object is passed on as the event source; anything that is not an
                // IEventSource, including null, arrives as null.
                Core.WorkSpace.Manager.Create("Controls", "FrmNiftyPutCall", obj as IEventSource, WindowsBound.Get("FrmNiftyPutCall"));
            }
          
        }
    }
}
