/*
 * Scans a chosen set of symbols (a broker market's full list, an index or sector list, or a
 * watchlist) and shows two grids: the top grid for tokens checked against resistance levels and
 * the bottom grid for tokens checked against support levels, each with a pivot and three levels.
 * Pressing GO maps the period combo to a character, then LoadingData picks the token list and
 * FetchRsData rebuilds both RowVectors together with the level records for that period: daily
 * records go in _outData and weekly or monthly records go in _rslDatas. Each token is then tested
 * against its level 1 by UpdateResData and UpdateSupData, and the grids are resized and repainted.
 * Live "UpdateSTS" events recompute one token and repeat those tests, while "UpdateSymbol" only
 * repaints. The PaintCell handlers read every cell through GetNetCompValue and GetValue. Selection
 * state (rowindex1, rowindex2, selectedtoken) is shared by both grids, and OnHandleDestroyed
 * releases subscriptions and saves the combo choices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Core;
using Data;
using ExData;
using Symbols;
using WL;
using AppLogs;
using Core.Table;
using Controls;
using SecCmenu = Controls.SecCmenu;

namespace Prog
{
    using System.ComponentModel;

    using Core.Table;


    using Controls;

    using System.Drawing;


    /// <summary>
    /// Window frame that hosts _tbl1 in pnlResistance above _tbl2 in pnlSupport. Both grids use the
    /// same column set and table manager, and differ only in which RowVector and which side
    /// character ('R' or 'S') they read.
    /// </summary>
    public class SymCrossRSLevels : WndFrame
    {
        /// <summary>
        /// Used here only to ask whether a token's volume is flagged unusual when the volume column
        /// is painted.
        /// </summary>
        private readonly SecCmenu _cMenuInd = new SecCmenu();
        /// <summary>
        /// Symbol context menu shared by both grids; its selectedToken is kept in step with row
        /// selection, and it also handles double clicks.
        /// </summary>
        private readonly Controls.SymCMenu _cMenuSym = new Controls.SymCMenu();
        /// <summary>
        /// Daily level records keyed by token. FetchRsData rebuilds this when the period index is
        /// 0, and GetValue reads it for period 'D'.
        /// </summary>
        private Dictionary<int, MRSData> _outData;
        /// <summary>
        /// Text of the current cboindex item. LoadingData matches "All Markets" and "Underlying FnO
        /// Scrips" literally and otherwise treats it as an index name or a watchlist name.
        /// </summary>
        private string _selIndName = "";
        private string _selXchName = "";
        /// <summary>
        /// Tokens shown in the top grid; row i of _tbl1 displays Token(i), so sorting this vector
        /// reorders the grid.
        /// </summary>
        private RowVector _restoken;
        private RowVector _suptoken;
        /// <summary>
        /// Market id of the selected broker market, or 0 when a watchlist is loaded.
        /// </summary>
        private int _mid;
        /// <summary>
        /// Combo positions from the last successful load, used to put cboindex back when a list
        /// exceeds the symbol limit.
        /// </summary>
        private int _oldselInd;
        private int _oldselXch;
        private int _selInd;
        private int _selXch;
        /// <summary>
        /// Column ids double as lookup keys: "PP" and "LEVEL1" to "LEVEL3" go through GetValue,
        /// "Exchange" and "Ticker" come from Symbols, and every other id is passed to Symbol.Value.
        /// </summary>
        private readonly TableColumn[] _col =
        {
            new TableColumn("Exchange", 15, 0,true),
            new TableColumn("Ticker", 145, 1, true),
            new TableColumn("SYMBOL_TPRICE", 65, 2, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
            new TableColumn("SYMBOL_TICK", 20, 3, true, true),
            new TableColumn("SYMBOL_CHANGE", 60, 4, true, true),
            new TableColumn("SYMBOL_CHANGEPC", 60, 5, true, true),
            
            new TableColumn("PP", 80, 6, true,true),
            new TableColumn("LEVEL1", 80, 7, true,true),
            new TableColumn("LEVEL2", 80, 8, true,true),
            new TableColumn("LEVEL3", 80, 9, true,true),
            new TableColumn("SYMBOL_TOTVOL", 85, 10, true, true, TableDefaults.VolumeLight, TableDefaults.VolumeDark)
        };
        private Table _tbl1;
        private Table _tbl2;
        /// <summary>
        /// Tokens of the last load; UpdateSTS ignores any token not in this list.
        /// </summary>
        private List<int> _tks;
        TableManager _tm;
        /// <summary>
        /// Weekly and monthly level records keyed by token, rebuilt by FetchRsData when the period
        /// index is not 0.
        /// </summary>
        private Dictionary<int, RslData> _rslDatas;

        /// <summary>
        /// 'D', 'W' or 'M', set only in btnGo_Click, so a period change has no effect until GO.
        /// Before the first GO it holds '\0', and GetValue returns 0 for that.
        /// </summary>
        private char _selprd;
        /// <summary>
        /// Passed to FillLastColumn on both tables in InitTable, so it must be assigned before
        /// InitTable runs.
        /// </summary>
        private readonly bool _iscolfill;

        /// <summary>
        /// Leaves _iscolfill false, so the last column is not stretched.
        /// </summary>
        public SymCrossRSLevels()
        {
            InitializeComponent();

            // These lists and vectors must exist before events arrive, because UpdateSTS reads
            // _tks, OnHandleDestroyed reads _oldTokens, and the paint handlers read the vectors.
            _tks = new List<int>();
            _oldTokens = new List<int>();
            _restoken = new RowVector();
            _suptoken = new RowVector();
            CaptionText = Strings.Strings.Get("SCRSLEVELS");
            ToolBarVisible = true;
            // Must follow InitializeComponent, because it fills the combos and adds the grids to
            // panels created there.
            InitTable();
        }

        /// <summary>
        /// Same steps as the default constructor; the flag is stored first so that InitTable sees
        /// it.
        /// </summary>
        public SymCrossRSLevels(bool colfill)
        {
            _iscolfill = colfill;
            InitializeComponent();

            _tks = new List<int>();
            _oldTokens = new List<int>();
            _restoken = new RowVector();
            _suptoken = new RowVector();
            CaptionText = Strings.Strings.Get("SCRSLEVELS");
            ToolBarVisible = true;
            InitTable();
        }

        /// <summary>
        /// Tokens whose series is "XX" are skipped for live updates. GetNetCompValue shows the Name
        /// of such tokens instead of their Ticker.
        /// </summary>
        private static bool CheckSeries(int t)
        {
            return Symbol.Value(t, "series") != "XX";
        }

        /// <summary>
        /// Broker markets are added only above the UserDiamond entitlement, and the watchlist entry
        /// is always added last. Its index therefore equals GetBrokerMktCount(), which is why any
        /// selection at or beyond that count means a watchlist.
        /// </summary>
        private void InitTable()
        {

            cbmarket.Items.Clear();
            if (LoginManager.Entitlement > FeatureMaster.UserDiamond)
            {
                for (int i = 0; i < UC.GetBrokerMktCount(); i++)
                {
                    cbmarket.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
                }
            }
            cbmarket.Items.Add(Strings.Strings.Get("WATCHLIST"));

            // Setting SelectedIndex 0 on cboressuptype fires its handler (wired in
            // InitializeComponent), which sets _selType to 'C' before any load.
            LoadComboPeriod();
            // One table manager keyed by the class name, shared by both grids and reapplied in
            // CustFontChanged.
            _tm = TableManagers.Get(GetType().Name);
            _tbl1 = new Table(_tm, _col) { IsDragDropEnable = true };
            _tbl2 = new Table(_tm, _col) { IsDragDropEnable = true };
            _tbl1.AllowRowSelect = true;
            _tbl1.FillLastColumn = _tbl2.FillLastColumn = _iscolfill;
            // hook up events
            _tbl1.PaintCell += tbl1_PaintCell;
            _tbl2.PaintCell += tbl2_PaintCell;

            _tbl1.DoubleClick += tbl1_DoubleClick;
            _tbl2.DoubleClick += tbl2_DoubleClick;

            // sorting
            _tbl1.SortColumn += tbl1_SortColumn;
            _tbl2.SortColumn += tbl2_SortColumn;

            _tbl1.Grid.GotFocus += tbl_gotfocus;
            _tbl2.Grid.GotFocus += tbl_gotfocus;

            _tbl1.Grid.Click += tbl1_Click;
            _tbl2.Grid.Click += tbl2_Click;
            _tbl1.RowSelectionChanged += tbl1_RowSelectionChanged;
            _tbl2.RowSelectionChanged += tbl2_RowSelectionChanged;

            // context menus
            _tbl1.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            _tbl2.ContextMenuStripRow = _cMenuSym.MkMenu(true);

            // events
            EventManager.Add("UpdateSTS", UpdateSTS);
            EventManager.Add("UpdateSymbol", UpdateSymbol);
            EventManager.Add("GlobalFontChanged", CustFontChanged);

            //containers
            pnlResistance.Controls.Add(_tbl1.Grid);
            pnlSupport.Controls.Add(_tbl2.Grid);
            // Only the top header shows in the split view; PanelFull turns this header on when the
            // support grid is shown alone.
            _tbl2.HeaderVisible = false;
            LoadUpDownToolbar();
            // Help button that opens the "RSS" menu link through tb_Click.
            var toolstrip = new ToolStrip();
            ToolStripButton tsButton = new ToolStripButton(Images.Images.Get("HELP"));
            tsButton.ToolTipText = Strings.Strings.Get("HELP");
            tsButton.Click += tb_Click;
            toolstrip.Items.Add(tsButton);
            toolstrip.BackColor = Color.Transparent;
            toolstrip.GripStyle = ToolStripGripStyle.Hidden;
            toolstrip.Cursor = Cursors.Hand;
            pnlhelp.Controls.Add(toolstrip);
            toolstrip.Anchor = AnchorStyles.Right;
        }

        /// <summary>
        /// Reselects the stored support row. After a top-grid selection rowindex2 is -1, so a click
        /// here clears the selection and zeroes the global last token instead.
        /// </summary>
        void tbl2_Click(object sender, System.EventArgs e)
        {
            if (rowindex2 >= 0 && _tbl2.Grid.Rows.Count > rowindex2)
            {
                _tbl2.Grid.Rows[rowindex2].Selected = true;
            }
            else
            {
                Table.ClearSelection();
                LoginManager.LastTokenSelected = 0;
                _tbl2.selectedToken = 0;
            }
        }
        /// <summary>
        /// Mirror of tbl2_Click for the top grid, using rowindex1.
        /// </summary>
        void tbl1_Click(object sender, System.EventArgs e)
        {
            if (rowindex1 >= 0 && _tbl1.Grid.Rows.Count > rowindex1)
            {
                _tbl1.Grid.Rows[rowindex1].Selected = true;
            }
            else
            {
                Table.ClearSelection();
                LoginManager.LastTokenSelected = 0;
                _tbl1.selectedToken = 0;
            }
        }

        /// <summary>
        /// Puts a selection back into one grid. It prefers the grid whose token list contains
        /// selectedtoken, then falls back to the top grid, then the bottom grid, and uses row 0
        /// when the stored index is missing or past the end. It is also called with null arguments
        /// after combo changes and GO.
        /// </summary>
        public void tbl_gotfocus(object sender, System.EventArgs e)
        {
            if (_tbl1 == null || _tbl2 == null) return;

            if (rowindex1 == 0 && rowindex2 == 0)
            {
                if (_restoken.Tokens.Count > 0 && _restoken.Tokens.Contains(selectedtoken) && _tbl1.Grid.Rows.Count > 0)
                    _tbl1.Grid.Rows[0].Selected = true;
                else if (_suptoken.Tokens.Count > 0 && _suptoken.Tokens.Contains(selectedtoken) && _tbl2.Grid.Rows.Count > 0)
                    _tbl2.Grid.Rows[0].Selected = true;
                else if (_restoken.Tokens.Count > 0 && _tbl1.Grid.Rows.Count > 0)
                {
                    _tbl1.AllowRowSelect = true;
                    _tbl1.Grid.Rows[0].Selected = true;
                }
                else if (_suptoken.Tokens.Count > 0 && _tbl2.Grid.Rows.Count > 0)
                    _tbl2.Grid.Rows[0].Selected = true;
            }
            else if (rowindex2 >= 0 && _suptoken.Tokens.Count > 0)
            {
                if (_suptoken.Tokens.Contains(selectedtoken) && _tbl2.Grid.Rows.Count > rowindex2)
                    _tbl2.Grid.Rows[rowindex2].Selected = true;
                else if (_tbl1.Grid.Rows.Count > 0)
                    _tbl1.Grid.Rows[0].Selected = true;
            }
            else if (rowindex1 >= 0 && _restoken.Tokens.Count > 0)
            {
                if (_restoken.Tokens.Contains(selectedtoken) && _tbl1.Grid.Rows.Count > rowindex1)
                    _tbl1.Grid.Rows[rowindex1].Selected = true;
                else if (_tbl2.Grid.Rows.Count > 0)
                    _tbl2.Grid.Rows[0].Selected = true;
            }
            else
            {
                if (_tbl1.Grid.Rows.Count > 0)
                    _tbl1.Grid.Rows[0].Selected = true;
                else if (_tbl2.Grid.Rows.Count > 0)
                    _tbl2.Grid.Rows[0].Selected = true;
            }
        }

        /// <summary>
        /// Opens the link stored under "RSS" through the shell. A missing key or an empty link does
        /// nothing.
        /// </summary>
        private void tb_Click(object sender, EventArgs e)
        {
            if (FeatureMaster.MenuLinks.ContainsKey("RSS"))
            {
                var rurl = FeatureMaster.MenuLinks["RSS"];
                if (rurl == "") return;
                System.Diagnostics.Process.Start(rurl);
            }
        }

        private void CustFontChanged(object obj)
        {
            _tbl1.Customize(_tm);
            _tbl2.Customize(_tm);
        }

        /// <summary>
        /// Period items 0, 1 and 2 map to 'D', 'W' and 'M' in btnGo_Click. Type items 0 and 1 map
        /// to 'C' and 'F' in cboressuptype_SelectedIndexChanged.
        /// </summary>
        private void LoadComboPeriod()
        {
            cboindex.Items.Clear();
            cboPeriod.Items.Add("Daily");
            cboPeriod.Items.Add("Weekly");
            cboPeriod.Items.Add("Monthly");
            cboPeriod.SelectedIndex = 0;
            cboressuptype.Items.Add("Classic");
            cboressuptype.Items.Add("Fibonacci");
            cboressuptype.SelectedIndex = 0;
        }

        /// <summary>
        /// Builds the single button that cycles the split layout through PanelFull.
        /// </summary>
        private void LoadUpDownToolbar()
        {
            ToolStrip toolstrip = new ToolStrip();
            ToolStripButton tsButton1 = new ToolStripButton(Images.Images.Get("CROSSUPDOWN"));
            tsButton1.ToolTipText = "Expand/Collapse";
            tsButton1.BackColor = Color.White;
            tsButton1.Click += PanelFull;
            tsButton1.Margin = new Padding(0);
            toolstrip.Items.Add(tsButton1);
            toolstrip.BackColor = Color.White;
            toolstrip.GripStyle = ToolStripGripStyle.Hidden;
            toolstrip.Cursor = Cursors.Hand;
            pnlExpand.Controls.Add(toolstrip);
        }

        /// <summary>
        /// Cycles through three layouts: both panels ("ALL"), then the top only ("RES"), then the
        /// bottom only ("SUP", with its header shown), then back to both. tblselected records the
        /// layout so that Add to Watchlist picks the matching token list.
        /// </summary>
        private void PanelFull(object sender, EventArgs e)
        {
            if (splitContainer1.Panel1Collapsed == false && splitContainer1.Panel2Collapsed == false)
            {
                splitContainer1.Panel2Collapsed = true;
                splitContainer1.Panel1Collapsed = false;
                tblselected = "RES";
            }
            else if (splitContainer1.Panel1Collapsed == false && splitContainer1.Panel2Collapsed == true)
            {
                splitContainer1.Panel1Collapsed = true;
                splitContainer1.Panel2Collapsed = false;
                tblselected = "SUP";
                _tbl2.HeaderVisible = true;
            }
            else if (splitContainer1.Panel1Collapsed == true && splitContainer1.Panel2Collapsed == false)
            {
                splitContainer1.Panel1Collapsed = false;
                splitContainer1.Panel2Collapsed = false;
                tblselected = "ALL";
                _tbl2.HeaderVisible = false;
            }
        }

        /// <summary>
        /// Records the row and sets rowindex2 to -1 so that a later tbl2_Click clears instead of
        /// reselecting. It then publishes the token to the menu, the login manager and the
        /// "SymbolChanged" event. A negative index is ignored.
        /// </summary>
        private void tbl1_RowSelectionChanged(int rowIndex)
        {

            if (rowIndex < 0) return;
            var t = _restoken.Token(rowIndex);
            rowindex1 = rowIndex;
            rowindex2 = -1;
            selectedtoken = t;
            _cMenuSym.selectedToken = t;
            if (rowIndex >= 0) _tbl1.ClearSelection(_tbl1);
            LoginManager.LastTokenSelected = t;
            _tbl1.selectedToken = t;
            EventManager.Invoke("SymbolChanged", t);

        }
        /// <summary>
        /// Mirror of tbl1_RowSelectionChanged for the support grid, setting rowindex1 to -1.
        /// </summary>
        private void tbl2_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0) return;
            var t = _suptoken.Token(rowIndex);
            rowindex1 = -1;
            rowindex2 = rowIndex;
            selectedtoken = t;
            _cMenuSym.selectedToken = t;
            if (rowIndex >= 0) _tbl2.ClearSelection(_tbl2);
            LoginManager.LastTokenSelected = t;
            _tbl2.selectedToken = t;
            EventManager.Invoke("SymbolChanged", t);
        }


        /// <summary>
        /// Marshals the repaint onto the UI thread with Invoke, which blocks the raising thread
        /// until the repaint is done.
        /// </summary>
        void UpdateSymbol(object obj)
        {
            Invoke(new MethodInvoker(() =>
            {
                TableInvalidate();
            }));
        }

        /// <summary>
        /// Row counts are taken from the vectors before invalidating, so PaintCell only receives
        /// rows that exist in the vectors.
        /// </summary>
        void TableInvalidate()
        {
            _tbl1.RowCount = _restoken.Count;
            _tbl1.InvalidateTable();
            _tbl2.RowCount = _suptoken.Count;
            _tbl2.InvalidateTable();
        }

        /// <summary>
        /// The payload is parsed from its text, and anything non-numeric becomes 0 and is ignored.
        /// Levels are recomputed with the daily path for 'D' and the weekly/monthly path for every
        /// other period value, and then both sides are tested again.
        /// </summary>
        void UpdateSTS(object obj)
        {
            int.TryParse(obj.ToString(), out var t);
            if (t <= 0 || !_tks.Contains(t)) return;
            if (!CheckSeries(t)) return;
            if (_selprd == 'D') CalculateMrsLevels(t);
            else CalculateRsLevels(t);
            UpdateResData(t);
            UpdateSupData(t);
        }

        /// <summary>
        /// Tests the live price against resistance level 1. A price at or above the level records
        /// the token in tokcount; for example, price 105.5 against level 104 is recorded. A lower
        /// price, or a level of 0, removes the token from _restoken. Unparsable price text throws
        /// inside the try and is logged.
        /// </summary>
        private void UpdateResData(int t)
        {
            try
            {
                float ltp = Convert.ToSingle(Symbol.Value(t, "SYMBOL_TPRICE"));
                // A non-positive price leaves the token's membership unchanged.
                if (ltp <= 0) return;
                float rl1 = GetValue(t, "LEVEL1", 'R', _selprd);
                // GetValue returns 0 when there is no record or no level for the token.
                if (rl1 <= 0)
                {
                    _restoken.Remove(t);
                    return;
                }
                if (ltp >= rl1)
                {
                    if (!tokcount.Contains(t)) tokcount.Add(t);
                }
                else { _restoken.Remove(t); }
            }
            catch (Exception ex) { Logs.Write(ex); }
        }

        /// <summary>
        /// Support test that uses a strict comparison: with level 98, a price of 97.5 is recorded
        /// in tokcount, while a price of 98 removes the token from _suptoken.
        /// </summary>
        private void UpdateSupData(int t)
        {
            try
            {
                float ltp = Convert.ToSingle(Symbol.Value(t, "SYMBOL_TPRICE"));
                if (ltp <= 0) return;
                float sl1 = GetValue(t, "LEVEL1", 'S', _selprd);
                if (sl1 <= 0)
                {
                    _suptoken.Remove(t);
                    return;
                }
                if (ltp < sl1)
                {
                    if (!tokcount.Contains(t)) tokcount.Add(t);
                }
                else { _suptoken.Remove(t); }
            }
            catch (Exception ex) { Logs.Write(ex); }
        }



        /// <summary>
        /// Tokens that passed either level-1 test since the last GO. Entries are only ever added
        /// here, and btnGo_Click clears the list. Add to Watchlist uses it when both panels are
        /// shown.
        /// </summary>
        readonly List<int> tokcount = new List<int>();

        /// <summary>
        /// Returns early for rows past the vector, leaving the cell as the table supplied it. A
        /// level at or below the price gets the TickUp fill; for example, level 120 with price 121
        /// is filled, and with price 119 it is not.
        /// </summary>
        private void tbl1_PaintCell(PaintCellArgs e)
        {
            if (_restoken == null || _restoken.Count <= 0 || e.Row >= _restoken.Count) return;
            string id = e.ID;
            int r = e.Row;
            // An empty price is treated as 0.0 so that Convert.ToSingle does not throw.
            string ltps = GetNetCompValue(r, "SYMBOL_TPRICE", 'R');
            if (ltps == "") ltps = "0.0";
            float ltp = Convert.ToSingle(ltps);

            string s = GetNetCompValue(r, id, 'R');
            switch (id)
            {
            case "LEVEL1":
            {
                if (s == "") s = "0.0";
                float v = Convert.ToSingle(s);
                // A zero level with a positive price is shown as "--". When both are zero the else
                // branch runs and 0 >= 0 fills the cell.
                if (v == 0 && ltp > 0) s = "--";
                else if (ltp >= v)
                {
                    e.FillColor = TableDefaults.TickUp;
                    e.TextColor = Color.Black;
                }

                break;
            }
            case "LEVEL2":
            {
                if (s == "") s = "0.0";
                float v = Convert.ToSingle(s);
                if (v == 0 && ltp > 0) s = "--";
                else if (ltp >= v)
                {
                    e.FillColor = TableDefaults.TickUp;
                    e.TextColor = Color.Black;
                }

                break;
            }
            case "LEVEL3":
            {
                if (s == "") s = "0.0";
                float v = Convert.ToSingle(s);
                if (v == 0 && ltp > 0) s = "--";
                else if (ltp >= v)
                {
                    e.FillColor = TableDefaults.TickUp;
                    e.TextColor = Color.Black;
                }

                break;
            }
            // A blank pivot is shown as "--"; any other pivot text falls through unchanged.
            case "PP" when s == "":
                s = "--";
                break;
            default:
            {
                // Covers both change columns. "-1.25" gets the down colour, text starting with
                // "0.00" keeps the default colour, and "1.25" gets the up colour.
                if (id.StartsWith("SYMBOL_CHANGE"))
                {
                    if (s.StartsWith("-")) e.TextColor = TableDefaults.ChangeDownColor;
                    else if (!s.StartsWith("0.00")) e.TextColor = TableDefaults.ChangeUpColor;
                }
                else if (id == "SYMBOL_TOTVOL")
                {
                    // Unparsable volume becomes 0. Volume is shown with group separators and a
                    // trailing space. An unusual volume is tinted blue when the theme id is 1, and
                    // RGB(0,175,240) otherwise.
                    long.TryParse(s, out long vol);
                    s = vol.ToString("N0") + " ";
                    var t = _restoken.Token(r);
                    if (_cMenuInd.isunusual(t))
                        e.TextColor = Themes.CurrentThemeId() == 1 ? Color.Blue : Color.FromArgb(0, 175, 240);
                }
                break;
            }
            }

            e.CellValue = s;
        }

        /// <summary>
        /// Support-side mirror of tbl1_PaintCell. Cells are filled with TickDown when the price is
        /// at or below the level, so a price of 98 against level 98 is filled here even though
        /// UpdateSupData removes that token from the list.
        /// </summary>
        private void tbl2_PaintCell(PaintCellArgs e)
        {
            if (_suptoken == null || _suptoken.Count <= 0 || e.Row >= _suptoken.Count) return;
            string id = e.ID;
            int r = e.Row;
            string ltps = GetNetCompValue(r, "SYMBOL_TPRICE", 'S');
            if (ltps == "") ltps = "0.0";
            float ltp = Convert.ToSingle(ltps);

            string s = GetNetCompValue(r, id, 'S');
            switch (id)
            {
            case "LEVEL1":
            {
                if (s == "") s = "0.0";
                float v = Convert.ToSingle(s);
                if (v == 0 && ltp > 0) s = "--";
                else if (ltp <= v)
                {
                    e.FillColor = TableDefaults.TickDown;
                    e.TextColor = Color.Black;
                }

                break;
            }
            case "LEVEL2":
            {
                if (s == "") s = "0.0";
                float v = Convert.ToSingle(s);
                if (v == 0 && ltp > 0) s = "--";
                else if (ltp <= v)
                {
                    e.FillColor = TableDefaults.TickDown;
                    e.TextColor = Color.Black;
                }

                break;
            }
            case "LEVEL3":
            {
                if (s == "") s = "0.0";
                float v = Convert.ToSingle(s);
                if (v == 0 && ltp > 0) s = "--";
                else if (ltp <= v)
                {
                    e.FillColor = TableDefaults.TickDown;
                    e.TextColor = Color.Black;
                }

                break;
            }
            case "PP" when s == "":
                s = "--";
                break;
            default:
            {
                if (id.StartsWith("SYMBOL_CHANGE"))
                {
                    if (s.StartsWith("-")) e.TextColor = TableDefaults.ChangeDownColor;
                    else if (!s.StartsWith("0.00")) e.TextColor = TableDefaults.ChangeUpColor;
                }
                else if (id == "SYMBOL_TOTVOL")
                {
                    long.TryParse(s, out long vol);
                    s = vol.ToString("N0") + " ";
                    var t = _suptoken.Token(r);
                    if (_cMenuInd.isunusual(t))
                        e.TextColor = Themes.CurrentThemeId() == 1 ? Color.Blue : Color.FromArgb(0, 175, 240);
                }
                break;
            }
            }

            e.CellValue = s;
        }





        /// <summary>
        /// Checks the row bounds, then hands the token to the symbol menu's double-click action.
        /// </summary>
        private void tbl1_DoubleClick(int rowIndex)
        {
            if ((rowIndex < 0) || (_restoken.Count <= rowIndex)) return;
            var t = _restoken.Token(rowIndex);
            _cMenuSym.DoubleClickEvent(t);
        }

        /// <summary>
        /// "Ticker" is sorted as text with ASort and every other column numerically with NSort. A
        /// null column id means no sort was requested.
        /// </summary>
        private void tbl1_SortColumn()
        {
            var prop = _tbl1.SortColumnId;
            if (prop == null) return;
            var order = _tbl1.SortOrderColumn;
            if (prop == "Ticker")
                _restoken.ASort(prop, order);
            else
                _restoken.NSort(prop, order);
        }

        private void tbl2_DoubleClick(int rowIndex)
        {
            if ((rowIndex < 0) || (_suptoken.Count <= rowIndex)) return;
            var t = _suptoken.Token(rowIndex);
            _cMenuSym.DoubleClickEvent(t);
        }

        private void tbl2_SortColumn()
        {
            var prop = _tbl2.SortColumnId;
            if (prop == null) return;
            var order = _tbl2.SortOrderColumn;
            if (prop == "Ticker")
                _suptoken.ASort(prop, order);
            else
                _suptoken.NSort(prop, order);
        }


        /// <summary>
        /// Selects the default exchange when it is in range, which fires the market handler that
        /// fills cboindex. It then restores the saved choices and runs GO so the grids fill without
        /// a click.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (cbmarket.Items.Count > LoginManager.SetDefaultExchangeID)
                cbmarket.SelectedIndex = LoginManager.SetDefaultExchangeID;
            Logs.WriteFeatureCount("RSSYMCROSS");
            SetControls();
            btnGo_Click(null, null);
        }

        /// <summary>
        /// Restores a saved "market,index,period" string, such as "A,B,Weekly". The market is set
        /// first so that cboindex is refilled before the saved index is looked up in it. Empty
        /// parts are dropped, so a save with no index item leaves two parts and is ignored.
        /// </summary>
        private void SetControls()
        {
            var sc = Store.Get("RS SymCross");
            if (string.IsNullOrEmpty(sc)) return;
            var tt = sc.Split(new[] { ",", }, StringSplitOptions.RemoveEmptyEntries);
            if (tt.Length < 3) return;
            cbmarket.SelectedItem = tt[0];
            if (cboindex.Items.Contains(tt[1])) cboindex.SelectedItem = tt[1];
            cboPeriod.SelectedItem = tt[2];
        }

        /// <summary>
        /// Chooses the token list from the combos and returns false when it is empty or over the
        /// limit. Otherwise it stores the tokens, updates the on-demand subscription, fetches
        /// levels, tests every token that got a record, and repaints.
        /// </summary>
        bool LoadingData()
        {
            List<int> tk1 = new List<int>();
            if (cbmarket.Enabled)
            {
                if (_selXch < UC.GetBrokerMktCount())
                {
                    if (cboindex.Enabled)
                    {
                        // "All Markets" uses the derivative list for market id 3 and the cash list
                        // for any other market.
                        if ((_selInd == 0) && (_selIndName == "All Markets"))
                        {
                            tk1 = _mid == 3 ? Symbols.Symbols.FODerivative(_mid) : Symbols.Symbols.CashTokens(_mid);
                        }
                        else if (_selIndName == "Underlying FnO Scrips")
                        {
                            tk1 = Symbols.Symbols.CashInFO(_mid);
                        }
                        else
                        {
                            // A named index or sector list that is empty clears _tks and both
                            // grids, so stale rows do not stay on screen.
                            tk1 = SIMap.MappedTokensList(_mid, _selIndName);
                            if (tk1 == null || tk1.Count <= 0)
                            {
                                _tks.Clear();
                                _restoken.ClearTokens();
                                _suptoken.ClearTokens();
                                TableInvalidate();
                                return false;
                            }
                        }
                    }
                }
                else if (_selXch >= UC.GetBrokerMktCount())
                {
                    _mid = 0;
                    tk1 = WList.GetWLItems(_selIndName);
                }
            }
            else
            {
                _mid = 0;
                tk1 = WList.GetWLItems(_selIndName);
            }
            if (tk1 == null || tk1.Count <= 0) { return false; }
            // Rejects oversized lists. When the market did not change, the previous index is
            // restored, which fires cboindex_SelectedIndexChanged. Returning false keeps the
            // previous _tks.
            if (tk1.Count > FeatureMaster.TotalSymbol)
            {
                ConfirmBox.Show("You have exceeded maximum permissible scrips for a watchlist");
                if (_selXch == _oldselXch) cboindex.SelectedIndex = _oldselInd;
                return false;
            }
            var tokens = (from t in tk1 select t).ToList();
            _tks = new List<int>();
            foreach (var idtok in tokens)
            {
                _tks.Add(idtok);
            }
            // Subscribes the new tokens before unsubscribing the previous set. Afterwards
            // _oldTokens refers to the same list as _tks, both for the next load and for
            // OnHandleDestroyed.
            if (LoginManager.IsOnDemandSubscribe)
            {
                DataParseSnap.AddOnDemandFnOTokens(_tks);
                if (_oldTokens.Count > 0)
                    BList.RemoveTradeFnOToken(_oldTokens);
                _oldTokens = _tks;
            }
            // FetchRsData replaces both vectors, so any earlier sort order is lost.
            FetchRsData();
            // Only tokens that passed the volume, price and record filters are in the dictionary
            // for the period, so only those are tested.
            if (cboPeriod.SelectedIndex == 0)
            {
                foreach (var tk in _outData.Keys)
                {
                    UpdateResData(tk);
                    UpdateSupData(tk);
                }
            }
            else
            {
                foreach (var tk in _rslDatas.Keys)
                {
                    UpdateResData(tk);
                    UpdateSupData(tk);
                }
            }
            TableInvalidate();
            // After the first successful load, combo changes start highlighting the GO button.
            this._isPageLoad = false;
            return true;
        }

        /// <summary>
        /// Creates fresh vectors and rebuilds only the dictionary for the selected period, adding
        /// each qualifying token to both vectors. An exception is logged and can leave the vectors
        /// partly filled.
        /// </summary>
        private void FetchRsData()
        {
            try
            {
                if (_tks == null) return;
                _restoken = new RowVector();
                _suptoken = new RowVector();
                // daily
                if (cboPeriod.SelectedIndex == 0)
                {
                    _outData = new Dictionary<int, MRSData>();
                    foreach (var tk in _tks)
                    {
                        CalculateMrsLevels(tk);
                    }
                }
                else
                {
                    _rslDatas = new Dictionary<int, RslData>();
                    foreach (var tk in _tks)
                    {
                        CalculateRsLevels(tk);
                    }
                }
            }
            catch (Exception ex) { Logs.Write(ex); }
        }

        /// <summary>
        /// Skips tokens with volume under 100 (so 99 is skipped) or a non-positive price. The
        /// record is fetched as classic for 'C' or Fibonacci for 'F'. Weekly needs a non-zero Wpp
        /// and monthly a non-zero Mpp. An existing dictionary entry is kept, not replaced.
        /// </summary>
        private void CalculateRsLevels(int tk)
        {
            if (_rslDatas == null || _restoken == null || _suptoken == null) return;
            long.TryParse(Symbol.Value(tk, "SYMBOL_TOTVOL"), out long vol);
            if (vol < 100) return;
            float.TryParse(Symbol.Value(tk, "SYMBOL_TPRICE"), out float ltp);
            if (ltp <= 0) return;
            RslData rd = null;
            if (_selType == 'C')
                rd = EODDatas.GetWkMnRslDataByToken(tk);
            else if (_selType == 'F')
                rd = EODDatas.GetFiboWkMnRslDataByToken(tk);
            if (rd == null) return;
            if (_selprd == 'W' && rd.Wpp == 0) return;
            if (_selprd == 'M' && rd.Mpp == 0) return;
            if (!_rslDatas.ContainsKey(tk)) _rslDatas.Add(tk, rd);
            _restoken.Add(tk);
            _suptoken.Add(tk);
        }

        /// <summary>
        /// Uses the same volume and price filters as CalculateRsLevels. The lookup key is the name
        /// (for series "XX") or the ticker, followed by the series text; for example, ticker "ABC"
        /// with series "EQ" gives "ABCEQ". _outData must already exist, as FetchRsData creates it
        /// for the daily period.
        /// </summary>
        private void CalculateMrsLevels(int tk)
        {
            long.TryParse(Symbol.Value(tk, "SYMBOL_TOTVOL"), out long vol);
            if (vol < 100) return;
            float.TryParse(Symbol.Value(tk, "SYMBOL_TPRICE"), out float ltp);
            if (ltp <= 0) return;
            var shc = Symbols.Symbols.Series(tk) == "XX" ? Symbols.Symbols.Name(tk) : Symbols.Symbols.Ticker(tk);
            shc += Symbols.Symbols.Series(tk);
            MRSData rd = EODDatas.GetMRSdata(Symbols.Symbols.MarketID(tk), shc);
            // Records missing the pivot, the first two levels on either side, or with a pivot of
            // "0.00" are not shown.
            if (rd.pp == null || rd.rl1 == null || rd.rl2 == null || rd.sl1 == null || rd.sl2 == null || rd.pp == "0.00")
                return;
            if (!_outData.ContainsKey(tk)) _outData.Add(tk, rd);
            _restoken.Add(tk);
            _suptoken.Add(tk);
        }

        /// <summary>
        /// The side character picks the vector, and any other character leaves the token at 0.
        /// Level columns are formatted with the token's price format, so a missing level appears as
        /// a formatted zero.
        /// </summary>
        private string GetNetCompValue(int row, string colId, char rs)
        {
            int t = 0;
            switch (rs)
            {
            case 'R':
                t = _restoken.Token(row);
                break;
            case 'S':
                t = _suptoken.Token(row);
                break;
            }
            string s;
            switch (colId)
            {
            case "Exchange":
                s = Symbols.Symbols.MarketName(t);
                break;
            case "Ticker":
                s = Symbols.Symbols.Series(t) == "XX" ? Symbols.Symbols.Name(t) : Symbols.Symbols.Ticker(t);
                break;
            case "LEVEL1":
            case "LEVEL2":
            case "LEVEL3":
            case "PP":
                s = GetValue(t, colId, rs, _selprd).ToString(Symbols.Symbols.PriceFormatString(t));
                break;
            default:
                s = Symbol.Value(t, colId);
                break;
            }

            return s;
        }

        /// <summary>
        /// isC picks the classic fields and false picks the "f" fields for Fibonacci; the pivot is
        /// the same for both. An unknown column returns null.
        /// </summary>
        private static string GetValue(MRSData mrd, string colid, char rs, bool isC)
        {
            switch (colid)
            {
            case "LEVEL1":
                if (rs == 'R') return isC ? mrd.rl1 : mrd.frl1;
                return isC ? mrd.sl1 : mrd.fsl1;
            case "LEVEL2":
                if (rs == 'R') return isC ? mrd.rl2 : mrd.frl2;
                return isC ? mrd.sl2 : mrd.fsl2;
            case "LEVEL3":
                if (rs == 'R') return isC ? mrd.rl3 : mrd.frl3;
                return isC ? mrd.sl3 : mrd.fsl3;
            case "PP":
                return mrd.pp;
            }

            return default;
        }

        /// <summary>
        /// Returns a level as a float, or 0 when the period is unknown, no record exists, or the
        /// text does not parse. Weekly and monthly values ignore _selType because their record was
        /// already fetched for the chosen type.
        /// </summary>
        private float GetValue(int tok, string colid, char rs, char prd)
        {
            float dt = 0;
            switch (prd)
            {
            case 'D':
                if (_outData == null || !_outData.ContainsKey(tok)) return 0;
                var mrd = _outData[tok];
                // Any _selType other than 'C', including the unset value, reads the Fibonacci
                // fields.
                var iscla = _selType == 'C' ? true : false;
                var value = GetValue(mrd, colid, rs, iscla);
                if (!string.IsNullOrEmpty(value)) float.TryParse(value, out dt);
                break;
            case 'W':
                if (_rslDatas == null || !_rslDatas.ContainsKey(tok)) return 0;
                var rd = _rslDatas[tok];
                switch (colid)
                {
                case "LEVEL1":
                    switch (rs)
                    {
                    case 'R':
                        dt = rd.Wrl1;
                        break;
                    case 'S':
                        dt = rd.Wsl1;
                        break;
                    }

                    break;
                case "LEVEL2":
                    switch (rs)
                    {
                    case 'R':
                        dt = rd.Wrl2;
                        break;
                    case 'S':
                        dt = rd.Wsl2;
                        break;
                    }

                    break;
                case "LEVEL3":
                    switch (rs)
                    {
                    case 'R':
                        dt = rd.Wrl3;
                        break;
                    case 'S':
                        dt = rd.Wsl3;
                        break;
                    }

                    break;
                case "PP":
                    dt = rd.Wpp;
                    break;
                }

                break;
            case 'M':
                if (_rslDatas == null || !_rslDatas.ContainsKey(tok)) return 0;
                var rdm = _rslDatas[tok];
                switch (colid)
                {
                case "LEVEL1":
                    switch (rs)
                    {
                    case 'R':
                        dt = rdm.Mrl1;
                        break;
                    case 'S':
                        dt = rdm.Msl1;
                        break;
                    }

                    break;
                case "LEVEL2":
                    switch (rs)
                    {
                    case 'R':
                        dt = rdm.Mrl2;
                        break;
                    case 'S':
                        dt = rdm.Msl2;
                        break;
                    }

                    break;
                case "LEVEL3":
                    switch (rs)
                    {
                    case 'R':
                        dt = rdm.Mrl3;
                        break;
                    case 'S':
                        dt = rdm.Msl3;
                        break;
                    }

                    break;
                case "PP":
                    dt = rdm.Mpp;
                    break;
                }

                break;
            }

            return dt;
        }

        /// <summary>
        /// Undoes the on-demand subscription, deregisters both tables, clears the global token and
        /// detaches events, then saves the combo choices.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (_oldTokens.Count > 0)
                BList.RemoveTradeFnOToken(_oldTokens);
            if (_tbl1 != null) _tbl1.RemoveTableList(_tbl1);
            if (_tbl2 != null) _tbl2.RemoveTableList(_tbl2);
            LoginManager.LastTokenSelected = 0;

            EventManager.Remove("UpdateSTS", UpdateSTS);
            EventManager.Remove("UpdateSymbol", UpdateSymbol);
            EventManager.Remove("GlobalFontChanged", CustFontChanged);
            SaveControls();
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// A null SelectedItem concatenates as empty text, so SetControls later drops that part and
        /// then ignores the whole string.
        /// </summary>
        private void SaveControls()
        {
            if (cboindex == null || cboPeriod == null || cbmarket == null) return;
            Store.Insert("RS SymCross", cbmarket.SelectedItem + "," + cboindex.SelectedItem + "," + cboPeriod.SelectedItem);
        }

        /// <summary>
        /// Low-entitlement users get a locked market combo and a watchlist index list. A broker
        /// market loads its sector lists; an inactive market shows a message, empties and disables
        /// cboindex, and calls LoadingData. The watchlist entry loads watchlist names.
        /// </summary>
        private void cbmarket_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selXch = cbmarket.SelectedIndex;
            _selXchName = cbmarket.SelectedItem.ToString();

            if (LoginManager.Entitlement <= FeatureMaster.UserDiamond)
            {
                cboindex.Items.Clear();
                cbmarket.Enabled = false;
                cboindex.Enabled = true;
                cboindex.Items.AddRange(WL.WList.GetWL());
                if (cboindex.Items.Count > 0)
                    cboindex.SelectedIndex = 0;
                return;
            }
            if (_selXch < UC.GetBrokerMktCount())
            {
                _mid = UC.GetBrokerMktID(_selXch);
                cboindex.Enabled = true;
                PopulateSectors();
                // A market id of 0 or less returns before the GO highlight and the focus restore.
                if (_mid <= 0) return;
                if (!UC.IsActiveMarket(_mid))
                {
                    ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + _selXchName + " " +
                                    Strings.Strings.Get("XCH"));
                    cboindex.Items.Clear();
                    cboindex.Enabled = false;
                    LoadingData();
                }
            }
            else if (_selXch >= UC.GetBrokerMktCount())
            {
                cboindex.Items.Clear();
                cboindex.Enabled = true;
                cboindex.Items.AddRange(WL.WList.GetWL());
                if (cboindex.Items.Count > 0)
                    cboindex.SelectedIndex = 0;
            }

            ChangeApplyButtonColor();
            tbl_gotfocus(null, null);
        }

        /// <summary>
        /// Highlights GO in orange once the first load is done, to show that choices changed; the
        /// text is black for theme 0 and white otherwise. btnGo_Click resets these colours.
        /// </summary>
        void ChangeApplyButtonColor()
        {
            if (_isPageLoad == false)
            {
                if (Themes.CurrentThemeId() == 0)
                {
                    btnGo.BackColor = Color.FromArgb(255, 165, 0);
                    btnGo.ForeColor = Color.Black;
                }
                else
                {
                    btnGo.BackColor = Color.FromArgb(255, 165, 0);
                    btnGo.ForeColor = Color.White;
                }
            }

        }

        /// <summary>
        /// Builds the index list in this order: "All Markets", the "M" indices, "Underlying FnO
        /// Scrips", then a separator and the sorted "SR" entries. Each entry is added only when its
        /// token count is within TotalSymbol.
        /// </summary>
        private void PopulateSectors()
        {
            if (cboindex == null) return;
            cboindex.Items.Clear();
            var sa = SIMap.Indices(_mid, "M");
            var sa1 = SIMap.Indices(_mid, "SR");
            // pseudo all tokens
            if (sa != null && sa.Length > 0)
            {
                var tk1 = Symbols.Symbols.CashTokens(_mid);
                if (tk1 != null && tk1.Count <= FeatureMaster.TotalSymbol) cboindex.Items.Add("All Markets");

                foreach (var s in sa)
                {
                    tk1 = SIMap.MappedTokensList(_mid, s);
                    if (tk1 != null && tk1.Count <= FeatureMaster.TotalSymbol) cboindex.Items.Add(s);
                }

                // all fno stocks
                tk1 = Symbols.Symbols.CashInFO(_mid);
                if (tk1 != null && tk1.Count <= FeatureMaster.TotalSymbol) cboindex.Items.Add("Underlying FnO Scrips");
            }
            // for derivatives
            if (_mid == 3)
            {
                // pseudo all tokens
                var tk1 = Symbols.Symbols.FODerivative(_mid); ;
                if (tk1 != null && tk1.Count <= FeatureMaster.TotalSymbol) { if (!cboindex.Items.Contains("All Markets")) cboindex.Items.Add("All Markets"); }
                else cboindex.Items.Remove("All Markets");
            }
            if (sa1 != null && sa1.Length > 0)
            {
                Array.Sort(sa1);

                // A separator is added only after more than one item;
                // cboindex_SelectedIndexChanged moves any selection off it.
                if (cboindex.Items.Count > 1) cboindex.Items.Add("__________________________");
                foreach (var s in sa1)
                {
                    var tk1 = SIMap.MappedTokensList(_mid, s);
                    if (tk1 != null && tk1.Count <= FeatureMaster.TotalSymbol) cboindex.Items.Add(s);
                }
            }
            if (cboindex.Items.Count > 0)
            {
                // Market id 1 prefers "Underlying FnO Scrips" and otherwise item 0. Market id 2
                // selects "SENSEX", and IndexOf returns -1 when it is absent, which leaves nothing
                // selected. Every other market selects item 0.
                switch (_mid)
                {
                case 1:
                    cboindex.SelectedIndex = cboindex.Items.Contains("Underlying FnO Scrips") ? cboindex.Items.IndexOf("Underlying FnO Scrips") : 0;
                    break;
                case 2:
                    cboindex.SelectedIndex = cboindex.Items.IndexOf("SENSEX");
                    break;
                default:
                    cboindex.SelectedIndex = 0;
                    break;
                }
            }
        }

        /// <summary>
        /// Static, so every instance of this window shares it. PanelFull sets it.
        /// </summary>
        private static string tblselected = "ALL";
        /// <summary>
        /// Sends _suptoken for the support-only layout, _restoken for the resistance-only layout,
        /// and tokcount when both panels are shown. An empty list shows a message. The user then
        /// picks a watchlist and confirms the symbols in a second dialog.
        /// </summary>
        private void btnAddtoWatchlist_Click(object sender, EventArgs e)
        {
            List<int> toktocheck = tokcount.Count == 0 ? tokcount : tokcount;
            switch (tblselected)
            {
            case "SUP":
                toktocheck = _suptoken.Tokens;
                break;
            case "RES":
                toktocheck = _restoken.Tokens;
                break;
            case "ALL":
                toktocheck = tokcount.Count == 0 ? tokcount : tokcount;
                break;
            }
            if (toktocheck.Count <= 0) { ConfirmBox.Show(Strings.Strings.Get("NOSYMBOLTOWL")); return; }
            SelectWatchListDialog sps = new SelectWatchListDialog(true);
            if (sps.ShowDialog() != DialogResult.OK) { return; }
            string wlnames = sps.SelectedWLName;
            if (wlnames == "") return;
            SymbolsSelection sl = new SymbolsSelection(toktocheck, wlnames);
            sl.ShowDialog();
        }

        /// <summary>
        /// Sets the level type for the next fetch. Daily cells read _selType when they are painted,
        /// so their values switch on the next repaint even though list membership was computed
        /// under the previous type.
        /// </summary>
        private void cboressuptype_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cboressuptype.SelectedIndex)
            {
            case 0:
                _selType = 'C';
                break;
            case 1:
                _selType = 'F';
                break;
            }

            ChangeApplyButtonColor();
        }

        private char _selType;

        /// <summary>
        /// Selecting the separator moves the selection one item up, for example from 6 to 5. That
        /// assignment re-enters this handler, and the values are read again here so both passes end
        /// with the real item.
        /// </summary>
        private void cboindex_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selInd = cboindex.SelectedIndex;
            _selIndName = cboindex.SelectedItem.ToString();
            if (_selIndName.StartsWith("____")) cboindex.SelectedIndex = _selInd - 1;
            _selInd = cboindex.SelectedIndex;
            _selIndName = cboindex.SelectedItem.ToString();
            ChangeApplyButtonColor();
            tbl_gotfocus(null, null);
        }

        /// <summary>
        /// Clears the highlight and tokcount, maps the period to _selprd, and loads. Only a
        /// successful load records the combo positions used to roll back later. The first top row
        /// is then selected and the focus selection restored.
        /// </summary>
        private void btnGo_Click(object sender, EventArgs e)
        {
            btnGo.ResetBackColor();
            btnGo.ResetForeColor();
            btnGo.UseVisualStyleBackColor = true;
            tokcount.Clear();
            switch (cboPeriod.SelectedIndex)
            {
            case 0:
                _selprd = 'D';
                break;
            case 1:
                _selprd = 'W';
                break;
            case 2:
                _selprd = 'M';
                break;
            }
            if (LoadingData())
            {
                _oldselXch = _selXch;
                _oldselInd = _selInd;
            }
            tbl1_RowSelectionChanged(0);
            tbl_gotfocus(null, null);
        }

        /// <summary>
        /// A period change only highlights GO; _selprd changes at the next GO.
        /// </summary>
        private void cboPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeApplyButtonColor();
            tbl_gotfocus(null, null);
        }

        /// <summary>
        /// Disposes the designer container along with the base frame.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out an 8-column, 3-row panel: combos, GO, expand and help in the first row, the
        /// split container in the second, and Add to Watchlist in the third. The combo handlers are
        /// wired here, so filling combos later fires them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new Core.CSplitContainer();
            this.pnlResistance = new Core.CPanel();
            this.pnlSupport = new Core.CPanel();
            this.cboindex = new System.Windows.Forms.ComboBox();
            this.cbmarket = new System.Windows.Forms.ComboBox();
            this.lblResistance = new Core.CLabel();
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.pnlhelp = new Core.CPanel();
            this.pnlExpand = new Core.CPanel();
            this.btnGo = new System.Windows.Forms.Button();
            this.cboPeriod = new System.Windows.Forms.ComboBox();
            this.cboressuptype = new System.Windows.Forms.ComboBox();
            this.btnAddtoWatchlist = new System.Windows.Forms.Button();
            this.TableContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBarContainer
            // 
            this.ToolBarContainer.BackColor = System.Drawing.SystemColors.Control;
            this.ToolBarContainer.Size = new System.Drawing.Size(856, 28);
            // 
            // TableContainer
            // 
            this.TableContainer.BackColor = System.Drawing.SystemColors.Control;
            this.TableContainer.Controls.Add(this.tableLayoutPanel1);
            this.TableContainer.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TableContainer.Location = new System.Drawing.Point(0, 28);
            this.TableContainer.Margin = new System.Windows.Forms.Padding(0);
            this.TableContainer.Padding = new System.Windows.Forms.Padding(0);
            this.TableContainer.Size = new System.Drawing.Size(856, 290);
            // 
            // splitContainer1
            // 
            this.splitContainer1.AllowDrop = true;
            this.tableLayoutPanel1.SetColumnSpan(this.splitContainer1, 8);
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 28);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.pnlResistance);
            this.splitContainer1.Panel1MinSize = 20;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.pnlSupport);
            this.splitContainer1.Size = new System.Drawing.Size(856, 235);
            this.splitContainer1.SplitterDistance = 112;
            this.splitContainer1.SplitterWidth = 2;
            this.splitContainer1.TabIndex = 9;
            // 
            // pnlResistance
            // 
            this.pnlResistance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlResistance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlResistance.Location = new System.Drawing.Point(0, 0);
            this.pnlResistance.Margin = new System.Windows.Forms.Padding(0);
            this.pnlResistance.Name = "pnlResistance";
            this.pnlResistance.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pnlResistance.Size = new System.Drawing.Size(856, 112);
            this.pnlResistance.TabIndex = 0;
            // 
            // pnlSupport
            // 
            this.pnlSupport.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlSupport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSupport.Location = new System.Drawing.Point(0, 0);
            this.pnlSupport.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSupport.Name = "pnlSupport";
            this.pnlSupport.Size = new System.Drawing.Size(856, 121);
            this.pnlSupport.TabIndex = 1;
            // 
            // cboindex
            // 
            this.cboindex.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.cboindex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboindex.DropDownWidth = 180;
            this.cboindex.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cboindex.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboindex.FormattingEnabled = true;
            this.cboindex.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.cboindex.IntegralHeight = false;
            this.cboindex.ItemHeight = 14;
            this.cboindex.Location = new System.Drawing.Point(412, 3);
            this.cboindex.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.cboindex.Name = "cboindex";
            this.cboindex.Size = new System.Drawing.Size(166, 22);
            this.cboindex.TabIndex = 4;
            this.cboindex.SelectedIndexChanged += new System.EventHandler(this.cboindex_SelectedIndexChanged);
            // 
            // cbmarket
            // 
            this.cbmarket.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.cbmarket.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbmarket.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cbmarket.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbmarket.FormattingEnabled = true;
            this.cbmarket.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.cbmarket.ItemHeight = 14;
            this.cbmarket.Location = new System.Drawing.Point(340, 3);
            this.cbmarket.Margin = new System.Windows.Forms.Padding(0);
            this.cbmarket.Name = "cbmarket";
            this.cbmarket.Size = new System.Drawing.Size(70, 22);
            this.cbmarket.TabIndex = 3;
            this.cbmarket.SelectedIndexChanged += new System.EventHandler(this.cbmarket_SelectedIndexChanged);
            // 
            // lblResistance
            // 
            this.lblResistance.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.lblResistance.AutoSize = true;
            this.lblResistance.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResistance.Location = new System.Drawing.Point(0, 7);
            this.lblResistance.Margin = new System.Windows.Forms.Padding(0);
            this.lblResistance.Name = "lblResistance";
            this.lblResistance.Size = new System.Drawing.Size(194, 14);
            this.lblResistance.TabIndex = 1;
            this.lblResistance.Text = "Symbol Breaching Res && Sup level";
            this.lblResistance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 8;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 131F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 168F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 103F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tableLayoutPanel1.Controls.Add(this.splitContainer1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblResistance, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlhelp, 7, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlExpand, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnGo, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.cboPeriod, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbmarket, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cboindex, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.cboressuptype, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnAddtoWatchlist, 4, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(856, 290);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // pnlhelp
            // 
            this.pnlhelp.Location = new System.Drawing.Point(825, 3);
            this.pnlhelp.Name = "pnlhelp";
            this.pnlhelp.Size = new System.Drawing.Size(28, 22);
            this.pnlhelp.TabIndex = 13;
            // 
            // pnlExpand
            // 
            this.pnlExpand.Location = new System.Drawing.Point(795, 0);
            this.pnlExpand.Margin = new System.Windows.Forms.Padding(0);
            this.pnlExpand.Name = "pnlExpand";
            this.pnlExpand.Size = new System.Drawing.Size(25, 28);
            this.pnlExpand.TabIndex = 10;
            // 
            // btnGo
            // 
            this.btnGo.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.btnGo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGo.Location = new System.Drawing.Point(753, 2);
            this.btnGo.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new System.Drawing.Size(38, 23);
            this.btnGo.TabIndex = 12;
            this.btnGo.Text = "GO";
            this.btnGo.UseVisualStyleBackColor = true;
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            // 
            // cboPeriod
            // 
            this.cboPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.cboPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPeriod.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cboPeriod.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboPeriod.FormattingEnabled = true;
            this.cboPeriod.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.cboPeriod.ItemHeight = 14;
            this.cboPeriod.Location = new System.Drawing.Point(683, 3);
            this.cboPeriod.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.cboPeriod.Name = "cboPeriod";
            this.cboPeriod.Size = new System.Drawing.Size(68, 22);
            this.cboPeriod.TabIndex = 11;
            this.cboPeriod.SelectedIndexChanged += new System.EventHandler(this.cboPeriod_SelectedIndexChanged);
            // 
            // cboressuptype
            // 
            this.cboressuptype.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.cboressuptype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboressuptype.DropDownWidth = 100;
            this.cboressuptype.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cboressuptype.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboressuptype.FormattingEnabled = true;
            this.cboressuptype.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.cboressuptype.IntegralHeight = false;
            this.cboressuptype.ItemHeight = 14;
            this.cboressuptype.Location = new System.Drawing.Point(586, 3);
            this.cboressuptype.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.cboressuptype.Name = "cboressuptype";
            this.cboressuptype.Size = new System.Drawing.Size(95, 22);
            this.cboressuptype.TabIndex = 15;
            this.cboressuptype.SelectedIndexChanged += new System.EventHandler(this.cboressuptype_SelectedIndexChanged);
            // 
            // btnAddtoWatchlist
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.btnAddtoWatchlist, 4);
            this.btnAddtoWatchlist.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnAddtoWatchlist.Location = new System.Drawing.Point(683, 265);
            this.btnAddtoWatchlist.Margin = new System.Windows.Forms.Padding(2);
            this.btnAddtoWatchlist.Name = "btnAddtoWatchlist";
            this.btnAddtoWatchlist.Size = new System.Drawing.Size(165, 23);
            this.btnAddtoWatchlist.TabIndex = 14;
            this.btnAddtoWatchlist.Text = "Add to Watchlist";
            this.btnAddtoWatchlist.UseVisualStyleBackColor = true;
            this.btnAddtoWatchlist.Click += new System.EventHandler(this.btnAddtoWatchlist_Click);
            // 
            // SymCrossRSLevels
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SymCrossRSLevels";
            this.Size = new System.Drawing.Size(856, 318);
            this.ToolBarBackcolor = System.Drawing.SystemColors.Control;
            this.TableContainer.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #region Data members
        /// <summary>
        /// An index of -1 means the grid holds no selection; the top grid starts at 0 and the
        /// bottom grid at -1.
        /// </summary>
        private int rowindex1;
        private int rowindex2 = -1;
        /// <summary>
        /// Last token selected in either grid; tbl_gotfocus uses it to decide which grid gets the
        /// selection back.
        /// </summary>
        private int selectedtoken;
        /// <summary>
        /// Tokens subscribed on demand at the last load, unsubscribed on the next load and when the
        /// handle is destroyed.
        /// </summary>
        List<int> _oldTokens;
        /// <summary>
        /// True until the first successful LoadingData, which keeps the GO highlight off during
        /// start-up.
        /// </summary>
        bool _isPageLoad = true;
        private IContainer components;
        private Core.CSplitContainer splitContainer1;
        private ComboBox cbmarket;
        private Core.CLabel lblResistance;
        private Core.CPanel pnlResistance;
        private Core.CPanel pnlSupport;
        private ComboBox cboindex;
        private Core.CTableLayoutPanel tableLayoutPanel1;
        private Core.CPanel pnlExpand;
        private ComboBox cboPeriod;
        private Button btnGo;
        private Core.CPanel pnlhelp;
        private Button btnAddtoWatchlist;
        private ComboBox cboressuptype;
        #endregion
    }
}
