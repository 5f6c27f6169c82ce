using System;
using System.Collections.Generic;
using System.Globalization;

namespace Charting.Graph
{
    /// <summary>
    /// A buy/sell signal study the chart can draw over its bars (RSI, stochastic, super trend,
    /// EMA crossing). Its parameters come from the saved settings line through SetParams; a
    /// selected signal draws its lines and marks a buy where its rule turns up and a sell where
    /// it turns down.
    /// </summary>
    internal abstract class Signal
    {
        protected object[] Params;

        /// <summary>Whether the signal is on by default (what the settings save).</summary>
        public bool IsDefaultSel { get; set; }

        /// <summary>Whether the signal is drawn now.</summary>
        public bool IsSelect { get; set; }

        /// <summary>True when the lines go in a panel of their own below the prices.</summary>
        public abstract bool OwnPanel { get; }

        /// <summary>Horizontal levels drawn in the signal's panel.</summary>
        public virtual double[] Levels => new double[0];

        protected Signal(params object[] defaults)
        {
            Params = defaults;
        }

        /// <summary>Takes the parameters in the order the settings line holds them; a list of another length is refused.</summary>
        public void SetParams(object[] p)
        {
            if (p != null && p.Length == Params.Length)
                Params = p;
        }

        /// <summary>The parameters as the settings line stores them.</summary>
        public IEnumerable<string> ParamTexts()
        {
            foreach (object p in Params)
                yield return Convert.ToString(p, CultureInfo.CurrentCulture);
        }

        protected int P(int i) => Convert.ToInt32(Params[i]);

        /// <summary>The signal's lines by series name, and its marks: bar position and true for a buy.</summary>
        public abstract Dictionary<string, double[]> Calculate(Bars b, List<KeyValuePair<int, bool>> marks);

        /// <summary>Marks where a rises above b (buy) or falls below it (sell).</summary>
        protected static void Crossings(double[] a, double[] b, List<KeyValuePair<int, bool>> marks)
        {
            for (int i = 1; i < a.Length; i++)
            {
                if (double.IsNaN(a[i - 1]) || double.IsNaN(b[i - 1]) || double.IsNaN(a[i]) || double.IsNaN(b[i]))
                    continue;
                if (a[i - 1] <= b[i - 1] && a[i] > b[i])
                    marks.Add(new KeyValuePair<int, bool>(i, true));
                else if (a[i - 1] >= b[i - 1] && a[i] < b[i])
                    marks.Add(new KeyValuePair<int, bool>(i, false));
            }
        }
    }

    /// <summary>RSI over period bars; buy when it climbs back above the oversold level, sell when it drops below the overbought one.</summary>
    internal class RsiSignal : Signal
    {
        public RsiSignal() : base(14, 70, 30) { }

        public override bool OwnPanel => true;
        public override double[] Levels => new double[] { P(1), P(2) };

        public override Dictionary<string, double[]> Calculate(Bars b, List<KeyValuePair<int, bool>> marks)
        {
            double[] rsi = Studies.Rsi(b.Close, P(0));
            double overbought = P(1), oversold = P(2);
            for (int i = 1; i < rsi.Length; i++)
            {
                if (double.IsNaN(rsi[i - 1]))
                    continue;
                if (rsi[i - 1] <= oversold && rsi[i] > oversold)
                    marks.Add(new KeyValuePair<int, bool>(i, true));
                else if (rsi[i - 1] >= overbought && rsi[i] < overbought)
                    marks.Add(new KeyValuePair<int, bool>(i, false));
            }
            return new Dictionary<string, double[]> { { "RSI", rsi } };
        }
    }

    /// <summary>Stochastic %K (periods, slowing) and %D; buy when %K crosses above %D, sell when below.</summary>
    internal class StochasticSignal : Signal
    {
        public StochasticSignal() : base(14, 3, 3) { }

        public override bool OwnPanel => true;
        public override double[] Levels => new double[] { 80, 20 };

        public override Dictionary<string, double[]> Calculate(Bars b, List<KeyValuePair<int, bool>> marks)
        {
            Studies.Stochastic(b, P(0), P(1), P(2), out double[] k, out double[] d);
            Crossings(k, d, marks);
            return new Dictionary<string, double[]> { { "Stochastic %K", k }, { "Stochastic %D", d } };
        }
    }

    /// <summary>Super trend (ATR period, multiplier) on the prices; buy and sell where its trend turns.</summary>
    internal class SuperTrendSignal : Signal
    {
        public SuperTrendSignal() : base(10, 3f) { }

        public override bool OwnPanel => false;

        public override Dictionary<string, double[]> Calculate(Bars b, List<KeyValuePair<int, bool>> marks)
        {
            double[] line = Studies.SuperTrend(b, P(0), Convert.ToDouble(Params[1]), out int[] trend);
            for (int i = 1; i < trend.Length; i++)
            {
                if (trend[i - 1] != 0 && trend[i] != trend[i - 1])
                    marks.Add(new KeyValuePair<int, bool>(i, trend[i] > 0));
            }
            return new Dictionary<string, double[]> { { "SuperTrend", line } };
        }
    }

    /// <summary>A fast and a slow EMA of the closes on the prices; buy where the fast crosses above, sell below.</summary>
    internal class EmaSignal : Signal
    {
        public EmaSignal() : base(9, 21) { }

        public override bool OwnPanel => false;

        public override Dictionary<string, double[]> Calculate(Bars b, List<KeyValuePair<int, bool>> marks)
        {
            double[] fast = Studies.Ema(b.Close, P(0)), slow = Studies.Ema(b.Close, P(1));
            Crossings(fast, slow, marks);
            return new Dictionary<string, double[]> { { "EMA " + P(0), fast }, { "EMA " + P(1), slow } };
        }
    }
}
