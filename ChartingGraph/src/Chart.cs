using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using AppLogs;
using Charting.ChartData;
using Core;
using Core.Table;

namespace Charting.Graph
{
    /// <summary>
    /// The advanced chart of one symbol or index (FrmMainChart hosts it): menus and tool strips
    /// around the chart control, the interval and signal settings the user saved, and the engine
    /// (_chart) that loads the bars and draws the series, indicators and signals.
    /// </summary>
    public partial class Chart : UserControl
    {
        private readonly ChartEngine _chart;

        /// <summary>The interval shown in the caption: minutes for intraday, "D", "W" or "M".</summary>
        private string _selInterval = "5";
        private string _name = "";
        private string _scripType = "CM";
        private string _defaultTemplate = "";
        private string _objectName = "";
        private bool _isDefaultTemplateLoaded;
        private bool _chartLoading;
        private ChartingType _oldtype = ChartingType.Intra;
        private readonly List<FibonacciRetacementData> _fibonaccilines = new List<FibonacciRetacementData>();
        private readonly List<FibonacciRetacementData> _fibonacciexpansionlines = new List<FibonacciRetacementData>();
        private List<IndItem> _indicatorList = new List<IndItem>();
        private readonly Dictionary<string, int> _allSymList = new Dictionary<string, int>();
        /// <summary>Series widths to apply again when an indicator of that name is added.</summary>
        private readonly Dictionary<string, int> _seriesWidth = new Dictionary<string, int>();
        private int _idxNo;
        private int _cstyle = (int)ChartingStyle.Candle;
        private ChartingStyle _selStyle = ChartingStyle.Candle;

        public int Token;
        public bool IsSector;

        /// <summary>The saved series-weight preference; the engine groups history bars by it.</summary>
        internal bool IsAggreagteFromStart
        {
            get => _chart.AggregateFromStart;
            set => _chart.AggregateFromStart = value;
        }

        /// <summary>Draws the resistance and support levels of the symbol (an index's trend view opens the chart with them).</summary>
        public bool IsDefaultRsLevel
        {
            get => _chart.ShowRsLevels;
            set => _chart.ShowRsLevels = value;
        }

        public Chart()
        {
            _chartLoading = true;
            InitializeComponent();
            _chart = new ChartEngine(axChart);
            InitText();
            InitChart();
            LoadChartPreferences();
            LoadFibonacciRetracement();
            LoadSettings();
            LoadIndicators();
            try
            {
                AutoFillSymbols();
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "Chart symbols");
            }
            EventManager.Add("ThemeChanged", ThemeChanged);
            _chartLoading = false;
        }

        /// <summary>Shows a symbol (token) or an index (isSector, by its name in desc) on the chart.</summary>
        public void SetMarketSymbol(bool isSector, string scripType, string desc, int token)
        {
            IsSector = isSector;
            _scripType = scripType;
            if (isSector)
                DoInitIntraIndex(token, desc, desc);
            else
                DoInitIntra(token, desc, desc);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (!RecreatingHandle)
            {
                SaveSettings();
                EventManager.Remove("ThemeChanged", ThemeChanged);
                _chart.Close();
            }
            base.OnHandleDestroyed(e);
        }

        private void ThemeChanged(object obj)
        {
            if (!Themes.Color1.IsEmpty)
                _chart.Control.ChartBackColor = Themes.Color1;
            _chart.Control.ChartForeColor = TableDefaults.ItemsColor;
            _chart.Control.HorizontalSeparatorColor = LoginManager.ThemeId == 1 ? Color.Black : Color.FromArgb(64, 64, 64);
            if (_name != "")
                _chart.Control.set_SeriesColor(_name + ".close", ColorTranslator.ToOle(TableDefaults.ItemsColor));
            _chart.UpdateChart();
        }

        private void SetPriceStyleLableName(int style)
        {
            lblPriceStyle.Text = Strings.Strings.Get(style == 1 ? "POINTFIG" : style == 2 ? "RENKO" : "STANDARD");
        }

