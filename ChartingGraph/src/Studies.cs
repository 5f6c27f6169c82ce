using System;
using System.Collections.Generic;

namespace Charting.Graph
{
    /// <summary>The bars a chart shows, oldest first, as parallel arrays.</summary>
    internal class Bars
    {
        public double[] JDate = new double[0];
        public double[] Open = new double[0];
        public double[] High = new double[0];
        public double[] Low = new double[0];
        public double[] Close = new double[0];
        public double[] Vol = new double[0];

        public int Count => Close.Length;
    }

    /// <summary>
    /// The calculations behind the chart's indicators and signals. Every result has one value a
    /// bar; bars before a study has enough data are NaN.
    /// </summary>
    internal static class Studies
    {
        private static double[] NaNs(int n)
        {
            var r = new double[n];
            for (int i = 0; i < n; i++)
                r[i] = double.NaN;
            return r;
        }

        /// <summary>Simple average of the last n values (NaN values before the first number are skipped).</summary>
        public static double[] Sma(double[] x, int n)
        {
            var r = NaNs(x.Length);
            int start = Array.FindIndex(x, v => !double.IsNaN(v));
            if (start < 0 || n <= 0)
                return r;
            double sum = 0;
            for (int i = start; i < x.Length; i++)
            {
                sum += x[i];
                if (i - start >= n)
                    sum -= x[i - n];
                if (i - start >= n - 1)
                    r[i] = sum / n;
            }
            return r;
        }

        /// <summary>Exponential average with k = 2 / (n + 1), started from the simple average of the first n values.</summary>
        public static double[] Ema(double[] x, int n)
        {
            var r = Sma(x, n);
            int first = Array.FindIndex(r, v => !double.IsNaN(v));
            if (first < 0)
                return r;
            double k = 2.0 / (n + 1);
            for (int i = first + 1; i < x.Length; i++)
                r[i] = r[i - 1] + k * (x[i] - r[i - 1]);
            return r;
        }

        /// <summary>Wilder's smoothing: the first value is the average of n, then (prev * (n - 1) + x) / n.</summary>
        private static double[] Wilder(double[] x, int n, int start)
        {
            var r = NaNs(x.Length);
            if (n <= 0 || start + n > x.Length)
                return r;
            double sum = 0;
            for (int i = start; i < start + n; i++)
                sum += x[i];
            r[start + n - 1] = sum / n;
            for (int i = start + n; i < x.Length; i++)
                r[i] = (r[i - 1] * (n - 1) + x[i]) / n;
            return r;
        }

        /// <summary>Wilder's relative strength index of the closes over n bars (100 when nothing fell).</summary>
        public static double[] Rsi(double[] close, int n)
        {
            int len = close.Length;
            var gain = new double[len];
            var loss = new double[len];
            for (int i = 1; i < len; i++)
            {
                double d = close[i] - close[i - 1];
                gain[i] = Math.Max(d, 0);
                loss[i] = Math.Max(-d, 0);
            }
            double[] g = Wilder(gain, n, 1), l = Wilder(loss, n, 1);
            var r = NaNs(len);
            for (int i = 0; i < len; i++)
            {
                if (double.IsNaN(g[i]))
                    continue;
                r[i] = l[i] == 0 ? 100 : 100 - 100 / (1 + g[i] / l[i]);
            }
            return r;
        }

        /// <summary>
        /// Stochastic oscillator: %K = 100 (close - lowest low) / (highest high - lowest low) over
        /// kPeriods (0 for a flat range), averaged over slowing bars; %D is the average of %K over
        /// dPeriods.
        /// </summary>
        public static void Stochastic(Bars b, int kPeriods, int slowing, int dPeriods, out double[] k, out double[] d)
        {
            var fast = NaNs(b.Count);
            double[] hh = Highest(b.High, kPeriods), ll = Lowest(b.Low, kPeriods);
            for (int i = 0; i < b.Count; i++)
            {
                if (!double.IsNaN(hh[i]))
                    fast[i] = hh[i] != ll[i] ? 100 * (b.Close[i] - ll[i]) / (hh[i] - ll[i]) : 0;
            }
            k = slowing > 1 ? Sma(fast, slowing) : fast;
            d = Sma(k, Math.Max(1, dPeriods));
        }

