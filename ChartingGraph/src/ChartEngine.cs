using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using AxSTOCKCHARTXLib;
using Charting.ChartData;
using Core;
using STOCKCHARTXLib;
using TQData;

namespace Charting.Graph
{
    /// <summary>
    /// What Chart drives: the symbols on the chart (the first is the base symbol, the others are
    /// compared below it), their bars (intraday from the day's trades, or stored daily history
    /// grouped into bars of TimeFactorEod days), the indicators and signals calculated from the
    /// base symbol's bars, and the chart control that draws them all.
    /// </summary>
    internal class ChartEngine
    {
        private sealed class Sym
        {
            public bool IsSector;
            public int Token;
            public string Name;
            public string ScripType;
            public bool Registered;
            public Bars Bars = new Bars();
        }

        private readonly List<Sym> _symbols = new List<Sym>();
        /// <summary>The indicators added: series name and Indicator number.</summary>
        private readonly List<KeyValuePair<string, int>> _indicators = new List<KeyValuePair<string, int>>();
        private readonly List<int> _extraPanels = new List<int>();
        private ChartingStyle _style = ChartingStyle.Candle;
        private List<IndItem> _indItems;
        private int _colorIndex;

        /// <summary>Colours given in turn to the lines of indicators and signals.</summary>
        private static readonly Color[] LineColors =
        {
            Color.FromArgb(0, 112, 192), Color.FromArgb(237, 125, 49), Color.FromArgb(160, 32, 240),
            Color.FromArgb(0, 150, 136), Color.FromArgb(191, 144, 0), Color.FromArgb(220, 20, 60),
        };

        public AxStockChartX Control { get; }

        public Dictionary<string, Signal> SignalDict { get; } = new Dictionary<string, Signal>
        {
            { "RSI", new RsiSignal() },
            { "STOCHASTIC", new StochasticSignal() },
            { "SUPTREND", new SuperTrendSignal() },
            { "EMA", new EmaSignal() },
        };

        /// <summary>Trading days of intraday bars shown.</summary>
        public int IntraHistoryDays { get; set; } = 2;
        /// <summary>Intraday bar length in seconds.</summary>
        public int TimeFactor { get; set; } = 300;
        /// <summary>Years of daily history shown; 0 shows all that is stored.</summary>
        public int HistoryPeriod { get; set; }
        /// <summary>History bar length in days.</summary>
        public int TimeFactorEod { get; set; } = 1;
        public ChartingType ChartType { get; set; } = ChartingType.Intra;
        /// <summary>Set with ChartType by the preferences when a history interval is chosen.</summary>
        public bool IsHistory { get; set; }
        public bool DataLoading { get; private set; }
        /// <summary>Set while an indicator is being applied; live updates wait for it.</summary>
        public bool IsIndApplyClick { get; set; }
        /// <summary>Set while the user draws on the chart; live updates wait for it.</summary>
        public bool IsUserDrawing { get; set; }
        /// <summary>History bars are grouped from the first stored day on, otherwise back from the last.</summary>
        public bool AggregateFromStart { get; set; }
        /// <summary>0 standard bars, 1 point and figure columns, 2 renko bricks.</summary>
        public int PriceStyle { get; set; }
        /// <summary>Draws the base symbol's resistance and support levels.</summary>
        public bool ShowRsLevels { get; set; }

        public int CompareCount => _symbols.Count;

        public ChartEngine(AxStockChartX control)
        {
            Control = control;
            Control.EnumIndicator += (s, e) => _indItems?.Add(new IndItem { IndIndex = e.indicatorID, IndName = e.indicatorName });
            Control.HideDialog += (s, e) => IsIndApplyClick = false;
            Control.Resize += (s, e) => LayoutPanels();
            EventManager.Add("TickQuery", OnTickQuery);
            EventManager.Add("HistoryUpdated", OnHistoryUpdated);
        }

        /// <summary>Stops the updates and gives back the trades subscriptions the chart made.</summary>
        public void Close()
        {
            EventManager.Remove("TickQuery", OnTickQuery);
            EventManager.Remove("HistoryUpdated", OnHistoryUpdated);
            foreach (Sym s in _symbols)
                Release(s);
            _symbols.Clear();
        }

        public List<IndItem> GetIndicatorsList()
        {
            _indItems = new List<IndItem>();
            Control.EnumIndicators();
            return _indItems;
        }

        #region Symbols

