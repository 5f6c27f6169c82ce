namespace Evviro.Alertmanager
{
    class OptionContracts
    {
        public float Returns;
        /// <summary>
        /// PayOff is fixed at construction, while Returns can be reassigned afterwards.
        /// </summary>
        public readonly float PayOff;
        public OptionContracts(float returns, float payoff)
        {
            this.Returns = returns;
            this.PayOff = payoff;
        }
    }
}
