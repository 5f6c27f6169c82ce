/*
 * Four points at which an alert stops applying, including never.
 */
namespace Prog.Alertmanager
{
    public enum AlertExpiry
    {
        EndOfDay,
        EndOfWeek,
        EndOfMonth,
        Never
    }
}
