/*
 * Enumerations for alert kind, alert lifetime and alert criterion, which has one member.
 */
using System.Windows.Forms;

namespace Controls
{
    public enum AlertType { GAINVAL, GAINPERVAL, LOSSVAL, LOSSPERVAL };

    public enum AlertExpiry { EndOfDay, EndOfWeek, EndOfMonth };

    public enum AlertCriteria { GREATERTHAN };
}
