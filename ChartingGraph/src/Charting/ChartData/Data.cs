using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Core;
using TQData;

namespace Charting.ChartData
{
    /// <summary>
    /// Bars for the charts, from what the program keeps on this machine: the daily history that
    /// the history download stores (Data\Charts\&lt;market&gt;\DHistory\&lt;CM|F1…&gt;\&lt;ticker&gt;.dat,
    /// lines "yyyyMMdd,open,high,low,close,volume") and the day's trades that TQData.Trades holds
    /// for a token or an index name.
    /// </summary>
    public class Data
    {
        /// <summary>Days covered by the mini chart's history period codes 0 to 8 (1W, 2W, 1M, 3M, 6M, 1Y, 2Y, 3Y, 5Y).</summary>
        private static readonly int[] PeriodDays = { 7, 14, 30, 91, 182, 365, 730, 1095, 1826 };

        /// <summary>Days in one bar of the history intervals: daily, weekly, monthly, quarterly.</summary>
        private static readonly int[] IntervalDays = { 1, 7, 30, 91 };

        /// <summary>
        /// History bars of one symbol or index for a mini chart: the stored daily bars of the last
        /// period (counted back from the newest stored day), grouped into the interval's bars.
        /// Null when nothing is stored.
        /// </summary>
        public List<SymbolData> Get(string scripType, int market, string name, int period, int interval, bool isSector, int token)
        {
            var daily = History(scripType, market, name, isSector ? 0 : token);
            if (daily.Count == 0)
                return null;
            DateTime from = BarDate(daily[daily.Count - 1]).AddDays(-PeriodDays[Math.Max(0, Math.Min(period, PeriodDays.Length - 1))]);
            daily = daily.Where(b => BarDate(b) > from).ToList();
            return Group(daily, IntervalDays[Math.Max(0, Math.Min(interval, IntervalDays.Length - 1))], true);
        }

        /// <summary>
        /// Today's bars of a symbol from the bar at rcount on (the last bar already drawn may still
        /// be forming); all of them when dwldAll is set.
        /// </summary>
        public List<SymbolData> GetSMiniChart(int token, int rcount, int interval, bool dwldAll)
        {
            return From(Intra(token.ToString(), Symbols.Symbols.SegmentMultiplier(token), IntervalSeconds(interval), 1), dwldAll ? 0 : rcount);
        }

        /// <summary>Every bar of the day for a symbol, after its trades were fetched again.</summary>
        public List<SymbolData> GetAllSMiniChart(int token, int rcount, int interval)
        {
            return From(Intra(token.ToString(), Symbols.Symbols.SegmentMultiplier(token), IntervalSeconds(interval), 1), 0);
        }

        /// <summary>Today's bars of an index (prices in hundredths) from the bar at rcount on.</summary>
        public List<SymbolData> GetIMiniChart(string indexName, int rcount, int interval)
        {
            return From(Intra(indexName, 100, IntervalSeconds(interval), 1), rcount);
        }

        /// <summary>The mini chart's interval position as seconds (its ChartPlotIntervalIntraDay value in minutes).</summary>
        private static int IntervalSeconds(int interval)
        {
            var values = Enum.GetValues(typeof(ChartPlotIntervalIntraDay));
            int minutes = (int)values.GetValue(Math.Max(1, Math.Min(interval, values.Length - 1)));
            return minutes * 60;
        }

        private static List<SymbolData> From(List<SymbolData> bars, int rcount)
        {
            if (bars == null)
                return null;
            int skip = Math.Max(0, rcount - 1);
            return skip >= bars.Count ? null : bars.Skip(skip).ToList();
        }

