/*
 * Computes MACD and signal-line values for an instrument by replaying a cached queue of quotes
 * through exponential moving averages. MacdCompute gets or fetches the per-token history,
 * optionally appends a live quote, resets the running counters, then feeds every queued quote to
 * Compute and returns the result for the last one. Compute keeps its state in instance fields, so
 * a Macd object handles one computation at a time, and SetMacdSettings must run before
 * MacdCompute. MacdResult carries the nullable outputs and MacdSettings the alert's parameters.
 */
using System;
using System.Collections.Generic;
using Core;
using Prog.Alertmanager;
namespace Prog
{
    public class Macd
    {
        /// <summary>
        /// History queues cached per token string; a token is fetched from IndicatorsAlertManager
        /// only on its first call, or again after a null fetch.
        /// </summary>
        Dictionary<string, FixedSizeQueue<SimpleQuote>> _historyDict = new Dictionary<string, FixedSizeQueue<SimpleQuote>>();
        public MacdResult MacdCompute(int token, SimpleQuote value, bool isHistory)
        {
            string tokenStr = token.ToString() ?? "";
            // Resetting the counters and seed sums makes each call recompute the whole series from
            // the start of the queue, not continue the previous run.
            i = 0;
            _closeSumForSeed = 0;
            _macdSumForSeed = 0;
            _macdCount = 0;
            if (!_historyDict.ContainsKey(tokenStr))
            {
                _historyQuotes = IndicatorsAlertManager.GetHistoryData(token, 200);
                _historyDict.Add(tokenStr, _historyQuotes);
            }
            else
            {
                _historyQuotes = _historyDict[tokenStr];
            }
            // A failed fetch is removed from the cache so the next call fetches again, and the
            // caller receives null.
            if (_historyQuotes == null)
            {
                _historyDict.Remove(tokenStr);
                return null;
            }

            // History replays only recompute; a live quote is added to the fixed-size queue first.
            if (!isHistory)
            {
                _historyQuotes.Enqueue(value);
            }

            MacdResult result = new MacdResult();
            // Only the result for the newest quote is kept; earlier ones serve to warm up the
            // averages.
            foreach (SimpleQuote v in _historyQuotes)
            {

                result = Compute(v);
            }

            //To Log debug
            if (result != null)
                AppLogs.Logs.Debug("MACDALERT:- " + token + "|DT: " + result.DateTime + "|macd: " + (result.MacdValue?.ToString("F2") ?? "0.00") + "|signal: " + (result.SignalLine?.ToString("F2") ?? "0.00"));

            return result;

        }


        private int _fastPeriods;// Fast Period, short cycle
        private int _slowPeriods;// Slow Period, long cycle
        private int _signalPeriods;// Signal period
        private int i = 0;
        private decimal _prevClose;
        private decimal ema_15 = 0, ema_7_5 = 0, macdValue = 0, signalLine = 0;
        private decimal _closeSumForSeed = 0, _macdSumForSeed = 0;
        private int _macdCount = 0;
        private FixedSizeQueue<SimpleQuote> _historyQuotes;

        /// <summary>
        /// One EMA step per quote using state kept across calls. With periods 13, 26 and 9, the
        /// fast EMA is seeded at the 13th quote with the mean of 13 closes. The slow EMA is seeded
        /// at the 26th, which is also where the first MACD appears. The signal line is seeded at
        /// the 34th as the mean of 9 MACD values.
        /// </summary>
        private MacdResult Compute(SimpleQuote value)
        {
            MacdResult item = new MacdResult() { DateTime = value.DateTime };
            // Adds every close, but the sum is read only at the two seed points, where it covers
            // exactly the first N closes.
            _closeSumForSeed += value.Close;
            if (i == _fastPeriods - 1)
            {
                ema_15 = _closeSumForSeed / _fastPeriods;
            }
            else if (i > _fastPeriods - 1)
            {
                // Standard EMA weighting 2/(N+1); for 13 periods a new close weighs 2/14, about
                // 0.143.
                ema_15 = value.Close * (2 / ((decimal)_fastPeriods + 1)) + ema_15 * (1 - (2 / ((decimal)_fastPeriods + 1)));
            }

            if (i == _slowPeriods - 1)
            {
                ema_7_5 = _closeSumForSeed / _slowPeriods;
            }
            else if (i > _slowPeriods - 1)
            {
                ema_7_5 = value.Close * (2 / ((decimal)_slowPeriods + 1)) + ema_7_5 * (1 - (2 / ((decimal)_slowPeriods + 1)));
            }
            // MACD is the fast EMA minus the slow EMA, and only starts once the slow EMA is
            // seeded.
            if (i >= _slowPeriods - 1)
            {
                macdValue = ema_15 - ema_7_5;
                item.MacdValue = Math.Round(macdValue, 2);
                _macdCount++;
                _macdSumForSeed += macdValue;
                if (_macdCount == _signalPeriods)
                {
                    signalLine = _macdSumForSeed / _signalPeriods;
                    item.SignalLine = Math.Round(signalLine, 2);
                }
                else if (_macdCount > _signalPeriods)
                {
                    signalLine = macdValue * (2 / ((decimal)_signalPeriods + 1)) + signalLine * (1 - (2 / ((decimal)_signalPeriods + 1)));
                    item.SignalLine = Math.Round(signalLine, 2);
                }
            }

            // Capping i at the slow period stops it from growing while keeping it past both seed
            // points, so every later quote takes the recursive branches.
            i++;
            if (i > _slowPeriods - 1)
            {
                i = _slowPeriods;
            }
            return item;
        }

        /// <summary>
        /// Long cycle becomes the slow period and short cycle the fast one.
        /// </summary>
        public void SetMacdSettings(int longCycle, int shortCycle, int signalPeriods)
        {
            _fastPeriods = shortCycle;
            _slowPeriods = longCycle;
            _signalPeriods = signalPeriods;
        }

        public string GetParameterValues()
        {
            return $"FastPeriod:{_fastPeriods}, SlowPeriod: {_slowPeriods}, SignalPeriod: {_signalPeriods}";
        }
    }

    /// <summary>
    /// Values stay null until enough quotes have been processed; the log in MacdCompute prints
    /// "0.00" for a null value.
    /// </summary>
    public class MacdResult
    {
        public decimal? MacdValue { get; set; } = null;
        public decimal? SignalLine { get; set; } = null;
        public DateTime DateTime { get; internal set; }
    }

    public class MacdSettings
    {
        public int LongCycle { get; set; }
        public int ShortCycle { get; set; }
        public int SignalPeriod { get; set; }
        public string MAType { get; set; }
        public string PersonalizedMessage { get; set; }
    }

}
