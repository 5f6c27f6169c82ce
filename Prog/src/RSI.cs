/*
 * Shows pivot-based resistance and support levels for one symbol or index, with one 7-row table
 * per daily, weekly and monthly timeframe, each on its own tab page. Switching tabs, changing the
 * symbol or showing the window recomputes the selected timeframe's levels from end-of-day data
 * into that timeframe's RSIData object. Each table's PaintCell handler then reads that object and
 * formats and colours its cells against the live price. Price ticks arrive through the
 * "UpdateSymbol" event, which refreshes the caption and repaints all three tables. In the FnO
 * variant, a combo chooses Classic or Fibonacci levels, and each level is matched to the nearest
 * listed option strike, whose call and put premiums are shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using AppLogs;
using Charting.Graph;
using Controls;
using Core;
using Core.Table;
using Data;
using ExData;
using SDlg;
using Strings;
using Sym = Symbols.Symbols;
using Symbols;
using WL;

namespace Prog
{
     public class RSI : WndFrame
    {
        /// <summary>
        /// Context menu given to every table's rows; its selectedToken is set on right-click so
        /// menu actions act on the current symbol.
        /// </summary>
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// Event key whose "SymbolChanged" subscription is made only by the workspace constructor;
        /// it stays empty otherwise and is still passed to EventManager.Remove on teardown.
        /// </summary>
        private readonly string _workSpace = "";
        private Core.Table.Table _dailyTable;
        private Core.Table.Table _weeklyTable;
        private Core.Table.Table _monthlyTable;
        /// <summary>
        /// One table manager per timeframe table; CustFontChanged hands each back to its own
        /// table's Customize call.
        /// </summary>
        private TableManager _tmDaily;
        private TableManager _tmWeekly;
        private TableManager _tmMonthly;

        // TabControl members
        private TabControl _tabControl;
        private TabPage _dailyTab;
        private TabPage _weeklyTab;
        private TabPage _monthlyTab;

        /// <summary>
        /// Decides whether the extend-icon label is visible; it is only set from
        /// Sym.IsUnderlyingFutures in the four-argument constructor.
        /// </summary>
        private readonly bool _showExtendIcon;

        public int Token;
        /// <summary>
        /// Ticker of the token, or the index name in sector mode; also the key into
        /// _strikeListDict.
        /// </summary>
        private string _idxOrSymName;
        /// <summary>
        /// Last price read as text; tbl_PaintCell parses it and treats empty or unparsable text as
        /// 0.
        /// </summary>
        private string _price = "";
        private int _mkId;

        // Data storage for each timeframe
        public class RSIData
        {
            public float pp, rl1, rl2, rl3, sl1, sl2, sl3;
            public float frl1, frl2, frl3, fsl1, fsl2, fsl3;
        }
        /// <summary>
        /// One level set per timeframe; each is captured by its table's PaintCell closure in
        /// ConfigureTable, so recalculating fills the object the matching table paints from.
        /// </summary>
        private readonly RSIData _dailyData = new RSIData();
        private readonly RSIData _weeklyData = new RSIData();
        private readonly RSIData _monthlyData = new RSIData();

        /// <summary>
        /// Sector mode is chosen when no positive token is given but an index name is; it then
        /// drives prices from Data.Index instead of Data.Symbol.
        /// </summary>
        private readonly bool _isSector;
        private readonly bool _isFnOWindow;
        private readonly bool _isIndTrendWindow;
        private readonly ToolTip _tt = new ToolTip();

        private ComboBox _cmbPivotType;

        private FrmSymRS _frmSymRS;
        /// <summary>
        /// Position of the index in Data.Index, used to read its current value; it stays -1 for
        /// symbols.
        /// </summary>
        private int _idxPosition = -1;
        /// <summary>
        /// While the pivot-type drop-down is open, painting keeps using the index captured here, so
        /// browsing entries does not change the displayed levels before the list closes.
        /// </summary>
        private int _pivotTypeIndexOnOpen;
        private bool _pivotTypeDropDownOpen;
        
        
        #region Column definitions
        /// <summary>
        /// Non-FnO layout: classic and Fibonacci levels side by side.
        /// </summary>
        private readonly TableColumn[] col = new[]
        {
            new TableColumn("Level", 170, 0, true),
            new TableColumn("Classic", 120, 1, true, true),
            new TableColumn("Fibonacci", 70, 2, true, true),
        };

        /// <summary>
        /// FnO layout: a single level column whose header is renamed between Classic and Fibonacci,
        /// plus the nearest strike and its call and put premiums.
        /// </summary>
        private readonly TableColumn[] col2 = new[]
        {
            new TableColumn("Level", 120, 0, true),
            new TableColumn("Classic", 90, 1, true, true),
            new TableColumn("NearStrike", 80, 2, true, true),
            new TableColumn("CallPrem", 75, 3, true, true),
            new TableColumn("PutPrem", 75, 4, true, true),
        };
        #endregion

        /// <summary>
        /// First parsed price seen per token; UpdateSymbolInternal adds an entry only when the
        /// token has none yet.
        /// </summary>
        private readonly Dictionary<int, float> _flashDataLtp = new Dictionary<int, float>();
        /// <summary>
        /// Sorted distinct positive strikes per underlying name, built once by LoadStrikes and
        /// reused afterwards, including empty lists cached when no options are found.
        /// </summary>
        private readonly Dictionary<string, List<float>> _strikeListDict = new Dictionary<string, List<float>>();
        /// <summary>
        /// Row index (0 to 6) to the strike nearest that row's level, rebuilt by FindNearestStrike.
        /// </summary>
        private readonly Dictionary<int, float> _nearestStrike = new Dictionary<int, float>(); 
        /// <summary>
        /// Strike price to its call and put tokens; entries are overwritten rather than removed
        /// when a strike recurs.
        /// </summary>
        private readonly Dictionary<float, StrikeTokens> _strikeTokens = new Dictionary<float, StrikeTokens>();
        /// <summary>
        /// Option tokens currently requested on demand; FindNearestStrike replaces them and passes
        /// the old list to BList.RemoveTradeFnOToken.
        /// </summary>
        private readonly List<int> _onDemandTokens = new List<int>();
        // Cached elements for performance optimization
        private string _cachedPriceFormat;
        /// <summary>
        /// Row descriptions keyed by the row number as text; cleared in IndexChanged.
        /// </summary>
        private readonly Dictionary<string, string> _cachedStringLookups = new Dictionary<string, string>();
        private CTableLayoutPanel tableLayoutPanel1;
        private CPanel pnlTable;
        private IContainer components;
        /// <summary>
        /// Expiry, exchange name and ticker of the near option contract, filled by
        /// CaptureExpiryInfo and used to look up option tokens by strike; they are cleared on
        /// symbol or index change so LoadStrikes recaptures them.
        /// </summary>
        private string _nearExpiryDate;
        private string _exchange;
        private string _ticker;

        /// <summary>
        /// Plain constructor: builds tabs, tables and toolbar but subscribes to no symbol events
        /// and does not hook the grid mouse or context menus.
        /// </summary>
        public RSI()
        {
            ToolBarVisible = true;
            InitializeTabs();
            InitTables();
            AddToolBarItems(MkToolBar());
            CaptionText = Strings.Strings.Get("RSL");
        }

        /// <summary>
        /// Workspace constructor: additionally listens for symbol changes published under the
        /// workspace name.
        /// </summary>
        public RSI(string wSpace)
        {
            ToolBarVisible = true;
            InitializeTabs();
            InitTables();
            AddToolBarItems(MkToolBar());
            SetCaption();
            _workSpace = wSpace;
            _showExtendIcon = false;
            EventManager.Add(_workSpace, SymbolChanged);
        }

        /// <summary>
        /// Token-only constructor: runs the full InitProcess wiring with sector, FnO and trend
        /// flags left false.
        /// </summary>
        public RSI(int tok)
        {
            Token = tok;
            InitProcess();
        }

        /// <summary>
        /// Flags are set before InitProcess because InitializeTabs and InitTables read
        /// _isIndTrendWindow and _isFnOWindow to choose the tabs and column layout.
        /// </summary>
        public RSI(int token, string indexName, bool isFnOWindow, bool isIndTrendWin = false)
        {
            _isSector = token <= 0 && !string.IsNullOrEmpty(indexName);
            _isIndTrendWindow = isIndTrendWin;
            _isFnOWindow = isFnOWindow;
            if (_isSector)
            {
                _mkId = SIMap.IndexMarketID(indexName);
                _idxPosition = Data.Index.IndexPosition(indexName);
                _idxOrSymName = indexName;
            }
            else
            {
                Token = token;
                _mkId = Sym.MarketID(token);
                _idxOrSymName = Sym.Ticker(token);
            }

            // For an index, the extend icon is decided from the index's own token looked up by
            // name.
            var indToken = _isSector ? IndexTokenList.GetIdxToken(_idxOrSymName) : Token;
            _showExtendIcon = Sym.IsUnderlyingFutures(indToken);

            InitProcess();
        }

        /// <summary>
        /// Shared setup for the token constructors; it must run after Token and the mode flags are
        /// set, since tables copy Token into selectedToken and the caption reads it.
        /// </summary>
        private void InitProcess()
        {
            InitializeTabs();
            InitTables();
            AddToolBarItems(MkToolBar());

            // Levels are loaded when the window becomes visible rather than at construction.
            VisibleChanged += (s, e) => { if (Visible) InitLoadEvent(); };
            UseWaitCursor = false;
            Cursor = Cursors.Default;
            // Any cursor change is reverted at once, so the window never keeps a wait cursor.
            CursorChanged += (s, e) =>
            {
                if (Cursor != Cursors.Default)
                    Cursor = Cursors.Default;
            };

            _dailyTable.Grid.MouseClick += Grid_MouseClick;
            _weeklyTable.Grid.MouseClick += Grid_MouseClick;
            _monthlyTable.Grid.MouseClick += Grid_MouseClick;

            _dailyTable.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            _weeklyTable.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            _monthlyTable.ContextMenuStripRow = _cMenuSym.MkMenu(true);

            _flashDataLtp.Clear();
            // Initial price comes from the symbol's traded price or, in sector mode, the index's
            // current value.
            _price = !_isSector ? Data.Symbol.Value(Token, "SYMBOL_TPRICE") : Data.Index.Value(_idxPosition, "INDEX_CURRENTVALUE");
            SetCaption();
            EventManager.Add("SymbolViewChanged", SymbolViewChanged);
            EventManager.Add("DetWspaceSymbolViewChanged", SymbolViewChanged);
        }

        /// <summary>
        /// Creates the designer controls first, because the tab control is placed into pnlTable
        /// from InitializeComponent.
        /// </summary>
        private void InitializeTabs()
        {
            InitializeComponent();
            
            _tabControl = new TabControl
            {
                Dock = DockStyle.Fill,
                Padding = new Point(6, 6)
            };
            
            _dailyTab = new TabPage("Daily");
            _weeklyTab = new TabPage("Weekly");
            _monthlyTab = new TabPage("Monthly");
            
            _tabControl.TabPages.Add(_dailyTab);
            // Indicator-trend windows show only the daily tab, so the selected index is always 0
            // there.
            if (!_isIndTrendWindow)
            {
                _tabControl.TabPages.Add(_weeklyTab);
                _tabControl.TabPages.Add(_monthlyTab);
            }
            
            pnlTable.Controls.Add(_tabControl);
            _tabControl.SelectedIndexChanged += TabControl_SelectedIndexChanged;
            AddExtendIcon();
            
        }

        /// <summary>
        /// Adds two overlays to the table panel: a painted arrow label that opens or restores one
        /// FrmSymRS window, and, created once, the pivot-type combo that is visible only in FnO
        /// windows.
        /// </summary>
        private void AddExtendIcon()
        {
            var lblExtend = new Label
            {
                Size = new Size(22, 18),
                BackColor = Color.Transparent,
                Cursor = Cursors.Hand,
                Anchor = AnchorStyles.Right,
                Visible = _showExtendIcon && !_isFnOWindow
            };

            lblExtend.Paint += (s, pe) =>
            {
                pe.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                pe.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
                // The glyph is redrawn orange while the mouse is over the label; MouseEnter and
                // MouseLeave invalidate it to trigger that repaint.
                var color = lblExtend.ClientRectangle.Contains(lblExtend.PointToClient(MousePosition)) 
                    ? Color.Orange 
                    : TableDefaults.HeaderForeColor;
                using (var font = new Font("Segoe UI", 13, FontStyle.Regular))
                using (var brush = new SolidBrush(color))
                {
                    var sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                    pe.Graphics.DrawString("⇔", font, brush, lblExtend.ClientRectangle, sf);
                }
            };

            lblExtend.MouseEnter += (s, e) => lblExtend.Invalidate();
            lblExtend.MouseLeave += (s, e) => lblExtend.Invalidate();

            _tt.SetToolTip(lblExtend, "Near Strike Call & Put Premiums");

            lblExtend.Click += (s, e) =>
            {
                // Only one FrmSymRS is kept; closing it nulls the field so the next click creates
                // a fresh one.
                if (_frmSymRS == null || _frmSymRS.IsDisposed)
                {
                    _frmSymRS = new FrmSymRS(Token, _idxOrSymName);
                    _frmSymRS.FormClosed += (fs, fe) => { _frmSymRS = null; };
                    _frmSymRS.Show();
                }
                else
                {
                    _frmSymRS.BringToFront();
                    _frmSymRS.WindowState = FormWindowState.Normal;
                }
            };

            pnlTable.Controls.Add(lblExtend);
            lblExtend.BringToFront();

            // Keep it positioned on resize
            pnlTable.Resize += (s, e) =>
            {
                lblExtend.Location = new Point(pnlTable.Width - lblExtend.Width - 2, 5);
            };

            if (_cmbPivotType == null)
            {
                _cmbPivotType = new ComboBox();
                _cmbPivotType.Items.AddRange(new object[] { "Classic", "Fibonacci" });
                _cmbPivotType.SelectedIndex = 0;
                _cmbPivotType.DropDownStyle = ComboBoxStyle.DropDownList;
                _cmbPivotType.Width = 90;
                _cmbPivotType.Font = new Font("Arial", 8, FontStyle.Regular);
                _cmbPivotType.Anchor = AnchorStyles.Right | AnchorStyles.Top;
                _cmbPivotType.Visible = _isFnOWindow;
                _cmbPivotType.DropDown += (s, e) =>
                {
                    _pivotTypeIndexOnOpen = _cmbPivotType.SelectedIndex;
                    _pivotTypeDropDownOpen = true;
                };
                // A changed choice updates headers and strikes; an unchanged one writes back the
                // opening index.
                _cmbPivotType.DropDownClosed += (s, e) =>
                {
                    _pivotTypeDropDownOpen = false;
                    if (_cmbPivotType.SelectedIndex != _pivotTypeIndexOnOpen)
                        UpdateColumnHeader();
                    else
                        _cmbPivotType.SelectedIndex = _pivotTypeIndexOnOpen;
                };
                pnlTable.Controls.Add(_cmbPivotType);
                _cmbPivotType.BringToFront();
                pnlTable.Resize += (s, e) =>
                {
                    if (_cmbPivotType != null)
                        _cmbPivotType.Location = new Point(pnlTable.Width - _cmbPivotType.Width - 4, 2);
                };
            }
        }
        
        /// <summary>
        /// FnO only: renames the "Classic" column of every table to the chosen pivot type,
        /// recomputes the nearest strikes from the new level set and repaints.
        /// </summary>
        private void UpdateColumnHeader()
        {
            if (!_isFnOWindow) return;

            string newHeader = _cmbPivotType != null && _cmbPivotType.SelectedIndex == 1
                ? "Fibonacci"
                : "Classic";

            UpdateGridColumnHeader(_dailyTable, newHeader);
            UpdateGridColumnHeader(_weeklyTable, newHeader);
            UpdateGridColumnHeader(_monthlyTable, newHeader);
            FindNearestStrike();
            InvalidateAllTables();
        }

        /// <summary>
        /// Tables without a "Classic" column are left untouched.
        /// </summary>
        private void UpdateGridColumnHeader(Core.Table.Table table, string headerText)
        {
            if (table == null || table.Grid == null) return;
            if (table.Grid.Columns.Contains("Classic"))
                table.Grid.Columns["Classic"].HeaderText = headerText;
        }


        /// <summary>
        /// Builds the three tables with the column layout chosen by _isFnOWindow, so that flag must
        /// be set before this runs; each gets its own manager from TableManagers.Get.
        /// </summary>
        private void InitTables()
        {
            _tmDaily = TableManagers.Get();
            _tmWeekly = TableManagers.Get();
            _tmMonthly = TableManagers.Get();
            
            if (_isFnOWindow)
            {
                _dailyTable = new Core.Table.Table(_tmDaily, col2);
                _weeklyTable = new Core.Table.Table(_tmWeekly, col2);
                _monthlyTable = new Core.Table.Table(_tmMonthly, col2);
            }
            else
            {
                _dailyTable = new Core.Table.Table(_tmDaily, col);
                _weeklyTable = new Core.Table.Table(_tmWeekly, col);
                _monthlyTable = new Core.Table.Table(_tmMonthly, col);
            }

            // Configure each table
            ConfigureTable(_dailyTable, _dailyData);
            ConfigureTable(_weeklyTable, _weeklyData);
            ConfigureTable(_monthlyTable, _monthlyData);
            
            _dailyTab.Controls.Add(_dailyTable.Grid);
            _weeklyTab.Controls.Add(_weeklyTable.Grid);
            _monthlyTab.Controls.Add(_monthlyTable.Grid);

            // These subscriptions are matched by the removals in OnHandleDestroyed.
            EventManager.Add("UpdateSymbol", UpdateSymbol);
            EventManager.Add("GlobalFontChanged", CustFontChanged);

            
            Logs.WriteFeatureCount("RSI");
        }

        /// <summary>
        /// Seven rows match the fixed order SRL3, SRL2, SRL1, PP, SSL1, SSL2, SSL3 used by the row
        /// lookups; the closure binds the table to its own timeframe's RSIData.
        /// </summary>
        private void ConfigureTable(Core.Table.Table table, RSIData data)
        {
            table.RowCount = 7;
            table.PaintCell += (e) => tbl_PaintCell(e, data);
            table.selectedToken = Token;
            table.Grid.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Tab index 0, 1 and 2 map to the timeframe codes "D", "W" and "M"; only the visible tab's
        /// levels are recalculated, then nearest strikes for FnO, then all tables are repainted.
        /// </summary>
        private void TabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (_tabControl.SelectedIndex)
            {
                case 0:
                    CalculateRSLevels("D", _dailyData);
                    break;
                case 1:
                    CalculateRSLevels("W", _weeklyData);
                    break;
                case 2:
                    CalculateRSLevels("M", _monthlyData);
                    break;
            }

            if (_isFnOWindow)
                FindNearestStrike();

            InvalidateAllTables();
        }

        private void SymbolViewChanged(object obj)
        {
            SymbolChanged(obj);
        }


        /// <summary>
        /// Right-click points the shared context menu at the current token before the menu opens.
        /// </summary>
        private void Grid_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button.ToString() == "Right")
                _cMenuSym.selectedToken = Token;
        }

        private void CustFontChanged(object obj)
        {
            _dailyTable.Customize(_tmDaily);
            _weeklyTable.Customize(_tmWeekly);
            _monthlyTable.Customize(_tmMonthly);
        }

        /// <summary>
        /// Ignores null input and tokens below 1; the object is otherwise cast directly to int.
        /// </summary>
        private void SymbolChanged(object obj)
        {
            if (obj == null || obj as string == "")
                return;
            int selectedToken = (int)obj;
            if (selectedToken < 1)
                return;
                
            Token = selectedToken;
            // In sector mode only the token changes; name and market keep describing the index.
            if (!_isSector)
            {
                _idxOrSymName = Sym.Ticker(Token);
                _mkId = Sym.MarketID(Token);
                _nearExpiryDate = "";
                _exchange = "";
                _ticker = "";
            }
            // Resets the price format so it is re-read for the new token on the next paint.
            _cachedPriceFormat = null;
            _price = Data.Symbol.Value(Token, "SYMBOL_TPRICE");
            SetCaption();
            // Recomputes the selected tab's levels for the new token before the tables get it.
            InitLoadEvent();
            _dailyTable.selectedToken = Token;
            _weeklyTable.selectedToken = Token;
            _monthlyTable.selectedToken = Token;
        }

        /// <summary>
        /// Switches the window to another index by name and recomputes the visible tab.
        /// </summary>
        public void IndexChanged(object obj)
        {
            if (obj == null || (string)obj == "")
                return;
                
            _nearExpiryDate = "";
            _exchange = "";
            _ticker = "";
            _idxOrSymName = (string)obj;
            _mkId = SIMap.IndexMarketID(_idxOrSymName);
            _idxPosition = Data.Index.IndexPosition(_idxOrSymName);
            _cachedPriceFormat = null;
            _cachedStringLookups.Clear();
            
            _price = Data.Index.Value(_idxPosition, "INDEX_CURRENTVALUE");
            InitLoadEvent();
            _dailyTable.selectedToken = Token;
        }

        /// <summary>
        /// Paint handler for every cell: the Level column shows the row name; other columns pick
        /// the classic or Fibonacci level for the row, or the strike data in FnO layouts, then
        /// colour the cell against the parsed price.
        /// </summary>
        private void tbl_PaintCell(PaintCellArgs e, RSIData data)
        {
            if (string.IsNullOrEmpty(_price))
                _price = "0.0";
            if (!float.TryParse(_price, out float ps))
                ps = 0;

            if (e.ID == "Level")
            {
                e.CellValue = GetCachedRowDescription(e.Row);
                return;
            }

            // Get pivot level values for current data source
            float classicLevel = GetClassicLevel(e.Row, data);
            float fibonacciLevel = GetFibonacciLevel(e.Row, data);
            float nearStrike = GetNearStrike(e.Row);
            float displayLevel;
            if (_isFnOWindow)
            {
                // While the drop-down is open the index saved at opening is used, so previews do
                // not repaint values.
                bool useFib = (_pivotTypeDropDownOpen ? _pivotTypeIndexOnOpen : (_cmbPivotType != null ? _cmbPivotType.SelectedIndex : 0)) == 1;
                // In FnO layouts only the "Classic" column shows a level; the strike and premium
                // columns get 0 here and take their values from nearStrike.
                displayLevel = e.ID == "Classic" ? (useFib ? fibonacciLevel : classicLevel) : 0f;

            }
            else displayLevel = e.ID == "Fibonacci" ? fibonacciLevel : classicLevel;

            // Set cell value from cached string
            e.CellValue = GetCellValueCached(e.ID, displayLevel, nearStrike);

            // Apply formatting using the properly selected level
            ApplyCellFormatting(e, ps, displayLevel, data);
        }

        /// <summary>
        /// Returns a localized name per row, built once per row and cached; rows outside 0 to 6
        /// return an empty string without caching.
        /// </summary>
        private string GetCachedRowDescription(int row)
        {
            string key = row.ToString();
            if (!_cachedStringLookups.ContainsKey(key))
            {
                string desc = "";
                switch (row)
                {
                    case 0: desc = "SRL3"; break;
                    case 1: desc = "SRL2"; break;
                    case 2: desc = "SRL1"; break;
                    case 3: desc = "PP"; break;
                    case 4: desc = "SSL1"; break;
                    case 5: desc = "SSL2"; break;
                    case 6: desc = "SSL3"; break;
                    default: return "";
                }
                _cachedStringLookups[key] = Strings.Strings.Get(desc);
            }
            return _cachedStringLookups[key];
        }

        /// <summary>
        /// Falls back to "F2" while no positive token is set, retrying the lookup on later calls.
        /// </summary>
        private string GetCachedPriceFormat()
        {
            if (_cachedPriceFormat == null && Token > 0)
            {
                _cachedPriceFormat = Sym.PriceFormatString(Token);
            }
            return _cachedPriceFormat ?? "F2";
        }

        /// <summary>
        /// Positive values are formatted with the symbol's price format, negatives show "NA" and
        /// zero shows "--". Example: with "F2", a level of 1234.5 becomes "1234.50". Premiums show
        /// "--" when the strike has no token entry or its price text does not parse.
        /// </summary>
        private string GetCellValueCached(string id, float displayLevel, float nearStrike)
        {
            if (id == "NearStrike")
                return nearStrike.ToString("F0");
            
            if (id == "CallPrem")
            {
                if (_strikeTokens.ContainsKey(nearStrike) &&
                    float.TryParse(Data.Symbol.Value(_strikeTokens[nearStrike].CallToken, "SYMBOL_TPRICE"), out float callPrem))
                {
                    if (callPrem > 0) return callPrem.ToString(GetCachedPriceFormat());
                    if (callPrem < 0) return "NA";
                }
                return "--";
            }
            
            if (id == "PutPrem")
            {
                if (_strikeTokens.ContainsKey(nearStrike) &&
                    float.TryParse(Data.Symbol.Value(_strikeTokens[nearStrike].PutToken, "SYMBOL_TPRICE"), out float putPrem))
                {
                    if (putPrem > 0) return putPrem.ToString(GetCachedPriceFormat());
                    if (putPrem < 0) return "NA";
                }
                return "--";
            }
            
            if (displayLevel > 0f) return displayLevel.ToString(GetCachedPriceFormat());
            if (displayLevel < 0) return "NA";
            return "--";
        }

        /// <summary>
        /// Outside FnO windows, or for rows without a computed strike, this returns 0.
        /// </summary>
        private float GetNearStrike(int row)
        {
            if (!_isFnOWindow) return 0;
            return _nearestStrike.TryGetValue(row, out float val) ? val : 0;
        }

        /// <summary>
        /// Row order runs from the highest resistance down to the lowest support, with row 3 the
        /// pivot.
        /// </summary>
        private float GetClassicLevel(int row, RSIData data)
        {
            switch (row)
            {
                case 0: return data.rl3;
                case 1: return data.rl2;
                case 2: return data.rl1;
                case 3: return data.pp;
                case 4: return data.sl1;
                case 5: return data.sl2;
                case 6: return data.sl3;
                default: return 0f;
            }
        }

        private float GetFibonacciLevel(int row, RSIData data)
        {
            switch (row)
            {
                case 0: return data.frl3;
                case 1: return data.frl2;
                case 2: return data.frl1;
                case 3: return data.pp;
                case 4: return data.fsl1;
                case 5: return data.fsl2;
                case 6: return data.fsl3;
                default: return 0f;
            }
        }

        /// <summary>
        /// Colours level cells only. A resistance row (0 to 2) is filled with TickUp once the price
        /// is at or above it, and a support row (4 to 6) with TickDown once the price is at or
        /// below it. Example: level 105 on row 1 with price 106 gives TickUp; level 95 on row 5
        /// with price 94 gives TickDown. A price of 0 never colours.
        /// </summary>
        private void ApplyCellFormatting(PaintCellArgs e, float ps, float displayLevel, RSIData data)
        {
            if (e.ID == "NearStrike" || e.ID == "CallPrem" || e.ID == "PutPrem")
            {
                // No special coloring for price display columns
                return;
            }

            // Use the displayLevel for formatting (the selected Classic/Fibonacci data)
            if (displayLevel > 0f)
            {
                if (ps > 0 && ((e.Row < 3) && (ps >= displayLevel) || (e.Row > 3) && (ps <= displayLevel)))
                {
                    e.FillColor = e.Row < 3 ? TableDefaults.TickUp : TableDefaults.TickDown;
                    e.TextColor = Color.Black;
                }
            }
            else if (e.Row == 3)
            {
                // The pivot row is only reached here when its level is zero or negative; the price
                // is then compared with it and with the first classic resistance or support to
                // pick a light green or light red fill.
                if (ps > displayLevel && ps < GetClassicLevel(2, data))
                {
                    e.FillColor = Color.FromArgb(204, 255, 153);
                }
                else if (ps < displayLevel && ps > GetClassicLevel(4, data))
                {
                    e.FillColor = Color.FromArgb(255, 204, 204);
                }
                e.TextColor = Color.Black;
            }
        }

        /// <summary>
        /// Price-update callback that may arrive off the UI thread, so the work is marshalled with
        /// Invoke; any exception is logged rather than rethrown.
        /// </summary>
        private void UpdateSymbol(object obj)
        {
            try
            {
                if (InvokeRequired)
                    Invoke(new MethodInvoker(() => UpdateSymbolInternal()));
                else
                    UpdateSymbolInternal();
            }
            catch (Exception e)
            {
                Logs.Write(e);
            }
        }

        private void UpdateSymbolInternal()
        {
            // Reads the symbol's traded price, or the index value in sector mode.
            _price = !_isSector ? Data.Symbol.Value(Token, "SYMBOL_TPRICE") : Index.Value(_idxPosition, "INDEX_CURRENTVALUE");
            if (!_flashDataLtp.ContainsKey(Token))
            {
                float.TryParse(_price, out var ltp);
                _flashDataLtp.Add(Token, ltp);
            }
            SetCaption();
            InvalidateAllTables();
        }

        private void InvalidateAllTables()
        {
            _dailyTable.InvalidateTable();
            _weeklyTable.InvalidateTable();
            _monthlyTable.InvalidateTable();
        }

        private void RSI_Load(object sender, EventArgs e)
        {
            InitLoadEvent();
        }

        /// <summary>
        /// Recalculates the visible tab by calling the tab-change handler directly, then clears
        /// wait cursors on the window and its direct child controls.
        /// </summary>
        private void InitLoadEvent()
        {
            // Calculate data for the currently selected tab
            TabControl_SelectedIndexChanged(null, null);

            UseWaitCursor = false;
            Cursor = Cursors.Default;
            foreach (Control c in Controls)
            {
                c.UseWaitCursor = false;
                c.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Zeroes every level so a timeframe with no source data paints "--" instead of stale
        /// values.
        /// </summary>
        private void ClearRSIData(RSIData data)
        {
            data.pp = data.rl1 = data.rl2 = data.rl3 = 0;
            data.sl1 = data.sl2 = data.sl3 = 0;
            data.frl1 = data.frl2 = data.frl3 = 0;
            data.fsl1 = data.fsl2 = data.fsl3 = 0;
        }

        /// <summary>
        /// Fills data for one timeframe: "D" reads the daily set by market and data name, while "W"
        /// and "M" read the weekly and monthly fields of the same RslData source. Any missing
        /// classic or Fibonacci source returns early, leaving the zeros set by ClearRSIData.
        /// </summary>
        private void CalculateRSLevels(string timeframe, RSIData data)
        {
            string series = Sym.Series(Token);
            // Symbols with series "XX" are looked up by name, others by ticker, with the series
            // appended to build the data name.
            string symName = series == "XX" ? Sym.Name(Token) : Sym.Ticker(Token);
            string dataName = _isSector ? _idxOrSymName : symName + series;
            int mktId = _isSector ? SIMap.IndexMarketID(_idxOrSymName) : Sym.MarketID(Token);
            ClearRSIData(data);
            switch (timeframe)
            {
                case "D":
                    var mrd = EODDatas.GetMRSdata(mktId, dataName);
                    ParseDailyData(data, mrd);
                    break;

                case "W":
                    RslData wData, wfData;
                    if (_isSector)
                    {
                        wData = EODDatas.GetWkMnRslData(mktId, _idxOrSymName);
                        wfData = EODDatas.GetFiboWkMnRslData(mktId, _idxOrSymName);
                    }
                    else
                    {
                        wData = EODDatas.GetWkMnRslDataByToken(Token);
                        wfData = EODDatas.GetFiboWkMnRslDataByToken(Token);
                    }
                    
                    if (wData == null) return;

                    var mrdW = new MRSData
                    {
                        pp = wData.Wpp.ToString(), rl1 = wData.Wrl1.ToString(), rl2 = wData.Wrl2.ToString(), rl3 = wData.Wrl3.ToString(),
                        sl1 = wData.Wsl1.ToString(), sl2 = wData.Wsl2.ToString(), sl3 = wData.Wsl3.ToString()
                    };
                    if (wfData == null) return;

                    // The Fibonacci source also supplies the pivot, overwriting the classic one.
                    mrdW.pp = wfData.Wpp.ToString(); mrdW.frl1 = wfData.Wrl1.ToString(); mrdW.frl2 = wfData.Wrl2.ToString(); mrdW.frl3 = wfData.Wrl3.ToString();
                    mrdW.fsl1 = wfData.Wsl1.ToString(); mrdW.fsl2 = wfData.Wsl2.ToString(); mrdW.fsl3 = wfData.Wsl3.ToString();
                    
                    ParseDailyData(data, mrdW);
                    break;

                case "M":
                    RslData mData, mfData;
                    if (_isSector)
                    {
                        mData = EODDatas.GetWkMnRslData(mktId, _idxOrSymName);
                        mfData = EODDatas.GetFiboWkMnRslData(mktId, _idxOrSymName);
                    }
                    else
                    {
                        mData = EODDatas.GetWkMnRslDataByToken(Token);
                        mfData = EODDatas.GetFiboWkMnRslDataByToken(Token);
                    }

                    if (mData == null) return;

                    var mrdM = new MRSData
                    {
                        pp = mData.Mpp.ToString(), rl1 = mData.Mrl1.ToString(), rl2 = mData.Mrl2.ToString(), rl3 = mData.Mrl3.ToString(),
                        sl1 = mData.Msl1.ToString(), sl2 = mData.Msl2.ToString(), sl3 = mData.Msl3.ToString()
                    };
                    if (mfData == null) return;

                    mrdM.pp = mfData.Mpp.ToString(); mrdM.frl1 = mfData.Mrl1.ToString(); mrdM.frl2 = mfData.Mrl2.ToString(); mrdM.frl3 = mfData.Mrl3.ToString();
                    mrdM.fsl1 = mfData.Msl1.ToString(); mrdM.fsl2 = mfData.Msl2.ToString(); mrdM.fsl3 = mfData.Msl3.ToString();
                    
                    ParseDailyData(data, mrdM);
                    break;
            }
        }

        /// <summary>
        /// Parses the classic and Fibonacci groups separately: if any string in a group is null the
        /// whole group is zeroed, and a string that fails to parse leaves that one level at 0.
        /// </summary>
        private static void ParseDailyData(RSIData data, MRSData mrd)
        {
            if (mrd.pp == null || mrd.rl1 == null || mrd.rl2 == null || mrd.rl3 == null ||
                mrd.sl1 == null || mrd.sl2 == null || mrd.sl3 == null)
            {
                data.pp = data.rl1 = data.sl1 = data.rl2 = data.sl2 = data.rl3 = data.sl3 = 0;
            }
            else
            {
                float.TryParse(mrd.pp, out data.pp);
                float.TryParse(mrd.rl1, out data.rl1);
                float.TryParse(mrd.rl2, out data.rl2);
                float.TryParse(mrd.rl3, out data.rl3);
                float.TryParse(mrd.sl1, out data.sl1);
                float.TryParse(mrd.sl2, out data.sl2);
                float.TryParse(mrd.sl3, out data.sl3);
            }

            if (mrd.frl1 == null || mrd.frl2 == null || mrd.frl3 == null || mrd.fsl1 == null || mrd.fsl2 == null || mrd.fsl3 == null)
            {
                data.frl1 = data.fsl1 = data.frl2 = data.fsl2 = data.frl3 = data.fsl3 = 0;
                return;
            }
            float.TryParse(mrd.frl1, out data.frl1); float.TryParse(mrd.frl2, out data.frl2); float.TryParse(mrd.frl3, out data.frl3);
            float.TryParse(mrd.fsl1, out data.fsl1); float.TryParse(mrd.fsl2, out data.fsl2); float.TryParse(mrd.fsl3, out data.fsl3);
        }

        /// <summary>
        /// Unsubscribes every EventManager handler added by the constructors before the handle goes
        /// away.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            EventManager.Remove("UpdateSymbol", UpdateSymbol);
            EventManager.Remove(_workSpace, SymbolChanged);
            EventManager.Remove("SymbolViewChanged", SymbolViewChanged);
            EventManager.Remove("DetWspaceSymbolViewChanged", SymbolViewChanged);
            EventManager.Remove("GlobalFontChanged", CustFontChanged);
            base.OnHandleDestroyed(e);
        }
        
        /// <summary>
        /// Toolbar with a single symbol-picker button.
        /// </summary>
        private ToolStripItem[] MkToolBar()
        {
            CToolButton tb = new CToolButton("PICKER", "SYMBOLSELECTOR", NullEventSource.Source);
            tb.Click += SelectSymbol;
            return new ToolStripItem[] { tb };
        }
        
        /// <summary>
        /// A token chosen in the selection dialog goes through the same path as an external symbol
        /// change.
        /// </summary>
        private void SelectSymbol(object sender, EventArgs e)
        {
            var frm = SymbolsSelectionDialog.Instance(true);
            if (frm.ShowDialog() == DialogResult.OK)
                SymbolChanged(frm.Token);
        }

        /// <summary>
        /// Builds the caption as the localized "RSL" text, market name, instrument name and price,
        /// e.g. "RSL - MKT.ABC @ 101.5"; it also refreshes _price as a side effect.
        /// </summary>
        private void SetCaption()
        {
            _price = !_isSector ? Data.Symbol.Value(Token, "SYMBOL_TPRICE") : Index.Value(_idxPosition, "INDEX_CURRENTVALUE");
            string series = Sym.Series(Token);
            if (_isSector)
                CaptionText = Strings.Strings.Get("RSL") + " - " + UC.GetMarketName(_mkId) + "." + _idxOrSymName + " @ " + _price;
            else if (series == "XX")
                CaptionText = Strings.Strings.Get("RSL") + " - " + Sym.MarketName(Token) + "." + Sym.Name(Token) + " @ " + _price;
            else
                CaptionText = Strings.Strings.Get("RSL") + " - " + Sym.MarketName(Token) + "." + Sym.Ticker(Token) + " @ " + _price;
        }
        #region FnO RSL
        
        /// <summary>
        /// Returns the sorted distinct positive strikes of the options on the underlying, cached
        /// per name. Expiry info is captured when the list is first built, and again on a cache hit
        /// if it was cleared by a symbol or index change.
        /// </summary>
        private List<float> LoadStrikes()
        {
            if (_strikeListDict.ContainsKey(_idxOrSymName))
            {   
                if (string.IsNullOrEmpty(_nearExpiryDate))
                    CaptureExpiryInfo();
                return _strikeListDict[_idxOrSymName];
            }
            
            var indToken = _isSector ? IndexTokenList.GetIdxToken(_idxOrSymName) : Token;
            // A missing underlying token caches an empty list, so later calls do not retry.
            if (indToken <= 0)
                return _strikeListDict[_idxOrSymName] = new List<float>();
            
            var tokens = Sym.UnderlyingOptions(indToken);
            if (tokens == null)
                return _strikeListDict[_idxOrSymName] = new List<float>();
            CaptureExpiryInfo();
            var strikeSet = new HashSet<float>();
            foreach (var tok in tokens)
            {
                if (float.TryParse(Sym.StrikePrice(tok), out var strike) && strike > 0)
                    strikeSet.Add(strike);
            }
            var list = new List<float>(strikeSet);
            list.Sort();
            _strikeListDict[_idxOrSymName] = list;
            return list;
        }
        
        /// <summary>
        /// Picks the near option contract: the first option with FOMonth 101, else the first with
        /// FOMonth 1. FirstOrDefault yields 0 when none match, and then the stored expiry fields
        /// stay unchanged.
        /// </summary>
        private void CaptureExpiryInfo()
        {
            var indToken = _isSector ? IndexTokenList.GetIdxToken(_idxOrSymName) : Token;
            if (indToken <= 0) return;

            var tokens = Sym.UnderlyingOptions(indToken);
            if (tokens == null) return;

            int nearToken = System.Linq.Enumerable.FirstOrDefault(tokens, i => Sym.FOMonth(i) == 101);
            if (nearToken == 0)
                nearToken = tokens.FirstOrDefault(i => Sym.FOMonth(i) == 1);

            if (nearToken <= 0) return;
            _nearExpiryDate = Sym.ExpDate(nearToken);
            _exchange = Sym.MarketName(nearToken);
            _ticker = Sym.Ticker(nearToken);
        }

        /// <summary>
        /// For the visible tab and chosen pivot type, maps each of the seven levels to its nearest
        /// strike, resolves that strike's near-expiry call and put tokens, records them per row and
        /// per strike, and requests them on demand. The previous on-demand list is copied first and
        /// handed for removal only after the new tokens are added.
        /// </summary>
        private void FindNearestStrike()
        {
            var strikeList = LoadStrikes();
            var futKeepTokens = new List<int>(_onDemandTokens);
            _nearestStrike.Clear();
            _onDemandTokens.Clear();

            bool useFib = _cmbPivotType != null && _cmbPivotType.SelectedIndex == 1;
            float[] levels;
            int tabIdx = _tabControl.SelectedIndex;
            switch (tabIdx)
            {
                case 1: levels = useFib
                        ? new[] { _weeklyData.frl3, _weeklyData.frl2, _weeklyData.frl1, _weeklyData.pp, _weeklyData.fsl1, _weeklyData.fsl2, _weeklyData.fsl3 }
                        : new[] { _weeklyData.rl3, _weeklyData.rl2, _weeklyData.rl1, _weeklyData.pp, _weeklyData.sl1, _weeklyData.sl2, _weeklyData.sl3 };
                    break;
                case 2: levels = useFib
                        ? new[] { _monthlyData.frl3, _monthlyData.frl2, _monthlyData.frl1, _monthlyData.pp, _monthlyData.fsl1, _monthlyData.fsl2, _monthlyData.fsl3 }
                        : new[] { _monthlyData.rl3, _monthlyData.rl2, _monthlyData.rl1, _monthlyData.pp, _monthlyData.sl1, _monthlyData.sl2, _monthlyData.sl3 };
                    break;
                default: levels = useFib
                        ? new[] { _dailyData.frl3, _dailyData.frl2, _dailyData.frl1, _dailyData.pp, _dailyData.fsl1, _dailyData.fsl2, _dailyData.fsl3 }
                        : new[] { _dailyData.rl3, _dailyData.rl2, _dailyData.rl1, _dailyData.pp, _dailyData.sl1, _dailyData.sl2, _dailyData.sl3 };
                    break;
            }
            for (int row = 0; row < levels.Length; row++)
            {
                // A zero level, or an empty strike list, still yields a strike (or 0) and a token
                // lookup for that row.
                float strikePrice = GetNearStrikeFromList(strikeList, levels[row]);
                var callTok = Sym.Token(_exchange, _ticker, "XX", _nearExpiryDate, "CE", strikePrice.ToString());
                var putTok = Sym.Token(_exchange, _ticker, "XX", _nearExpiryDate, "PE", strikePrice.ToString());
                
                if (!_strikeTokens.ContainsKey(strikePrice))
                {
                    _strikeTokens.Add(strikePrice, new StrikeTokens(callTok, putTok));
                }
                else
                {
                    _strikeTokens[strikePrice].CallToken = callTok;
                    _strikeTokens[strikePrice].PutToken = putTok;
                }
                
                _onDemandTokens.Add(callTok);
                _onDemandTokens.Add(putTok);
                
                _nearestStrike[row] = strikePrice;
            }
            if (_onDemandTokens.Count > 0)
            {
                DataParseSnap.AddOnDemandFnOTokens(_onDemandTokens);
            }

            if (futKeepTokens != null && futKeepTokens.Count > 0)
            {
                BList.RemoveTradeFnOToken(futKeepTokens);
            }
        }
        
        /// <summary>
        /// Returns the strike closest to price, or 0 for an empty list. Ties keep the later, higher
        /// strike because the comparison is strict: strikes 100, 150 and 200 with price 125 give
        /// 150.
        /// </summary>
        private float GetNearStrikeFromList(List<float> strikeList, float price)
        {
            if (strikeList == null || strikeList.Count == 0)
                return 0;
                
            return strikeList.Aggregate((x, y) => Math.Abs(x - price) < Math.Abs(y - price) ? x : y);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Layout: pnlTable spans all three columns of the second, fill-height row of
        /// tableLayoutPanel1 and hosts the tab control and overlay controls added in
        /// InitializeTabs.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            tableLayoutPanel1 = new CTableLayoutPanel(components);
            pnlTable = new Core.CPanel();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // ToolBarContainer
            // 
            ToolBarContainer.BackColor = Color.FromArgb(224, 224, 224);
            ToolBarContainer.Size = new Size(367, 28);
            // 
            // TableContainer
            // 
            TableContainer.Location = new Point(0, 28);
            TableContainer.Size = new Size(367, 250);
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(pnlTable, 0, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 28);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new Size(367, 250);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // pnlTable
            // 
            pnlTable.BorderColor = Color.Transparent;
            pnlTable.BorderRadius = 0;
            pnlTable.BorderWidth = 1;
            tableLayoutPanel1.SetColumnSpan(pnlTable, 3);
            pnlTable.Dock = DockStyle.Fill;
            pnlTable.Location = new Point(0, 0);
            pnlTable.Margin = new Padding(0);
            pnlTable.Name = "pnlTable";
            pnlTable.Size = new Size(367, 250);
            pnlTable.TabIndex = 3;
            // 
            // RSI
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(224, 224, 224);
            Controls.Add(tableLayoutPanel1);
            Name = "RSI";
            Size = new Size(367, 278);
            ToolBarBackcolor = Color.FromArgb(224, 224, 224);
            Controls.SetChildIndex(ToolBarContainer, 0);
            Controls.SetChildIndex(TableContainer, 0);
            Controls.SetChildIndex(tableLayoutPanel1, 0);
            tableLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
