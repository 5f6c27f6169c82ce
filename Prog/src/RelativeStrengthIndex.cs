/*
 * Computes the Relative Strength Index for a token's quotes using Wilder smoothing. SetRsiSettings
 * must run first, because the cache key, the seed arrays and the averages all depend on the
 * period. RsiCompute loads history once per token and period, appends the new quote, resets the
 * shared running state and replays every cached quote through Compute in order.
 */
using System;
using System.Collections.Generic;
using Core;

namespace Prog
{
    public class RelativeStrengthIndex
    {
        /// <summary>
        /// Holds one history queue per token-and-period key; later calls append to it instead of
        /// fetching again.
        /// </summary>
        private Dictionary<string, FixedSizeQueue<SimpleQuote>> _historyDict =
            new Dictionary<string, FixedSizeQueue<SimpleQuote>>();

        private int _lookbackperiod;
        private int i;
        private decimal lastValue = -1;
        private decimal[] initgain;
        private decimal[] initloss;
        private decimal avgGain;
        private decimal avgLoss;
        private FixedSizeQueue<SimpleQuote> _historyQuotes;

        public RsiResult RsiCompute(int token, SimpleQuote value)
        {
            // Cache key is token followed by period with a separator, e.g. token 12 with period 3
            // gives "12_3" and token 1 with period 23 gives "1_23".
            string key = token.ToString() + "_" + _lookbackperiod.ToString();
            // Resets Compute's running state so each call replays the history from scratch;
            // without it, averages would carry over from the previous replay.
            initgain = new decimal[_lookbackperiod];
            initloss = new decimal[_lookbackperiod];
            lastValue = -1;
            avgGain = 0;
            avgLoss = 0;
            i = 0;

            if (!_historyDict.ContainsKey(key))
            {
                // The history size is ten periods plus one, e.g. 141 quotes for period 14.
                _historyQuotes = Alertmanager.IndicatorsAlertManager.GetHistoryData(token, (_lookbackperiod * 10) + 1);
                _historyDict.Add(key, _historyQuotes);
            }
            else
            {
                _historyQuotes = _historyDict[key];
            }

            if (_historyQuotes == null)
            {
                // Dropping the key lets the next call retry the fetch instead of caching the null.
                _historyDict.Remove(key);
                return null;
            }
            
            _historyQuotes.Enqueue(value);
            RsiResult result = new RsiResult();

            // Only the result for the last quote, the newly appended one, is kept.
            foreach (var item in _historyQuotes)
            {
                result = Compute(item);
            }

            if (result != null)
            {
                AppLogs.Logs.Debug($"RSIALERT:- " + token.ToString() + "|DT: " + result.DateTime.ToString() + "|value: " +
                                   result.RsiValue);
            }

            return result;
        }

        public RsiResult Compute(SimpleQuote value)
        {
            int max_gain = 100;
            decimal gain = 0;
            decimal loss = 0;
            RsiResult result = new RsiResult();
            var q = value;
            int tempcount = i + 1; //Using tempcount instead of i since i is being changed inside this method

            // Clamping holds tempcount at period + 1 once seeding is done, so later quotes take
            // the smoothing branch.
            if (tempcount > _lookbackperiod)
            {
                tempcount = _lookbackperiod + 1;
            }


            result = new RsiResult()
            {
                DateTime = q.DateTime
            };

            // The first quote only seeds the previous close and yields a null RSI.
            if (lastValue == -1)
            {
                lastValue = q.Close;
                result.RsiValue = null;
                return result;
            }

            gain = q.Close > lastValue ? q.Close - lastValue : 0;
            loss = q.Close < lastValue ? lastValue - q.Close : 0;

            lastValue = q.Close;

            //Start cal by Sma for nth(_lookbackperiod) value
            if (tempcount <= _lookbackperiod)
            {
                initgain[i] = gain;
                initloss[i] = loss;
                i++;
            }
            else if (tempcount > _lookbackperiod)
            {
                // For example, with period 14, an old avgGain of 1 and a gain of 2, the result is
                // (13 + 2) / 14 ≈ 1.0714.
                avgGain = (avgGain * (_lookbackperiod - 1) + gain) / _lookbackperiod;
                avgLoss = (avgLoss * (_lookbackperiod - 1) + loss) / _lookbackperiod;

                if (avgLoss > 0)
                {
                    // For example, avgGain 2 and avgLoss 1 give rs 2 and an RSI of 66.6667 after
                    // rounding.
                    decimal rs = avgGain / avgLoss;
                    result.RsiValue = 100 - (100 / (1 + rs));
                }
                else
                {
                    result.RsiValue = max_gain;
                }
            }

            // With period 3, quotes 2 to 4 fill the seed arrays, and quote 4 also averages them,
            // so the first RSI appears on quote period + 1.
            if (tempcount == _lookbackperiod)
            {
                decimal sumgain = 0;
                decimal sumloss = 0;

                for (int c = 0; c < _lookbackperiod; c++)
                {
                    sumgain += initgain[c];
                    sumloss += initloss[c];
                }

                avgGain = sumgain / _lookbackperiod;
                avgLoss = sumloss / _lookbackperiod;
                result.RsiValue = avgLoss > 0 ? 100 - (100 / (1 + avgGain / avgLoss)) : 100;
                i++;
            }

            if (result.RsiValue.HasValue)
            {
                result.RsiValue = Math.Round(result.RsiValue.Value, 4);
            }

            return result;
        }

        public string GetParameterValues()
        {
            return $"LookbackPeriod:{_lookbackperiod}";
        }

        public void SetRsiSettings(int periods)
        {
            _lookbackperiod = periods;
        }
    }
}