        /// <summary>
        /// The stored daily bars, oldest first, read as the history server sends them; lines with
        /// fewer than six fields are left out. Futures and options are kept in the folder of their
        /// contract month.
        /// </summary>
        internal static List<SymbolData> History(string scripType, int market, string name, int token)
        {
            var bars = new List<SymbolData>();
            string folder = scripType == "OP" && token > 0 ? "F" + Math.Min(12, Math.Max(1, Symbols.Symbols.FOMonth(token))) : scripType;
            string path = LoginManager.AllUsersPath + "\\Data\\Charts\\" + market + "\\DHistory\\" + folder + "\\" + name + ".dat";
            if (!File.Exists(path))
                return bars;
            string text = File.ReadAllText(path);
            var byDate = new SortedDictionary<string, SymbolData>(StringComparer.Ordinal);
            foreach (string line in text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] f = line.Split(',');
                if (f.Length < 6 || f[0].Trim().Length != 8)
                    continue;
                if (!Num(f[1], out double o) || !Num(f[2], out double h) || !Num(f[3], out double l) || !Num(f[4], out double c))
                    continue;
                Num(f[5], out double v);
                byDate[f[0].Trim()] = new SymbolData { Date = f[0].Trim(), Open = o, High = h, Low = l, Close = c, Vol = v };
            }
            bars.AddRange(byDate.Values);
            return bars;
        }

        /// <summary>
        /// Daily bars grouped into bars of the given number of calendar days, counted from the
        /// first day (fromStart) or back from the last day, so that the last bar ends on it.
        /// </summary>
        internal static List<SymbolData> Group(List<SymbolData> daily, int days, bool fromStart)
        {
            if (days <= 1 || daily.Count == 0)
                return daily;
            DateTime first = BarDate(daily[0]), last = BarDate(daily[daily.Count - 1]);
            var bars = new List<SymbolData>();
            int current = int.MinValue;
            foreach (SymbolData d in daily)
            {
                DateTime date = BarDate(d);
                int group = fromStart ? (date - first).Days / days : -((last - date).Days / days);
                if (group != current || bars.Count == 0)
                {
                    bars.Add(new SymbolData { Date = d.Date, Open = d.Open, High = d.High, Low = d.Low, Close = d.Close, Vol = d.Vol });
                    current = group;
                    continue;
                }
                SymbolData b = bars[bars.Count - 1];
                b.Date = d.Date;
                b.High = Math.Max(b.High, d.High);
                b.Low = Math.Min(b.Low, d.Low);
                b.Close = d.Close;
                b.Vol += d.Vol;
            }
            return bars;
        }

        /// <summary>
        /// Bars of the given length from the trades TQData.Trades holds for the token or index
        /// name (prices divided by mult), of the last days trading days present. A trade time
        /// below one day is seconds of the last trading day, otherwise seconds since 1980.
        /// Null when there are no trades.
        /// </summary>
        internal static List<SymbolData> Intra(string tok, double mult, int seconds, int days)
        {
            List<TickData> ticks = Trades.GetTickData(tok, 0);
            if (ticks == null || seconds <= 0)
                return null;
            if (mult <= 0)
                mult = 100;
            if (!DateTime.TryParseExact(LoginManager.LTDatePart, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime tradeDay))
                tradeDay = DateTime.Today;
            var bars = new List<SymbolData>();
            var barDays = new List<DateTime>();
            DateTime current = DateTime.MinValue;
            foreach (TickData t in ticks)
            {
                DateTime time = t.time < 86400 ? tradeDay.AddSeconds(t.time) : DTConverter.ToDateTime(t.time);
                DateTime start = time.Date.AddSeconds((int)time.TimeOfDay.TotalSeconds / seconds * seconds);
                double price = t.tprice / mult;
                if (start != current || bars.Count == 0)
                {
                    bars.Add(new SymbolData { Date = start.ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture), Open = price, High = price, Low = price, Close = price, Vol = t.qty });
                    barDays.Add(start.Date);
                    current = start;
                    continue;
                }
                SymbolData b = bars[bars.Count - 1];
                b.High = Math.Max(b.High, price);
                b.Low = Math.Min(b.Low, price);
                b.Close = price;
                b.Vol += t.qty;
            }
            var keep = new HashSet<DateTime>(barDays.Distinct().OrderByDescending(d => d).Take(Math.Max(1, days)));
            return bars.Where((b, i) => keep.Contains(barDays[i])).ToList();
        }

        internal static DateTime BarDate(SymbolData bar)
        {
            string d = bar.Date;
            DateTime date = DateTime.ParseExact(d.Substring(0, 8), "yyyyMMdd", CultureInfo.InvariantCulture);
            return d.Length >= 17 ? date.Add(TimeSpan.ParseExact(d.Substring(9, 8), "hh\\:mm\\:ss", CultureInfo.InvariantCulture)) : date;
        }

        private static bool Num(string s, out double value)
        {
            return double.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }
    }
}
