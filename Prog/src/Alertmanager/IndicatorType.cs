/*
 * Technical indicators an indicator alert can be based on, four kinds.
 */
namespace Prog.Alertmanager
{
    public enum IndicatorType
    {
        BBAlert,
        RSIAlert,
        STOCHASTICALERT,
        MACDALERT
    }
}
