/*
 * Holds one user-defined alert on a single holding or a whole portfolio, and decides whether
 * current holdings cross its threshold. CheckOccurance finds the matching entry in
 * PortfolioManagement.ConsHoldings. It then hands off to AlertIfPortfolio, which aggregates every
 * holding of the named portfolio, or to AlertIfToken, which reads the single matched holding. Both
 * set the figure to zero when its sign doesn't match the alert type, then pass it to chkCriteria.
 * On a hit, chkCriteria records the triggered value and time on this instance. Exceptions along
 * the way are logged and reported as no trigger.
 */
using System;
using System.Linq;
using AppLogs;

namespace Controls
{
    [Serializable]
    public class Alert
    {
        private int token;
        private String portfolioname;
        private String portfolioalertname;   // If  Portfoliolevel is set ,we need to set portfolioAlertname
        private bool isportfolioalert;       // if alert is portfoliolevel
        private AlertType type;
        private AlertCriteria criteria;
        /// <summary>
        /// Threshold stored as a positive magnitude for both gain and loss types; chkCriteria
        /// negates it for loss types, so 500 on LOSSVAL means a loss beyond -500.
        /// </summary>
        private double value;
        private bool hasDisplayed;
        /// <summary>
        /// Excluded from serialization, so a stored alert reads back with 0 here until it triggers
        /// again; chkCriteria writes this field directly rather than through the property.
        /// </summary>
        [NonSerialized]
        public double lastTriggeredValue;
        private DateTime setDate;
        private DateTime lastTriggeredDate;

        /// <summary>
        /// token of the symbol
        /// </summary>
        public int Token
        {
            get { return token; }
            set { token = value; }
        }

        /// <summary>
        /// Portfolio name of the alert
        /// </summary>
        public String PortfolioName
        {
            get { return portfolioname; }
            set { portfolioname = value; }
        }

        /// <summary>
        /// PortfolioAlert name of the alert,that is set in edit field in PFAlert form.
        /// </summary>
        public String PortfolioAlertName
        {
            get { return portfolioalertname; }
            set { portfolioalertname = value; }
        }

        /// <summary>
        /// Whether its a portfolio level alert.
        /// </summary>
        public bool IsPortfolioAlert
        {
            get { return isportfolioalert; }
            set { isportfolioalert = value; }
        }

        /// <summary>
        /// PortfolioAlert type.
        /// </summary>
        public AlertType Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// PortfolioAlert criteria.
        /// </summary>
        public AlertCriteria Criteria
        {
            get { return criteria; }
            set { criteria = value; }
        }

        /// <summary>
        /// Alert value.
        /// </summary>
        public double Value
        {
            get { return value; }
            set { this.value = value; }
        }

        /// <summary>
        /// To store iff the alert has triggered already.
        /// </summary>
        public bool HasDisplayed
        {
            get { return hasDisplayed; }
            set { hasDisplayed = value; }
        }

        /// <summary>
        /// Last LTP that triggered the alert.
        /// </summary>

        public double LastTriggeredValue
        {
            get { return lastTriggeredValue; }
            set { lastTriggeredValue = value; }
        }

        /// <summary>
        /// ALert set date
        /// </summary>
        public DateTime SetDate
        {
            get { return setDate; }
            set { setDate = value; }

        }

