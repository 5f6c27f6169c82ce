/*
 * Indicator conditions an alert can watch, such as band crossings, extremes, signals.
 */
namespace Prog.Alertmanager
{
    public enum IndicatorAlertType
    {
        Lowerband,
        Upperband,
        Oversold,
        Overbought,
        Buy,
        Sell        
    }
}
