/*
 * One indicator alert and its live check. CheckOccurance builds a quote from the symbol's current
 * trade price, high and low, then dispatches by IndicatorType to one of four checks, each feeding
 * its own calculator and testing a band break, an RSI threshold or a line crossover. On a hit,
 * TriggerAlert copies the result onto the entry with the same name in
 * IndicatorsAlertManager.IndicatorAlerts and stores the close price on this object. The stochastic
 * and MACD checks keep the previous result per name, so a crossover shows up only by comparing one
 * call with the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Prog.Alertmanager
{
    public class IndicatorAlertItems
    {
        public string name;
        public int token;
        public IndicatorType IndicatorType;
        public DateTime lastTriggeredDate;
        public double lastTriggeredValue;
        public double lastSignalValue;
        AlertExpiry alertexpiry;
        public IndicatorAlertType type;
        public string PersonalizedMsg;
        public decimal ClosePrice;
        public DateTime SetDate;
        public bool HasDisplayed;
        public IndicatorAlertStatus Status;
        public bool OrderPopup;
        public BollingerBandSettings BollingerBandSettings;
        public RsiSettings RsiSettings;
        public StochasticOscillatorSettings StochasticSettings;
        public MacdSettings MacdSettings;
        BollingerBands bb = new BollingerBands();
        RelativeStrengthIndex rsi = new RelativeStrengthIndex();
        Macd macd = new Macd();
        StochasticOscillator stoch = new StochasticOscillator();
        /// <summary>
        /// Keyed by name, but each instance has its own dictionaries, so they hold at most the one
        /// entry for this alert's name.
        /// </summary>
        Dictionary<string, StochResult> _PrevStochResult = new Dictionary<string, StochResult>();
        Dictionary<string, MacdResult> _PrevMacdResult = new Dictionary<string, MacdResult>();
        /// <summary>
        /// Types missing from this map make CheckOccurance return false.
        /// </summary>
        private readonly Dictionary<IndicatorType, Func<SimpleQuote, DateTime, bool>> _indicatorCheckMap;

        public IndicatorAlertItems()
        {
            _indicatorCheckMap = new Dictionary<IndicatorType, Func<SimpleQuote, DateTime, bool>>
            {
                { IndicatorType.BBAlert, CheckBollinger },
                { IndicatorType.RSIAlert, CheckRsi },
                { IndicatorType.STOCHASTICALERT, CheckStochastic },
                { IndicatorType.MACDALERT, CheckMacd }
            };
        }

        /// <summary>
        /// Returns false without computing anything if any price is missing, unparseable or not
        /// above zero; lastDateTime serves as both quote time and trigger date.
        /// </summary>
        public bool CheckOccurance(DateTime lastDateTime)
        {
            // 1. Get and validate the close price
            var tpriceStr = Data.Symbol.Value(token, "SYMBOL_TPRICE");
            if (!decimal.TryParse(tpriceStr, out var tprice) || tprice <= 0)
                return false;

            // 2. Get and validate the high price
            var highStr = Data.Symbol.Value(token, "SYMBOL_HIGH");
            if (!decimal.TryParse(highStr, out var high) || high <= 0)
                return false;

            // 3. Get and validate the low price
            var lowStr = Data.Symbol.Value(token, "SYMBOL_LOW");
            if (!decimal.TryParse(lowStr, out var low) || low <= 0)
                return false;

            // 4. Find and invoke the indicator logic
            var quote = new SimpleQuote
            {
                DateTime = lastDateTime,
                Close = tprice,
                High = high,
                Low = low,
                SymbolTradeTime = Data.Symbol.Value(token, "SYMBOL_TIME")
            };
            // TryGetValue comes first, so the checker runs only for a mapped type.
            return _indicatorCheckMap.TryGetValue(IndicatorType, out var checker) && checker(quote, lastDateTime);
        }

        private bool CheckBollinger(SimpleQuote quote, DateTime lastDateTime)
        {
            // 1. Update settings
            bb.SetBollingerBandSettings(BollingerBandSettings.Periods, BollingerBandSettings.StdDev);

            // 2. Compute
            var res = bb.BollingerBandCompute(token, quote);
            if (res?.UpperBand == null || res.LowerBand == null)
                return false;

            // 3. Check if we're outside of the band
            var isUpper = quote.Close > res.UpperBand;
            var isLower = quote.Close < res.LowerBand;
            if (!isUpper && !isLower)
                return false;

            // 4. Pass Check
            var alertType = isUpper ? IndicatorAlertType.Upperband : IndicatorAlertType.Lowerband;
            // The recorded value is the band that was broken, not the price: upper 105, lower 95
            // and a close of 106 give Upperband with value 105.
            var boundValue = isUpper ? res.UpperBand : res.LowerBand;
            return TriggerAlert(name, alertType, (double)boundValue.Value, quote.Close, lastDateTime);
        }

        private bool CheckRsi(SimpleQuote quote, DateTime lastDateTime)
        {
            // 1. Update settings
            rsi.SetRsiSettings(RsiSettings.Periods);

            // 2. Compute
            var res = rsi.RsiCompute(token, quote);
            if (res?.RsiValue == null)
                return false;

            // 3. Check if we're outside of the overbought/sold region
            var isOb = res.RsiValue > RsiSettings.OverBought;
            // Both tests are strict: with OverBought 70, an RSI of exactly 70 does not fire, while
            // 72.5 gives Overbought with value 72.5.
            var isOs = res.RsiValue < RsiSettings.OverSold;
            if (!isOb && !isOs)
                return false;

            // 4. Pass check
            var alertType = isOb ? IndicatorAlertType.Overbought : IndicatorAlertType.Oversold;
            return TriggerAlert(name, alertType, (double)res.RsiValue!.Value, quote.Close, lastDateTime);
        }

        private bool CheckStochastic(SimpleQuote quote, DateTime lastDateTime)
        {
            // 1. Define the constants here
            const decimal oversoldLimit = 20;
            // These limits are fixed here, not taken from StochasticSettings.
            const decimal overboughtLimit = 80;

            // 2. Update the settings
            stoch.SetStochasticSettings(StochasticSettings.KPeriods, StochasticSettings.Slowing, StochasticSettings.DPeriods);

            // 3. Retrieve the previous values
            if (!_PrevStochResult.TryGetValue(name, out var prevResult))
            {
                // On the first call for a name, the previous result is seeded by a compute flagged
                // true, so a crossover can be tested in that same call.
                prevResult = stoch.StochasticCompute(token, quote, true);
                _PrevStochResult[name] = prevResult;
            }

            // 4. Compute the values
            var result = stoch.StochasticCompute(token, quote, false);
            // The new result becomes the previous one before the null test, so a null result is
            // still carried into the next comparison.
            _PrevStochResult[name] = result;
            if (prevResult?.Oscillator == null || prevResult.Signal == null || result?.Oscillator == null ||
                result.Signal == null)
                return false;

            // 5. Check line crossovers
            IndicatorAlertType alertType;
            // Oversold needs %K below signal and below 20 last time, then above both: previous K
            // 15 and D 18, now K 25 and D 22, fires Oversold.
            if (prevResult.Oscillator < prevResult.Signal && prevResult.Oscillator < oversoldLimit &&
                result.Oscillator > result.Signal && result.Oscillator > oversoldLimit)
                alertType = IndicatorAlertType.Oversold;
            else if (prevResult.Oscillator > prevResult.Signal && prevResult.Oscillator > overboughtLimit &&
                     result.Oscillator < result.Signal && result.Oscillator < overboughtLimit)
                alertType = IndicatorAlertType.Overbought;
            else
                return false;

            // 6. Pass Check
            return TriggerAlert(name, alertType, (double)result.Oscillator!.Value, quote.Close, lastDateTime, (double)result.Signal!.Value);
        }

        private bool CheckMacd(SimpleQuote quote, DateTime lastDateTime)
        {
            // 1. Update the settings
            macd.SetMacdSettings(MacdSettings.LongCycle, MacdSettings.ShortCycle, MacdSettings.SignalPeriod);

            // 2. Get previous values
            if (!_PrevMacdResult.TryGetValue(name, out var prevResult))
            {
                prevResult = macd.MacdCompute(token, quote, true);
                _PrevMacdResult[name] = prevResult;
            }

            // 3. Get the values
            var result = macd.MacdCompute(token, quote, false);
            _PrevMacdResult[name] = result;
            if (prevResult?.MacdValue == null! || prevResult.SignalLine == null!
                || result?.MacdValue == null! || result.SignalLine == null!)
                return false;

            // 4. Check line crossovers
            IndicatorAlertType alertType;
            // The crossing must be strict on both sides: previous MACD -0.4 under signal -0.2, now
            // 0.1 over 0.0, gives Buy; equal values on either side give nothing.
            if (prevResult.MacdValue < prevResult.SignalLine && result.MacdValue > result.SignalLine)
                alertType = IndicatorAlertType.Buy;
            else if (prevResult.MacdValue > prevResult.SignalLine && result.MacdValue < result.SignalLine)
                alertType = IndicatorAlertType.Sell;
            else
                return false;

            // 5. Pass Check
            return TriggerAlert(name, alertType, (double)result.MacdValue!.Value, quote.Close, lastDateTime);
        }

        private bool TriggerAlert(string name, IndicatorAlertType type, double value, decimal closePrice, DateTime triggeredDate, double signalValue = 0)
        {
            // The manager's entry with this name is updated, which may be a different object from
            // this one; if none matches, the method still returns true and only ClosePrice here
            // changes.
            var alert = IndicatorsAlertManager.IndicatorAlerts.FirstOrDefault(a => a.name == name);
            if (alert != null)
            {
                alert.lastTriggeredValue = value;
                alert.lastSignalValue = signalValue;
                alert.type = type;
                alert.lastTriggeredDate = triggeredDate;
                alert.HasDisplayed = true;
                alert.Status = IndicatorAlertStatus.Triggered;
            }
            ClosePrice = closePrice;
            return true;
        }
    }
}