        /// <summary>Wilder's average true range over n bars.</summary>
        public static double[] Atr(Bars b, int n)
        {
            var tr = new double[b.Count];
            for (int i = 0; i < b.Count; i++)
            {
                tr[i] = b.High[i] - b.Low[i];
                if (i > 0)
                    tr[i] = Math.Max(tr[i], Math.Max(Math.Abs(b.High[i] - b.Close[i - 1]), Math.Abs(b.Low[i] - b.Close[i - 1])));
            }
            return Wilder(tr, n, 0);
        }

        /// <summary>
        /// Super trend: bands at the bar's mid price ± multiplier × ATR(n). The line follows the
        /// lower band while the trend is up (trend +1) and the upper band while it is down (-1);
        /// a close through the line turns the trend.
        /// </summary>
        public static double[] SuperTrend(Bars b, int n, double multiplier, out int[] trend)
        {
            double[] atr = Atr(b, n);
            var line = NaNs(b.Count);
            trend = new int[b.Count];
            double up = double.NaN, down = double.NaN;
            int dir = 1;
            for (int i = 0; i < b.Count; i++)
            {
                if (double.IsNaN(atr[i]))
                    continue;
                double mid = (b.High[i] + b.Low[i]) / 2;
                double basicUp = mid - multiplier * atr[i], basicDown = mid + multiplier * atr[i];
                // the previous close is read only from the second bar with a range on
                bool first = double.IsNaN(up);
                up = first || b.Close[i - 1] < up ? basicUp : Math.Max(basicUp, up);
                down = first || b.Close[i - 1] > down ? basicDown : Math.Min(basicDown, down);
                if (!first)
                {
                    if (dir < 0 && b.Close[i] > line[i - 1])
                        dir = 1;
                    else if (dir > 0 && b.Close[i] < line[i - 1])
                        dir = -1;
                }
                line[i] = dir > 0 ? up : down;
                trend[i] = dir;
            }
            return line;
        }

        public static double[] Highest(double[] x, int n)
        {
            var r = NaNs(x.Length);
            for (int i = n - 1; i < x.Length && n > 0; i++)
            {
                double m = double.MinValue;
                for (int j = i - n + 1; j <= i; j++)
                    m = Math.Max(m, x[j]);
                r[i] = m;
            }
            return r;
        }

        public static double[] Lowest(double[] x, int n)
        {
            var r = NaNs(x.Length);
            for (int i = n - 1; i < x.Length && n > 0; i++)
            {
                double m = double.MaxValue;
                for (int j = i - n + 1; j <= i; j++)
                    m = Math.Min(m, x[j]);
                r[i] = m;
            }
            return r;
        }

        private static double[] Map(int n, Func<int, double> f)
        {
            var r = new double[n];
            for (int i = 0; i < n; i++)
                r[i] = f(i);
            return r;
        }

