namespace Prog
{
    /// <summary>
    /// StochasticOscillatorSettings
    /// </summary>
    public class StochasticOscillatorSettings
    {
        /// <summary>
        /// % K Period
        /// </summary>
        public int KPeriods { get; set; }
        /// <summary>
        /// % D Period
        /// </summary>
        public int DPeriods { get; set; }
        /// <summary>
        /// % K Slowing
        /// </summary>
        public int Slowing { get; set; }
        /// <summary>
        /// Defalut is Simple
        /// </summary>
        public string MAType { get; set; }

        /// <summary>
        /// PersonalizedMsg
        /// </summary>
        public string PersonalizedMessage { get; set; }
    }
}
