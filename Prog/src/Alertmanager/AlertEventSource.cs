/*
 * Wraps an Alert so it can be passed as an IEventSource. The wrapped alert is fixed at
 * construction and read back through the alert property, while EventSignature returns an empty
 * string and NewInstance returns null.
 */
using System.Windows.Forms;
using SDlg;
using Data;
using Core;

namespace Prog.Alertmanager
{
    //------------------------------------------------------------------------
    internal class AlertEventSource : IEventSource
    {
        private readonly Alert _alert;

        public AlertEventSource(Alert src)
        {
            _alert = src;
        }
        #region IEventSource Members

        public Alert alert
        {
            get { return _alert; }
        }

        string IEventSource.EventSignature()
        {
            return "";
        }

        IEventSource IEventSource.NewInstance(string sig)
        {
            return null;
        }

        #endregion
    }
}