        /// <summary>
        /// The series of one of the chart's indicators (by its Indicator number) with the usual
        /// parameters, keyed by the suffix added to the indicator's series name ("" for the first
        /// series). Null for a number the chart does not offer.
        /// </summary>
        public static Dictionary<string, double[]> Indicator(int kind, Bars b)
        {
            int n = b.Count;
            var r = new Dictionary<string, double[]>();
            switch (kind)
            {
                case 0: // Volume
                    r[""] = (double[])b.Vol.Clone();
                    break;
                case 1: // MACD 12, 26, signal 9
                    {
                        double[] f = Ema(b.Close, 12), s = Ema(b.Close, 26);
                        var macd = Map(n, i => f[i] - s[i]);
                        r[""] = macd;
                        r[" Signal"] = Ema(macd, 9);
                        break;
                    }
                case 2: // Bollinger bands 20, 2 standard deviations
                    {
                        var mid = Sma(b.Close, 20);
                        var sd = Map(n, i =>
                        {
                            if (double.IsNaN(mid[i]))
                                return double.NaN;
                            double s2 = 0;
                            for (int j = i - 19; j <= i; j++)
                                s2 += (b.Close[j] - mid[i]) * (b.Close[j] - mid[i]);
                            return Math.Sqrt(s2 / 20);
                        });
                        r[" Top"] = Map(n, i => mid[i] + 2 * sd[i]);
                        r[""] = mid;
                        r[" Bottom"] = Map(n, i => mid[i] - 2 * sd[i]);
                        break;
                    }
                case 3: // Aroon 25: bars since the highest high / lowest low
                    {
                        const int p = 25;
                        r[""] = Map(n, i => i < p ? double.NaN : 100.0 * (p - (i - ArgExtreme(b.High, i - p, i, true))) / p);
                        r[" Down"] = Map(n, i => i < p ? double.NaN : 100.0 * (p - (i - ArgExtreme(b.Low, i - p, i, false))) / p);
                        break;
                    }
                case 4: // Directional movement 14: ADX, DI+, DI-
                    {
                        const int p = 14;
                        var plus = new double[n];
                        var minus = new double[n];
                        for (int i = 1; i < n; i++)
                        {
                            double upMove = b.High[i] - b.High[i - 1], downMove = b.Low[i - 1] - b.Low[i];
                            plus[i] = upMove > downMove && upMove > 0 ? upMove : 0;
                            minus[i] = downMove > upMove && downMove > 0 ? downMove : 0;
                        }
                        double[] atr = Atr(b, p), sp = Wilder(plus, p, 0), sm = Wilder(minus, p, 0);
                        var diP = Map(n, i => atr[i] > 0 ? 100 * sp[i] / atr[i] : double.NaN);
                        var diM = Map(n, i => atr[i] > 0 ? 100 * sm[i] / atr[i] : double.NaN);
                        var dx = Map(n, i => diP[i] + diM[i] > 0 ? 100 * Math.Abs(diP[i] - diM[i]) / (diP[i] + diM[i]) : double.NaN);
                        int first = Array.FindIndex(dx, v => !double.IsNaN(v));
                        r[" DI+"] = diP;
                        r[""] = first < 0 ? dx : Wilder(Map(n, i => double.IsNaN(dx[i]) ? 0 : dx[i]), p, first);
                        r[" DI-"] = diM;
                        break;
                    }
                case 5: // Fractal chaos bands: the last high (low) that stands above (below) two bars each side
                    {
                        var hi = NaNs(n);
                        var lo = NaNs(n);
                        for (int i = 1; i < n; i++)
                        {
                            hi[i] = hi[i - 1];
                            lo[i] = lo[i - 1];
                            int c = i - 2;
                            if (c >= 2)
                            {
                                if (b.High[c] > b.High[c - 1] && b.High[c] > b.High[c - 2] && b.High[c] > b.High[c + 1] && b.High[c] > b.High[c + 2])
                                    hi[i] = b.High[c];
                                if (b.Low[c] < b.Low[c - 1] && b.Low[c] < b.Low[c - 2] && b.Low[c] < b.Low[c + 1] && b.Low[c] < b.Low[c + 2])
                                    lo[i] = b.Low[c];
                            }
                        }
                        r[" High"] = hi;
                        r[""] = lo;
                        break;
                    }
                case 6: // High/low bands over 14 bars and their middle
                    {
                        double[] hh = Highest(b.High, 14), ll = Lowest(b.Low, 14);
                        r[" Top"] = hh;
                        r[""] = Map(n, i => (hh[i] + ll[i]) / 2);
                        r[" Bottom"] = ll;
                        break;
                    }
                case 7: // Moving average envelope: 20-bar average ± 5 %
                    {
                        var ma = Sma(b.Close, 20);
                        r[" Top"] = Map(n, i => ma[i] * 1.05);
                        r[""] = Map(n, i => ma[i] * 0.95);
                        break;
                    }
                case 8: // Ichimoku 9, 26, 52
                    {
                        double[] h9 = Highest(b.High, 9), l9 = Lowest(b.Low, 9), h26 = Highest(b.High, 26), l26 = Lowest(b.Low, 26);
                        double[] h52 = Highest(b.High, 52), l52 = Lowest(b.Low, 52);
                        var tenkan = Map(n, i => (h9[i] + l9[i]) / 2);
                        var kijun = Map(n, i => (h26[i] + l26[i]) / 2);
                        r[""] = tenkan;
                        r[" Kijun"] = kijun;
                        r[" LeadingSpan_A"] = Map(n, i => i < 26 ? double.NaN : (tenkan[i - 26] + kijun[i - 26]) / 2);
                        r[" LeadingSpan_B"] = Map(n, i => i < 26 ? double.NaN : (h52[i - 26] + l52[i - 26]) / 2);
                        r[" ChinkouSpan"] = Map(n, i => i + 26 < n ? b.Close[i + 26] : double.NaN);
                        break;
                    }
                case 9: // Super trend 10, 3: the line while rising, "Low" while falling
                    {
                        var line = SuperTrend(b, 10, 3, out int[] trend);
                        r[""] = Map(n, i => trend[i] > 0 ? line[i] : double.NaN);
                        r["Low"] = Map(n, i => trend[i] < 0 ? line[i] : double.NaN);
                        break;
                    }
                case 10: // Keltner channel: 20-bar EMA ± 2 ATR(10)
                    {
                        double[] mid = Ema(b.Close, 20), atr = Atr(b, 10);
                        r[""] = Map(n, i => mid[i] + 2 * atr[i]);
                        r[" Bottom"] = Map(n, i => mid[i] - 2 * atr[i]);
                        break;
                    }
                default:
                    return null;
            }
            return r;
        }

