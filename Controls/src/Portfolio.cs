using System;

namespace Controls
{
    /// <summary>
    /// One named portfolio: the cash put in and taken out, the commission rate applied to its
    /// trades, and whether it is the one preselected in the trade and alert windows.
    /// </summary>
    [Serializable]
    public class Portfolio
    {
        public string Name { get; set; }

        public bool IsDefault { get; set; }

        /// <summary>Opening balance plus every later deposit.</summary>
        public double TotalDeposit { get; set; }

        public double TotalWithdraw { get; set; }

        /// <summary>
        /// Cash put in less cash taken out. Net worth and cash balance add sells and subtract
        /// buys and commission to this.
        /// </summary>
        public double NetAmount
        {
            get { return TotalDeposit - TotalWithdraw; }
        }

        /// <summary>Commission in percent of a trade's value, for example 0.5.</summary>
        public double CommissionRate { get; set; }

        /// <summary>Long-term beta of the holdings, as the analytics server last returned it.</summary>
        public double PortfolioBeta { get; set; }
    }
}
