/*
 * Lifecycle state of an indicator alert: active, triggered or paused.
 */
namespace Prog.Alertmanager
{
    public enum IndicatorAlertStatus
    {
        Active,
        Triggered,
        Paused
    }
}