        /// <summary>Puts a symbol (or an index, isSector) on the chart: the first one is the base symbol.</summary>
        public void SetSymbolCompare(bool isSector, int token, string name, string scripType, ChartingStyle style)
        {
            if (_symbols.Count == 0)
                _style = style;
            if (_symbols.Any(s => s.IsSector == isSector && (isSector ? s.Name == name : s.Token == token)))
                return;
            var sym = new Sym { IsSector = isSector, Token = token, Name = name, ScripType = scripType };
            _symbols.Add(sym);
            Load(sym);
            Rebuild();
        }

        /// <summary>Takes a symbol off the chart and gives back its trades subscription.</summary>
        public void RemoveSymbolCompare(int token)
        {
            Sym sym = _symbols.Find(s => !s.IsSector && s.Token == token);
            if (sym == null)
                return;
            Release(sym);
            _symbols.Remove(sym);
            Rebuild();
        }

        /// <summary>
        /// Takes a symbol or index off the chart by name. The trades subscription of an index is
        /// given back by the caller (DoInitIntraIndex removes it itself).
        /// </summary>
        public void RemoveSymbolCompare(string name)
        {
            Sym sym = _symbols.Find(s => s.Name == name);
            if (sym == null)
                return;
            if (!sym.IsSector)
                Release(sym);
            _symbols.Remove(sym);
            Rebuild();
        }

        /// <summary>Loads every symbol's bars again for the current interval and redraws.</summary>
        public void Reload()
        {
            foreach (Sym s in _symbols)
                Load(s);
            Rebuild();
        }

        private static string Key(Sym s) => s.IsSector ? s.Name : s.Token.ToString();

        private void Release(Sym s)
        {
            if (!s.Registered)
                return;
            if (s.IsSector)
                Trades.RemoveToken(s.Name);
            else
                Trades.RemoveToken(s.Token);
            s.Registered = false;
        }

        private void Load(Sym s)
        {
            DataLoading = true;
            try
            {
                List<SymbolData> bars;
                if (ChartType == ChartingType.Intra)
                {
                    if (!s.Registered)
                    {
                        // the day's trades are fetched once, then polled for what is new
                        Trades.InitTokenForChart(s.IsSector ? (object)s.Name : s.Token);
                        Trades.AddTqToken(Key(s));
                        s.Registered = true;
                    }
                    bars = Charting.ChartData.Data.Intra(Key(s), s.IsSector ? 100 : Symbols.Symbols.SegmentMultiplier(s.Token), TimeFactor, IntraHistoryDays);
                }
                else
                {
                    int market = s.IsSector ? Symbols.SIMap.IndexMarketID(s.Name) : Symbols.Symbols.MarketID(s.Token);
                    string file = s.IsSector || s.Token <= 0 ? s.Name : Symbols.Symbols.Ticker(s.Token);
                    bars = Charting.ChartData.Data.History(s.ScripType, market, file, s.IsSector ? 0 : s.Token);
                    if (HistoryPeriod > 0 && bars.Count > 0)
                    {
                        DateTime from = Charting.ChartData.Data.BarDate(bars[bars.Count - 1]).AddYears(-HistoryPeriod);
                        bars = bars.Where(b => Charting.ChartData.Data.BarDate(b) > from).ToList();
                    }
                    bars = Charting.ChartData.Data.Group(bars, TimeFactorEod, AggregateFromStart);
                }
                s.Bars = ToBars(bars ?? new List<SymbolData>());
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex, "Chart data " + s.Name);
            }
            finally
            {
                DataLoading = false;
            }
        }

        private Bars ToBars(List<SymbolData> list)
        {
            int n = list.Count;
            var b = new Bars { JDate = new double[n], Open = new double[n], High = new double[n], Low = new double[n], Close = new double[n], Vol = new double[n] };
            for (int i = 0; i < n; i++)
            {
                DateTime d = Charting.ChartData.Data.BarDate(list[i]);
                b.JDate[i] = Control.ToJulianDate(d.Year, d.Month, d.Day, d.Hour, d.Minute, d.Second);
                b.Open[i] = list[i].Open;
                b.High[i] = list[i].High;
                b.Low[i] = list[i].Low;
                b.Close[i] = list[i].Close;
                b.Vol[i] = list[i].Vol;
            }
            return b;
        }

        private void OnTickQuery(object tk)
        {
            if (ChartType != ChartingType.Intra || DataLoading || IsUserDrawing || IsIndApplyClick || !Control.IsHandleCreated)
                return;
            if (Control.InvokeRequired)
            {
                Control.BeginInvoke(new Action<object>(OnTickQuery), tk);
                return;
            }
            Sym sym = _symbols.Find(s => Key(s) == tk?.ToString() && s.Registered);
            if (sym == null)
                return;
            Load(sym);
            // the new bars are added to the series already there, so the user's drawings stay
            Fill();
            Control.Update();
        }

