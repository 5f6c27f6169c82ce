/*
 * Computes a stochastic oscillator (%K, %D and %J = 3K - 2D) for a symbol from cached history plus
 * an optional live quote. SetStochasticSettings fixes the three window lengths; StochasticCompute
 * then fetches history once per token and %K length, appends a live quote when given, and replays
 * every cached quote through Compute with fresh rolling queues. Compute advances the shared
 * counter i, so the value returned is the one for the last quote replayed, and each call
 * recomputes the whole series.
 */
#region Imports
using System;
using System.Collections.Generic;
using System.Linq;
using Core;
using Prog.Alertmanager;
#endregion Imports

namespace Prog
{
    /// <summary>
    /// StochasticOscillator
    /// </summary>
    public class StochasticOscillator
    {
        #region Private Variables
        /// <summary>
        /// Keyed by token followed by %K periods as text, e.g. token 26000 with 14 gives "2600014";
        /// live quotes appended by StochasticCompute stay in this cache for later calls.
        /// </summary>
        private Dictionary<string, FixedSizeQueue<SimpleQuote>> _historyDict = new Dictionary<string, FixedSizeQueue<SimpleQuote>>();

        /// <summary>
        /// Set by SetStochasticSettings, which must run before StochasticCompute because the cache
        /// key and every queue size read these fields.
        /// </summary>
        private int _lookbackPeriods;
        private int _signalPeriods;
        private int _smoothPeriods;

        /// <summary>
        /// Count of quotes Compute has handled in the current pass; reset to 0 at the start of each
        /// StochasticCompute call.
        /// </summary>
        private int i;
        #endregion Private Variables

        /// <summary>
        /// Compute Stochastic Oscillator
        /// </summary>
        /// <param name="token">Symbol Token</param>
        /// <param name="value">SimpleQuote</param>
        /// <param name="isHistory">If true then pass HistoryData</param>
        /// <returns></returns>
        public StochResult StochasticCompute(int token, SimpleQuote value, bool isHistory)
        {
            string keyname = token.ToString() + _lookbackPeriods.ToString();
            i = 0;
            // Fast %K values feed the slowing average and, when slowing is 1, the %D average, so
            // this queue is sized to the larger window.
            var prevK14Values = new FixedSizeQueue<decimal>(Math.Max(_signalPeriods, _smoothPeriods));
            var randDValues = new FixedSizeQueue<decimal>(_signalPeriods);
            if (!_historyDict.ContainsKey(keyname))
            {
                FixedSizeQueue<SimpleQuote> HstData = IndicatorsAlertManager.GetHistoryData(token, 141);
                _historyDict.Add(keyname, HstData);
            }

            var historyQuote = _historyDict[keyname];

            // A failed fetch is not cached: removing the key makes the next call try
            // GetHistoryData again.
            if (historyQuote == null)
            {
                _historyDict.Remove(keyname);
                return null;
            }

            var prevDataQ = new FixedSizeQueue<SimpleQuote>(_lookbackPeriods);

            // With isHistory true the cached series is evaluated as it stands, without adding
            // value.
            if (!isHistory)
                historyQuote.Enqueue(value);

            StochResult result = new StochResult();
            foreach (SimpleQuote data in historyQuote)
            {
                result = Compute(data, prevK14Values, randDValues, prevDataQ);
            }
            if (result != null)
                AppLogs.Logs.Debug("STOCHALERT:- " + token.ToString() + "|DT: " + result.DateTime.ToString() + "|oscillator: " + Convert.ToDecimal(result.Oscillator).ToString("F2") + "|signal: " + Convert.ToDecimal(result.Signal).ToString("F2") + "|Percent: " + Convert.ToDecimal(result.PercentJ).ToString("F2") + "");

            return result;
        }