        /// <summary>0 standard bars, 1 point and figure, 2 renko.</summary>
        private void SetPriceStyle(int style)
        {
            _chart.PriceStyle = style;
            SetPriceStyleLableName(style);
            _chart.ChangeStyle(_selStyle);
        }

        /// <summary>Puts the symbol and the interval in the caption of the window holding the chart.</summary>
        private void SetText(string interval)
        {
            Form f = FindForm();
            if (f != null)
                f.Text = Strings.Strings.Get("CHART") + " - " + _name + " (" + interval + ")";
        }

        /// <summary>Ends the user's drawing once the control has it, and selects it for the extend commands.</summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (_chart.Control.DrawingPending)
                return;
            timer1.Enabled = false;
            _chart.IsUserDrawing = false;
            _objectName = _chart.Control.SelectedKey;
        }

        /// <summary>Downloads the daily history of the chart's symbol or index; the chart reloads when it is stored.</summary>
        private void OnDownloadHistory_Click(object sender, EventArgs e)
        {
            if (IsSector)
                global::Controls.DwdHistbySymbol.ProcessSymbol(Symbols.SIMap.IndexMarketID(_name), _name);
            else if (Token > 0)
                global::Controls.DwdHistbySymbol.ProcessSymbol(Symbols.Symbols.MarketID(Token), Token);
        }

        private void OnChartClick(object sender, EventArgs e)
        {
            if (!_chart.IsUserDrawing)
                _objectName = _chart.Control.SelectedKey;
        }

        #region Settings line

        /// <summary>
        /// The saved "ChartSettings" line, fields separated by '|': 0 chart style, 1 price style,
        /// then the view flags 2 horizontal grid, 3 vertical grid, 4 titles, 5 title borders,
        /// 6 panel separators, then each signal's parameters and on flag (RSI 7-10, stochastic
        /// 11-14, super trend 15-17, EMA 18-20). A shorter line is not used.
        /// </summary>
        private void LoadSettings()
        {
            string line = Store.Get("ChartSettings");
            if (string.IsNullOrEmpty(line))
                return;
            string[] se = line.Split('|');
            if (se.Length < 21)
                return;
            if (int.TryParse(se[0], out int style) && Enum.IsDefined(typeof(ChartingStyle), style))
            {
                _cstyle = style;
                _selStyle = (ChartingStyle)style;
            }
            if (int.TryParse(se[1], out int priceStyle) && priceStyle >= 0 && priceStyle <= 2)
            {
                _chart.PriceStyle = priceStyle;
                SetPriceStyleLableName(priceStyle);
            }
            _chart.Control.YGrid = se[2] == "1";
            _chart.Control.XGrid = se[3] == "1";
            _chart.Control.DisplayTitles = se[4] == "1";
            _chart.Control.DisplayTitleBorder = se[5] == "1";
            _chart.Control.HorizontalSeparators = se[6] == "1";
            GetRsiSettings(se);
            GetStochasticSettings(se);
            GetSuperTrendEmaSettings(se);
            GetEmaSettings(se);
        }

        private void SaveSettings()
        {
            var se = new List<string>
            {
                _cstyle.ToString(CultureInfo.InvariantCulture),
                _chart.PriceStyle.ToString(CultureInfo.InvariantCulture),
                _chart.Control.YGrid ? "1" : "0",
                _chart.Control.XGrid ? "1" : "0",
                _chart.Control.DisplayTitles ? "1" : "0",
                _chart.Control.DisplayTitleBorder ? "1" : "0",
                _chart.Control.HorizontalSeparators ? "1" : "0",
            };
            foreach (string key in new[] { "RSI", "STOCHASTIC", "SUPTREND", "EMA" })
            {
                Signal s = _chart.SignalDict[key];
                se.AddRange(s.ParamTexts());
                se.Add(s.IsDefaultSel ? "1" : "0");
            }
            Store.Insert("ChartSettings", string.Join("|", se));
        }

        #endregion
    }
}
