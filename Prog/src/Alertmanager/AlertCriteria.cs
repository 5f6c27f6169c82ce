/*
 * Five comparison operators an alert can use against its threshold.
 */
namespace Prog.Alertmanager
{
    public enum AlertCriteria
    {
        GreaterThan,
        GreaterThanOrEqual,
        Equal,
        LessThan,
        LessThanOrEqual
    }
}