        /// <summary>
        /// Renko bricks of the closes: a brick of box size is added each time the close moves a
        /// box beyond the last brick's top (or bottom); turning round takes a move of two boxes.
        /// Bricks made by the same bar follow it one second apart.
        /// </summary>
        public static Bars Renko(Bars b, double box)
        {
            var r = new List<double[]>();
            double top = b.Close[0], bottom = b.Close[0];
            for (int i = 1; i < b.Count; i++)
            {
                int made = 0;
                while (b.Close[i] >= top + box || b.Close[i] <= bottom - box)
                {
                    bool up = b.Close[i] >= top + box;
                    double open = up ? top : bottom, close = up ? top + box : bottom - box;
                    r.Add(new[] { b.JDate[i] + made++ / 86400.0, open, Math.Max(open, close), Math.Min(open, close), close, made == 1 ? b.Vol[i] : 0 });
                    top = Math.Max(open, close);
                    bottom = Math.Min(open, close);
                }
            }
            return ToBars(r);
        }

        /// <summary>
        /// Point and figure columns of the closes: a rising column grows by whole boxes while the
        /// close makes new highs, and a fall of reversal boxes from its top starts a falling column
        /// one box below (and the other way round). Each column is a bar dated at its last move.
        /// </summary>
        public static Bars PointFigure(Bars b, double box, int reversal)
        {
            var r = new List<double[]>();
            double top = b.Close[0], bottom = b.Close[0], vol = b.Vol[0];
            int dir = 0, last = 0;
            for (int i = 1; i < b.Count; i++)
            {
                double c = b.Close[i];
                vol += b.Vol[i];
                if (dir >= 0 && c >= top + box)
                {
                    top += Math.Floor((c - top) / box) * box;
                    dir = 1;
                    last = i;
                }
                else if (dir <= 0 && c <= bottom - box)
                {
                    bottom -= Math.Floor((bottom - c) / box) * box;
                    dir = -1;
                    last = i;
                }
                else if (dir > 0 && c <= top - reversal * box)
                {
                    r.Add(new[] { b.JDate[last], bottom, top, bottom, top, vol - b.Vol[i] });
                    vol = b.Vol[i];
                    top -= box;
                    bottom = top - (Math.Floor((top + box - c) / box) - 1) * box;
                    dir = -1;
                    last = i;
                }
                else if (dir < 0 && c >= bottom + reversal * box)
                {
                    r.Add(new[] { b.JDate[last], top, top, bottom, bottom, vol - b.Vol[i] });
                    vol = b.Vol[i];
                    bottom += box;
                    top = bottom + (Math.Floor((c - bottom + box) / box) - 1) * box;
                    dir = 1;
                    last = i;
                }
            }
            if (dir != 0)
                r.Add(dir > 0 ? new[] { b.JDate[last], bottom, top, bottom, top, vol } : new[] { b.JDate[last], top, top, bottom, bottom, vol });
            return ToBars(r);
        }

        /// <summary>Bars from rows of date, open, high, low, close, volume.</summary>
        private static Bars ToBars(List<double[]> rows)
        {
            return new Bars
            {
                JDate = rows.ConvertAll(x => x[0]).ToArray(),
                Open = rows.ConvertAll(x => x[1]).ToArray(),
                High = rows.ConvertAll(x => x[2]).ToArray(),
                Low = rows.ConvertAll(x => x[3]).ToArray(),
                Close = rows.ConvertAll(x => x[4]).ToArray(),
                Vol = rows.ConvertAll(x => x[5]).ToArray(),
            };
        }

        /// <summary>Position of the highest (or lowest) value in from..to, the latest one on a tie.</summary>
        private static int ArgExtreme(double[] x, int from, int to, bool highest)
        {
            int best = from;
            for (int j = from; j <= to; j++)
            {
                if (highest ? x[j] >= x[best] : x[j] <= x[best])
                    best = j;
            }
            return best;
        }
    }
}