        #region Compute Stochastic
        private StochResult Compute(SimpleQuote value,
            FixedSizeQueue<decimal> prevK14Values,
            FixedSizeQueue<decimal> prevSmoothKValues, FixedSizeQueue<SimpleQuote> historyQuote)
        {
            // HundIntVal and TwoIntVal hold the multipliers 3 and 2 of %J.
            int HundIntVal = 3;
            int TwoIntVal = 2;
            var quote = value;
            int index = ++i;
            var result = new StochResult()
            {
                DateTime = quote.DateTime
            };
            historyQuote.EnqueueFiFo(quote);
            // Until index reaches _lookbackPeriods the result carries only its DateTime, with null
            // values.
            if (index >= _lookbackPeriods)
            {
                decimal hMax = 0;
                decimal lMin = decimal.MaxValue;
                foreach (SimpleQuote q in historyQuote)
                {
                    if (q.High > hMax)
                    {
                        hMax = q.High;
                    }

                    if (q.Low < lMin)
                    {
                        lMin = q.Low;
                    }
                }
                // High 110, low 100, close 105 gives 50; a flat range where high equals low gives
                // 0 instead of dividing by zero.
                decimal fastK = lMin != hMax ? 100 * ((quote.Close - lMin) / (hMax - lMin)) : decimal.Zero;
                result.Oscillator = fastK;
                // Once slowing fast %K values exist, Oscillator becomes their average (slow %K)
                // and that value is queued for %D; before then it stays fast %K and nothing is
                // queued.
                prevK14Values.EnqueueFiFo(fastK);
                // calculate SMA of fast %K to obtain slow %K
                if (_smoothPeriods > 1 && prevK14Values.Count >= _smoothPeriods)
                {
                    // slow stochastic
                    decimal percentK = (prevK14Values.Skip(Math.Max(0, prevK14Values.Count - _smoothPeriods))).Average();
                    result.Oscillator = percentK;
                    prevSmoothKValues.EnqueueFiFo(percentK);

                }
                else if (_smoothPeriods == 1)
                {
                    prevSmoothKValues.EnqueueFiFo(fastK);
                }
                // calculate SMA of slow %K to obtain %D
                if (_signalPeriods > 1 && _smoothPeriods > 1 && prevSmoothKValues.Count >= _signalPeriods)
                {
                    // SMA of slow %K
                    result.Signal = (prevSmoothKValues.Skip(Math.Max(0, prevSmoothKValues.Count - _signalPeriods))).Average();
                    // 3 * K – 2 * D
                    result.PercentJ = (HundIntVal * result.Oscillator) - (TwoIntVal * result.Signal);
                    // Only Signal and PercentJ are rounded to 4 places, after %J was taken from
                    // the unrounded values: K 60 and D 50 give J 80.
                    result.Signal = Math.Round(Convert.ToDecimal(result.Signal), 4);
                    result.PercentJ = Math.Round(Convert.ToDecimal(result.PercentJ), 4);
                }
                else if (_signalPeriods > 1 && _smoothPeriods == 1 && prevK14Values.Count >= _signalPeriods)
                {
                    // SMA of slow %K
                    result.Signal = (prevK14Values.Skip(Math.Max(0, prevK14Values.Count - _signalPeriods))).Average();

                    // With slowing 1, %D is averaged straight from the fast %K queue.
                    result.PercentJ = (HundIntVal * result.Oscillator) - (TwoIntVal * result.Signal);
                    result.Signal = Math.Round(Convert.ToDecimal(result.Signal), 4);
                    result.PercentJ = Math.Round(Convert.ToDecimal(result.PercentJ), 4);
                }
                else if (_signalPeriods == 1)
                {
                    // A signal length of 1 makes %D equal the oscillator, so %J equals it too.
                    result.Signal = result.Oscillator;
                    result.PercentJ = (HundIntVal * result.Oscillator) - (TwoIntVal * result.Signal);
                    result.Signal = Math.Round(Convert.ToDecimal(result.Signal), 4);
                    result.PercentJ = Math.Round(Convert.ToDecimal(result.PercentJ), 4);
                }
            }

            return result;
        }
        #endregion Compute Stochastic

        /// <summary>
        /// key pair value
        /// </summary>
        /// <returns></returns>
        public string GetParameterValues()
        {
            return String.Format("LookbackPeriod: {0}, SmoothPeriods: {1}, SignalPeriods: {2}", _lookbackPeriods, _smoothPeriods, _signalPeriods);
        }

        /// <summary>
        /// set Stochastic values
        /// </summary>
        /// <param name="kperiods">%K or lookbackPeriods</param>
        /// <param name="kslowing">%K Slowing or smoothPeriods</param>
        /// <param name="dperiods">%D or signalPeriods</param>
        public void SetStochasticSettings(int kperiods, int kslowing, int dperiods)
        {
            // The argument order (K, slowing, D) differs from the field order: slowing goes to
            // _smoothPeriods and D to _signalPeriods.
            _lookbackPeriods = kperiods;
            _signalPeriods = dperiods;
            _smoothPeriods = kslowing;
        }
    }

    /// <summary>
    /// StochResult
    /// </summary>
    public class StochResult
    {
        /// <summary>
        /// oscillator
        /// </summary>
        public decimal? Oscillator { get; set; }
        /// <summary>
        /// signal
        /// </summary>
        public decimal? Signal { get; set; }
        /// <summary>
        /// %J
        /// </summary>
        public decimal? PercentJ { get; set; }
        /// <summary>
        /// DateTime
        /// </summary>
        public DateTime DateTime { get; internal set; }
    }
}