        private void OnHistoryUpdated(object obj)
        {
            if (ChartType != ChartingType.History || !Control.IsHandleCreated)
                return;
            if (Control.InvokeRequired)
            {
                Control.BeginInvoke(new Action<object>(OnHistoryUpdated), obj);
                return;
            }
            Reload();
        }

        #endregion

        #region Drawing

        public void ChangeStyle(ChartingStyle style)
        {
            _style = style;
            Rebuild();
        }

        public void UpdateChart()
        {
            Control.Update();
        }

        /// <summary>Adds one of the chart's indicators, calculated from the base symbol's bars; a repeat gets a count after its name.</summary>
        public void AddIndicator(string name, int index)
        {
            if (_symbols.Count == 0)
                return;
            int count = _indicators.Count(i => i.Value == index);
            string series = count > 0 ? name + " " + (count + 1) : name;
            _indicators.Add(new KeyValuePair<string, int>(series, index));
            AddIndicatorSeries(series, index, false);
            Fill();
            LayoutPanels();
            Control.Update();
        }

        private static bool Overlay(int kind)
        {
            return kind != (int)Indicator.Volume && kind != (int)Indicator.MACD && kind != (int)Indicator.Aroon && kind != (int)Indicator.DirectionalMovementSystem;
        }

        private void AddIndicatorSeries(string series, int kind, bool useDefaultParams)
        {
            int panel = Overlay(kind) ? 0 : NewPanel();
            Control.AddIndicatorSeries((Indicator)kind, series, panel, useDefaultParams);
            Dictionary<string, double[]> values = Studies.Indicator(kind, Shown());
            if (values == null)
                return;
            foreach (string suffix in values.Keys)
            {
                if (suffix != "")
                    Control.AddSeries(series + suffix, SeriesType.Line, panel);
                Colour(series + suffix);
            }
            if (kind == (int)Indicator.Volume)
                Control.SetSeriesUpDownColors(series, (uint)ColorTranslator.ToOle(Control.UpColor), (uint)ColorTranslator.ToOle(Control.DownColor));
        }

        private void Colour(string series)
        {
            Control.set_SeriesColor(series, ColorTranslator.ToOle(LineColors[_colorIndex++ % LineColors.Length]));
        }

        private int NewPanel()
        {
            int p = Control.AddChartPanel();
            _extraPanels.Add(p);
            return p;
        }

        /// <summary>The base symbol's bars in the chosen price style.</summary>
        private Bars Shown()
        {
            if (_symbols.Count == 0)
                return new Bars();
            Bars b = _symbols[0].Bars;
            if (PriceStyle == 0 || b.Count == 0)
                return b;
            double[] atr = Studies.Atr(b, 14);
            double box = double.IsNaN(atr[b.Count - 1]) ? b.Close[b.Count - 1] * 0.01 : atr[b.Count - 1];
            if (box <= 0)
                return b;
            return PriceStyle == 1 ? Studies.PointFigure(b, box, 3) : Studies.Renko(b, box);
        }

        /// <summary>Builds every series, panel and level again, then fills them.</summary>
        private void Rebuild()
        {
            Control.RemoveAllSeries();
            _extraPanels.Clear();
            _colorIndex = 0;
            if (_symbols.Count == 0)
            {
                Control.Update();
                return;
            }
            Sym sym = _symbols[0];
            string n = sym.Name;
            int main = Control.AddChartPanel();
            Control.Symbol = n;
            Control.RealTimeXLabels = ChartType == ChartingType.Intra;
            var type = (SeriesType)_style;
            Control.AddSeries(n + ".close", type, main);
            if (_style != ChartingStyle.Line)
            {
                Control.AddSeries(n + ".open", type, main);
                Control.AddSeries(n + ".high", type, main);
                Control.AddSeries(n + ".low", type, main);
            }
            Control.set_SeriesColor(n + ".close", ColorTranslator.ToOle(Core.Table.TableDefaults.ItemsColor));
            if (!sym.IsSector)
            {
                int vol = NewPanel();
                Control.AddSeries(n + ".volume", SeriesType.Volume, vol);
                Control.SetSeriesUpDownColors(n + ".volume", (uint)ColorTranslator.ToOle(Control.UpColor), (uint)ColorTranslator.ToOle(Control.DownColor));
            }
            foreach (Sym other in _symbols.Skip(1))
                Control.AddSeries(other.Name + ".close", SeriesType.Line, NewPanel());
            foreach (KeyValuePair<string, int> ind in _indicators)
                AddIndicatorSeries(ind.Key, ind.Value, true);
            foreach (KeyValuePair<string, Signal> sig in SignalDict.Where(s => s.Value.IsSelect))
            {
                int panel = sig.Value.OwnPanel ? NewPanel() : main;
                foreach (string series in sig.Value.Calculate(Shown(), new List<KeyValuePair<int, bool>>()).Keys)
                {
                    Control.AddSeries(series, SeriesType.Line, panel);
                    Colour(series);
                }
                foreach (double level in sig.Value.Levels)
                    Control.DrawHorizontalLine(panel, level, sig.Key + level.ToString(CultureInfo.InvariantCulture), level.ToString(CultureInfo.InvariantCulture));
            }
            if (ShowRsLevels)
                DrawRsLevels(sym, main);
            Fill();
            LayoutPanels();
            Control.Update();
        }

