/*
 * Shows a grid of support levels (SL3 to SL1), pivot (PP) and resistance levels (RL1 to RL3) next
 * to price, change, high and low for a set of tokens, with a period choice of Daily, Weekly or
 * Monthly and a type choice of Classic or Fibonacci. Any change of watch list, period or type runs
 * LoadData, which rebuilds the row list _tks, fills _outData (daily) or _rslDatas (weekly/monthly)
 * through FetchRsData, and repaints. Cells are computed on demand in tbl_PaintCell through
 * GetNetCompValue and GetValue, which map a row index to a token through _tks. The shared fields
 * _selprd and _selType are read at paint, sort and export time, so they are set before LoadData
 * runs. Symbol updates trigger repaints that are throttled to one in four, and a toolbar button
 * exports the rows to a tab-separated file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AppLogs;
using Controls;
using Core;
using Core.Table;
using Data;
using ExData;
using Images;
using Strings;
using Symbols;
using WL;

namespace Prog
{
    public partial class MarketRSLevels : WndFrame
    {
        /// <summary>
        /// True when the constructor received a token list; OnLoad then hides the watch-list label
        /// and combo, and GetToken leaves _token untouched.
        /// </summary>
        private readonly bool _iswks;
        /// <summary>
        /// Row context menu whose selectedToken is kept in step with the grid selection by
        /// tbl_RowSelectionChanged.
        /// </summary>
        private readonly SymCMenu _cMenuSym = new SymCMenu();

        /// <summary>
        /// Daily level records per token. FetchRsData rebuilds this only when the Daily period
        /// (index 0) is selected, and GetValue reads it when _selprd is 'D'.
        /// </summary>
        private Dictionary<int, MRSData> _outData;
        /// <summary>
        /// Tokens shown as grid rows, in row order. Every row index from the table is mapped to a
        /// token through this list, and sorting reorders it in place.
        /// </summary>
        readonly List<int> _tks = new List<int>();
        /// <summary>
        /// Counts UpdateSymbol calls between repaints, cycling from 0 to 3.
        /// </summary>
        private int _count;
        /// <summary>
        /// Sort order taken from the table: zero or positive sorts descending in SortNumber, and
        /// negative sorts ascending.
        /// </summary>
        private int _so;
        private Core.Table.Table _tbl2;
        private TableManager _tm2;
        /// <summary>
        /// Column id currently sorted on; SortNumber switches on it.
        /// </summary>
        private string _sc = "";
        /// <summary>
        /// Source tokens before filtering; LoadData copies the ones it keeps into _tks.
        /// </summary>
        private List<int> _token;
        private string _wlName = "";
        /// <summary>
        /// Weekly and monthly levels per token, filled from the classic or Fibonacci source
        /// according to _selType at fetch time. GetValue does not check the type again for these
        /// periods.
        /// </summary>
        private Dictionary<int, RslData> _rslDatas;
        private Dictionary<int, RslData> _FiborslDatas;
        /// <summary>
        /// Period code 'D', 'W' or 'M', set from cboPeriod's index.
        /// </summary>
        private char _selprd = 'D';
        /// <summary>
        /// Level type 'C' (Classic) or 'F' (Fibonacci), set from cboType's index.
        /// </summary>
        private char _selType = 'C';

        /// <summary>
        /// Grid columns. Their ids are matched as literal strings in tbl_PaintCell, SortNumber,
        /// GetNetCompValue, GetValue and OnCopyExcel.
        /// </summary>
        private readonly TableColumn[] _col =
        {
            new TableColumn("Exchange", 15, 0, true, false),
            new TableColumn("Ticker", 110, 1, true, false),
            new TableColumn("SYMBOL_TPRICE", 70, 2, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
            new TableColumn("SYMBOL_TICK", 20, 3, true, true),
            new TableColumn("SYMBOL_CHANGE", 60, 4, true, true),
            new TableColumn("SL3", 75, 5, true, true),
            new TableColumn("SL2", 75, 6, true, true),
            new TableColumn("SL1", 75, 7, true, true),
            new TableColumn("PP", 75, 8, true, true),
            new TableColumn("RL1", 75, 9, true, true),
            new TableColumn("RL2", 75, 10, true, true),
            new TableColumn("RL3", 75, 11, true, true),
            new TableColumn("SYMBOL_HIGH", 75, 12, true, true),
            new TableColumn("SYMBOL_LOW", 75, 13, true, true)
        };

        /// <summary>
        /// Watch-list mode: tokens come from the list chosen in cboSelectWl, which OnLoad fills.
        /// </summary>
        public MarketRSLevels()
        {
            ToolBarVisible = true;
            InitTable();
            CaptionText = Strings.Strings.Get("RSLEVELS");
        }

        /// <summary>
        /// Fixed-list mode: t is shown as given, and wl is used only for the caption because the
        /// watch-list selector is hidden in OnLoad.
        /// </summary>
        public MarketRSLevels(List<int> t, string wl)
        {
            _wlName = wl;
            _iswks = true;
            _token = t;
            ToolBarVisible = true;
            InitTable();
            CaptionText = Strings.Strings.Get("RSLEVELS");
        }

        /// <summary>
        /// Runs InitializeComponent before any designer control is used, then fills the combos,
        /// builds the table, hooks its events and places its grid inside panel1.
        /// </summary>
        private void InitTable()
        {
            InitializeComponent();
            LoadComboPeriod();

            // Table settings are looked up by this class's type name.
            _tm2 = TableManagers.Get(GetType().Name);
            _tbl2 = new Core.Table.Table(_tm2, _col);
            _tbl2.PaintCell += tbl_PaintCell;
            _tbl2.DoubleClick += tbl_DoubleClick;
            _tbl2.RowSelectionChanged += tbl_RowSelectionChanged;

            _tbl2.SortColumn += tbl1_SortColumn;
            _tbl2.ContextMenuStripRow = _cMenuSym.MkMenu(true);

            // These global subscriptions are removed in OnHandleDestroyed.
            EventManager.Add("UpdateSymbol", UpdateSymbol);
            EventManager.Add("GlobalFontChanged", CustFontChanged); 
            panel1.Controls.Add(_tbl2.Grid);
           
            // The export button is created only when this feature flag is on; OnCopyExcel checks a
            // separate permission at click time.
            if (FeatureMaster.IsRnSExportExcelEnabled)
            {
                pnlImage.Controls.Add(MkToolBar());
                tableLayoutPanel1.Controls.Add(pnlImage, 4, 0);
            }
        }

        /// <summary>
        /// Reapplies the table manager's settings after a global font change.
        /// </summary>
        private void CustFontChanged(object obj)
        {
            _tbl2.Customize(_tm2);
        }

        /// <summary>
        /// Fills both combos. Item order must match the index switches in
        /// cboPeriod_SelectedIndexChanged, cboType_SelectedIndexChanged and FetchRsData, where
        /// index 0 means Daily.
        /// </summary>
        private void LoadComboPeriod()
        {
            LoadTypeCombo();
            cboPeriod.Items.Clear();
            cboPeriod.Items.Add("Daily");
            cboPeriod.Items.Add("Weekly");
            cboPeriod.Items.Add("Monthly");
        }

        private void LoadTypeCombo()
        {
            cboType.Items.Clear();
            cboType.Items.Add("Classic");
            cboType.Items.Add("Fibonacci");
        }

        #region Sort

        /// <summary>
        /// Sorts _tks in place by the current column and order. A null column id leaves the row
        /// order unchanged.
        /// </summary>
        void tbl1_SortColumn()
        {
            Sorter s = new Sorter();
            _sc = _tbl2.SortColumnId;

            if (_sc == null)
                return;

            _so = _tbl2.SortOrderColumn;
            s.InsertionSort(_tks, SortNumber);
        }

        /// <summary>
        /// Comparator for Sorter. Ticker compares strings, price, change, high and low parse symbol
        /// data, and level columns use GetValue for the current period. For _so &gt;= 0 the
        /// operands are swapped, giving descending order: prices 10 and 12 give 12.CompareTo(10) =
        /// 1, so 12 comes first. Any other column leaves both values at 0, so they compare as
        /// equal.
        /// </summary>
        private int SortNumber(int x, int y)
        {
            float xx = 0;
            float yy = 0;

            switch (_sc)
            {
                
                // Sorts on Symbols.Ticker, even for tokens whose displayed text GetNetCompValue
                // takes from Symbols.Name.
                case "Ticker":
                    string tUp = Symbols.Symbols.Ticker(x);
                    string tDwn = Symbols.Symbols.Ticker(y);
                    if (_so >= 0)
                        return tDwn.CompareTo(tUp);
                    return tUp.CompareTo(tDwn);
                case "SYMBOL_TPRICE":
                    // An empty or non-numeric price or change falls back to 0, as high and low
                    // below do.
                    float.TryParse(Data.Symbol.Value(x, "SYMBOL_TPRICE"), out xx);
                    float.TryParse(Data.Symbol.Value(y, "SYMBOL_TPRICE"), out yy);
                    break;
                case "SYMBOL_CHANGE":
                    float.TryParse(Data.Symbol.Value(x, "SYMBOL_CHANGE"), out xx);
                    float.TryParse(Data.Symbol.Value(y, "SYMBOL_CHANGE"), out yy);
                    break;
                // Level columns sort on unformatted floats for the selected period; a token with
                // no stored data sorts as 0.
                case "SL3":
                    xx = GetValue(x, "SL3", _selprd);
                    yy = GetValue(y, "SL3", _selprd);
                    break;
                case "SL2":
                    xx = GetValue(x, "SL2", _selprd);
                    yy = GetValue(y, "SL2", _selprd);
                    break;
                case "SL1":
                    xx = GetValue(x, "SL1", _selprd);
                    yy = GetValue(y, "SL1", _selprd);
                    break;
                case "PP":
                    xx = GetValue(x, "PP", _selprd);
                    yy = GetValue(y, "PP", _selprd);
                    break;
                case "RL1":
                    xx = GetValue(x, "RL1", _selprd);
                    yy = GetValue(y, "RL1", _selprd);
                    break;
                case "RL2":
                    xx = GetValue(x, "RL2", _selprd);
                    yy = GetValue(y, "RL2", _selprd);
                    break;
                case "RL3":
                    xx = GetValue(x, "RL3", _selprd);
                    yy = GetValue(y, "RL3", _selprd);
                    break;
                case "SYMBOL_HIGH":
                    float.TryParse(Data.Symbol.Value(x, "SYMBOL_HIGH"), out xx);
                    float.TryParse(Data.Symbol.Value(y, "SYMBOL_HIGH"), out yy);
                    break;
                case "SYMBOL_LOW":
                    float.TryParse(Data.Symbol.Value(x, "SYMBOL_LOW"), out xx);
                    float.TryParse(Data.Symbol.Value(y, "SYMBOL_LOW"), out yy);
                    break;
            }

            return _so >= 0 ? yy.CompareTo(xx) : xx.CompareTo(yy);
        }
        #endregion

        /// <summary>
        /// Ignores indexes that are negative or past the end of _tks.
        /// </summary>
        private void tbl_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex > _tks.Count - 1) return;

            _cMenuSym.selectedToken = _tks[rowIndex];
            _tbl2.selectedToken = _tks[rowIndex];

            // Publishes the selected token to SymbolChanged subscribers.
            EventManager.Invoke("SymbolChanged", _cMenuSym.selectedToken);
        }

        /// <summary>
        /// Builds a one-button strip whose click runs OnCopyExcel.
        /// </summary>
        private ToolStrip MkToolBar()
        {
            ToolStrip toolBar = new ToolStrip();
            ToolStripButton stripButton = new ToolStripButton(
                Images.Images.Get("COPYTOEXCEL")) { ToolTipText = Strings.Strings.Get("COPYTOEXCEL") };
            stripButton.Click += OnCopyExcel;
            toolBar.Margin = new Padding(0);
            toolBar.BackColor = Color.Transparent;
            toolBar.GripStyle = ToolStripGripStyle.Hidden;
            toolBar.Cursor = Cursors.Hand;
            toolBar.Items.Add(stripButton);
            return toolBar;
        }

        /// <summary>
        /// Writes the rows, in their current sorted order, to a file the user chooses. Cells are
        /// tab-separated and lines end with CR LF. The file is created or overwritten and encoded
        /// as UTF-16 through Encoding.Unicode. Any exception from the dialog, formatting or writing
        /// is logged, and the export stops.
        /// </summary>
        private void OnCopyExcel(object sender, EventArgs e)
        {
            if (!FeatureMaster.Accepted("COPYTOEXCEL"))
                return;
            try
            {
                SaveFileDialog sfd = new SaveFileDialog
                {
                    AddExtension = true,
                    Filter = "CSV Files (*.csv)|*.csv|Text Files (*.txt)|*.txt"
                };
                if (sfd.ShowDialog() != DialogResult.OK)
                    return;

                string path = sfd.FileName;

                if (path.Trim() == "")
                    return;

                string result = "";
                string header = "";
                // The header leaves out columns whose localized label is a single space.
                for (int i = 0; i < _col.Length; i++)
                {
                    if (Strings.Strings.Get(_col[i].ID) == " ")
                        continue;
                    header = header + Strings.Strings.Get(_col[i].ID) + "\t";
                }

                for (int i = 0; i < _tks.Count; i++)
                {
                    int tk = _tks[i];

                    // The ticker cell joins the display name and the long description with no
                    // separator. Level cells use the default text of GetValue's float, not the
                    // price-format string used by the grid.
                    result = result
+ GetNetCompValue(i, "Exchange") + "\t"
+ (GetNetCompValue(i, "Ticker") + GetNetCompValue(i, "SYMBOL_LDESC")) + "\t"
+ GetNetCompValue(i, "SYMBOL_TPRICE") + "\t"
+ GetNetCompValue(i, "SYMBOL_CHANGE") + "\t"
+ GetValue(tk, "SL3", _selprd) + "\t"
+ GetValue(tk, "SL2", _selprd) + "\t"
+ GetValue(tk, "SL1", _selprd) + "\t"
+ GetValue(tk, "PP", _selprd) + "\t"
+ GetValue(tk, "RL1", _selprd) + "\t"
+ GetValue(tk, "RL2", _selprd) + "\t"
+ GetValue(tk, "RL3", _selprd) + "\t"
+ GetNetCompValue(i, "SYMBOL_HIGH") + "\t"
+ GetNetCompValue(i, "SYMBOL_LOW") + "\r\n";
                }

                string output = header + "\r\n" + result;

                StreamWriter sw = new StreamWriter(new FileStream(path, FileMode.Create, FileAccess.ReadWrite),
                    Encoding.Unicode);

                using (sw)
                {
                    sw.Write(output);
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Opens the detailed-view window for the token of the double-clicked row, but only if that
        /// feature is permitted.
        /// </summary>
        void tbl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex > _tks.Count - 1) return;

            int token = _tks[rowIndex];
            if (!FeatureMaster.Accepted("DETAILEDQUOTE"))
                return;
            WorkSpace.Manager.Create("FrmCTXDetailedView", token, WindowsBound.Get("FrmCTXDetailedView"));

        }

        /// <summary>
        /// The order of steps matters here. LoadWatchList selects a list, which runs
        /// cboSelectWl_SelectedIndexChanged, but LoadData is skipped because cboType has no
        /// selection yet. Setting cboPeriod to 0 sets _selprd to 'D' and is skipped the same way.
        /// Only setting cboType to 0 runs LoadData, once, with both period and type set; SetCaption
        /// needs a non-null cboType.SelectedItem.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!_iswks)
                LoadWatchList();
            else
            {
                lblChangeWl.Visible = false;
                cboSelectWl.Visible = false;

            }

            // Fetches tokens again. This also covers the case where LoadWatchList found no lists
            // and so raised no selection event.
            GetToken();

            cboPeriod.SelectedIndex = 0;
            cboType.SelectedIndex = 0;
            Logs.WriteFeatureCount("RSLEVELS");
        }

        /// <summary>
        /// Only watch-list mode reloads _token from the named list; fixed-list mode keeps the
        /// tokens passed to the constructor.
        /// </summary>
        private void GetToken()
        {
            if (!_iswks)
                _token = WList.GetWLItems(_wlName);
         
        }

        #region Table Content
        /// <summary>
        /// Computes each cell's text and colours from the row's token. Here sl holds the traded
        /// price and rl the level. A support cell gets a TickDown fill when the price is positive
        /// and at or below the level: for example, price 101.5 with SL1 at 102 colours SL1. A level
        /// of 0, which includes a token with no stored data, is shown as "--". Empty price text
        /// counts as 0 and gives no fill.
        /// </summary>
        void tbl_PaintCell(PaintCellArgs e)
        {
            float sl, rl;
            var colid = e.ID;
            var row = e.Row;
            string tVal = GetNetCompValue(row, colid);
            string sl2 = GetNetCompValue(row, "SYMBOL_TPRICE");
            switch (colid)
            {
                case "SL3":
                    if (sl2 == "")
                        sl2 = "0.0";
                    sl = Convert.ToSingle(sl2);
                    if (tVal == "")
                        tVal = "0.0";
                    rl = Convert.ToSingle(tVal);
                    if (rl != 0)
                    {
                        if (sl > 0 && sl <= rl)
                        {
                            e.FillColor = TableDefaults.TickDown;
                            e.TextColor = Color.Black;
                        }
                    }
                    else
                        tVal = "--";
                    break;
                case "SL2":
                    if (sl2 == "")
                        sl2 = "0.0";
                    sl = Convert.ToSingle(sl2);
                    if (tVal == "")
                        tVal = "0.0";
                    rl = Convert.ToSingle(tVal);
                    if (rl != 0)
                    {
                        if (sl > 0 && sl <= rl)
                        {
                            e.FillColor = TableDefaults.TickDown;
                            e.TextColor = Color.Black;
                        }
                    }
                    else
                        tVal = "--";
                    break;
                case "SL1":
                    if (sl2 == "")
                        sl2 = "0.0";
                    sl = Convert.ToSingle(sl2);
                    if (tVal == "")
                        tVal = "0.0";
                    rl = Convert.ToSingle(tVal);
                    if (rl != 0)
                    {
                        if (sl > 0 && sl <= rl)
                        {
                            e.FillColor = TableDefaults.TickDown;
                            e.TextColor = Color.Black;
                        }
                    }
                    else
                        tVal = "--";
                    break;
                // The PP cell gets a light green fill when the price is above PP and below RL1,
                // and a light red fill when it is below PP and above SL1. For example, with PP 98
                // and RL1 103, a price of 100 is green; with PP 98 and SL1 95, a price of 97 is
                // red. A price exactly equal to PP gets no fill.
                case "PP":
                    if (sl2 == "")
                        sl2 = "0.0";
                    sl = Convert.ToSingle(sl2);
                    string pp = GetNetCompValue(row, "PP");
                    if (string.IsNullOrEmpty(pp))
                    {
                        tVal = "--";
                        e.CellValue = tVal;
                        return;
                    }
                    float pp1 = Convert.ToSingle(pp);
                    rl = Convert.ToSingle(GetNetCompValue(row, "SL1"));
                    float rl2 = Convert.ToSingle(GetNetCompValue(row, "RL1"));
                    if (tVal == "")
                        tVal = "--";
                    if (sl > pp1 && sl < rl2)
                    {
                        e.FillColor = Color.FromArgb(204, 255, 153);
                        e.TextColor = Color.Black;
                    }
                    else if (sl < pp1 && sl > rl)
                    {
                        e.FillColor = Color.FromArgb(255, 204, 204);
                        e.TextColor = Color.Black;
                    }

                    break;
                // Resistance columns mirror the support columns: a TickUp fill when the price is
                // positive and at or above the level, and "--" for a level of 0.
                case "RL1":
                    if (sl2 == "")
                        sl2 = "0.0";
                    sl = Convert.ToSingle(sl2);
                    if (tVal == "")
                        tVal = "0.0";
                    rl = Convert.ToSingle(tVal);
                    if (rl != 0)
                    {
                        if (sl > 0 && sl >= rl)
                        {
                            e.FillColor = TableDefaults.TickUp;
                            e.TextColor = Color.Black;
                        }
                    }
                    else
                        tVal = "--";
                    break;
                case "RL2":
                    if (sl2 == "")
                        sl2 = "0.0";
                    sl = Convert.ToSingle(sl2);
                    if (tVal == "")
                        tVal = "0.0";
                    rl = Convert.ToSingle(tVal);
                    if (rl != 0)
                    {
                        if (sl > 0 && sl >= rl)
                        {
                            e.FillColor = TableDefaults.TickUp;
                            e.TextColor = Color.Black;
                        }
                    }
                    else
                        tVal = "--";
                    break;
                case "RL3":
                    if (sl2 == "")
                        sl2 = "0.0";
                    sl = Convert.ToSingle(sl2);
                    if (tVal == "")
                        tVal = "0.0";
                    rl = Convert.ToSingle(tVal);
                    if (rl != 0)
                    {
                        if (sl > 0 && sl >= rl)
                        {
                            e.FillColor = TableDefaults.TickUp;
                            e.TextColor = Color.Black;
                        }
                    }
                    else
                        tVal = "--";
                    break;
                // Colours the change text by its sign; zero or unparsable text keeps the default
                // colour.
                case "SYMBOL_CHANGE":
                    float changeValue;
                    float.TryParse(tVal, out changeValue);
                    if (changeValue < 0)
                        e.TextColor = TableDefaults.ChangeDownColor;

                    if (changeValue > 0)
                        e.TextColor = TableDefaults.ChangeUpColor;

                    break;
            }

            // Every path except the early return for an empty PP sets the cell text here.
            e.CellValue = tVal;
        }
        #endregion

        /// <summary>
        /// Runs on the UI thread through Invoke and repaints only on every fourth call. _count goes
        /// 0, 1, 2, 3, and the next call resets it and invalidates the whole table. The event
        /// argument is not read.
        /// </summary>
        private void UpdateSymbol(object obj)
        {
            Invoke(new MethodInvoker(() =>
            {
                if (_count == 3)
                {
                    _count = 0;
                    _tbl2.InvalidateTable();
                }
                else _count++;
            }));
        }

        /// <summary>
        /// Maps a row and column id to display text; row must be within 0 to _tks.Count - 1. Level
        /// columns are formatted with the token's price-format string, and ids not listed fall
        /// through to Data.Symbol.Value.
        /// </summary>
        private string GetNetCompValue(int row, string colId)
        {
            string val;
            int arg = _tks[row];
            
                switch (colId)
                {
                    case "Exchange":
                        val = Symbols.Symbols.MarketName(arg);
                        break;
                    case "Ticker":

                        // Tokens whose series is "XX" show Symbols.Name instead of the ticker.
                        val = Symbols.Symbols.Series(arg) == "XX" ?
                            Symbols.Symbols.Name(arg) :
                            Symbols.Symbols.Ticker(arg);
                        break;
                    case "SYMBOL_ID":
                        val = Symbols.Symbols.Ticker(arg);
                        break;
                    case "SL2":
                    case "SL1":
                    case "SL3":
                    case "PP":
                    case "RL1":
                    case "RL2":
                    case "RL3":
                        val = GetValue(arg, (colId), _selprd).ToString(Symbols.Symbols.PriceFormatString(arg));
                        break;
                    default:
                        val = Data.Symbol.Value(arg, (colId));
                        break;
                 
            }
            return val;
        }

        /// <summary>
        /// Returns a level as a float, or 0 when the token has no stored record, the column is not
        /// a level, or the daily text does not parse. Daily values are strings in _outData, with
        /// Classic or Fibonacci chosen by _selType and PP shared by both. Weekly and monthly values
        /// come from _rslDatas, whose source already reflects the type. For example, ("SL2", 'W')
        /// returns Wsl2 and ("SL2", 'M') returns Msl2.
        /// </summary>
        private float GetValue(int tok, string colid, char prd)
        {
            float val = 0f;
            if (prd == 'D')
            {
                MRSData mrd;
                if (!_outData.TryGetValue(tok, out mrd))
                    return (0);
                Dictionary<string, Func<string>> priceSelectors =
                                new Dictionary<string, Func<string>>
                            {
                {"SL3", () => _selType == 'C' ? mrd.sl3 : mrd.fsl3},
                {"SL2", () => _selType == 'C' ? mrd.sl2 : mrd.fsl2},
                {"SL1", () => _selType == 'C' ? mrd.sl1 : mrd.fsl1},
                {"PP" , () => mrd.pp                             },
                {"RL1", () => _selType == 'C' ? mrd.rl1 : mrd.frl1},
                {"RL2", () => _selType == 'C' ? mrd.rl2 : mrd.frl2},
                {"RL3", () => _selType == 'C' ? mrd.rl3 : mrd.frl3},
                            };
                Func<string> gd;
                if (priceSelectors.TryGetValue(colid, out gd))
                    float.TryParse(gd(), out val);
            }
            else if (prd == 'W')
            {
                RslData mrd;
                if (!_rslDatas.TryGetValue(tok, out mrd))
                    return (0);
                Dictionary<string, Func<float>> priceSelectors = new Dictionary<string, Func<float>>
                            {
                {"SL3", () => prd == 'W' ? mrd.Wsl3 : mrd.Msl3 },
                {"SL2", () => prd == 'W' ? mrd.Wsl2 : mrd.Msl2 },
                {"SL1", () => prd == 'W' ? mrd.Wsl1 : mrd.Msl1 },
                {"PP", () => prd == 'W' ? mrd.Wpp : mrd.Mpp },
                {"RL1", () => prd == 'W' ? mrd.Wrl1 : mrd.Mrl1 },
                {"RL2", () => prd == 'W' ? mrd.Wrl2 : mrd.Mrl2 },
                {"RL3", () => prd == 'W' ? mrd.Wrl3 : mrd.Mrl3 },
                            };
                Func<float> gd;
                if (priceSelectors.TryGetValue(colid, out gd))
                    val = gd();
            }
            else if (prd == 'M')
            {
                RslData mrd;
                if (!_rslDatas.TryGetValue(tok, out mrd))
                    return (0);
                Dictionary<string, Func<float>> priceSelectors = new Dictionary<string, Func<float>>
                            {
                {"SL3", () => prd == 'W' ? mrd.Wsl3 : mrd.Msl3 },
                {"SL2", () => prd == 'W' ? mrd.Wsl2 : mrd.Msl2 },
                {"SL1", () => prd == 'W' ? mrd.Wsl1 : mrd.Msl1 },
                {"PP", () => prd == 'W' ? mrd.Wpp : mrd.Mpp },
                {"RL1", () => prd == 'W' ? mrd.Wrl1 : mrd.Mrl1 },
                {"RL2", () => prd == 'W' ? mrd.Wrl2 : mrd.Mrl2 },
                {"RL3", () => prd == 'W' ? mrd.Wrl3 : mrd.Mrl3 },
                            };
                Func<float> gd;
                if (priceSelectors.TryGetValue(colid, out gd))
                    val = gd();
            }

            return (val);
        }

        /// <summary>
        /// Rebuilds the level cache for the selected period and type, using a new dictionary each
        /// time so that tokens from earlier loads do not remain. The Daily test reads cboPeriod's
        /// index rather than _selprd; both are set from the same combo.
        /// </summary>
        private void FetchRsData()
        {
            if (_tks == null)
                return;
            if (cboPeriod.SelectedIndex == 0)
            {
                
                _outData = new Dictionary<int, MRSData>();
                foreach (int t in _tks)
                {
                    CalculateMRSLevels(t);
                }
            }
            else if (_selType == 'C')
            {
                _rslDatas = new Dictionary<int, RslData>();
                foreach (int t in _tks)
                {
                    CalculateRsLevels(t);
                }
            }
            else if (_selType == 'F')
            {
                _rslDatas = new Dictionary<int, RslData>();
                foreach (int t in _tks)
                {
                    CalculateFiboRsLevels(t);
                }
            }

        }
        /// <summary>
        /// Fetches daily data for one token, keyed by market id and by ticker plus series, or by
        /// name plus series when the series starts with "XX". A token that appears twice in _tks is
        /// stored once.
        /// </summary>
        private void CalculateMRSLevels(int tk)
        {
            if (_outData.ContainsKey(tk))
                return;
            try
            {
                string s = Symbols.Symbols.Series(tk);
                string instr = Symbols.Symbols.Ticker(tk) + s;
                if (s.StartsWith("XX"))
                    instr = Symbols.Symbols.Name(tk) + s;
                MRSData mrd = EODDatas.GetMRSdata(Symbols.Symbols.MarketID(tk), instr);
                // A record with any null level string is not stored, so GetValue returns 0 for
                // that token and its support and resistance cells show "--".
                if (mrd.pp == null || mrd.rl1 == null || mrd.rl2 == null || mrd.sl1 == null || mrd.sl2 == null
                    || mrd.rl3 == null || mrd.sl3 == null || mrd.frl1 == null || mrd.frl2 == null || mrd.fsl1 == null
                    || mrd.fsl2 == null || mrd.frl3 == null || mrd.fsl3 == null) return;
                _outData.Add(tk, mrd);
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }
        /// <summary>
        /// Loads weekly/monthly classic data for one token. A null result is skipped, and an
        /// exception is logged, so in both cases the token has no stored data.
        /// </summary>
        private void CalculateRsLevels(int tk)
        {
            try
            {
                if (_rslDatas.ContainsKey(tk))
                    return;
                RslData rslData = (EODDatas.GetWkMnRslDataByToken(tk));
                if (rslData == null)
                    return;

                _rslDatas.Add(tk, rslData);
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }

        }
        /// <summary>
        /// Works like CalculateRsLevels but reads the Fibonacci source, storing into the same
        /// _rslDatas.
        /// </summary>
        private void CalculateFiboRsLevels(int tk)
        {
            try
            {
                if (_rslDatas.ContainsKey(tk))
                    return;
                RslData rslData = (EODDatas.GetFiboWkMnRslDataByToken(tk));
                if (rslData == null)
                    return;
                _rslDatas.Add(tk, rslData);
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }

        }


        /// <summary>
        /// Removes the subscriptions added in InitTable, clears the table selection and resets the
        /// globally remembered token to 0.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {

            EventManager.Remove("UpdateSymbol", UpdateSymbol);
            EventManager.Remove("GlobalFontChanged", CustFontChanged); 
            _tbl2.ClearSelection(_tbl2);
            LoginManager.LastTokenSelected = 0;
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Fills the watch-list combo and selects _wlName if it is present, otherwise the first
        /// list; that selection raises cboSelectWl_SelectedIndexChanged. With no lists the combo
        /// stays empty and nothing is selected.
        /// </summary>
        private void LoadWatchList()
        {
            string[] wls = WList.GetWL();
            if (wls == null || wls.Length == 0)
                return;
            foreach (string s in wls)
            {
                cboSelectWl.Items.Add(s);
            }

            if (cboSelectWl.Items.Contains(_wlName))
            {
                cboSelectWl.SelectedItem = _wlName;

            }
            else
            {
                cboSelectWl.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Rebuilds the rows: clears _tks, sets the caption, filters _token, fetches levels, then
        /// sets RowCount and repaints. When _token is null it returns right after the caption.
        /// </summary>
        private void LoadData()
        {
            _tks.Clear();
            SetCaption();
            if (_token == null)
                return;
            // Keeps only tokens whose OPType is "XX"; isOpt is true for every other token, and
            // those are dropped.
            foreach (var t in _token.Select(t => new { t, isOpt = Symbols.Symbols.OPType((t)) != ("XX") }).Where(a => !a.isOpt).Select(a => a.t))
            {
                _tks.Add(t);
            }

            FetchRsData();
            _tbl2.RowCount = _tks.Count;
            _tbl2.InvalidateTable();

        }

        /// <summary>
        /// Needs non-null Parent and cboType.SelectedItem; the index guards in the combo handlers
        /// ensure a type is selected before this runs.
        /// </summary>
        void SetCaption()
        {
            Parent.Text = Strings.Strings.Get("TBRSLEVELS") + " [WatchList - " + _wlName + "] - " + cboType.SelectedItem.ToString();
        }

        #region  Add WatchList

        /// <summary>
        /// Reloads the token list, and rebuilds rows once a type has been selected.
        /// </summary>
        private void cboSelectWl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A cleared selection gives -1 and is ignored.
            if (cboSelectWl.SelectedIndex < 0) return;
            _wlName = cboSelectWl.SelectedItem.ToString();
            GetToken();
            if (cboType.SelectedIndex >= 0)
                LoadData();
        }

        #endregion


        /// <summary>
        /// Maps indexes 0, 1 and 2 to 'D', 'W' and 'M'; any other index keeps the previous period.
        /// The reload waits until a type is selected, which OnLoad does last.
        /// </summary>
        private void cboPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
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
            if (cboType.SelectedIndex >= 0)
                LoadData();
        }

        /// <summary>
        /// Maps indexes 0 and 1 to 'C' and 'F', then reloads without checking any other selection.
        /// </summary>
        private void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cboType.SelectedIndex)
            {
                case 0:
                    _selType = 'C';
                    break;
                case 1:
                    _selType = 'F';
                    break;
            }
            LoadData();
        }

    }
}
