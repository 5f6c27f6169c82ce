namespace Evviro
{
    /// <summary>
    /// Application Constants
    /// </summary>
    public static class ApplicationConstants
    {
        /// <summary>
        /// RoundOffValue
        /// </summary>
        public const int RoundOffValue = 4;

        /// <summary>
        /// MacdRoundOffValue
        /// </summary>   
        public const int MacdRoundOffValue = 2;
    }
}
