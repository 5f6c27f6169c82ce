/*
 * Shows a small stock or index chart inside a framed window, built on the StockChartX ActiveX
 * control and refreshed from live updates or from history. A toolbar picks the symbol, period,
 * interval and series style, and each change ends in InitChart, which rebuilds the series and
 * fills them through SetChartData for the intraday view or GetHistoryData for longer periods.
 * Symbols arrive as an int token or as a string index name, through drag and drop, the picker
 * dialog or EventManager events keyed by workspace or symbol view. Live updates are skipped while
 * an indicator dialog is open or a full intraday download is under way. Every event subscription
 * made here is removed when the window handle is destroyed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Charting.ChartData;
using Charting.Graph;
using Charting.Images;
using Controls;
using Core;
using Core.Res;
using ExData;
using Strings;
using Symbols;
using TQData;
using SDlg;
using STOCKCHARTXLib;

namespace Prog
{
   public class FrmCTXChart : WndFrame
   {

      /// <summary>
      /// Set only by the symbol-view constructor, before Init, which reads it to choose the symbol
      /// events to subscribe to.
      /// </summary>
      private readonly bool ISSYMBOLVIEW;
      private bool _isSectorChart = false;
      /// <summary>
      /// When true the symbol picker button is left out, so every later item in _items moves down
      /// one slot.
      /// </summary>
      private readonly bool _disableItems;

      private AxSTOCKCHARTXLib.AxStockChartX LChart = null;

      private readonly string _workspace = "";
      private string _indexName = "";
      private int _period = -1;
      private string _sname = "";
      /// <summary>
      /// Builds the right-click menu that Init keeps in _ctxMenuStrip.
      /// </summary>
      private readonly LChartCMenu _chartCMenu = new LChartCMenu();
      /// <summary>
      /// Serialises SetChartData, which can run from several event paths.
      /// </summary>
      private readonly object _locker = new object();
      private Charting.ChartData.Data _chartData;
      /// <summary>
      /// Order is fixed by MkToolBar; the backfill button sits at index 2, or at index 1 when
      /// _disableItems drops the picker.
      /// </summary>
      private List<ToolStripItem> _items; //Items to control checking
      /// <summary>
      /// Interval code for the data source; its meaning depends on _period, since intraday and
      /// historical codes overlap.
      /// </summary>
      private int _plotinter = 0;
      private SeriesType _stype = SeriesType.Candle;
      private CToolButton _tb;
      private ToolStripDropDownButton _tc;
      private ToolStripDropDownButton _tcp;
      private ToolStripButton _togglestyle;
      /// <summary>
      /// Set while a full intraday download is pending; live updates are ignored until SetChartData
      /// clears it.
      /// </summary>
      private bool _dwldAlldata = false;

      /// <summary>
      /// Token of the charted symbol; only meaningful while _isSectorChart is false.
      /// </summary>
      public int Token = 0;
      /// <summary>
      /// _oldToken and _oldIdxname hold the last loaded symbol, so SymbolChgLoad can ignore
      /// repeats.
      /// </summary>
      private int _oldToken = 0;
      private string _oldIdxname = "";
      /// <summary>
      /// Panel index returned by AddChartPanel in InitChart; price series, non-volume indicators
      /// and the previous-close line all go there.
      /// </summary>
      private int _mainPanel;
      private ContextMenuStrip _ctxMenuStrip;
      private List<IndItem> _indicators;
      /// <summary>
      /// True from AddIndicator until the chart's dialog hides, and blocks live refreshes in
      /// between.
      /// </summary>
      private bool _isIndApplyClick;
      /// <summary>
      /// Key of the chart object that was selected at the last key press; DeleteSeries removes it.
      /// </summary>
      private string _objectName;

      #region Functions

      /// <summary>
      /// Default chart: intraday period, candle style, and no symbol until one is chosen.
      /// </summary>
      public FrmCTXChart()
      {
         _isSectorChart = false;
         _stype = SeriesType.Candle;
         Init();
         GetPeriod(0);
         _plotinter = 1;
         LoadChart();
      }

      /// <summary>
      /// Sector chart; per is a period dropdown index as GetPeriod reads it, and cs is cast
      /// straight to the control's series type.
      /// </summary>
      public FrmCTXChart(bool isSector, int per, int inter, ChartingStyle cs)
      {
         if (isSector)
         {
            _isSectorChart = true;
            _disableItems = true;
         }
         _stype = (SeriesType)cs;
         Init();
         _period = per;
         GetPeriod(per);
         _plotinter = inter;
         LoadChart();

         AllowDrop = true;
      }

      /// <summary>
      /// Opens on the given symbol token at the default intraday period.
      /// </summary>
      public FrmCTXChart(int token)
      {
         _stype = SeriesType.Candle;
         Init();
         GetPeriod(0);
         _plotinter = 1;
         LoadChart();
         SymbolChanged(token);
      }


      /// <summary>
      /// Init alone loads a chart, because MkToolBar calls GetPeriod(0), which goes on through
      /// AddCombo and SelectChart to LoadChart.
      /// </summary>
      public FrmCTXChart(string wSpace)
      {
         _isSectorChart = false;
         // Must be set before Init, which subscribes to the event named by the workspace.
         _workspace = wSpace;
         Init();
      }

      public FrmCTXChart(string wSpace, int per, int inter, ChartingStyle cs)
      {
         _workspace = wSpace;
         _stype = (SeriesType)cs;
         Init();
         GetPeriod(per);
         _plotinter = inter;
         LoadChart();
      }

      /// <summary>
      /// Loads the given token only when it is positive; otherwise the chart waits for a symbol
      /// event.
      /// </summary>
      public FrmCTXChart(string wSpace, int tok, int per, int inter, ChartingStyle cs)
      {
         _workspace = wSpace;
         _stype = (SeriesType)cs;
         Init();
         GetPeriod(per);
         _plotinter = inter;
         LoadChart();
         if (tok > 0)
            SymbolChgLoad(tok);
      }

      public FrmCTXChart(bool isSymView, int tok, int per, int inter, ChartingStyle cs)
      {
         // Both readonly flags must be set before Init, because the toolbar layout and the event
         // subscriptions depend on them.
         ISSYMBOLVIEW = isSymView;
         _disableItems = true;
         Token = tok;
         _stype = (SeriesType)cs;
         Init();
         GetPeriod(per);
         // Loads the token through SymbolChanged, which drops it if the token is passed as null or
         // the workspace is "MultiCharts".
         SymbolChanged(tok);
      }

      private void LChart_DragEnter(object sender, DragEventArgs e)
      {
         e.Effect = DragDropEffects.All;
      }

      /// <summary>
      /// The dropped data is not read; the symbol comes from the last token selected through
      /// LoginManager.
      /// </summary>
      private void LChart_DragDrop(object sender, DragEventArgs e)
      {
         int symToken = LoginManager.LastTokenSelected;
         SymbolChgLoad(symToken);
      }

      /// <summary>
      /// Undoes every subscription that Init or SymbolChgLoad may have made, releases the token
      /// feed and disposes the chart control.
      /// </summary>
      protected override void OnHandleDestroyed(EventArgs e)
      {
         EventManager.Remove("UpdateIndex", OnUpdateIChart);
         EventManager.Remove("UpdateSTS", UpdateSTS);
         EventManager.Remove("SymbolViewChanged", SymbolViewChanged);
         EventManager.Remove("DetWspaceSymbolViewChanged", SymbolViewChanged);
         EventManager.Remove("ThemeChanged", ThemeChanged);
         EventManager.Remove(_workspace, SymbolChanged);
         Trades.RemoveToken(Token);
         LChart.Dispose();
         base.OnHandleDestroyed(e);
      }

      private void SymbolViewChanged(object obj)
      {
         SymbolChanged(obj);
      }

      /// <summary>
      /// The license is assigned before the base handle logic runs; the key comes from the
      /// CHARTLICENSE resource when one is present.
      /// </summary>
      protected override void OnHandleCreated(EventArgs e)
      {
         string str = Core.Res.Strings.Get("CHARTLICENSE");
         LChart.License = string.IsNullOrEmpty(str) ? "YOUR-CHART-LICENSE-KEY" : str;
         LChart.IgnoreSeriesLengthErrors = true;
         base.OnHandleCreated(e);
      }

      /// <summary>
      /// Order matters: InitializeComponent creates LChart, which every later line uses, and
      /// MkToolBar already triggers a first chart load through GetPeriod.
      /// </summary>
      private void Init()
      {
         InitializeComponent();
         LChart.EnumIndicator += lchart_EnumIndicator;
         _ctxMenuStrip = _chartCMenu.MkMenu(this);
         LChart.PaintEvent += LChart_PaintEvent;
         LChart.PreviewKeyDown += new PreviewKeyDownEventHandler(FrmCTXChart_PreviewKeyDown);

         AllowDrop = true;

         LChart.ClickEvent += LControl_ClickEvent;
         LChart.PreviewKeyDown += Control_PreviewKeyDown;
         LChart.ShowDialog += cchart_ShowDialog;
         LChart.DialogCancel += cchart_DialogCancel;
         LChart.HideDialog += cchart_HideDialog;
         DragEnter += LChart_DragEnter;
         DragDrop += LChart_DragDrop;
         _chartData = new Charting.ChartData.Data();
         InitDate();

         CaptionText = Strings.Strings.Get("CHART");
         AddToolBarItems(MkToolBar());

         // Sector charts listen only for index updates; the others listen for symbol changes, the
         // STS stream and theme changes.
         if (_isSectorChart)
         {
            EventManager.Add("UpdateIndex", OnUpdateIChart);
         }
         else
         {
            if (ISSYMBOLVIEW)
            {
               EventManager.Add("SymbolViewChanged", SymbolViewChanged);
               EventManager.Add("DetWspaceSymbolViewChanged", SymbolViewChanged);
            }
            else
            {
               EventManager.Add(_workspace, SymbolChanged);
            }
            EventManager.Add("UpdateSTS", UpdateSTS);
            EventManager.Add("ThemeChanged", ThemeChanged);
         }
         InitChartDefault();
         AppLogs.Logs.WriteFeatureCount("MINICHARTS");
      }

      /// <summary>
      /// Closing the chart's dialog ends the indicator-apply state set by AddIndicator, so live
      /// refreshes resume.
      /// </summary>
      private void cchart_HideDialog(object sender, EventArgs e)
      {
        _isIndApplyClick = false;
        LChart.EnumSeries();
      }

      private void cchart_DialogCancel(object sender, EventArgs e)
      {
      }

      private void cchart_ShowDialog(object sender, EventArgs e)
      {
      }

      /// <summary>
      /// The selected key is captured on every key press, so DeleteSeries acts on whatever object
      /// is selected at that moment.
      /// </summary>
      private void Control_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
      {
         _objectName = LChart.SelectedKey;

         // Only a plain Delete key with no modifiers removes a series.
         if (e.KeyCode == Keys.Delete
             && !e.Control && !e.Shift && !e.Alt)
            DeleteSeries();
      }

      /// <summary>
      /// Deletes the selected series together with its companion series. Multi-line indicators such
      /// as bands are removed as a group, so no orphan line is left behind.
      /// </summary>
      private void DeleteSeries()
      {
         // For the price series, whose keys look like "ticker.close", the part before the first
         // dot is the symbol, so those keys are caught by the next check.
         string name = _objectName.Split('.')[0].ToString();
         if (string.IsNullOrEmpty(name)
             || string.IsNullOrWhiteSpace(name))
            return;

         if (name.ToLower() == _sname.ToLower())
         {
            ConfirmBox.Show("Base symbol cannot be removed...", ConfirmBox.Buttons.OK,
                ConfirmBox.Icons.Warn);
            return;
         }
         if (_objectName.StartsWith("Bollinger Bands"))
         {
            LChart.RemoveSeries("Bollinger Bands Top");
            LChart.RemoveSeries("Bollinger Bands");
            LChart.RemoveSeries("Bollinger Bands Bottom");
         }
         else if (_objectName.StartsWith("Aroon"))
         {
            LChart.RemoveSeries("Aroon");
            LChart.RemoveSeries("Aroon Down");
         }
         else if (_objectName.StartsWith("Directional Movement System"))
         {
            LChart.RemoveSeries("Directional Movement System DI+");
            LChart.RemoveSeries("Directional Movement System");
            LChart.RemoveSeries("Directional Movement System DI-");
         }
         else if (_objectName.StartsWith("Fractal Chaos Bands"))
         {
            LChart.RemoveSeries("Fractal Chaos Bands High");
            LChart.RemoveSeries("Fractal Chaos Bands");
         }
         else if (_objectName.StartsWith("High/Low Bands"))
         {
            LChart.RemoveSeries("High/Low Bands");
            LChart.RemoveSeries("High/Low Bands Top");
            LChart.RemoveSeries("High/Low Bands Bottom");
         }
         else if (_objectName.StartsWith("Moving Average Envelope"))
         {
            LChart.RemoveSeries("Moving Average Envelope Top");
            LChart.RemoveSeries("Moving Average Envelope");
         }
         else if (_objectName.StartsWith("Ichimoku"))
         {
            LChart.RemoveSeries("Ichimoku Kijun");
            LChart.RemoveSeries("Ichimoku LeadingSpan_A");
            LChart.RemoveSeries("Ichimoku LeadingSpan_B");
            LChart.RemoveSeries("Ichimoku ChinkouSpan");
            LChart.RemoveSeries("Ichimoku");
         }
         else if (_objectName.StartsWith("Super Trend"))
         {
            LChart.RemoveSeries("Super Trend");
            LChart.RemoveSeries("Super TrendLow");
         }
         else if (_objectName.StartsWith("MACD"))
         {
            // A selected key ending in " Signal" (7 characters) is cut back to the base MACD name,
            // so both lines go whichever one was selected.
            string macd = _objectName.EndsWith(" Signal") ? _objectName.Substring(0, _objectName.Length - 7) : _objectName;
            LChart.RemoveSeries(macd + " Signal");
            LChart.RemoveSeries(macd);
         }
         else if (_objectName.StartsWith("Keltner Channel"))
         {
            LChart.RemoveSeries("Keltner Channel Bottom");
            LChart.RemoveSeries("Keltner Channel");
         }
         // The selected key itself is always removed after any group removal, then the chart is
         // redrawn.
         LChart.RemoveSeries(_objectName);
         LChart.Update();
      }

      private void LControl_ClickEvent(object sender, EventArgs e)
      {
         if (MouseButtons == MouseButtons.Right)
            _ctxMenuStrip.Show(MousePosition);
      }

      /// <summary>
      /// Runs once for each indicator the control enumerates, and appends to the list that
      /// GetIndicatorsList has just created.
      /// </summary>
      private void lchart_EnumIndicator(object sender, AxSTOCKCHARTXLib._DStockChartXEvents_EnumIndicatorEvent e)
      {
         IndItem ind = new IndItem
         {
            IndIndex = e.indicatorID,
            IndName = e.indicatorName
         };
         _indicators.Add(ind);
      }


      private void FrmCTXChart_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
      {
         if ((ModifierKeys == Keys.Control) && (e.KeyCode == Keys.P))
         {
            LoadAdvanceChart();
         }
      }

      /// <summary>
      /// Handler for the workspace and symbol-view events; null payloads are ignored, as is
      /// everything in the "MultiCharts" workspace.
      /// </summary>
      private void SymbolChanged(object obj)
      {
         if ((obj == null) || (_workspace == "MultiCharts"))
            return;
         SymbolChgLoad(obj);
      }

      /// <summary>
      /// A string payload is taken as an index name, and any other payload is cast to an int token.
      /// A symbol equal to the one already loaded is ignored. A token that repeats a sector chart's
      /// old token still reloads, because the chart switches back from index to symbol.
      /// </summary>
      private void SymbolChgLoad(object obj)
      {
         if (obj is string str)
         {
            _indexName = str;
            if (_oldIdxname == _indexName)
               return;
            _oldIdxname = _indexName;
            CaptionText = "Chart - " + _indexName;
            _isSectorChart = true;
         }
         else
         {
            Token = (int)obj;
            if (_oldToken == Token && !_isSectorChart)
               return;
            _isSectorChart = false;
            _oldIdxname = "";
            // Releases the previous token's feed before subscribing the new one, so only one token
            // is tracked per window.
            Trades.RemoveToken(_oldToken);
            _oldToken = Token;
            Trades.InitToken(Token);
            Trades.AddTqToken(Token.ToString());
            // An index's values arrive as index updates, not as trades of its token.
            EventManager.Remove("UpdateIndex", OnUpdateIChart);
            if (ExData.IndexTokenList.IsIndexAvailable(Token))
               EventManager.Add("UpdateIndex", OnUpdateIChart);
            // Segment 3 symbols are shown with 4 decimal places, all others with 2.
            LChart.ScalePrecision = Symbols.Symbols.Segment(Token) == 3 ? 4 : 2;
            CaptionText = "Chart - " + Symbols.Symbols.MarketName(Token) + "." + (Symbols.Symbols.Series(Token) == "XX" ? Symbols.Symbols.Name(Token) : Symbols.Symbols.Ticker(Token));
         }
         // Enables the backfill button again, which DownloadAllData had disabled.
         _items[_disableItems ? 1 : 2].Enabled = true;
         InitChart();
      }

      /// <summary>
      /// Refreshes only the intraday chart of the matching token, and not while an indicator is
      /// being applied or a full download is running.
      /// </summary>
      private void UpdateSTS(object obj)
      {
         if ((obj == null) || (_period > -1)) return;
         if (this.Token != (int)obj) return;

         if (_period > -1) return;

         if ((_isIndApplyClick) || (_dwldAlldata)) return;

         SetChartData();
      }

      /// <summary>
      /// Same guards as UpdateSTS, but without a token check; the refresh runs on the control's
      /// thread through Invoke.
      /// </summary>
      private void OnUpdateIChart(object obj)
      {
         if (_period > -1) return;

         if ((_isIndApplyClick) || (_dwldAlldata)) return;

         Invoke(new System.Windows.Forms.MethodInvoker(SetChartData));
      }

      private void SelectSymbol(object sender, EventArgs e)
      {
         SymbolsSelectionDialog sdlg = SymbolsSelectionDialog.Instance(true);
         if (sdlg.ShowDialog() == DialogResult.OK)
         {
            SymbolChgLoad(sdlg.Token);
         }
      }

      /// <summary>
      /// Starts a fresh list, and the EnumIndicator handler fills it as the control enumerates its
      /// indicators.
      /// </summary>
      internal List<IndItem> GetIndicatorsList()
      {
         _indicators = new List<IndItem>();
         LChart.EnumIndicators();
         return _indicators;
      }

      private void AdvancedChart(object sender, EventArgs e)
      {
         LoadAdvanceChart();
      }

      /// <summary>
      /// Hands the current index name or token to the main chart through the "MAINCHART" event.
      /// </summary>
      private void LoadAdvanceChart()
      {
         EventManager.Invoke("MAINCHART", _isSectorChart ? new ChartSelection(_indexName) : new ChartSelection(Token));
      }

      /// <summary>
      /// Requests the token's whole intraday history. The backfill button is disabled until the
      /// next symbol change, the series are cleared, and for the intraday view SetChartData runs at
      /// once on the full data set.
      /// </summary>
      private void DownloadAllData(object sender, EventArgs e)
      {
         _dwldAlldata = true;
         _items[_disableItems ? 1 : 2].Enabled = false;
         LChart.ClearAllSeries();
         Trades.InitTokenForChart(Token);
         Trades.AddTqToken(Token.ToString());
         if (_period < 0)
         {
            SetChartData();
         }
      }

      /// <summary>
      /// Reapplies the theme defaults, then recolours the close series and the previous-close line
      /// with the current item colour.
      /// </summary>
      private void ThemeChanged(object obj)
      {
         Color priceColor = LoginManager.ThemeId == 2 ? Color.FromArgb(132, 132, 255) : Color.FromArgb(0, 0, 255);
         InitChartDefault();
         LChart.set_SeriesColor(_sname + ".close",
             ColorTranslator.ToOle(Core.Table.TableDefaults.ItemsColor));
         LChart.set_ObjectColor(ObjectType.HorizontalLine, "pcl", (uint)ColorTranslator.ToOle(Core.Table.TableDefaults.ItemsColor));
      }


      /// <summary>
      /// Applies the fixed look of the chart: blue for up, red for down, an X grid only, and a
      /// separator colour that depends on the theme id.
      /// </summary>
      private void InitChartDefault()
      {
         LChart.DisplayTitles = false;
         LChart.DisplayTitleBorder = false;
         LChart.DisplayInfoText = true;

         LChart.ChartBackColor = Core.Table.Themes.Color1;
         LChart.ChartForeColor = Core.Table.TableDefaults.ItemsColor;

         LChart.CandleUpOutlineColor = Color.Blue;
         LChart.CandleDownOutlineColor = Color.Red;

         LChart.UpColor = Color.Blue;
         LChart.DownColor = Color.Red;

         LChart.XGrid = true;
         LChart.YGrid = false;

         LChart.RightDrawingSpacePixels = 10;

         LChart.HorizontalSeparators = true;

         LChart.UseLineSeriesUpDownColors = true;
         LChart.HorizontalSeparatorColor = LoginManager.ThemeId == 1 ? Color.Black : Color.FromArgb(64, 64, 64);
      }

      /// <summary>
      /// Acts only for the panel that holds the close series, and marks the close of the last
      /// visible record.
      /// </summary>
      private void LChart_PaintEvent(object sender, AxSTOCKCHARTXLib._DStockChartXEvents_PaintEvent e)
      {
         if (LChart.GetPanelBySeriesName(LChart.Symbol + ".close") != e.panel)
            return;
         double close = LChart.GetValue(LChart.Symbol + ".close", LChart.LastVisibleRecord);
         LChart.ShowLastTick(LChart.Symbol + ".close", close);
      }

      /// <summary>
      /// Rebuilds the chart from nothing for the current symbol, style and period. Open, high and
      /// low series are added only for non-line styles, and volume is kept hidden because
      /// indicators can use it. Errors are logged and swallowed.
      /// </summary>
      private void InitChart()
      {
         try
         {
            LChart.RemoveAllSeries();

            _mainPanel = LChart.AddChartPanel();

            _sname = _isSectorChart ? _indexName : Symbols.Symbols.Ticker(Token);

            LChart.Symbol = _sname;

            LChart.AddSeries(_sname + ".close", _stype, _mainPanel);
            LChart.set_SeriesColor(_sname + ".close",
            ColorTranslator.ToOle(Core.Table.TableDefaults.ItemsColor));
            if (_stype != SeriesType.Line)
            {
               LChart.AddSeries(_sname + ".open", _stype, _mainPanel);
               LChart.AddSeries(_sname + ".high", _stype, _mainPanel);
               LChart.AddSeries(_sname + ".low", _stype, _mainPanel);
            }
            LChart.AddSeries(_sname + ".volume", SeriesType.Volume, _mainPanel);
            LChart.set_SeriesVisible(_sname + ".volume", false);
            // _period below zero means the intraday view, which uses live data; any other value
            // loads history.
            if (_period < 0)
            {
               LChart.RealTimeXLabels = true;
               SetChartData();
            }
            else
            {
               LChart.RealTimeXLabels = false;
               GetHistoryData();
            }
            ShowPrevClose();
         }
         catch (Exception ex)
         {
            AppLogs.Logs.Write(ex, "InitChart Method");
         }
      }

      /// <summary>
      /// Indicators get a numbered name from the second one of a type onwards; for example, a
      /// second indicator named "Name" becomes "Name 2".
      /// </summary>
      internal void AddIndicator(string strIndicator, int indIndex)
      {
         if (string.IsNullOrEmpty(_sname))
         {
            ConfirmBox.Show("Please load the symbol to apply the indicators...", ConfirmBox.Buttons.OK,
                ConfirmBox.Icons.Warn);
            return;
         }
         // Stays set until the chart dialog hides, and pauses live refreshes meanwhile.
         _isIndApplyClick = true;
         int index = LChart.GetIndicatorCountByType((Indicator)indIndex) + 1;
         if (index > 1) strIndicator = strIndicator + " " + index.ToString();
         try
         {
            if (strIndicator == "Volume")
            {
               // Volume gets its own panel, whose top edge is placed at 68% of the chart height;
               // for a height of 400 that is pixel 272.
               int nSubPanel = LChart.AddChartPanel();
               LChart.AddIndicatorSeries((Indicator)indIndex, strIndicator, nSubPanel, false);
               LChart.set_SeriesWeight(strIndicator, 1);
               LChart.set_PanelY1(nSubPanel, (int)(LChart.Height * 0.68));
               LChart.SetSeriesUpDownColors(strIndicator, (uint)ColorTranslator.ToOle(Color.Blue), (uint)ColorTranslator.ToOle(Color.Red));
            }
            else
            {
               LChart.AddIndicatorSeries((Indicator)indIndex, strIndicator, _mainPanel, false);
            }
            LChart.Update();
         }
         catch
         {
         }
      }

      /// <summary>
      /// Changing style needs a full rebuild, because the set of series depends on the style.
      /// </summary>
      private void ChartType(ChartingStyle style)
      {
         _stype = (SeriesType)style;
         InitChart();
      }

      /// <summary>
      /// Refreshes with the same guards as OnUpdateIChart.
      /// </summary>
      protected void UpdateChart(object obj)
      {
         if (_period > -1) return;

         if ((_isIndApplyClick) || (_dwldAlldata)) return;

         SetChartData();
      }

      /// <summary>
      /// Fetches mini-chart points starting after the current record count, then appends or edits
      /// each one. A full download flag is consumed here, so the next call goes back to incremental
      /// data.
      /// </summary>
      private void SetChartData()
      {
         lock (_locker)
         {
            try
            {
               List<SymbolData> chartPrices;
               // Read once, before the loop; every point is compared against the date stored at
               // this record index.
               int rcount = LChart.RecordCount;
               if (_dwldAlldata)
               {
                  chartPrices = _isSectorChart
                       ? _chartData.GetIMiniChart(_indexName, rcount, _plotinter)
                       : _chartData.GetAllSMiniChart(Token, rcount, _plotinter);
                  _dwldAlldata = false;
               }
               else
               {
                  chartPrices = _isSectorChart
                          ? _chartData.GetIMiniChart(_indexName, rcount, _plotinter)
                          : _chartData.GetSMiniChart(Token, rcount, _plotinter, _dwldAlldata);
               }
               if (chartPrices == null)
                  return;

               foreach (SymbolData sp in chartPrices)
               {
                  double szaClose = sp.Close;
                  double vol = sp.Vol;
                  double jDate = GetJulianDate(sp.Date);
                  // A point later than that date becomes a new record, and any other point
                  // overwrites the values at its own date.
                  bool append = jDate > LChart.GetJDate(_sname + ".close", rcount);
                  if (append)
                  {
                     LChart.AppendValue(_sname + ".close", jDate, szaClose);
                     if (_stype != SeriesType.Line)
                     {
                        LChart.AppendValue(_sname + ".open", jDate, sp.Open);
                        LChart.AppendValue(_sname + ".high", jDate, sp.High);
                        LChart.AppendValue(_sname + ".low", jDate, sp.Low);
                     }
                  }
                  else
                  {
                     LChart.EditValue(_sname + ".close", jDate, szaClose);
                     if (_stype != SeriesType.Line)
                     {
                        LChart.EditValue(_sname + ".open", jDate, sp.Open);
                        LChart.EditValue(_sname + ".high", jDate, sp.High);
                        LChart.EditValue(_sname + ".low", jDate, sp.Low);
                     }
                  }

                  // Index charts have no volume, so only symbol charts write the volume series.
                  if (!_isSectorChart & append)
                  {
                     LChart.AppendValue(_sname + ".volume", jDate, vol);
                  }
                  else if (!_isSectorChart && !append)
                  {
                     LChart.EditValue(_sname + ".volume", jDate, vol);
                  }

               }

               LChart.Update();
            }
            catch (Exception ex)
            {
               AppLogs.Logs.Write(ex, "SetChartData Method");
            }
         }
      }

      /// <summary>
      /// Expects "yyyyMMdd", optionally followed by a space and a time as "HH?mm?ss", where each
      /// separator is any single character. Without a time part the time is midnight.
      /// </summary>
      private double GetJulianDate(string sdate)
      {
         int year = int.Parse(sdate.Substring(0, 4));
         int month = int.Parse(sdate.Substring(4, 2));
         int day = int.Parse(sdate.Substring(6, 2));
         int hour = 0, minute = 0, seconds = 0;
         string[] sarrayDt = sdate.Split(' ');
         if (sarrayDt.Length == 2)
         {
            hour = int.Parse(sarrayDt[1].Substring(0, 2));
            minute = int.Parse(sarrayDt[1].Substring(3, 2));
            seconds = int.Parse(sarrayDt[1].Substring(6, 2));
         }
         return LChart.ToJulianDate(year, month, day, hour, minute, seconds);
      }

      private void InitDate()
      {
         try
         {
            if (DateTime.Today.ToString("yyyyMMdd") == "")
            {
            }
         }
         catch (Exception ex)
         {
            AppLogs.Logs.Write(ex, "InitData Method");
         }
      }




      #endregion Functions

      #region Designer Generated Code

      /// <summary>
      /// Creates LChart from its stored OCX state and docks it to fill TableContainer, under the
      /// toolbar.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCTXChart));
         this.LChart = new AxSTOCKCHARTXLib.AxStockChartX();
         this.TableContainer.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.LChart)).BeginInit();
         this.SuspendLayout();
         // 
         // ToolBarContainer
         // 
         this.ToolBarContainer.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.ToolBarContainer.Margin = new System.Windows.Forms.Padding(0);
         this.ToolBarContainer.Size = new System.Drawing.Size(560, 25);
         // 
         // TableContainer
         // 
         this.TableContainer.Controls.Add(this.LChart);
         this.TableContainer.Location = new System.Drawing.Point(0, 25);
         this.TableContainer.Size = new System.Drawing.Size(560, 382);
         this.TableContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         // 
         // LChart
         // 
         this.LChart.Dock = System.Windows.Forms.DockStyle.Fill;
         this.LChart.Enabled = true;
         this.LChart.Location = new System.Drawing.Point(2, 2);
         this.LChart.Name = "LChart";
         this.LChart.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("LChart.OcxState")));
         this.LChart.Size = new System.Drawing.Size(556, 378);
         this.LChart.TabIndex = 0;
         // 
         // FrmCTXChart
         // 
         this.Name = "FrmCTXChart";
         this.Size = new System.Drawing.Size(560, 407);
         this.TableContainer.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.LChart)).EndInit();
         this.ResumeLayout(false);

      }

      #endregion Designer Generated Code

      /// <summary>
      /// Loads the period's bars from the chart data store for the index or symbol. The script type
      /// comes from a temporary FrmMainChart, and sector charts always use "CM" with the index's
      /// market id.
      /// </summary>
      private void GetHistoryData()
      {
         try
         {
            if (_period < 0)
               return;

            List<SymbolData> chartPrices;
            string nameOfSymbol = Symbols.Symbols.Ticker(Token);

            FrmMainChart fm = new FrmMainChart();
            fm.UpdateScripType(Token);
            string scriptType = fm.scripType;

            int market;
            if (_isSectorChart)
            {
               market = SIMap.IndexMarketID(_indexName);
               chartPrices = _chartData.Get("CM", market, _indexName, _period, _plotinter, _isSectorChart, Token);
            }
            else
            {
               market = Symbols.Symbols.MarketID(Token);
               chartPrices = _chartData.Get(scriptType, market, nameOfSymbol, _period,
                      _plotinter, false, Token);
            }

            if (chartPrices == null)
               return;

            foreach (SymbolData sp in chartPrices)
            {
               double szaClose = sp.Close;
               double vol = sp.Vol;
               double jDate = GetJulianDate(sp.Date);
               // Unlike SetChartData, the record count is read again for each point, so each newly
               // appended bar becomes the comparison point for the next one.
               int count = LChart.RecordCount;
               bool append = jDate > LChart.GetJDate(_sname + ".close", count);
               if (append)
               {
                  LChart.AppendValue(_sname + ".close", jDate, szaClose);
                  if (_stype != SeriesType.Line)
                  {
                     LChart.AppendValue(_sname + ".open", jDate, sp.Open);
                     LChart.AppendValue(_sname + ".high", jDate, sp.High);
                     LChart.AppendValue(_sname + ".low", jDate, sp.Low);
                  }
               }
               else
               {
                  LChart.EditValue(_sname + ".close", jDate, szaClose);
                  if (_stype != SeriesType.Line)
                  {
                     LChart.EditValue(_sname + ".open", jDate, sp.Open);
                     LChart.EditValue(_sname + ".high", jDate, sp.High);
                     LChart.EditValue(_sname + ".low", jDate, sp.Low);
                  }
               }

               if (!_isSectorChart & append)
               {
                  LChart.AppendValue(_sname + ".volume", jDate, vol);
               }
               else if (!_isSectorChart && !append)
               {
                  LChart.EditValue(_sname + ".volume", jDate, vol);
               }
            }
            LChart.Update();
         }
         catch (Exception ex)
         {
            AppLogs.Logs.Write(ex, "GetHistoryData Method");
         }
      }

      /// <summary>
      /// These handlers set _period codes directly: -1 intraday, then 0, 2, 3, 4, 5, 7 and 8 for 1W
      /// up to 5Y. Code 4 (6M) is not produced by GetPeriod.
      /// </summary>
      private void Click1D(object sender, EventArgs e)
      {
         _period = -1;
         RemoveChecked(sender);
         InitChart();
      }

      private void Click1W(object sender, EventArgs e)
      {
         _period = 0;
         RemoveChecked(sender);
         InitChart();
      }

      private void Click1M(object sender, EventArgs e)
      {
         _period = 2;
         RemoveChecked(sender);
         InitChart();
      }

      private void Click3M(object sender, EventArgs e)
      {
         _period = 3;
         RemoveChecked(sender);
         InitChart();
      }

      private void Click6M(object sender, EventArgs e)
      {
         _period = 4;
         RemoveChecked(sender);
         InitChart();
      }

      private void Click1Y(object sender, EventArgs e)
      {
         _period = 5;
         RemoveChecked(sender);
         InitChart();
      }

      private void Click3Y(object sender, EventArgs e)
      {
         _period = 7;
         RemoveChecked(sender);
         InitChart();
      }

      private void Click5Y(object sender, EventArgs e)
      {
         _period = 8;
         RemoveChecked(sender);
         InitChart();
      }

      /// <summary>
      /// Builds the toolbar; the order of _items fixes the indexes used elsewhere. GetPeriod(0)
      /// needs _tc and the period items to exist already, and it loads the chart through AddCombo.
      /// </summary>
      private System.Windows.Forms.ToolStripItem[] MkToolBar()
      {
         _items = new List<ToolStripItem>();

         if (!_disableItems)
         {
            _tb = new CToolButton("PICKER", "SYMBOLSELECTOR", NullEventSource.Source);
            _tb.Click += SelectSymbol;
            _items.Add(_tb);
         }

         _tb = new CToolButton("ADVANCEDCHART", "CHART", NullEventSource.Source);
         _tb.Click += AdvancedChart;
         _items.Add(_tb);

         _tb = new CToolButton("BACKFILLINTRA", "SYMBOLMOVEMENT", NullEventSource.Source);
         _tb.Click += DownloadAllData;
         _items.Add(_tb);

         _tc = new ToolStripDropDownButton
         {
            Text = "I",
            ToolTipText = "Intervals",
            TextImageRelation = TextImageRelation.TextAboveImage,
            ImageScaling = ToolStripItemImageScaling.None,
            Size = new Size(16, 16)
         };
         _tc.DropDownItemClicked += tc_SelectedIndexChanged;
         _items.Add(_tc);

         _tcp = new ToolStripDropDownButton
         {
            Text = "P",
            ToolTipText = "Period",
            TextImageRelation = TextImageRelation.TextAboveImage,
            ImageScaling = ToolStripItemImageScaling.None,
            Size = new Size(16, 16)
         };
         _tcp.DropDownItems.Add("1D");
         _tcp.DropDownItems.Add("1W");
         _tcp.DropDownItems.Add("1M");
         _tcp.DropDownItems.Add("3M");
         _tcp.DropDownItems.Add("1Y");
         _tcp.DropDownItems.Add("3Y");
         _tcp.DropDownItems.Add("5Y");

         _tcp.DropDownItemClicked += tcp_SelectedIndexChanged;
         GetPeriod(0);
         _items.Add(_tcp);

         _togglestyle = new ToolStripButton();
         ToogleImage();
         _togglestyle.DisplayStyle = ToolStripItemDisplayStyle.Image;
         _togglestyle.ImageTransparentColor = Color.Magenta;
         _togglestyle.Width = 23;
         _togglestyle.Height = 22;
         _togglestyle.Click += togglestyle_Click;
         _items.Add(_togglestyle);

         return _items.ToArray();
      }

      /// <summary>
      /// Cycles the style Line to Candle to OHLC and back to Line. Each step rebuilds the chart
      /// before updating the button.
      /// </summary>
      private void togglestyle_Click(object sender, EventArgs e)
      {
         switch ((ChartingStyle)_stype)
         {
            case ChartingStyle.Line:
               {
                  ChartType(ChartingStyle.Candle);
                  _togglestyle.Image = ChartImages.Get("CANDLE");
                  _togglestyle.Text = Strings.Strings.Get("er_candlestickcharts");
                  break;
               }
            case ChartingStyle.Candle:
               {
                  ChartType(ChartingStyle.OLHC);
                  _togglestyle.Image = ChartImages.Get("OHLC");
                  _togglestyle.Text = Strings.Strings.Get("er_ohlcchart");
                  break;
               }
            case ChartingStyle.OLHC:
               {
                  ChartType(ChartingStyle.Line);
                  _togglestyle.Image = ChartImages.Get("LINE");
                  _togglestyle.Text = Strings.Strings.Get("er_linechart");
                  break;
               }
         }
      }

      /// <summary>
      /// Sets the button icon and text for the current style without changing the style.
      /// </summary>
      private void ToogleImage()
      {
         switch ((ChartingStyle)_stype)
         {
            case ChartingStyle.Line:
               {
                  _togglestyle.Image = ChartImages.Get("LINE");
                  _togglestyle.Text = Strings.Strings.Get("er_linechart");
                  break;
               }
            case ChartingStyle.Candle:
               {
                  _togglestyle.Image = ChartImages.Get("CANDLE");
                  _togglestyle.Text = Strings.Strings.Get("er_candlestickcharts");
                  break;
               }
            case ChartingStyle.OLHC:
               {
                  _togglestyle.Image = ChartImages.Get("OHLC");
                  _togglestyle.Text = Strings.Strings.Get("er_ohlcchart");
                  break;
               }
         }
      }

      /// <summary>
      /// The interval choice keeps full-download mode while the backfill button is disabled, so a
      /// reload after a backfill stays a full download.
      /// </summary>
      private void tc_SelectedIndexChanged(object sender, ToolStripItemClickedEventArgs e)
      {
         _dwldAlldata = !_items[_disableItems ? 1 : 2].Enabled;

         string selectItem = e.ClickedItem.Text;
         SelectChart(selectItem);
      }

      /// <summary>
      /// Intraday labels map to 0 to 5 and historical labels to 0 to 3; the codes overlap, so
      /// _period decides which meaning applies. The labels must match the text AddCombo adds, and
      /// an unknown label keeps the old code but still reloads.
      /// </summary>
      private void SelectChart(string selectItem)
      {
         switch (selectItem)
         {
            case "1 Minute":
               _plotinter = 0;
               break;
            case "5 Minutes":
               _plotinter = 1;
               break;
            case "10 Minutes":
               _plotinter = 2;
               break;
            case "15 Minutes":
               _plotinter = 3;
               break;
            case "30 Minutes":
               _plotinter = 4;
               break;
            case "60 Minutes":
               _plotinter = 5;
               break;
            case "Daily":
               _plotinter = 0;
               break;
            case "Weekly":
               _plotinter = 1;
               break;
            case "Monthly":
               _plotinter = 2;
               break;
            case "Quaterly":
               _plotinter = 3;
               break;
         }
         LoadChart();
      }

      /// <summary>
      /// SetTextInterval must run before the increment, because it uses _plotinter as the dropdown
      /// index. For intraday, the code is then raised by one, so "5 Minutes" (1) becomes 2.
      /// </summary>
      private void LoadChart()
      {
         SetTextInterval();
         if (_period < 0)
         {
            _plotinter++;
            var fields1 = Enum.GetValues(typeof(ChartPlotIntervalIntraDay)).GetValue(_plotinter);
         }
         InitChart();
      }

      /// <summary>
      /// Removes the old "pcl" line first so only one previous-close line exists. Sector charts
      /// look up their index's close by its name, series "XX" symbols by theirs, others by token.
      /// </summary>
      private void ShowPrevClose()
      {
         LChart.RemoveObject(ObjectType.HorizontalLine, "pcl");
         string series = Symbols.Symbols.Series(Token);
         string ticker = _isSectorChart ? _indexName : series == "XX" ? Symbols.Symbols.Name(Token) : Symbols.Symbols.Ticker(Token);
         double close = _isSectorChart || series == "XX" ? EODDatas.GetPDayClose(ticker) : EODDatas.GetPDayClose(Token);
         LChart.DrawHorizontalLine(_mainPanel, close, "pcl", "PC");
         LChart.set_ObjectColor(ObjectType.HorizontalLine, "pcl",
             (uint)ColorTranslator.ToOle(Core.Table.TableDefaults.ItemsColor));
         // The line cannot be selected, so the user cannot pick it on the chart.
         LChart.set_ObjectSelectable(ObjectType.HorizontalLine, "pcl", false);
      }

      /// <summary>
      /// Turns the clicked label into its position in the period dropdown; an unknown label falls
      /// back to 0 (1D).
      /// </summary>
      private void tcp_SelectedIndexChanged(object sender, ToolStripItemClickedEventArgs e)
      {
         int period = 0;
         switch (e.ClickedItem.Text)
         {
            case "1D":
               period = 0;
               break;
            case "1W":
               period = 1;
               break;
            case "1M":
               period = 2;
               break;
            case "3M":
               period = 3;
               break;
            case "1Y":
               period = 4;
               break;
            case "3Y":
               period = 5;
               break;
            case "5Y":
               period = 6;
               break;
         }

         GetPeriod(period);
      }

      /// <summary>
      /// Turns a period dropdown index into a _period code; for example, index 4 ("1Y") becomes 5.
      /// It then relabels the button and refills the intervals, which reloads the chart.
      /// </summary>
      private void GetPeriod(int p)
      {
         switch (p)
         {
            case 0:
               _period = -1;
               break;
            case 1:
               _period = 0;
               break;
            case 2:
               _period = 2;
               break;
            case 3:
               _period = 3;
               break;
            case 4:
               _period = 5;
               break;
            case 5:
               _period = 7;
               break;
            case 6:
               _period = 8;
               break;
         }
         // Throws if p is not a valid index into the seven period items.
         _tcp.Text = _tcp.DropDownItems[p].Text;
         AddCombo();
      }

      /// <summary>
      /// Refills the interval list for the current period and picks its default, "5 Minutes" for
      /// intraday or "Daily" otherwise, which triggers a reload.
      /// </summary>
      private void AddCombo()
      {
         _tc.DropDownItems.Clear();
         if (_period < 0)
         {
            _tc.DropDownItems.Add("1 Minute");
            _tc.DropDownItems.Add("5 Minutes");
            _tc.DropDownItems.Add("10 Minutes");
            _tc.DropDownItems.Add("15 Minutes");
            _tc.DropDownItems.Add("30 Minutes");
            _tc.DropDownItems.Add("60 Minutes");
            SelectChart(_tc.DropDownItems[1].Text);
         }
         else
         {
            _tc.DropDownItems.Add("Daily");
            _tc.DropDownItems.Add("Weekly");
            _tc.DropDownItems.Add("Monthly");
            _tc.DropDownItems.Add("Quaterly");
            SelectChart(_tc.DropDownItems[0].Text);
         }
      }

      /// <summary>
      /// Shortens the label for the button: two characters for intraday, so "10 Minutes" gives
      /// "10", and one otherwise, so "Daily" gives "D".
      /// </summary>
      private void SetTextInterval()
      {
         string text = _tc.DropDownItems[_plotinter].Text;
         _tc.Text = text.Substring(0, _period < 0 ? 2 : 1);
      }

      /// <summary>
      /// Checks the toolbar button whose Name matches the sender and unchecks the rest; senders
      /// that are not ToolStripButtons change nothing.
      /// </summary>
      private void RemoveChecked(object sender)
      {
         if (_items == null || _items.Count <= 0 || sender == null)
            return;
         ToolStripButton tb1 = sender as ToolStripButton;
         if (tb1 != null)
         {
            string btnName = tb1.Name;
            foreach (ToolStripButton tb in _items.Select(t => t as ToolStripButton))
            {
               tb.Checked = btnName == tb.Name ? true : false;
            }
         }
      }
   }
}
