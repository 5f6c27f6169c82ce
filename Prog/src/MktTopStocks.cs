/*
 * Shows two side-by-side ranked tables of symbols for a chosen market and index or watchlist: top
 * gainers and losers by percent change or by change, or top traded volume and traded value. A
 * market choice builds the index list, and the index choice that follows loads tokens into _cmtok,
 * filters them into _eqtok and seeds six ranked lists in GetTopStocks. select() points _ld and _rd
 * at two of those lists, and the paint handlers read rows from them. "UpdateSTS" events re-rank
 * single tokens under _locker, and the chosen settings are saved to Store when the handle is
 * destroyed and restored in OnLoad.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Core;
using AppLogs;
using Core.Table;
using Images;
using Net;
using Strings;
using Symbols;
using Table = Core.Table.Table;
using Controls;
using Data;
using System.Diagnostics;
using Timer = System.Threading.Timer;
namespace Prog
{
    public partial class MktTopStocks : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Counts ranking updates since the last repaint; UpdateSTS invalidates the tables and
        /// resets it to 0 when it reaches 15.
        /// </summary>
        private int _c;
        /// <summary>
        /// Comparer for List.Sort in GetTopStocks; its FieldId is set before each sort.
        /// </summary>
        private readonly CompareTopStocks _cmp;
        /// <summary>
        /// Passed to FillLastColumn of the left table in Init; _colfill2 does the same for the
        /// right table.
        /// </summary>
        private readonly bool _colfill1;
        private readonly bool _colfill2;
        private readonly FunctionsUtil _fu;
        private readonly DateTime _ltdate;
        /// <summary>
        /// Re-ranks lists during live updates, using Compare and the shared _fieldId and _isAsc.
        /// </summary>
        private readonly Core.Sorter _st;
        /// <summary>
        /// The six ranked token lists. select() shows two of them at a time, ProcessTopStocksList
        /// keeps them sorted, and each is trimmed to MAX_ITEM entries.
        /// </summary>
        private readonly List<int> _tsGChg;
        private readonly List<int> _tsGChgper;
        private readonly List<int> _tsLChg;
        private readonly List<int> _tsLChgper;
        private readonly List<int> _tsVol;
        private readonly List<int> _tsval;
        /// <summary>
        /// Shared state read by Compare; every caller of _st.InsertionSort sets both fields just
        /// before sorting, so they must be set in that order with no other sort in between.
        /// </summary>
        private string _fieldId;
        private bool _isAsc;
        /// <summary>
        /// Tokens shown in the left table, row by row. This is the same list object as one of the
        /// six ranked lists, not a copy, so re-ranking shows up on the next paint without calling
        /// select() again.
        /// </summary>
        private List<int> _ld;
        private readonly DateTime _ltddate;
        /// <summary>
        /// Market id returned by UC.GetBrokerMktID for the selected market entry; GetTokens and
        /// BuildIndexList pass it to the symbol lookups.
        /// </summary>
        private int _mid;
        /// <summary>
        /// Market and index of the last successful load. LoadTokenList uses them to put cboIndex
        /// back when a list is too large.
        /// </summary>
        private int _oldselInd;
        private int _oldselXch;
        private List<int> _rd;
        private int _selInd;
        private int _selXch;
        private Table _tblLeft;
        private Table _tblRight;
        private TableManager _tmL;
        private TableManager _tmR;
        /// <summary>
        /// Static, so all instances share it, and each constructor replaces it with an empty list.
        /// It holds the previous on-demand subscription, which LoadTokenList releases.
        /// </summary>
        private static List<int> _oldTokens;
        private readonly SecCmenu _cMenuInd = new SecCmenu();
        /// <summary>
        /// Serialises live re-ranking in UpdateSTS against the clear-and-rebuild in
        /// cboIndex_SelectedIndexChanged.
        /// </summary>
        private readonly object _locker = new object();
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// Tokens of the current selection: the selected cash tokens, or their near futures when
        /// ChkFut is checked.
        /// </summary>
        private readonly List<int> _cmtok = new List<int>();
        /// <summary>
        /// The subset of _cmtok whose series matches the futures setting; UpdateSTS ignores tokens
        /// that are not in it.
        /// </summary>
        private readonly List<int> _eqtok = new List<int>();
        /// <summary>
        /// Starts at 25, which sizes the lists and the fixed table row count. GetTopStocks lowers
        /// it to the token count when fewer are loaded, for example 10 tokens gives 10.
        /// </summary>
        private int MAX_ITEM = 25;
        /// <summary>
        /// Column definitions shared by both tables; PaintValue passes each column ID to
        /// Symbol.Value.
        /// </summary>
        private readonly TableColumn[] col = {
        new TableColumn("Exchange", 15, 0, true, false),
        new TableColumn("Ticker", 110, 1, true, false),
        new TableColumn("SYMBOL_TPRICE", 85, 2, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
        new TableColumn("SYMBOL_TICK", 20, 3, true, true),
        new TableColumn("SYMBOL_CHANGE", 75, 4, true, true),
        new TableColumn("SYMBOL_CHANGEPC", 75, 5, true, true),
        new TableColumn("SYMBOL_TOTVOL", 110, 6, true, true, TableDefaults.VolumeLight, TableDefaults.VolumeDark),
        new TableColumn("SYMBOL_TOTVAL", 130, 7, true, true),
        new TableColumn("SYMBOL_HIGH", 80, 8, true, true),
        new TableColumn("SYMBOL_LOW", 60, 9, true, true)


    };
        private string _selIndName = "";
        private string _selXchName = "";
        /// <summary>
        /// Selected row per table, -1 before any selection. A row-selection handler sets the other
        /// table's index to 0, and tbl_gridfocus relies on this to find the active table.
        /// </summary>
        private int Leftrowindex = -1;
        private int rightrowindex = -1;
        /// <summary>
        /// Union of the tokens in both visible lists, built for the add-to-watchlist dialog.
        /// </summary>
        private List<int> tokcount = new List<int>();
        public int tok1;
        /// <summary>
        /// Exceptions during setup are caught and discarded, so a failure leaves the control partly
        /// built rather than reaching the caller.
        /// </summary>
        public MktTopStocks()
        {
            try
            {
                _colfill1 = false;
                _colfill2 = false;
                _tsGChgper = new List<int>(MAX_ITEM);
                _tsLChgper = new List<int>(MAX_ITEM);
                _tsGChg = new List<int>(MAX_ITEM);
                _tsLChg = new List<int>(MAX_ITEM);
                _tsVol = new List<int>(MAX_ITEM);
                _tsval = new List<int>(MAX_ITEM);
                _oldTokens = new List<int>();
                _cmp = new CompareTopStocks();
                _st = new Core.Sorter();
                _fu = new FunctionsUtil();
                // Must run before Init and PopulateOptions, which add grids and the toolbar to
                // designer panels and fill the designer combo boxes.
                InitializeComponent();
                _fu.GetAllDate(ref _ltdate, ref _ltddate);
                Init();
                PopulateOptions();
            }
            catch (Exception)
            {
                // ignored
            }
        }

        /// <summary>
        /// Fills the last column of both tables. Unlike the other constructors it has no try block,
        /// so setup exceptions reach the caller.
        /// </summary>
        public MktTopStocks(int tok)
        {
            tok1 = tok;
            _colfill1 = true;
            _colfill2 = true;
            _tsGChgper = new List<int>(MAX_ITEM);
            _tsLChgper = new List<int>(MAX_ITEM);
            _tsGChg = new List<int>(MAX_ITEM);
            _tsLChg = new List<int>(MAX_ITEM);
            _tsVol = new List<int>(MAX_ITEM);
            _tsval = new List<int>(MAX_ITEM);
            _oldTokens = new List<int>();
            _cmp = new CompareTopStocks();
            _st = new Core.Sorter();
            _fu = new FunctionsUtil();
            InitializeComponent();
            _fu.GetAllDate(ref _ltdate, ref _ltddate);
            Init();
            PopulateOptions();
        }

        /// <summary>
        /// Lets the caller choose last-column fill for the left and right table separately.
        /// </summary>
        public MktTopStocks(bool col1, bool col2)
        {
            try
            {
                _colfill1 = col1;
                _colfill2 = col2;
                _tsGChgper = new List<int>(MAX_ITEM);
                _tsLChgper = new List<int>(MAX_ITEM);
                _tsGChg = new List<int>(MAX_ITEM);
                _tsLChg = new List<int>(MAX_ITEM);
                _tsVol = new List<int>(MAX_ITEM);
                _tsval = new List<int>(MAX_ITEM);
                _oldTokens = new List<int>();
                _cmp = new CompareTopStocks();
                _st = new Core.Sorter();
                _fu = new FunctionsUtil();
                InitializeComponent();
                _fu.GetAllDate(ref _ltdate, ref _ltddate);
                Init();
                PopulateOptions();
            }
            catch (Exception)
            {
                // ignored
            }
        }

        /// <summary>
        /// Creates the two tables, wires their paint, click, double-click, selection and focus
        /// events, places the grids in the split panels, adds the help button, and subscribes to
        /// theme and live-update events.
        /// </summary>
        private void Init()
        {
            _tmL = TableManagers.Get();
            _tmR = TableManagers.Get();
            _tblLeft = new Table(_tmL, col) {IsDragDropEnable = true};
            _tblRight = new Table(_tmR, col) {IsDragDropEnable = true};
            _tblLeft.AllowRowSelect = true;
            _tblRight.AllowRowSelect = true;
            // Row count is fixed here at MAX_ITEM's initial value; PaintCell leaves rows past the
            // end of the bound list blank.
            _tblLeft.RowCount = MAX_ITEM;
            _tblRight.RowCount = MAX_ITEM;
            _tblLeft.FillLastColumn = _colfill1;
            _tblRight.FillLastColumn = _colfill2;
            _tblLeft.PaintCell += tblLeft_PaintCell;
            _tblRight.PaintCell += tblRight_PaintCell;
            _tblLeft.DoubleClick += tblLeft_DoubleClick;
            _tblRight.DoubleClick += tblRight_DoubleClick;
            _tblLeft.RowSelectionChanged += tblLeft_RowSelectionChanged;
            _tblRight.RowSelectionChanged += tblRight_RowSelectionChanged;
            // Both grids share one focus handler, which re-establishes a single selection across
            // the two tables.
            _tblLeft.Grid.GotFocus += tbl_gridfocus;
            _tblRight.Grid.GotFocus += tbl_gridfocus;
            _tblLeft.Grid.Click += tblLeft_Click;
            _tblRight.Grid.Click += tblRight_Click;
            _tblLeft.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            _tblRight.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            pnlLeft.Controls.Add(_tblLeft.Grid);
            pnlRight.Controls.Add(_tblRight.Grid);
            Dock = DockStyle.Fill;

            var tb = new CToolStrip();
            ToolStripButton bHelp;
            bHelp = new ToolStripButton(Images.Images.Get("HELP"));
            bHelp.ToolTipText = Strings.Strings.Get("HELP");
            bHelp.Click += tb_Click;
            tb.Items.Add(bHelp);
            tb.BackColor = Color.Transparent;
            tb.GripStyle = ToolStripGripStyle.Hidden;
            tb.Cursor = Cursors.Hand;
            pnlhelp.Controls.Add(tb);

            // Applies the current theme colours once before subscribing to later theme changes.
            ThemeChanged(null);
            _tblLeft.Grid.Focus();
            EventManager.Add("ThemeChanged", ThemeChanged);
            EventManager.Add("UpdateSTS", UpdateSTS);
            _tblLeft.Grid.Focus();
        }
        /// <summary>
        /// True when the last grid click was in the right table; tbl_gridfocus uses it when both
        /// row indices are 0.
        /// </summary>
        private bool SelectionCheck = false;
        /// <summary>
        /// Reselects the remembered right row when there is one and the list has data. Otherwise it
        /// clears every table's selection and zeroes the globally selected token.
        /// </summary>
        private void tblRight_Click(object sender, EventArgs e)
        {
            SelectionCheck = true;
            if ((rightrowindex >= 0) && (_tblRight.Grid.Rows.Count > 0) && (_rd.Count > 0))
            {
                _tblRight.AllowRowSelect = true;
                _tblRight.Grid.Rows[rightrowindex].Selected = true;
            }
            else
            {
                Table.ClearSelection();
                LoginManager.LastTokenSelected = 0;
                _tblRight.selectedToken = 0;
            }
        }

        /// <summary>
        /// Mirror of tblRight_Click for the left table; it also records that the left table was
        /// clicked last.
        /// </summary>
        private void tblLeft_Click(object sender, EventArgs e)
        {
            SelectionCheck = false;
            if ((Leftrowindex >= 0) && (_tblLeft.Grid.Rows.Count > 0) && (_ld.Count > 0))
            {
                _tblLeft.Grid.Rows[Leftrowindex].Selected = true;
            }
            else
            {
                Table.ClearSelection();
                LoginManager.LastTokenSelected = 0;
                _tblLeft.selectedToken = 0;
            }
        }

        /// <summary>
        /// Restores one selection after a grid gains focus or the data reloads. Because each
        /// selection handler zeroes the other table's index, the nonzero index marks the active
        /// table. For example, right 3 and left 0 reselects right row 3, and right 0 and left 4
        /// reselects left row 4. When both are 0, SelectionCheck picks the table. When both are -1,
        /// the first left row is selected, or the first right row if the left grid has none.
        /// </summary>
        public void tbl_gridfocus(object sender, EventArgs e)
        {
            Table.ClearSelection();
            if (rightrowindex > 0)
            {
                if (rightrowindex > Leftrowindex)
                {
                    _tblRight.Grid.Rows[rightrowindex].Selected = true;
                    tblRight_RowSelectionChanged(rightrowindex);
                    return;
                }
                if (rightrowindex < Leftrowindex)
                {
                    _tblLeft.Grid.Rows[Leftrowindex].Selected = true;
                    tblLeft_RowSelectionChanged(Leftrowindex);
                    return;
                }
            }
            else
            {
                if (Leftrowindex > 0)
                {
                    if (rightrowindex < Leftrowindex)
                    {
                        _tblLeft.Grid.Rows[Leftrowindex].Selected = true;
                        tblLeft_RowSelectionChanged(Leftrowindex);
                        return;
                    }
                }
                else
                {
                    if (rightrowindex == 0 && Leftrowindex == 0)
                    {
                        if (SelectionCheck)
                        {
                            _tblRight.Grid.Rows[rightrowindex].Selected = true;
                        }
                        else
                        {
                            _tblLeft.Grid.Rows[Leftrowindex].Selected = true;
                        }
                        return;
                    }
                    if (_tblLeft.Grid.Rows.Count > 0)
                    {
                        Leftrowindex = 0;
                        _tblLeft.Grid.Rows[0].Selected = true;
                        tblLeft_RowSelectionChanged(0);
                        return;
                    }
                    if (_tblRight.Grid.Rows.Count > 0)
                    {
                        rightrowindex = 0;
                        _tblRight.Grid.Rows[0].Selected = true;
                        tblRight_RowSelectionChanged(0);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the "TSI" menu link with Process.Start; a missing key or an empty link does
        /// nothing.
        /// </summary>
        private void tb_Click(object sender, EventArgs e)
        {
            if (FeatureMaster.MenuLinks.ContainsKey("TSI"))
            {
                var str = FeatureMaster.MenuLinks["TSI"];
                if (str == "")
                    return;
                Process.Start(str);
            }
        }
        /// <summary>
        /// The argument is ignored, so Init can call it with null.
        /// </summary>
        private void ThemeChanged(object obj)
        {
            lblLeft.ForeColor = lblRight.ForeColor = ChkFut.ForeColor = lblIn.ForeColor = TableDefaults.ItemsColor;
            tlTop.BackColor = sptMain.BackColor = Themes.Color1;
        }

        /// <summary>
        /// Maps a left row to its token and publishes it through LoginManager.LastTokenSelected and
        /// "SymbolChanged". A row past the end of the list falls back to row 0, so with 5 tokens,
        /// row 7 selects _ld[0]. An empty list or a negative row only clears the selection.
        /// </summary>
        private void tblLeft_RowSelectionChanged(int rowIndex)
        {
            if (_ld == null || _ld.Count == 0 || rowIndex < 0)
            {
                Table.ClearSelection();
                return;
            }
            if (_ld.Count <= rowIndex)
            {
                rowIndex = 0;
            }
            var token = 0;
            if (_ld.Count > rowIndex)
            {
                token = _ld[rowIndex];
            }
            _cMenuSym.selectedToken = token;
            _tblLeft.selectedToken = token;
            if (rowIndex >= 0)
            {
                _tblLeft.ClearSelection(_tblLeft);
            }
            Leftrowindex = rowIndex;
            // Zeroing the other table's index marks the left table as active for tbl_gridfocus.
            rightrowindex = 0;
            LoginManager.LastTokenSelected = token;
            EventManager.Invoke("SymbolChanged", token);
        }

        /// <summary>
        /// Right-table counterpart of tblLeft_RowSelectionChanged, with the same fallback to row 0
        /// for out-of-range rows.
        /// </summary>
        private void tblRight_RowSelectionChanged(int rowIndex)
        {
            if (_rd == null || _rd.Count == 0 || rowIndex < 0)
            {
                Table.ClearSelection();
                return;
            }
            if (_rd.Count <= rowIndex) rowIndex = 0;
            var token = _rd[rowIndex];
            _cMenuSym.selectedToken = token;
            _tblRight.selectedToken = token;
            if (rowIndex >= 0)
            {
                _tblRight.ClearSelection(_tblRight);
            }
            rightrowindex = rowIndex;
            Leftrowindex = 0;
            LoginManager.LastTokenSelected = token;
            EventManager.Invoke("SymbolChanged", token);
        }


        /// <summary>
        /// Live update for a single token, passed boxed as an int. Only tokens of the current
        /// selection (_eqtok) are re-ranked. A successful update increments _c, and the tables
        /// repaint on every fifteenth one. A failed update is logged, and it also repaints if the
        /// counter is still 0.
        /// </summary>
        private void UpdateSTS(object obj)
        {
            if (obj == null)
                return;
            var t = (int)obj;
            if (!_eqtok.Contains(t))
                return;
            try
            {
                lock (_locker)
                {
                    ProcessTopStocksList(t);
                }
                _c++;
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }

            if (_c == 0)
            {
                RefreshTable();
            }
            if (_c != 0 && _c == 15)
            {
                _c = 0;
                RefreshTable();
            }
        }

        /// <summary>
        /// The sign of SYMBOL_CHANGE decides the lists: positive moves the token into the gainer
        /// lists and out of the loser lists, and negative does the reverse. Zero, or an unparsable
        /// value, which reads as 0, leaves the change lists alone. Volume and value rankings are
        /// updated either way.
        /// </summary>
        private void ProcessTopStocksList(int t)
        {
            float percent;
            float.TryParse(Symbol.Value(t, "SYMBOL_CHANGE"), out percent);

            if (percent > 0)
            {
                _tsLChg.Remove(t);
                _tsLChgper.Remove(t);
                UpdateChangeList(_tsGChg, _tsGChgper, t, false);
            }
            else if (percent < 0)
            {
                _tsGChg.Remove(t);
                _tsGChgper.Remove(t);
                UpdateChangeList(_tsLChg, _tsLChgper, t, true);
            }

            if (!_tsVol.Contains(t))
            {
                _tsVol.Add(t);
            }
            // Descending sort, so the largest volume comes first. The trim
            // RemoveRange(Count-(Count-MAX_ITEM), Count-MAX_ITEM) equals RemoveRange(MAX_ITEM,
            // Count-MAX_ITEM): with 26 entries and MAX_ITEM 25, it drops the single smallest at
            // index 25.
            _isAsc = false;
            _fieldId = "SYMBOL_TOTVOL";
            _st.InsertionSort(_tsVol, Compare);
            if (_tsVol.Count > MAX_ITEM)
            {
                _tsVol.RemoveRange(_tsVol.Count - (_tsVol.Count - MAX_ITEM), (_tsVol.Count - MAX_ITEM));
            }
            if (!_tsval.Contains(t))
            {
                _tsval.Add(t);
            }
            _isAsc = false;
            _fieldId = "SYMBOL_TOTVAL";
            _st.InsertionSort(_tsval, Compare);
            if (_tsval.Count > MAX_ITEM)
            {
                _tsval.RemoveRange(_tsval.Count - (_tsval.Count - MAX_ITEM), (_tsval.Count - MAX_ITEM));
            }
        }

        /// <summary>
        /// Adds the token to a change list and its percent-change partner, re-sorts each by its own
        /// field, and trims each to MAX_ITEM. isAsc is true for losers, so the most negative values
        /// stay at the front. The same direction is used for both sorts.
        /// </summary>
        private void UpdateChangeList(List<int> chg, List<int> chgpc, int t, bool isAsc)
        {
            _isAsc = isAsc;
            _fieldId = "SYMBOL_CHANGE";
            if (!chg.Contains(t))
            {
                chg.Add(t);
            }
            if (chgpc.Contains(t))
            {
                // float.Parse throws on a non-numeric value; UpdateSTS catches and logs that
                // exception.
                var chgper = float.Parse(Symbol.Value(t, "SYMBOL_CHANGEPC"));
                if (!isAsc && chgper <= 0)
                {
                    _tsGChgper.Remove(t);
                }
            }
            _st.InsertionSort(chg, Compare);
            if (chg.Count > MAX_ITEM)
            {
                chg.RemoveRange(chg.Count - (chg.Count - MAX_ITEM), (chg.Count - MAX_ITEM));
            }
            // Only _fieldId changes here; _isAsc keeps the direction set above.
            _fieldId = "SYMBOL_CHANGEPC";
            if (!chgpc.Contains(t))
            {
                chgpc.Add(t);
            }
            _st.InsertionSort(chgpc, Compare);
            if (chgpc.Count > MAX_ITEM)
            {
                chgpc.RemoveRange(chgpc.Count - (chgpc.Count - MAX_ITEM), (chgpc.Count - MAX_ITEM));
            }
        }

        /// <summary>
        /// Compares two tokens by the current _fieldId, counting unparsable values as 0. With
        /// _isAsc false and values 5 for x and 8 for y, it returns 8.CompareTo(5) &gt; 0, so y
        /// sorts first. An empty field name makes all tokens equal.
        /// </summary>
        private int Compare(int x, int y)
        {
            if (string.IsNullOrEmpty(_fieldId))
                return 0;
            float result1 = 0;
            float.TryParse(Symbol.Value(x, _fieldId), out result1);
            float result2 = 0;
            float.TryParse(Symbol.Value(y, _fieldId), out result2);
            if (!_isAsc)
            {
                return result2.CompareTo(result1);
            }
            else
            {
                return result1.CompareTo(result2);
            }
        }

        /// <summary>
        /// Shows and checks the near-futures box only when the feature is accepted. Setting the
        /// selected indexes fires the combo handlers, which build the index list and load the data.
        /// SetControls runs last so that saved choices override these defaults.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            ChkFut.Checked = false;
            ChkFut.Visible = false;
            if (FeatureMaster.AcceptedSilent("TOPSTOCKSNRFUT"))
            {
                ChkFut.Checked = true;
                ChkFut.Visible = true;
            }
            // The default exchange index is used only if the combo has that many entries.
            if (cbomarkets.Items.Count > LoginManager.SetDefaultExchangeID)
            {
                cbomarkets.SelectedIndex = LoginManager.SetDefaultExchangeID;
            }
            if (cboOptions.Items.Count > 0)
            {
                cboOptions.SelectedIndex = 0;
            }
            SetControls();
            Logs.WriteFeatureCount("TOPSTOCKS");
        }

        /// <summary>
        /// Restores "market,option,index,futures" as written by SaveControls. RemoveEmptyEntries
        /// drops empty fields, and fewer than four parts skips the restore. The index is restored
        /// only if present in the rebuilt list. Each assignment fires its change handler, which
        /// reloads the data.
        /// </summary>
        private void SetControls()
        {
            var str = Store.Get("TOPSTOCKS");
            if (string.IsNullOrEmpty(str)) return;
            string[] arr = str.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            if (arr.Length < 4)
                return;
            cbomarkets.SelectedItem = arr[0];
            if (cboIndex.Items.Contains(arr[2]))
                cboIndex.SelectedItem = arr[2];
            cboOptions.SelectedItem = arr[1];
            ChkFut.Checked = bool.Parse(arr[3]);

        }

        /// <summary>
        /// Unregisters both tables, releases the subscribed tokens and unsubscribes the events, so
        /// EventManager stops calling this control after it is gone. Then it persists the combo
        /// choices.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (_tblRight != null)
                _tblRight.RemoveTableList(_tblRight);
            if (_tblLeft != null)
                _tblLeft.RemoveTableList(_tblLeft);
            WL.BList.RemoveTradeFnOToken(_cmtok);
            EventManager.Remove("UpdateSTS", UpdateSTS);
            EventManager.Remove("ThemeChanged", ThemeChanged);
            SaveControls();
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Stores the four settings comma-joined in the order SetControls reads them back.
        /// </summary>
        private void SaveControls()
        {
            if (cbomarkets != null && cboOptions != null
                && cboIndex != null && ChkFut != null)
            {
                Store.Insert("TOPSTOCKS", cbomarkets.SelectedItem + "," + cboOptions.SelectedItem + "," + cboIndex.SelectedItem + "," + ChkFut.Checked);
            }
        }
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            RefreshTable();
        }

        /// <summary>
        /// Chooses the token source for the selection and returns LoadTokenList's result. Market
        /// entries use "All Markets" (cash tokens, or CashInFOwithIndex when futures are on),
        /// "Underlying FnO Scrips" or a mapped index; market id 3 passes "Cash" for the mapping.
        /// The trailing watchlist entry, whose index equals GetBrokerMktCount, loads the named
        /// watchlist.
        /// </summary>
        private bool GetTokens()
        {
            if (_selXch < UC.GetBrokerMktCount())
            {
                if (_selInd == 0 && _selIndName == "All Markets")
                {
                    if (!ChkFut.Checked)
                    {
                        var tokens = Symbols.Symbols.CashTokens(_mid);
                        return LoadTokenList(tokens, ChkFut.Checked);
                    }
                    if (ChkFut.Checked)
                    {
                        var tokens = Symbols.Symbols.CashInFOwithIndex(_mid);
                        return LoadTokenList(tokens, ChkFut.Checked);
                    }
                }
                else if (_selIndName == "Underlying FnO Scrips")
                {
                    var tokens = Symbols.Symbols.CashInFO(_mid);
                    return LoadTokenList(tokens, ChkFut.Checked);
                }
                else
                {
                    List<int> tokens;
                    if (_mid == 3)
                    {
                        tokens = SIMap.MappedTokensList(_mid, _selIndName, "Cash");
                    }
                    else
                    {
                        tokens = SIMap.MappedTokensList(_mid, _selIndName);
                    }
                    return LoadTokenList(tokens, ChkFut.Checked);
                }
            }
            else if (_selXch >= UC.GetBrokerMktCount())
            {
                var tokens = WL.WList.GetWLItems(_selIndName);
                return LoadTokenList(tokens, ChkFut.Checked);
            }
            return true;
        }

        /// <summary>
        /// Fills _cmtok from t and returns false when nothing should be re-ranked. A null list
        /// empties the tables. A list larger than FeatureMaster.TotalSymbol shows a message,
        /// empties the tables, and, if the market is unchanged, reselects the last good index,
        /// which re-enters cboIndex_SelectedIndexChanged.
        /// </summary>
        private bool LoadTokenList(List<int> t, bool fut)
        {
            if (t == null)
            {
                _cmtok.Clear();
                ClearData();
                GetTopStocks();
                RefreshTable();
                return false;
            }
            if (t.Count > FeatureMaster.TotalSymbol)
            {
                ConfirmBox.Show("You have exceeded maximum permissible scrips for a watchlist");
                _cmtok.Clear();
                ClearData();
                GetTopStocks();
                RefreshTable();
                if (_selXch == _oldselXch)
                {
                    cboIndex.SelectedIndex = _oldselInd;
                }
                return false;
            }
            _cmtok.Clear();
            // With futures on, each cash token is replaced by its matching contracts from
            // GetNeartkn; a token without any contributes nothing.
            if (fut)
            {
                foreach (var tok in t)
                {
                    GetNeartkn(tok);
                }
            }
            else
            {
                foreach (var tok in t)
                {
                    _cmtok.Add(tok);
                }
            }
            // With on-demand subscription, the new tokens are subscribed and the previous set is
            // released when its size differs. The snapshot is stored as a copy, so later clears of
            // _cmtok do not change it.
            if (LoginManager.IsOnDemandSubscribe)
            {
                DataParseSnap.AddOnDemandFnOTokens(_cmtok);
                if (_oldTokens.Count > 0 && _oldTokens.Count != _cmtok.Count)
                {
                    WL.BList.RemoveTradeFnOToken(_oldTokens);
                }
                _oldTokens = _cmtok.ToList();
            }
            return true;
        }

        /// <summary>
        /// Appends to _cmtok only the underlying futures whose OPType is "XX" and whose FOMonth is
        /// 1.
        /// </summary>
        private void GetNeartkn(int t)
        {
            var allfut = Symbols.Symbols.UnderlyingFutures(t);
            if (allfut == null || allfut.Count == 0)
            {
                return;
            }
            for (var i = 0; i < allfut.Count; i++)
            {
                if (Symbols.Symbols.OPType(allfut[i]) != "XX")
                {
                    continue;
                }
                if (Symbols.Symbols.FOMonth(allfut[i]) == 1)
                {
                    _cmtok.Add(allfut[i]);
                }
            }
        }

        /// <summary>
        /// Builds the initial rankings from _cmtok. It keeps tokens of the matching series in
        /// _eqtok, then sorts by each field in turn. The first MAX_ITEM entries are gainer
        /// candidates and the last MAX_ITEM, walked backward, are loser candidates. _eqtok is not
        /// cleared here, so callers run ClearData first.
        /// </summary>
        private void GetTopStocks()
        {
            if (_cmtok == null)
            {
                return;
            }
            var c = _cmtok.Count;
            for (var i = 0; i < c; i++)
            {
                if (!ChkFut.Checked)
                {
                    if (Symbol.Value(_cmtok[i], "series") == "EQ")
                    {
                        _eqtok.Add(_cmtok[i]);
                    }
                }
                else
                {
                    if (ChkFut.Checked && Symbol.Value(_cmtok[i], "series") == "XX")
                    {
                        _eqtok.Add(_cmtok[i]);
                    }
                }
            }
            if (_eqtok == null || _eqtok.Count <= 0)
            {
                return;
            }
            // Both the parsed sign and the "-" prefix must agree before a token enters a list, and
            // gainers also need a nonzero traded value.
            _cmp.FieldId = "SYMBOL_CHANGEPC";
            _eqtok.Sort(_cmp);
            // Caps the ranking at 25. With 40 tokens, gainers come from indices 0 to 24 and losers
            // from index 39 back to 15.
            MAX_ITEM = _eqtok.Count <= 25 ? _eqtok.Count : 25;
            var count = _eqtok.Count - 1;
            for (var j = 0; j < MAX_ITEM; j++)
            {
                if (ParseOrZero(Symbol.Value(_eqtok[j], "SYMBOL_CHANGEPC")) > 0 && !Symbol.Value(_eqtok[j], "SYMBOL_CHANGEPC").StartsWith("-") && Double.Parse(Symbol.Value(_eqtok[j], "SYMBOL_TOTVAL")) != 0)
                {
                    _tsGChgper.Add(_eqtok[j]);
                }
            }
            for (var j = count; j >= (_eqtok.Count - MAX_ITEM); j--)
            {
                if (ParseOrZero(Symbol.Value(_eqtok[j], "SYMBOL_CHANGEPC")) < 0 && Symbol.Value(_eqtok[j], "SYMBOL_CHANGEPC").StartsWith("-"))
                {
                    _tsLChgper.Add(_eqtok[j]);
                }
            }
            _cmp.FieldId = "SYMBOL_CHANGE";
            _eqtok.Sort(_cmp);
            for (var j = 0; j < MAX_ITEM; j++)
            {
                if (ParseOrZero(Symbol.Value(_eqtok[j], "SYMBOL_CHANGE")) > 0 && !Symbol.Value(_eqtok[j], "SYMBOL_CHANGE").StartsWith("-") && Double.Parse(Symbol.Value(_eqtok[j], "SYMBOL_TOTVAL")) != 0)
                {
                    _tsGChg.Add(_eqtok[j]);
                }
            }
            for (var j = count; j >= (_eqtok.Count - MAX_ITEM); j--)
            {
                if (ParseOrZero(Symbol.Value(_eqtok[j], "SYMBOL_CHANGE")) < 0 && Symbol.Value(_eqtok[j], "SYMBOL_CHANGE").StartsWith("-"))
                {
                    _tsLChg.Add(_eqtok[j]);
                }
            }
            _cmp.FieldId = "SYMBOL_TOTVOL";
            _eqtok.Sort(_cmp);
            for (var j = 0; j < MAX_ITEM; j++)
            {
                if (Double.Parse(Symbol.Value(_eqtok[j], "SYMBOL_TOTVOL")) != 0)
                {
                    _tsVol.Add(_eqtok[j]);
                }
            }
            // Takes the first MAX_ITEM tokens after sorting by SYMBOL_TOTVAL, skipping those whose
            // SYMBOL_TOTVOL is zero.
            _cmp.FieldId = "SYMBOL_TOTVAL";
            _eqtok.Sort(_cmp);
            for (var j = 0; j < MAX_ITEM; j++)
            {
                if (Double.Parse(Symbol.Value(_eqtok[j], "SYMBOL_TOTVOL")) != 0)
                {
                    _tsval.Add(_eqtok[j]);
                }
            }
        }

        /// <summary>
        /// TryParse leaves v at 0 on failure, so "NA" or an empty value counts as neither gain nor
        /// loss.
        /// </summary>
        private static float ParseOrZero(string s)
        {
            float v;
            float.TryParse(s, out v);
            return v;
        }

        /// <summary>
        /// Adds one market entry per broker market, then a single watchlist entry last. GetTokens
        /// and cbomarkets_SelectedIndexChanged detect watchlist mode from that position. The order
        /// of the three options matches the cases in select().
        /// </summary>
        private void PopulateOptions()
        {
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
            {
                cbomarkets.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            }

            cbomarkets.Items.Add(Strings.Strings.Get("WATCHLIST"));
            cboOptions.Items.Add(Strings.Strings.Get("TSCHP"));
            cboOptions.Items.Add(Strings.Strings.Get("TSCHG"));
            cboOptions.Items.Add(Strings.Strings.Get("TSVOLVAL"));
        }

        /// <summary>
        /// Rows beyond the bound list stay blank, because the table has a fixed row count.
        /// </summary>
        private void tblLeft_PaintCell(PaintCellArgs e)
        {
            if (_ld == null || _ld.Count == 0 || e.Row >= _ld.Count)
            {
                return;
            }
            int token = _ld[e.Row];
            PaintValue(e, token);
        }

        private void tblRight_PaintCell(PaintCellArgs e)
        {
            if (_rd == null || _rd.Count == 0 || e.Row >= _rd.Count)
            {
                return;
            }
            var token = _rd[e.Row];
            PaintValue(e, token);
        }

        /// <summary>
        /// Looks up the raw value for the column and formats it. Traded value is truncated to a
        /// whole number with group separators, for example "1234567.89" becomes "1,234,567". Volume
        /// parses as Int64, so a decimal string shows 0. Flagged tokens get a volume colour that
        /// depends on the theme.
        /// </summary>
        private void PaintValue(PaintCellArgs e, int token)
        {
            string value = Symbol.Value(token, e.ID);
            switch (e.ID)
            {
                case ("Ticker"):
                    // With futures on, the Name field replaces the ticker.
                    if (ChkFut.Checked)
                    {
                        value = Symbol.Value(token, "Name");
                    }
                    break;
                case ("SYMBOL_HIGH"):
                    value = Symbol.Value(token, "SYMBOL_HIGH");
                    break;
                case ("SYMBOL_LOW"):
                    value = Symbol.Value(token, "SYMBOL_LOW");
                    break;
                case ("SYMBOL_TOTVAL"):

                    double output;
                    double.TryParse(value, out output);
                    ulong res = ((ulong)output);
                    value = res.ToString("N0");
                    break;

                case ("SYMBOL_TOTVOL"):
                    Int64 resultTotalVolume;
                    Int64.TryParse(value, out resultTotalVolume);

                    double resultVtag;
                    double.TryParse(value, out resultVtag);

                    value = resultTotalVolume.ToString("N0");

                    if (_cMenuInd.isunusual(token))
                    {
                        if (Themes.CurrentThemeId() == 1)
                        {
                            e.TextColor = Color.Blue;
                        }
                        else
                        {
                            e.TextColor = Color.FromArgb(0, 175, 240);
                        }
                    }
                    break;
            }
            // The prefix test covers both SYMBOL_CHANGE and SYMBOL_CHANGEPC. Negative values get
            // the down colour, and values starting "0.00" or "NA" keep the default colour.
            if (e.ID.StartsWith("SYMBOL_CHANGE"))
            {
                if (value.StartsWith("-"))
                {
                    e.TextColor = TableDefaults.ChangeDownColor;
                }
                else if (!value.StartsWith("0.00") && !value.StartsWith("NA"))
                {
                    e.TextColor = TableDefaults.ChangeUpColor;
                }
            }
            e.CellValue = value;
        }

        /// <summary>
        /// Repoints the tables at the chosen pair of lists, repaints, then restores a selection
        /// through the focus handler.
        /// </summary>
        private void cboOptions_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            tokcount.Clear();
            select();
            RefreshTable();
            tbl_gridfocus(null, null);
        }

        /// <summary>
        /// Hides each grid column whose Name appears in disabledcolumns and shows the rest;
        /// exceptions are ignored.
        /// </summary>
        private void SetTblRightColumnsEnabled(bool enable, List<string> disabledcolumns, Table table)
        {
            try
            {
                foreach (DataGridViewColumn c in table.Grid.Columns)
                {
                    if (disabledcolumns.Contains(c.Name))
                    {
                        c.Visible = false;
                    }
                    else
                    {
                        c.Visible = true;
                    }
                }
                table.Grid.Refresh();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Binds _ld and _rd to the pair of lists for the selected option and sets the visible
        /// columns and titles. In the volume/value view, each side hides the other's measure. A
        /// selected index of -1 leaves the previous binding.
        /// </summary>
        private void select()
        {
            switch (cboOptions.SelectedIndex)
            {
                case 0:
                    _ld = _tsGChgper;
                    _rd = _tsLChgper;
                    var disablingColumns1 = new List<string> { "SYMBOL_TOTVAL", "SYMBOL_CHANGE" };
                    SetTblRightColumnsEnabled(false, disablingColumns1, _tblRight);
                    SetTblRightColumnsEnabled(false, disablingColumns1, _tblLeft);
                    lblLeft.Text = Strings.Strings.Get("TOPGAINERSCHP");
                    lblRight.Text = Strings.Strings.Get("TOPLOSERSCHP");
                    break;

                case 1:

                    _ld = _tsGChg;
                    _rd = _tsLChg;
                    var disablingColumns2 = new List<string> { "SYMBOL_TOTVAL", "SYMBOL_CHANGEPC" };
                    SetTblRightColumnsEnabled(false, disablingColumns2, _tblRight);
                    SetTblRightColumnsEnabled(false, disablingColumns2, _tblLeft);
                    lblLeft.Text = Strings.Strings.Get("TOPGAINERSCHG");
                    lblRight.Text = Strings.Strings.Get("TOPLOSERSCHG");
                    break;
                case 2:
                    var disablingColumns5 = new List<string> { "SYMBOL_TOTVAL", "SYMBOL_CHANGE" };
                    var disablingColumns6 = new List<string> { "SYMBOL_TOTVOL", "SYMBOL_CHANGE" };
                    SetTblRightColumnsEnabled(false, disablingColumns6, _tblRight);
                    SetTblRightColumnsEnabled(false, disablingColumns5, _tblLeft);
                    _ld = _tsVol;
                    _rd = _tsval;
                    lblLeft.Text = Strings.Strings.Get("TOPTRADEDVOL");
                    lblRight.Text = Strings.Strings.Get("TOPTRADEDVAL");
                    break;
            }
        }

        /// <summary>
        /// Ignores double-clicks on blank rows and hands the token to the symbol menu.
        /// </summary>
        private void tblRight_DoubleClick(int rowIndex)
        {
            if (_rd == null || rowIndex < 0 || rowIndex >= _rd.Count)
            {
                return;
            }
            int token = _rd[rowIndex];
            _cMenuSym.DoubleClickEvent(token);
        }

        private void tblLeft_DoubleClick(int rowIndex)
        {
            if (_ld == null || rowIndex < 0 || rowIndex >= _ld.Count)
            {
                return;
            }
            int token = _ld[rowIndex];
            _cMenuSym.DoubleClickEvent(token);
        }

        /// <summary>
        /// Reloads the rankings for the selected index. It runs under _locker so that live updates
        /// cannot re-rank while the lists are cleared and rebuilt. The last good selection is
        /// recorded only after a successful load. Separator entries starting "____" move the
        /// selection to the previous item, which re-enters this handler; for example, a separator
        /// at index 5 selects 4.
        /// </summary>
        private void cboIndex_SelectedIndexChanged(object sender, EventArgs e)
        {
            tokcount.Clear();
            int index = cboIndex.SelectedIndex;
            // An empty index list gives -1; nothing is loaded then.
            if (index < 0) return;
            _selInd = index;
            _selIndName = cboIndex.SelectedItem.ToString();
            lock (_locker)
            {
                if (GetTokens())
                {
                    ClearData();
                    _oldselXch = _selXch;
                    _oldselInd = _selInd;
                    GetTopStocks();
                    RefreshTable();
                    tbl_gridfocus(null, null);
                }
                if (_selIndName.StartsWith("____"))
                {
                    cboIndex.SelectedIndex = _selInd - 1;
                }
            }
        }

        /// <summary>
        /// Empties the six rankings and _eqtok; _cmtok is kept.
        /// </summary>
        private void ClearData()
        {
            _tsGChg.Clear();
            _tsGChgper.Clear();
            _tsLChg.Clear();
            _tsLChgper.Clear();
            _tsVol.Clear();
            _tsval.Clear();
            _eqtok.Clear();
        }

        /// <summary>
        /// Reacts to a market change. Checking ChkFut for "MCX" fires ChkFut_CheckedChanged when
        /// the value actually changes. An inactive market shows a message and empties everything.
        /// Otherwise BuildIndexList's default selection triggers the data load. The watchlist entry
        /// lists all watchlists and selects the first.
        /// </summary>
        private void cbomarkets_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            tokcount.Clear();
            _selXch = cbomarkets.SelectedIndex;
            _selXchName = cbomarkets.SelectedItem.ToString();
            ChkFut.Checked = (_selXchName == "MCX") ? true : false;
            if (_selXch < UC.GetBrokerMktCount())
            {
                _mid = UC.GetBrokerMktID(_selXch);
                if (!UC.IsActiveMarket(_mid))
                {
                    ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + _selXchName + " " + Strings.Strings.Get("XCH"));
                    cboIndex.Items.Clear();
                    ClearData();
                    RefreshTable();
                    return;
                }
                BuildIndexList();
            }
            if (_selXch >= UC.GetBrokerMktCount())
            {
                cboIndex.Items.Clear();
                cboIndex.Items.AddRange(WL.WList.GetWL());
                cboIndex.SelectedIndex = 0;
            }
            select();
            RefreshTable();
        }

        /// <summary>
        /// Lists "M" indices first, then sorted "SR" indices after a separator line. "All Markets"
        /// and "Underlying FnO Scrips" are added when the market has "M" indices, and market id 3
        /// also adds "All Markets" from FODerivative. Every entry is added only if its token count
        /// is within FeatureMaster.TotalSymbol.
        /// </summary>
        private void BuildIndexList()
        {
            if (cboIndex == null) return;
            cboIndex.Items.Clear();
            var mi = SIMap.Indices(_mid, "M");
            var ri = SIMap.Indices(_mid, "SR");
            if (mi != null && mi.Length > 0)
            {
                var tokens = Symbols.Symbols.CashTokens(_mid);
                if (tokens != null && tokens.Count <= FeatureMaster.TotalSymbol)
                {
                    cboIndex.Items.Add("All Markets");
                }
                foreach (var i in mi)
                {
                    tokens = SIMap.MappedTokensList(_mid, i);
                    if (tokens != null && tokens.Count <= FeatureMaster.TotalSymbol)
                        cboIndex.Items.Add(i);
                }
                tokens = Symbols.Symbols.CashInFO(_mid);
                if (tokens != null && tokens.Count <= FeatureMaster.TotalSymbol)
                {
                    cboIndex.Items.Add("Underlying FnO Scrips");
                }
            }
            if (_mid == 3)
            {

                var tokens = Symbols.Symbols.FODerivative(_mid);
                if (tokens != null && tokens.Count <= FeatureMaster.TotalSymbol)
                {
                    cboIndex.Items.Add("All Markets");
                }
            }
            if (ri != null && ri.Length > 0)
            {
                Array.Sort(ri);
                // The separator is added only when more than one entry precedes it.
                if (cboIndex.Items.Count > 1)
                    cboIndex.Items.Add("__________________________");
                foreach (var i in ri)
                {
                    var tokens = SIMap.MappedTokensList(_mid, i);
                    if (tokens != null && tokens.Count <= FeatureMaster.TotalSymbol)
                        cboIndex.Items.Add(i);
                }
            }
            // Default choice per market id: 1 prefers "Underlying FnO Scrips", otherwise the first
            // entry. 2 uses "SENSEX", and IndexOf gives -1, meaning no selection, when it is
            // absent.
            if (cboIndex.Items.Count > 0)
            {
                switch (_mid)
                {
                    case 1:
                        cboIndex.SelectedIndex = cboIndex.Items.Contains("Underlying FnO Scrips") ? cboIndex.Items.IndexOf("Underlying FnO Scrips") : 0;
                        break;
                    case 2:
                        cboIndex.SelectedIndex = cboIndex.Items.IndexOf("SENSEX");
                        break;
                    default:
                        cboIndex.SelectedIndex = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// Collects the tokens of both visible lists once each, keeping order. A token in both the
        /// volume and the value list is added once.
        /// </summary>
        private void GetHighLowTokenCount()
        {
            tokcount.Clear();
            foreach (var t in _ld)
            {
                if (!tokcount.Contains(t))
                {
                    tokcount.Add(t);
                }
            }
            foreach (var t in _rd)
            {
                if (!tokcount.Contains(t))
                {
                    tokcount.Add(t);
                }
            }
        }
        /// <summary>
        /// Offers every token in either visible table for a watchlist picked in the dialog. An
        /// empty union shows a message, and a cancelled dialog or an empty watchlist name stops
        /// without changes.
        /// </summary>
        private void btnAddtoWatchlist_Click(object sender, EventArgs e)
        {
            GetHighLowTokenCount();
            var count = tokcount.Count();
            // tokens is the same list object as tokcount, not a copy.
            var tokens = tokcount;
            if (count <= 0)
            {
                ConfirmBox.Show(Strings.Strings.Get("NOSYMBOLTOWL"));
                return;
            }
            var wls = new SelectWatchListDialog(true);
            if (wls.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            var wlname = wls.SelectedWLName;
            if (wlname == "")
            {
                return;
            }
            var ds = new SymbolsSelection(tokens, wlname);
            ds.ShowDialog();
            tokcount.Clear();
        }

        /// <summary>
        /// Invalidates both tables so that they repaint through PaintCell; the null checks cover
        /// calls made before Init has created the tables.
        /// </summary>
        private void RefreshTable()
        {
            if (_tblLeft != null)
            {
                _tblLeft.InvalidateTable();
            }
            if (_tblRight != null)
            {
                _tblRight.InvalidateTable();
            }
        }

        /// <summary>
        /// Reloads the current index so that GetTokens and GetTopStocks pick up the new futures
        /// setting.
        /// </summary>
        private void ChkFut_CheckedChanged(object sender, EventArgs e)
        {
            cboIndex_SelectedIndexChanged(null, null);
            tokcount.Clear();
        }
    }
}
