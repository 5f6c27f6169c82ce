/*
 * Derives Bollinger Band values for a stream of quotes: a middle SMA, upper and lower bands, %B,
 * z-score and relative width. BollingerBandCompute selects a history queue for each token, loading
 * it once through the alert manager. It then hands the quote to Compute, which appends it and
 * works from the queue's closes once a full lookback is present. The settings methods change the
 * period and band multiplier, and SetHistoryQuotes also supplies the queue. Compute needs a queue
 * set by one of these methods or by BollingerBandCompute first.
 */
using System;
using System.Collections.Generic;
using Core;

namespace Prog
{
    public class BollingerBands
    {
        private int i = 4;
        private int _lookbackPeriods = 5;
        private decimal _standardDeviations = 1.65m;
        private FixedSizeQueue<SimpleQuote> _historyQuotes;
        /// <summary>
        /// Caches one history queue per token-and-period key; _historyQuotes then refers to that
        /// same object, so each Enqueue in Compute also grows the cached entry.
        /// </summary>
        private Dictionary<string, FixedSizeQueue<SimpleQuote>> _historyDict = new Dictionary<string, FixedSizeQueue<SimpleQuote>>();
        public static int bbCount = 0;

        public BollingerBandResult BollingerBandCompute(int token, SimpleQuote value)
        {
            // The key joins the token and lookback as text, e.g. token 256 with lookback 5 gives
            // "2565", so a later change of period makes a new key and loads fresh history.
            string ltpPc = token.ToString() + _lookbackPeriods.ToString();
            if (!_historyDict.ContainsKey(ltpPc))
            {
                _historyQuotes = Alertmanager.IndicatorsAlertManager.GetHistoryData(token, _lookbackPeriods);
                _historyDict.Add(ltpPc, _historyQuotes);
            }
            else
                _historyQuotes = _historyDict[ltpPc];

            return Compute(value);
        }

        public BollingerBandResult Compute(SimpleQuote value)
        {
            var candle = value;

            // i is always _lookbackPeriods - 1 or _lookbackPeriods, so prevCount reaches the
            // lookback and bands are computed once the queue holds a full lookback of quotes.
            var prevCount = i + 1;

            // Only DateTime is set up front; every other field stays null until a full lookback of
            // closes is available.
            var result = new BollingerBandResult { DateTime = candle.DateTime, };
            _historyQuotes.Enqueue(candle);

            // May need more candle data to calculate
            if (prevCount >= _lookbackPeriods)
            {
                prevCount = _lookbackPeriods;
                // The queue must hold no more than _lookbackPeriods quotes or prices[j] goes out
                // of range. If it holds fewer, no bands are computed yet.
                var prices = new double[_lookbackPeriods];
                decimal sum;
                sum = new decimal();
                int j = 0;
                foreach (var histValue in _historyQuotes)
                {
                    prices[j] = (double)histValue.Close;
                    sum += histValue.Close;
                    j++;
                }
                if (j < _lookbackPeriods)
                    return result;
                // Calculate SMA (middle) line
                var sma = (decimal)sum / _lookbackPeriods;

                // This is the population standard deviation over the same closes. Example with
                // closes 10 to 14 and multiplier 1.65: SMA 12, deviation 1.4142, bands 14.3335 and
                // 9.6665, so a close of 14 gives %B 0.9286, z-score 1.4142 and width 0.3889.
                var stdDev = (decimal)StdDev(prices);
                result.Sma = sma;
                result.UpperBand = sma + (_standardDeviations * stdDev);
                result.LowerBand = sma - (_standardDeviations * stdDev);
                // %B is null when the bands coincide, i.e. when the deviation or the multiplier is
                // zero; otherwise it is rounded to four places.
                result.PercentB = result.UpperBand == result.LowerBand ? null : (candle.Close - result.LowerBand) / (result.UpperBand - result.LowerBand);
                if(result.PercentB != null)
                    result.PercentB = Math.Round((decimal)result.PercentB, 4);

                // ZScore
                result.ZScore = stdDev == 0 ? null : (candle.Close - result.Sma) / stdDev;

                // Width
                result.Width = result.Sma == 0 ? null : (result.UpperBand - result.LowerBand) / result.Sma;
                if (result.Width != null)
                    result.Width = Math.Round((decimal)result.Width, 4);
            }
            i = prevCount;
            return result;
        }

        public string GetParameterValues()
        {
            return $"LookbackPeriod: {_lookbackPeriods}, StandardDeviations: {_standardDeviations}";
        }

        public void SetHistoryQuotes(FixedSizeQueue<SimpleQuote> quotes, int periods, decimal stdDev)
        {
            _historyQuotes = quotes;
            _lookbackPeriods = periods;
            _standardDeviations = stdDev;
            i = periods - 1;
        }

        /// <summary>
        /// Unlike SetHistoryQuotes, this keeps the current queue; the next BollingerBandCompute
        /// call takes the queue for the new period from the cache or loads it.
        /// </summary>
        public void SetBollingerBandSettings(int periods, decimal stdDev)
        {
            _lookbackPeriods = periods;
            _standardDeviations = stdDev;
            i = periods - 1;
        }

        /// <summary>
        /// Divides by the count, not by the count minus one; arrays of zero or one value give 0.
        /// </summary>
        internal static double StdDev(double[] values)
        {
            double result = 0;
            int count = values.Length;
            if (count > 1)
            {
                double sum = 0;
                for (int k = 0; k < count; k++)
                    sum += values[k];

                double mean = sum / count;
                double sumOfSquares = 0;
                for (int k = 0; k < count; k++)
                {
                    double diff = values[k] - mean;
                    sumOfSquares += diff * diff;
                }
                result = Math.Sqrt(sumOfSquares / count);
            }
            return result;
        }
    }
}
