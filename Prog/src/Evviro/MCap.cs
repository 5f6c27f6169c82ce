namespace Evviro
{
    /// <summary>
    /// enum MCap
    /// </summary>
    public enum MCap
    {
        /// <summary>
        /// ALLCAP
        /// </summary>
        ALLCAP,
        /// <summary>
        /// SMALLCAP
        /// </summary>
        SMALLCAP,
        /// <summary>
        /// MIDCAP
        /// </summary>
        MIDCAP,
        /// <summary>
        /// LARGECAP
        /// </summary>
        LARGECAP
    }

}
