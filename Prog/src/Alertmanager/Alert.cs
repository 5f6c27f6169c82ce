/*
 * Holds one price, volume or percentage-change alert on a market token and decides, each time
 * CheckOccurance is called, whether the latest quote meets it. The constructors set the expiry
 * from the AlertExpiry choice. CheckOccurance picks a data source (symbol, index or custom index)
 * from the token, reads one field as text and parses it, then either compares it directly or
 * passes it to ChkCriteria. Both paths record the triggering value and time only while
 * HasDisplayedToday is false, so once that flag is set, later triggers leave the recorded figures
 * unchanged. OptionsAlert sums the traded prices of several tokens and compares the total to a
 * threshold.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Net.Http;
using Data;
using AppLogs;

namespace Prog.Alertmanager
{
    //----------------------------------------------------------------------------
    [Serializable]
    public class Alert
    {
        AlertCriteria criteria;
        DateTime expiry;
        public double fiftyTwoHigh;
        public double fiftyTwoLow;
        /// <summary>
        /// Starts false in every constructor; unlike hasDisplayedToday it carries no NonSerialized
        /// mark, so binary serialization keeps it.
        /// </summary>
        bool hasDisplayed = false;
        /// <summary>
        /// Under binary serialization this field is skipped, so a restored alert comes back with it
        /// false and records its next trigger again.
        /// </summary>
        [NonSerialized]
        bool hasDisplayedToday;
        DateTime lastTriggeredDate;
        public double lastTriggeredValue;
        int marketID;
        DateTime setDate;
        /// <summary>
        /// Skipped by binary serialization, so a restored alert reads false here; both constructors
        /// that take arguments set it true.
        /// </summary>
        [NonSerialized]
        bool status;
        /// <summary>
        /// Set by CheckOccurance from the token and never reset to false, so once set it stays set
        /// for this instance.
        /// </summary>
        private bool _isIndices;
        /// <summary>
        /// Set when the token is -1; like _isIndices it is never cleared.
        /// </summary>
        private bool _isCustomIndices;
        int symbolID;
        int token;
        AlertType type;
        double value;
        string msgcontent;
        /// <summary>
        /// Exposed through OrderPopUp.
        /// </summary>
        string OrderType;
        AlertExpiry alertexpiry;
        string _indicesName; //for storing index name

        //=========================================================================================
        public int SymbolID
        {
            get { return symbolID; }
            set { symbolID = value; }
        }

        //-------------------------------------------
        public int MarketID
        {
            get { return marketID; }
            set { marketID = value; }
        }

        //-------------------------------------------
        public int Token
        {
            get { return token; }
            set { token = value; }
        }

        /// <summary>
        /// When the token is -1, CheckOccurance uses this name as the key into
        /// CustomIndexManager.CustomIndexDataDict.
        /// </summary>
        public string IndicesName
        {
            get { return _indicesName; }
            set { _indicesName = value; }
        }

        //-------------------------------------------
        public AlertType Type
        {
            get { return type; }
            set { type = value; }
        }

        //-------------------------------------------
        public AlertCriteria Criteria
        {
            get { return criteria; }
            set { criteria = value; }
        }

        //-------------------------------------------
        public double Value
        {
            get { return value; }
            set { this.value = value; }
        }

        //-------------------------------------------
        public DateTime Expiry
        {
            // Returns only the date part, so a Never expiry built from DateTime.Now.AddYears(99)
            // reads back at midnight of that day.
            get { return expiry.Date; }
            set { expiry = value; }
        }

        //-------------------------------------------
        public DateTime SetDate
        {
            get { return setDate; }
            set { setDate = value; }
        }

        //-------------------------------------------
        public DateTime LastTriggeredDate
        {
            get { return lastTriggeredDate; }
            set { lastTriggeredDate = value; }
        }

        //-------------------------------------------
        public double LastTriggeredValue
        {
            get { return lastTriggeredValue; }
            set { lastTriggeredValue = value; }
        }

        //-------------------------------------------
        public bool Status
        {
            get { return status; }
            set { status = value; }
        }

        //-------------------------------------------
        public bool HasDisplayed
        {
            get { return hasDisplayed; }
            set { hasDisplayed = value; }
        }

        //-------------------------------------------
        public bool HasDisplayedToday
        {
            get { return hasDisplayedToday; }
            set { hasDisplayedToday = value; }
        }

        //-------------------------------------------
        public string PersonalizeMsg
        {
            get { return msgcontent; }
            set { msgcontent = value; }
        }

        //-------------------------------------------
        public string OrderPopUp
        {
            get { return OrderType; }
            set { OrderType = value; }
        }

        //-------------------------------------------
        public AlertExpiry Alertexpiry
        {
            get
            {
                return alertexpiry;
            }
            set
            {
                alertexpiry = value;
            }
        }

        //=========================================================================================
        public Alert()
        {
            // Sets only setDate; expiry stays DateTime.MinValue and status stays false until they
            // are assigned through properties.
            setDate = DateTime.Now;
        }

        //-------------------------------------------
        public Alert(int tok, AlertType aType, AlertCriteria aCriteria, double val, AlertExpiry exp, string msg)
        {
            token = tok;
            type = aType;
            criteria = aCriteria;
            value = val;
            alertexpiry = exp;
            setDate = DateTime.Now;
            status = true;
            msgcontent = msg;
            
            switch (exp)
            {
                case AlertExpiry.EndOfDay:
                    // Midnight at the start of tomorrow, which is the end of today.
                    expiry = DateTime.Today.AddDays(1);
                    break;
                case AlertExpiry.EndOfWeek:
                    DateTime today = DateTime.Today;
                    // Counts days to the midnight after Friday. Wednesday (3): (5 - 3 + 7) % 7 + 1
                    // = 3, giving Saturday. Friday: 0 + 1 = 1, also Saturday. Saturday (6): (5 - 6
                    // + 7) % 7 + 1 = 7, the next Saturday.
                    var daysUntilFriday = ((int)DayOfWeek.Friday - (int)today.DayOfWeek + 7) % 7 + 1;
                    expiry = today.AddDays(daysUntilFriday);
                    break;
                case AlertExpiry.EndOfMonth:
                    // First day of next month. In March, 3 % 12 + 1 = 4 gives the 1st of April. In
                    // December, 12 % 12 + 1 = 1 and the year is raised by one.
                    expiry = new DateTime(DateTime.Now.Month == 12 ? DateTime.Now.Year + 1 : DateTime.Now.Year, (DateTime.Now.Month % 12) + 1, 1);
                    break;
                case AlertExpiry.Never:
                    // Keeps the current time of day, but the Expiry getter drops it.
                    expiry = DateTime.Now.AddYears(99);
                    break;
                // An unlisted expiry leaves expiry at DateTime.MinValue.
                default:
                    break;
            }
        }

        //-------------------------------------------
        public Alert(int tok, AlertType aType, AlertCriteria aCriteria, double val, AlertExpiry exp, string msg,string orderType,string indicesName)
        {
            token = tok;
            type = aType;
            criteria = aCriteria;
            value = val;
            alertexpiry = exp;
            _indicesName = indicesName;
            setDate = DateTime.Now;
            status = true;
            msgcontent = msg;
            OrderType = orderType;
            // Builds the same expiry as the shorter constructor, so a change to one switch has to
            // be made in both.
            switch (exp)
            {
                case AlertExpiry.EndOfDay:
                    expiry = DateTime.Today.AddDays(1);
                    break;
                case AlertExpiry.EndOfWeek:
                    DateTime today = DateTime.Today;
                    var daysUntilFriday = ((int)DayOfWeek.Friday - (int)today.DayOfWeek + 7) % 7 + 1;
                    expiry = today.AddDays(daysUntilFriday);
                    break;
                case AlertExpiry.EndOfMonth:
                    expiry = new DateTime(DateTime.Now.Month == 12 ? DateTime.Now.Year + 1 : DateTime.Now.Year, (DateTime.Now.Month % 12) + 1, 1);
                    break;
                case AlertExpiry.Never:
                    expiry = DateTime.Now.AddYears(99);
                    break;
                default:
                    break;
            }
        }

        //-------------------------------------------
        public Boolean CheckOccurance()
        {
            // Returns true when the current market value meets the alert. Any lookup or parse
            // exception is logged and reported as false.
            try
            {
                // A token of -1 marks a custom index looked up by IndicesName. A token whose
                // decimal text has at most three characters, such as 101, is read as an index.
                if (token == -1)
                {
                    _isCustomIndices = true;
                }
                else if (token.ToString().Length <= 3)
                {
                    _isIndices = true;
                }
                double newdValue;
                switch (type)
                {
                    case AlertType.BidPrice:

                        // Bid and Ask always read symbol fields, whatever the index flags say. A
                        // zero quote is turned away by ChkCriteria.
                        newdValue = double.Parse(Symbol.Value(Token, "SYMBOL_BID"));
                        return ChkCriteria(newdValue);

                    case AlertType.AskPrice:

                        newdValue = double.Parse(Symbol.Value(Token, "SYMBOL_ASK"));
                        return ChkCriteria(newdValue);
                    case AlertType.TargetPrice:

                        // For a custom index missing from the dictionary the value is 0, which
                        // ChkCriteria treats as no trigger. Otherwise the value is the index's
                        // current value or the symbol's traded price.
                        newdValue = _isCustomIndices ?
                                            CustomIndexManager.CustomIndexDataDict.ContainsKey(IndicesName) ? double.Parse(CustomIndexManager.CustomIndexDataDict[IndicesName].IndexValue.ToString()) : 0
                                             :_isIndices ? double.Parse(Index.Value(Token, "INDEX_CURRENTVALUE")) : double.Parse(Symbol.Value(Token, "SYMBOL_TPRICE"));
                        return ChkCriteria(newdValue);
                    case AlertType.TargetVolumn:
                        // Volume ignores Criteria and always tests strictly greater than Value.
                        newdValue = double.Parse(Symbol.Value(Token, "SYMBOL_TOTVOL"));
                        if (newdValue > value)
                        {
                            if (!HasDisplayedToday)
                            {
                                lastTriggeredValue = newdValue;
                                lastTriggeredDate = DateTime.Now;
                            }
                            return true;
                        }
                        else
                            return false;
                    case AlertType.PriceGainPc:

                        // Gain ignores Criteria and tests strictly greater. A missing custom index
                        // parses as "0", which passes only if Value is negative. Example: a change
                        // of 3.1 against a Value of 2 triggers.
                        newdValue = double.Parse(_isCustomIndices ? CustomIndexManager.CustomIndexDataDict.ContainsKey(IndicesName) ? CustomIndexManager.CustomIndexDataDict[IndicesName].ChangePer.ToString()  : "0" : _isIndices ? Data.Index.Value(Token, "INDEX_CHANGE_PERCENT") : Symbol.Value(Token, "SYMBOL_CHANGEPC"));
                        if (newdValue > value)
                        {
                            if (!HasDisplayedToday)
                            {
                                lastTriggeredValue = newdValue;
                                lastTriggeredDate = DateTime.Now;
                            }
                            return true;
                        }
                        else
                            return false;
                    case AlertType.PriceLossPc:

                        newdValue = double.Parse(_isCustomIndices ? CustomIndexManager.CustomIndexDataDict.ContainsKey(IndicesName) ? CustomIndexManager.CustomIndexDataDict[IndicesName].ChangePer.ToString() : "0":  _isIndices ? Data.Index.Value(Token, "INDEX_CHANGE_PERCENT") : Symbol.Value(Token, "SYMBOL_CHANGEPC"));
                        
                        // A loss is compared as a magnitude, so a move of -2.5% triggers a loss
                        // threshold of 2.0. A gain or no change never passes this test.
                        if (newdValue < 0)
                        {
                            newdValue = -newdValue;
                        }
                        else
                        {
                            return false;
                        }
                        // The test is strict, so a loss of exactly -2.0 against a Value of 2.0
                        // does not trigger.
                        if (newdValue > value)
                        {
                            if (!HasDisplayedToday)
                            {
                                lastTriggeredValue = newdValue;
                                lastTriggeredDate = DateTime.Now;
                            }
                            return true;
                        }
                        else
                            return false;

                    // Any other alert type never triggers.
                    default:
                        break;
                }
                return false;
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
                // A field that fails to parse, for example empty text, ends here and looks the
                // same as a non-trigger.
                return false;
            }
        }
        /// <summary>
        /// Compares the parsed value with Value using Criteria. While HasDisplayedToday is false, a
        /// pass stores the value and the current time.
        /// </summary>
        private bool ChkCriteria(double newdValue)
        {
            try
            {
                // Zero is taken as missing data. Without this check, a LessThan 50 alert would
                // fire on an empty quote.
                if (newdValue == 0)
                {
                    return false;
                }
                switch (Criteria)
                {
                    case AlertCriteria.LessThan:
                        if (newdValue < Value)
                        {
                            if (!HasDisplayedToday)
                            {
                                lastTriggeredValue = newdValue;
                                lastTriggeredDate = DateTime.Now;
                            }
                            return true;
                        }
                        else
                            return false;
                    case AlertCriteria.LessThanOrEqual:
                        if (newdValue <= Value)
                        {
                            if (!HasDisplayedToday)
                            {
                                lastTriggeredValue = newdValue;
                                lastTriggeredDate = DateTime.Now;
                            }
                            return true;
                        }
                        else
                            return false;
                    case AlertCriteria.Equal:
                        // Uses exact double equality, so a quote must match Value to every bit to
                        // trigger.
                        if (newdValue == Value)
                        {
                            if (!HasDisplayedToday)
                            {
                                lastTriggeredValue = newdValue;
                                lastTriggeredDate = DateTime.Now;
                            }
                            return true;
                        }
                        else
                            return false;
                    case AlertCriteria.GreaterThanOrEqual:
                        if (newdValue >= Value)
                        {
                            if (!HasDisplayedToday)
                            {
                                lastTriggeredValue = newdValue;
                                lastTriggeredDate = DateTime.Now;
                            }
                            return true;
                        }
                        else
                            return false;
                    case AlertCriteria.GreaterThan:
                        if (newdValue > Value)
                        {
                            if (!HasDisplayedToday)
                            {
                                lastTriggeredValue = newdValue;
                                lastTriggeredDate = DateTime.Now;
                            }
                            return true;
                        }
                        else
                            return false;

                    // An unrecognised criterion never triggers.
                    default:
                        break;
                }
                return false;
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
                return false;
            }
        }

        //-----------------------------------------------------------
    }
    /// <summary>
    /// Works only on the arguments passed to its method. Tokens, AlertValue and the other
    /// properties are left for callers to fill and read.
    /// </summary>
    public class OptionsAlert
    {
        public List<int> Tokens { get; set; }
        public double AlertValue { get; set; }
        public bool HasTriggeredToday { get; set; }
        public DateTime AlertSetTime { get; set; }
        public DateTime AlertTrigeredTime { get; set; }

        public string Status { get; set; }
        public double TriggeredValue { get; set; }

        public bool CheckOptionsPremiumOccurance(List<int> tokens, double alertValue)
        {
            double tp = 0.0;
            foreach (int token in tokens)
            {
                double tmptp;
                // TryParse sets tmptp to 0 on failure, so an unreadable price adds nothing to the
                // sum.
                double.TryParse(Symbol.Value(token, "SYMBOL_TPRICE"), out tmptp);
                tp += tmptp;
            }
            // Example: prices of 12.5 and 8 sum to 20.5; against an alertValue of 20 this stores
            // 20.5 and returns true. An exact match does not trigger.
            if (tp > alertValue)
            {
                TriggeredValue = tp;
            }
            return tp > alertValue;
        }
    }
}