        /// <summary>
        /// The resistance and support levels of the day (of the week or month for weekly and
        /// monthly bars) from the end-of-day data.
        /// </summary>
        private void DrawRsLevels(Sym sym, int panel)
        {
            char period = ChartType == ChartingType.History && TimeFactorEod >= 30 ? 'M' : ChartType == ChartingType.History && TimeFactorEod >= 7 ? 'W' : 'D';
            int market = sym.IsSector ? Symbols.SIMap.IndexMarketID(sym.Name) : Symbols.Symbols.MarketID(sym.Token);
            string key = sym.IsSector ? sym.Name : Symbols.Symbols.Ticker(sym.Token) + Symbols.Symbols.Series(sym.Token);
            foreach (string field in new[] { "RL3", "RL2", "RL1", "PP", "SL1", "SL2", "SL3" })
            {
                float v = ExData.EODDatas.GetRSValues(market, key, field, period, sym.Token);
                if (v > 0)
                    Control.DrawHorizontalLine(panel, v, "RS" + field, field);
            }
        }

        /// <summary>Writes the values of every series at their bars' dates (new dates become new records).</summary>
        private void Fill()
        {
            if (_symbols.Count == 0)
                return;
            Sym sym = _symbols[0];
            Bars b = Shown();
            string n = sym.Name;
            Put(n + ".close", b, b.Close);
            if (_style != ChartingStyle.Line)
            {
                Put(n + ".open", b, b.Open);
                Put(n + ".high", b, b.High);
                Put(n + ".low", b, b.Low);
            }
            if (!sym.IsSector)
                Put(n + ".volume", b, b.Vol);
            foreach (Sym other in _symbols.Skip(1))
                Put(other.Name + ".close", other.Bars, other.Bars.Close);
            foreach (KeyValuePair<string, int> ind in _indicators)
            {
                Dictionary<string, double[]> values = Studies.Indicator(ind.Value, b);
                if (values == null)
                    continue;
                foreach (KeyValuePair<string, double[]> v in values)
                    Put(ind.Key + v.Key, b, v.Value);
            }
            foreach (KeyValuePair<string, Signal> sig in SignalDict.Where(s => s.Value.IsSelect))
            {
                var marks = new List<KeyValuePair<int, bool>>();
                foreach (KeyValuePair<string, double[]> v in sig.Value.Calculate(b, marks))
                    Put(v.Key, b, v.Value);
                Control.SetSignalMarks(sig.Key, 0,
                    marks.Select(m => b.JDate[m.Key]).ToArray(),
                    marks.Select(m => m.Value ? b.Low[m.Key] : b.High[m.Key]).ToArray(),
                    marks.Select(m => m.Value).ToArray());
            }
            if (Control.RecordCount > 0 && sym.Bars.Count > 0)
                Control.ShowLastTick(n + ".close", b.Close[b.Count - 1]);
        }

        private void Put(string series, Bars b, double[] values)
        {
            for (int i = 0; i < b.Count; i++)
            {
                if (!double.IsNaN(values[i]))
                    Control.AppendValue(series, b.JDate[i], values[i]);
            }
        }

        /// <summary>The price panel keeps at least 40 % of the height; the panels below share the rest.</summary>
        private void LayoutPanels()
        {
            int k = _extraPanels.Count;
            if (k == 0)
                return;
            int h = Control.Height;
            int mainEnd = (int)(h * Math.Max(0.4, 1 - 0.2 * k));
            for (int i = 0; i < k; i++)
                Control.set_PanelY1(_extraPanels[i], mainEnd + i * (h - mainEnd) / k);
            Control.Invalidate();
        }

        #endregion
    }
}