        /// <summary>
        /// LAst date that was triggered.
        /// </summary>
        public DateTime LastTriggeredDate
        { 
            get { return lastTriggeredDate; }
            set { lastTriggeredDate = value; }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Alert()
        {
            // The set date is stamped when the object is constructed.
            setDate = DateTime.Now;
        }

       
        /// <summary>
        /// Constructor that sets all the parameters of the Alert
        /// </summary>
        public Alert(int tok, String pname, AlertType aType, AlertCriteria aCriteria, double val, bool isportfolioAlert,String PortfolioAlertName)
        {
            token = tok;
            portfolioname = pname;
            type = aType;
            criteria = aCriteria;
            value = val;
            setDate = DateTime.Now;
            isportfolioalert = isportfolioAlert;
            portfolioalertname = PortfolioAlertName;
        }

        /// <summary>
        /// To check whether any alert's occurence.
        /// </summary>
        public  bool CheckOccurance(String pname, int tok, Alert alert)
        {
            // Linear search; if no holding has both this portfolio name and token, i ends equal to
            // ConsHoldings.Count.
            int i;
            for (i = 0; i < PortfolioManagement.ConsHoldings.Count; i++)
                if (PortfolioManagement.ConsHoldings[i].Portfolio.Name == pname && PortfolioManagement.ConsHoldings[i].Token == tok)
                    break;

            // The branch is chosen by the alert argument, but the type, criteria and threshold
            // used afterwards are this instance's fields. For a token alert with no match,
            // indexing at Count throws inside AlertIfToken and its catch turns that into false;
            // the portfolio branch ignores i.
            if (alert.IsPortfolioAlert)
                return AlertIfPortfolio(i, pname);
            else
                return AlertIfToken(i);
        }

        /// <summary>
        /// Calculation for Portfolio Alert.
        /// </summary>
        private bool AlertIfPortfolio(int i, String pname)
        {
            double gainLoss = 0;
            double gainLossPC = 0;
          
            // Every holding of the named portfolio; an empty portfolio gives sums of zero.
            var symbols = from x in PortfolioManagement.ConsHoldings where x.Portfolio.Name == pname select x;
            double totalbuyValue = symbols.Sum(x => x.BuyValue);
            double totalMarketValue = symbols.Sum(x => x.MarketValue);
            gainLoss = symbols.Sum(x => x.GainLoss);
            // Aggregate percentage over the portfolio, guarded against a zero buy value: a gain of
            // 300 on a total buy of 2000 gives 15.
            gainLossPC = (totalbuyValue != 0) ? (gainLoss / totalbuyValue * 100) : 0;
            // Buy-value-weighted mean of each holding's own percentage, used only for LOSSPERVAL:
            // holdings bought for 1000 at -10 and 3000 at -20 give (-10000 - 60000) / 4000 =
            // -17.5.
            double totalgainLossPC = (symbols.Sum(x => x.GainLossPC * x.BuyValue)) / totalbuyValue;

            double newdvalue = 0;
            try
            {
                switch (type)
                {
                    case AlertType.GAINVAL:
                        // Gain types keep only positive figures and loss types only negative ones;
                        // the wrong sign becomes 0, which chkCriteria never triggers on.
                        newdvalue = double.Parse((gainLoss > 0) ? gainLoss.ToString() : "0");
                        return (chkCriteria(newdvalue));
                    case AlertType.GAINPERVAL:
                        newdvalue = double.Parse((gainLossPC > 0) ? gainLossPC.ToString() : "0");
                        return (chkCriteria(newdvalue));
                    case AlertType.LOSSVAL:
                        newdvalue = double.Parse((gainLoss < 0) ? gainLoss.ToString() : "0");
                        return (chkCriteria(newdvalue));
                    case AlertType.LOSSPERVAL:
                        newdvalue = double.Parse((totalgainLossPC < 0) ? totalgainLossPC.ToString() : "0");
                        return (chkCriteria(newdvalue));
                    default:
                        // Any other alert type never triggers.
                        return false;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and treated as not triggered, so the caller just sees false.
                AppLogs.Logs.Write(ex);
                return false;
            }
        }

        /// <summary>
        /// Calculation for Non Portfolio Alert.
        /// </summary>
        private bool AlertIfToken(int i)
        {
            double newdvalue = 0;
            try
            {
                switch (type)
                {
                    case AlertType.GAINVAL:
                        // Same sign handling as the portfolio path, but on the single holding
                        // found by CheckOccurance, using its own GainLoss and GainLossPC.
                        newdvalue = double.Parse((PortfolioManagement.ConsHoldings[i].GainLoss > 0) ? PortfolioManagement.ConsHoldings[i].GainLoss.ToString() : "0");
                        return (chkCriteria(newdvalue));
                    case AlertType.GAINPERVAL:
                        newdvalue = double.Parse((PortfolioManagement.ConsHoldings[i].GainLossPC > 0) ? PortfolioManagement.ConsHoldings[i].GainLossPC.ToString() : "0");
                        return (chkCriteria(newdvalue));
                    case AlertType.LOSSVAL:
                        newdvalue = double.Parse((PortfolioManagement.ConsHoldings[i].GainLoss < 0) ? PortfolioManagement.ConsHoldings[i].GainLoss.ToString() : "0");
                        return (chkCriteria(newdvalue));
                    case AlertType.LOSSPERVAL:
                        newdvalue = double.Parse((PortfolioManagement.ConsHoldings[i].GainLossPC < 0) ? PortfolioManagement.ConsHoldings[i].GainLossPC.ToString() : "0");
                        return (chkCriteria(newdvalue));
                    default:
                        return false;
                }
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
                return false;
            }
        }

        /// <summary>
        /// To check the criteria and then trigger accordingly.
        /// </summary>
        private bool chkCriteria(double newdValue)
        {
            try
            {
                // A zero figure never triggers, including one zeroed for having the wrong sign.
                if (newdValue == 0)
                    return false;
                // Only GREATERTHAN is evaluated and any other criteria returns false; for loss
                // types "greater than" means a bigger loss.
                switch (Criteria)
                {
                    case AlertCriteria.GREATERTHAN:
                        {
                            // The family is read from the enum name's prefix, so GAINVAL and
                            // GAINPERVAL take this path. Example: with Value 500, a gain of 600
                            // triggers and a gain of 400 does not.
                            if (type.ToString().StartsWith("GAIN"))
                            {
                                if (newdValue > Value)
                                {
                                    // Recording the hit here means every call that returns true
                                    // also updates the last triggered value and date on this
                                    // alert.
                                    lastTriggeredValue = newdValue;
                                    lastTriggeredDate = DateTime.Now;
                                    return true;
                                }
                                else
                                    return false;

                            }
                            else if (type.ToString().StartsWith("LOSS"))
                            {
                                // Loss figures arrive negative, so the positive threshold is
                                // flipped: Value 5 on LOSSPERVAL triggers at -6 but not at -4.
                                double v = Value * -1;
                                if (newdValue < v)
                                {
                                    lastTriggeredValue = newdValue;
                                    lastTriggeredDate = DateTime.Now;
                                    return true;
                                }
                                else
                                    return false;
                            }
                            else
                                return false;
                        }
                    default:
                        return false;
                }
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
                return false;
            }
        }
    }
}
