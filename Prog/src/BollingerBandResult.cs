using System;

namespace Prog
{
    /// <summary>
    /// Bollinger Bands&reg;
    /// A range of two standard deviations around a central moving average
    /// </summary>
    public class BollingerBandResult
    {
        /// <summary>
        /// Gets or sets the SMA.
        /// </summary>
        /// <value>
        /// The SMA.
        /// </value>
        public decimal? Sma { get; set; }

        /// <summary>
        /// Gets or sets the upper band.
        /// </summary>
        /// <value>
        /// The upper band.
        /// </value>
        public decimal? UpperBand { get; set; }

        /// <summary>
        /// Gets or sets the lower band.
        /// </summary>
        /// <value>
        /// The lower band.
        /// </value>
        public decimal? LowerBand { get; set; }

        /// <summary>
        /// Gets or sets the PercentB.
        /// </summary>        
        public decimal? PercentB { get; set; }

        /// <summary>
        /// Gets or sets the ZScore.
        /// </summary>
        public decimal? ZScore { get; set; }

        /// <summary>
        /// Gets or sets the Width.
        /// </summary>        
        public decimal? Width { get; set; }

        /// <summary>
        /// Gets the date time.
        /// </summary>
        public DateTime DateTime { get; internal set; }
    }

    /// <summary>
    /// Periods and StdDev correspond to the arguments of BollingerBands.SetBollingerBandSettings.
    /// </summary>
    public class BollingerBandSettings
    {
        /// <summary>
        /// Gets/ Sets the Periods of BollingerBand
        /// </summary>
        public int Periods { get; set; }

        /// <summary>
        /// Gets/ Sets the StdDev of BollingerBand
        /// </summary>
        public decimal StdDev { get; set; }

        /// <summary>
        /// Gets/ Sets the MAType of BollingerBand
        /// </summary>
        public string MAType { get; set; }

        /// <summary>
        /// Gets/ Sets the PersonalizedMessage of BollingerBand
        /// </summary>
        public string PersonalizedMessage { get; set; }
    }
}
