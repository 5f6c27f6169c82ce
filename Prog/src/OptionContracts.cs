/*
 * Pairs a returns value that can change with a payoff fixed once constructed.
 */
namespace Prog
{
    public class ReturnsSummary
    {
        public float Returns;
        public readonly float PayOff;
        public ReturnsSummary(float returns, float payoff)
        {
            this.Returns = returns;
            this.PayOff = payoff;
        }
    }
}
