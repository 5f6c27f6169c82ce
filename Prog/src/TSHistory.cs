/*
 * Shows two tables of symbols that rose or fell over a chosen period, built from per-market
 * history files. The constructor builds the tables and combo boxes, reads any local files and
 * starts a background download of newer files; when the download finishes, the files are read
 * again, the last saved market, index and period are restored, and the tables are filled.
 * Processdata turns the market and index (or watchlist) choice into the token list _ctok.
 * ProcessTshHistory splits those tokens into _topGainer and _topLoser by the sign of the period's
 * change, and the sort and paint handlers read those two lists. The GO button repeats this path
 * and saves the choices, and two row indexes let focus restore the last selected row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Core;
using Symbols;
using WL;
using System.Drawing;
using Strings;
using Images;
using Controls;
using Core.Table;
using AppLogs;

namespace Prog
{
    public class TSHistory : UserControl
    {
        /// <summary>
        /// Base address for the history download; DownloadTSHHistory appends the market id and file
        /// name to it.
        /// </summary>
        private static readonly string Curl = "https://" + LoginManager.DataServerIP;
        /// <summary>
        /// Dates in the order MarketDate reads them: index 0 holds the end date, and index n holds
        /// the start date for the period at CboPeriod index n-1.
        /// </summary>
        string[] _date;
        readonly SymCMenu _cMenuSym = new SymCMenu();
        private readonly BackgroundWorker _bw;
        ToolStripStatusLabel _tslblProgress;
        /// <summary>
        /// Folder that InitItems reads each market's "&lt;id&gt;.TSH.txt" file from.
        /// </summary>
        private readonly string _path = LoginManager.AllUsersPath + "\\Data\\";
        /// <summary>
        /// Sort column id, set before each sort because SortNumber reads it.
        /// </summary>
        private string _sc = "";
        /// <summary>
        /// Tokens picked by Processdata; ProcessTshHistory keeps those with history data and splits
        /// them into gainers and losers.
        /// </summary>
        readonly List<int> _ctok = new List<int>();
        private string _period = "";
        /// <summary>
        /// One column set shared by both tables; PaintValue and SortNumber switch on these ids.
        /// </summary>
        readonly TableColumn[] _col = { new TableColumn("Exchange", 15, 0, true, false), new TableColumn("Name", 130, 1, true, false), new TableColumn("SYMBOL_CLOSE", 70, 2, true, true), new TableColumn("SYMBOL_CHANGEPC", 50, 3, true, true) };
        readonly object _lk = new object();
        Table _gainer, _loser;
        TableManager _tmGainer, _tmLoser;
        /// <summary>
        /// Tokens whose change for the period does not start with "-"; the gainer table's rows
        /// index into this list.
        /// </summary>
        private List<int> _topGainer;
        /// <summary>
        /// Tokens whose change for the period starts with "-"; the loser table's rows index into
        /// this list.
        /// </summary>
        private List<int> _topLoser;
        /// <summary>
        /// _mid is the market id used to list indexes and tokens, and watchlist selections set it
        /// to 0; _so is the sort order that SortNumber reads.
        /// </summary>
        bool _isfile; int _mid, _so;
        int _selIndex; string _selIndexName; int _selxch;
        TSHFileRead _getTsh;
        /// <summary>
        /// True when the loser table was clicked last and false for the gainer table; Tsh_GotFocus
        /// uses it when both row indexes are 0.
        /// </summary>
        bool SelectionCheck;
        /// <summary>
        /// Number of market entries in CboMarket; the watchlist entry sits at this index, so a
        /// selected index below it means a market.
        /// </summary>
        int marketcount;

        /// <summary>
        /// Last selected gainer row; selecting a loser row resets it to 0, so a nonzero value marks
        /// the gainer table as last used.
        /// </summary>
        int TgainerRowindex = 0;
        /// <summary>
        /// Last selected loser row; -1 until a loser row is selected, which sends Loser_Click to
        /// its clearing branch.
        /// </summary>
        int TLoserrowindex = -1;

        private IContainer components;
        private Core.CTableLayoutPanel TlPnlMain;
        private ComboBox CboMarket;
        private ComboBox CboPeriod;
        private ComboBox CboIndex;
        private Core.CTableLayoutPanel tblLayPnlInner;
        private Core.CPanel pnlLoser;
        private Button ButLoser;
        private Core.CLabel LblLoser;
        private Core.CPanel pnlGainer;
        private Button ButGainer;
        private Core.CLabel LblGainer;
        private Button btnGo;
        private Core.CLabel LblDate;
        private Core.CPanel pnlleft;
        private StatusStrip img;
        private Core.CPanel pnlhelp;

        public TSHistory()
        {
            // Order matters: the panels must exist before TableCreation adds the grids, and Design
            // sets _mid before InitItems checks the market and reads files.
            InitializeComponent();
            TableCreation();
            Design();
            InitItems();
            // The download runs off the UI thread; the completion handler then reloads the files
            // and fills the tables.
            _bw = new BackgroundWorker(); _bw.DoWork += bw_DoWork;
            _bw.RunWorkerCompleted += bw_RunWorkerCompleted;
            if (!_bw.IsBusy)
                _bw.RunWorkerAsync();
            // Adds the "Downloading..." label, which bw_RunWorkerCompleted hides.
            Imageload();
            Logs.WriteFeatureCount("TOPSTOCKSHISTORY");
            var tb_help = new ToolStripButton(Images.Images.Get("HELP")) { ToolTipText = Strings.Strings.Get("HELP") };
            tb_help.ToolTipText = Strings.Strings.Get("HELP");
            tb_help.Click += tb_Click;
            var ts = new CToolStrip(); ts.Items.Add(tb_help);
            ts.BackColor = Color.Transparent; ts.GripStyle = ToolStripGripStyle.Hidden; ts.Cursor = Cursors.Hand; pnlhelp.Controls.Add(ts);

        }
        #region//UI design
        private void tb_Click(object sender, EventArgs e)
        {
            // Opens the help link for "TSH" if one is configured; a missing key or an empty link
            // does nothing.
            if (Core.FeatureMaster.MenuLinks.ContainsKey("TSH"))
            {
                var url = FeatureMaster.MenuLinks["TSH"];
                if (url == "") return;
                System.Diagnostics.Process.Start(url);
            }          
        }
        #endregion
        #region//Backgroundworker
        void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            // Holds _lk for the whole download, so only one download at a time runs through this
            // lock.
            lock (_lk) { DownloadTSHHistory(); }
        }
        #endregion
        #region//Worker complete
        /// <summary>
        /// Runs after the download. InitItems builds a new reader and reads the files again, so
        /// newly downloaded data is used; SetControls runs before Processdata so the restored
        /// choices decide which tokens are loaded.
        /// </summary>
        void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            InitItems();
            Getdates();
            SetControls();
            if (Processdata()) ProcessTshHistory();
            DefaultSort();
            RefreshTable();
            _gainer.Grid.Focus();
            if (_gainer.Grid.Rows.Count > 0)
            { _gainer.Grid.Rows[0].Selected = true; }
            img.Visible = false;
           
        }
        /// <summary>
        /// For each active market whose "&lt;name&gt;TSH" flag is set and whose feature is
        /// accepted, fetches the compressed history file and writes it as "&lt;id&gt;.TSH.txt", the
        /// name InitItems reads.
        /// </summary>
        private void DownloadTSHHistory()
        {
            try
            {
                for (var i = 0; i < Core.UC.GetActiveMktCount(); i++)
                {
                    var id = Core.UC.GetAciveMktID(i);
                    var mkt = Core.UC.GetMarketName(id);
                    if (!string.IsNullOrEmpty(mkt))
                    {
                        if (SDManager.FData.ContainsKey(mkt + "TSH") && SDManager.FData[mkt + "TSH"] && FeatureMaster.AcceptedSilent("TOPSTOCKSHISTORY"))
                        {
                            bool b;
                            var data = SDManager.GetCompressData(Curl + "/" + id + "/TSHistory" + "/" + id + ".TSHnewXc.txt", out b);
                            if (b && data != null && data.Length > 0)
                            {
                                SDManager.WriteBytes(data, id + ".TSH.txt");
                                // After a successful write, copies the DrawData value into
                                // LrawData and clears the flag, so this market is not fetched
                                // again until the flag is set again.
                                SDManager.LrawData[mkt + "TSH"] = SDManager.DrawData[mkt + "TSH"];
                                SDManager.FData[mkt + "TSH"] = false;
                            }
                        }
                        // Called for every market with a name, whether or not a file was fetched.
                        SDManager.SaveVersion();
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop, so the remaining markets are skipped in this run.
                Logs.Write("TSH Download error" + ex);
            }
        }
        #endregion
        #region Sort
        /// <summary>
        /// Sorts both lists by change percent, with opposite orders: _so is -1 for losers and 1 for
        /// gainers, and SortNumber reverses its comparison when _so is 0 or more.
        /// </summary>
        void DefaultSort()
        {
            var s = new Sorter();
            _sc = "SYMBOL_CHANGEPC";
            if (_sc == null) return;
            _so = -1;
            s.InsertionSort(_topLoser, SortNumber);
            _so = 1;
            s.InsertionSort(_topGainer, SortNumber);
        }
        #endregion
        #region//table refresh
        void RefreshTable()
        {
            MarketDate();
            // Row counts are reset first, so a table whose list is null shows no rows instead of
            // keeping the old count.
            _gainer.RowCount = 0; _loser.RowCount = 0;
            if (_topGainer != null)
            {
                _gainer.RowCount = _topGainer.Count;
                _gainer.InvalidateTable();
            }
            if (_topLoser != null)
            {
                _loser.RowCount = _topLoser.Count;
                _loser.InvalidateTable();
            }
        }
        #endregion
        void Imageload()
        {
            var img_DOWNLOADING = Images.Images.Get("DOWNLOADING");
            _tslblProgress = new ToolStripStatusLabel("Downloading...", img_DOWNLOADING)
            { ImageScaling = ToolStripItemImageScaling.SizeToFit, Font = new Font("Arial", 8, FontStyle.Bold), ForeColor = Color.Blue, TextImageRelation = TextImageRelation.ImageBeforeText, Alignment = ToolStripItemAlignment.Left, Width = 70 };
            img.Items.Clear(); img.Items.Add(_tslblProgress);
        }
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Takes both tables out of the table list and clears the data; the empty catch lets
            // teardown finish when a list is null, for example when ProcessTshHistory never ran.
            if (_gainer != null) _gainer.RemoveTableList(_gainer);
            if (_loser != null) _loser.RemoveTableList(_loser);
            try { if (_getTsh.TSHHistory != null) _getTsh.TSHHistory.Clear(); _topGainer.Clear(); _topLoser.Clear(); }
            catch { }
            base.OnHandleDestroyed(e);
        }
        #region//initialise and design
        /// <summary>
        /// Creates a new reader each call, which drops earlier data, then reads the file of every
        /// active market. If _mid is not an active market, it shows a message, reads nothing and
        /// returns false.
        /// </summary>
        bool InitItems()
        {
            _getTsh = new TSHFileRead(); _isfile = false;
            var index = Core.UC.GetMarketName(_mid);
            if (!Core.UC.IsActiveMarket(_mid)) { ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + index + " " + Strings.Strings.Get("XCH")); return _isfile; }
            for (int count = Core.UC.GetActiveMktCount(), i = 0; i < count; i++)
            {
                var id = Core.UC.GetAciveMktID(i);
                var path = _path + id + ".TSH.txt"; _getTsh.FileRead(path, id);
            }
            _isfile = true;
            return _isfile;
        }

        private void Design()
        {
            // With exactly three broker markets only the first two are listed; "MCX" is then
            // removed by name and marketcount becomes the number of entries left. Example: three
            // markets give two entries, so marketcount is 2 and the watchlist entry lands at index
            // 2.
            marketcount = UC.GetBrokerMktCount();
            if (marketcount == 3) marketcount = UC.GetBrokerMktCount() - 1;
            for (var i = 0; i < marketcount; i++)
            {
                var id = UC.GetBrokerMktID(i);
                CboMarket.Items.Add(UC.GetMarketName(id));
            }
            CboMarket.Items.Remove("MCX"); marketcount = CboMarket.Items.Count; CboMarket.Items.Add(Strings.Strings.Get("WATCHLIST"));
            // Setting SelectedIndex raises CboMarket_SelectedIndexChanged, which is wired in
            // InitializeComponent; _mid is then set from the broker market at index 0 and the
            // index list is filled again.
            CboMarket.SelectedIndex = 0; _mid = UC.GetBrokerMktID(CboMarket.SelectedIndex);
            // The item order sets CboPeriod.SelectedIndex, which MarketDate uses to pick a start
            // date from _date, so it must match Getdates.
            CboPeriod.Items.Add("Week to Date"); CboPeriod.Items.Add("Month to Date"); CboPeriod.Items.Add("Quarter to Date"); CboPeriod.Items.Add("Year to Date");CboPeriod.Items.Add("Last Expiry to Date");
            CboPeriod.Items.Add("1 WEEK"); CboPeriod.Items.Add("1 MONTH"); CboPeriod.Items.Add("3 MONTHS"); CboPeriod.Items.Add("6 MONTHS"); CboPeriod.Items.Add("1 YEAR");
            CboPeriod.SelectedIndex = 0;
            PopulateSectors();
        }
        void SetControls()
        {
            // Restores "market,index,period" in the format SaveControls writes, and needs all
            // three parts. Setting the market first raises its handler, which refills CboIndex, so
            // the saved index is only applied if the new list contains it.
            var s = Core.Store.Get("TSH History");
            if (string.IsNullOrEmpty(s)) return;
            var x = s.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            if (x.Length < 3) return;
            CboMarket.SelectedItem = x[0];
            if (CboIndex.Items.Contains(x[1])) CboIndex.SelectedItem = x[1];
            CboPeriod.SelectedItem = x[2];
            _selIndexName = CboIndex.SelectedItem.ToString();
            _period = CboPeriod.SelectedItem.ToString();
        }
        void PopulateSectors()
        {
            if (CboIndex == null) return;
            CboIndex.Items.Clear();
            // "M" entries form the main index list and "SR" entries are listed after a separator;
            // only lists with at most TotalSymbol tokens are offered.
            var indexes = SIMap.Indices(_mid, "M"); var sr = SIMap.Indices(_mid, "SR");
            if (indexes != null && indexes.Length > 0)
            {
                var t = Symbols.Symbols.CashTokens(_mid); if (t != null) CboIndex.Items.Add("All Markets");
                foreach (var i in indexes)
                {
                    t = SIMap.MappedTokensList(_mid, i);
                    if (t != null && t.Count <= Core.FeatureMaster.TotalSymbol) CboIndex.Items.Add(i);
                }
                t = Symbols.Symbols.CashInFO(_mid);
                if (t != null && t.Count <= Core.FeatureMaster.TotalSymbol) CboIndex.Items.Add("Underlying FnO Scrips");
            }
            if (_mid == 3)
            {
                var t= Symbols.Symbols.FODerivative(_mid);
                if (t != null && t.Count <= Core.FeatureMaster.TotalSymbol) CboIndex.Items.Add("All Markets");
            }
            if (sr != null && sr.Length > 0)
            {
                Array.Sort(sr);
                // The separator is added only when at least two items are already listed;
                // CboIndex_SelectedIndexChanged moves off it.
                if (CboIndex.Items.Count > 1) CboIndex.Items.Add("__________________________");
                foreach (var i in sr)
                {
                    var t = SIMap.MappedTokensList(_mid, i);
                    if (t != null && t.Count <= Core.FeatureMaster.TotalSymbol) CboIndex.Items.Add(i);
                }
            }
            if (CboIndex.Items.Count <= 0) return;

            // Default choice by market id: 1 prefers "Underlying FnO Scrips", 2 prefers "SENSEX",
            // and any other id, or a missing item, takes the first entry.
            switch (_mid)
            {
                case 1:
                    CboIndex.SelectedIndex = CboIndex.Items.Contains("Underlying FnO Scrips") ? CboIndex.Items.IndexOf("Underlying FnO Scrips") : 0;
                    break;

                case 2:
                    CboIndex.SelectedIndex = CboIndex.Items.Contains("SENSEX") ? CboIndex.Items.IndexOf("SENSEX") : 0;
                    break;

                default:
                    CboIndex.SelectedIndex = 0;
                    break;
            }
            _selIndex = CboIndex.SelectedIndex;
            _selIndexName = CboIndex.SelectedItem.ToString();
        }
        #endregion

        #region//Table creation
        void TableCreation()
        {
            // Both tables get the manager registered under this type's name and share one column
            // set and one context menu source.
            _tmGainer = TableManagers.Get(GetType().Name); _tmLoser = TableManagers.Get(GetType().Name);
            _gainer = new Table(_tmGainer, _col) { IsDragDropEnable = true };
            _loser = new Table(_tmLoser, _col) { IsDragDropEnable = true };
            _gainer.AllowRowSelect = true;   
            _loser.AllowRowSelect = true;

            _gainer.PaintCell += TGainer_PaintCell; _loser.PaintCell += TLoser_PaintCell;
            _gainer.DoubleClick += TGainer_DoubleClick; _loser.DoubleClick += TLoser_DoubleClick;
            _gainer.SortColumn += TGainer_SortColumn; _loser.SortColumn += TLoser_SortColumn;
            _gainer.ContextMenuStripRow = _cMenuSym.MkMenu(true); _loser.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            _gainer.RowSelectionChanged += TGainer_RowSelectionChanged; _loser.RowSelectionChanged += TLoser_RowSelectionChanged;
            _gainer.Grid.GotFocus += Tsh_GotFocus; _loser.Grid.GotFocus += Tsh_GotFocus;
            _gainer.Grid.Click += Gainer_Click; _loser.Grid.Click += Loser_Click;
            pnlGainer.Controls.Add(_gainer.Grid); pnlLoser.Controls.Add(_loser.Grid);
        }
        #endregion
        
        /// <summary>
        /// Marks the gainer table as last clicked and selects its remembered row again; with no
        /// rows, it clears the selection and the selected token.
        /// </summary>
        void Gainer_Click(object sender, EventArgs e)
        {            
            SelectionCheck = false;
            if (TgainerRowindex >= 0 && _gainer.Grid.Rows.Count > 0)
            {
                _gainer.Grid.Rows[TgainerRowindex].Selected = true;
            }
            else
            {
                Table.ClearSelection();
                LoginManager.LastTokenSelected = 0;
                _gainer.selectedToken = 0;
            }
        }
        /// <summary>
        /// Marks the loser table as last clicked; the index starts at -1, so before any loser row
        /// is selected this takes the clearing branch.
        /// </summary>
        void Loser_Click(object sender, EventArgs e)
        {           
            SelectionCheck = true;
            if (TLoserrowindex >= 0 && _loser.Grid.Rows.Count > 0)
            {
                _loser.Grid.Rows[TLoserrowindex].Selected = true;
            }
            else
            {
                Table.ClearSelection();
                LoginManager.LastTokenSelected = 0;
                _loser.selectedToken = 0;
            }
        }
        /// <summary>
        /// Picks the table to select from the two remembered rows; selecting a row in one table
        /// resets the other table's index to 0, so the larger index marks the table used last.
        /// Example: loser row 4 gives gainer 0 and loser 4, so loser row 4 is selected. When both
        /// are 0, SelectionCheck decides.
        /// </summary>
        void Tsh_GotFocus(object sender, EventArgs e)
        {
            if (TgainerRowindex > 0)
            {
                if (TgainerRowindex > TLoserrowindex)
                    _gainer.Grid.Rows[TgainerRowindex].Selected = true;
                else if (TgainerRowindex < TLoserrowindex)
                    _loser.Grid.Rows[TLoserrowindex].Selected = true;
                else
                    _gainer.Grid.Rows[TgainerRowindex].Selected = true;
            }
            else if (TLoserrowindex > 0)
            {
                if (TgainerRowindex < TLoserrowindex)
                    _loser.Grid.Rows[TLoserrowindex].Selected = true;
                else if (TgainerRowindex < TLoserrowindex)
                    _loser.Grid.Rows[TLoserrowindex].Selected = true;
                else
                    _gainer.Grid.Rows[TgainerRowindex].Selected = true;
            }
            else if (TLoserrowindex == 0 && TgainerRowindex == 0)
            {
                if (SelectionCheck == true && _loser.Grid.Rows.Count > 0)
                    _loser.Grid.Rows[TLoserrowindex].Selected = true;
                else if (_gainer.Grid.Rows.Count > 0)
                {
                    _gainer.Grid.Rows[TgainerRowindex].Selected = true; LoginManager.LastTokenSelected = _topGainer[TgainerRowindex];
                }
                else if (_loser.Grid.Rows.Count > 0)
                {
                    _loser.Grid.Rows[TLoserrowindex].Selected = true;
                    LoginManager.LastTokenSelected = _topLoser[TLoserrowindex];
                }
            }
        }
        #region//SortColumn
        /// <summary>
        /// Takes the column and order from the loser table into the shared fields before sorting,
        /// because SortNumber reads _sc and _so and not the table.
        /// </summary>
        void TLoser_SortColumn()
        {
            var s = new Sorter();
            _sc = _loser.SortColumnId;
            if (_sc == null) return;
            _so = _loser.SortOrderColumn;
            s.InsertionSort(_topLoser, SortNumber);
        }
        void TGainer_SortColumn()
        {
            var s = new Sorter();
            _sc = _gainer.SortColumnId;
            if (_sc == null) return;
            _so = _gainer.SortOrderColumn;
            s.InsertionSort(_topGainer, SortNumber);
        }
        /// <summary>
        /// Compares two tokens for the current sort column. Name compares ticker names as strings;
        /// the numeric columns read close or the change percent for the period now shown in
        /// CboPeriod. With _so at 0 or more, the result is reversed: for values 2.5 and 4.0,
        /// compare(2.5, 4.0) returns 4.0.CompareTo(2.5), which is 1.
        /// </summary>
        int SortNumber(int x, int y)
        {
            var x1 = CboPeriod.SelectedItem.ToString(); float v1 = 0, v2 = 0;
            var vx = x; var vy = y;
            switch (_sc)
            {
                case "Name": string tx1 = Symbols.Symbols.Name(vx), tx2 = Symbols.Symbols.Name(vy); if (_so >= 0) return tx2.CompareTo(tx1); else return tx1.CompareTo(tx2);
                // The tokens in both lists passed the TSHHistory.ContainsKey check in
                // ProcessTshHistory, so these lookups find an entry.
                case "SYMBOL_CLOSE": v1 = _getTsh.TSHHistory[vx].LClose; v2 = _getTsh.TSHHistory[vy].LClose; break;
                case "SYMBOL_CHANGE": v1 = _getTsh.TSHHistory[vx].LClose; v2 = _getTsh.TSHHistory[vy].LClose; break;
                case "SYMBOL_CHANGEPC":
                    switch (x1)
                    {
                        case "Quarter to Date": v1 = _getTsh.TSHHistory[vx].QDChgp; v2 = _getTsh.TSHHistory[vy].QDChgp; break;
                        case "Week to Date": v1 = _getTsh.TSHHistory[vx].WDChgp; v2 = _getTsh.TSHHistory[vy].WDChgp; break;
                        case "Month to Date": v1 = _getTsh.TSHHistory[vx].MDChgp; v2 = _getTsh.TSHHistory[vy].MDChgp; break;
                        case "Year to Date": v1 = _getTsh.TSHHistory[vx].YDChgp; v2 = _getTsh.TSHHistory[vy].YDChgp; break;
                        case "1 WEEK": v1 = _getTsh.TSHHistory[vx].WkChgp; v2 = _getTsh.TSHHistory[vy].WkChgp; break;
                        case "1 MONTH": v1 = _getTsh.TSHHistory[vx].MnChgp; v2 = _getTsh.TSHHistory[vy].MnChgp; break;
                        case "3 MONTHS": v1 = _getTsh.TSHHistory[vx].TMChgp; v2 = _getTsh.TSHHistory[vy].TMChgp; break;
                        case "6 MONTHS": v1 = _getTsh.TSHHistory[vx].SMChgp; v2 = _getTsh.TSHHistory[vy].SMChgp; break;
                        case "1 YEAR": v1 = _getTsh.TSHHistory[vx].YChgp; v2 = _getTsh.TSHHistory[vy].YChgp; break;
                        case "Last Expiry to Date": v1 = _getTsh.TSHHistory[vx].LDChgp; v2 = _getTsh.TSHHistory[vy].LDChgp; break;
                    }
                    break;
            }
            if (_so >= 0) return v2.CompareTo(v1); else return v1.CompareTo(v2);
        }
        #endregion
        #region//Rowselectionchange
        /// <summary>
        /// Ignores negative rows, empty lists and tokens of 0 or less. Otherwise it sets the token
        /// on the menu and the table, records the row, resets the loser index and publishes
        /// "SymbolChanged" with the token.
        /// </summary>
        void TGainer_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0 || _topGainer == null || _topGainer.Count <= 0) return;
            var t = _topGainer[rowIndex]; if (t <= 0) return;
            _cMenuSym.selectedToken = t; _gainer.selectedToken = t;
            if (rowIndex >= 0) { _gainer.ClearSelection(_gainer); }
            TgainerRowindex = rowIndex; TLoserrowindex = 0;
            LoginManager.LastTokenSelected = t;
            EventManager.Invoke("SymbolChanged", t);
        }
        void TLoser_RowSelectionChanged(int rowIndex)
        {
            // Same steps as the gainer handler, with the roles swapped: the loser row is recorded
            // and the gainer index is reset to 0.
            if (rowIndex < 0 || _topLoser.Count <= 0) return;
            int t = _topLoser[rowIndex]; if (t <= 0) return;
            _cMenuSym.selectedToken = t; _loser.selectedToken = t;
            if (rowIndex >= 0) { _loser.ClearSelection(_loser); }
            TgainerRowindex = 0; TLoserrowindex = rowIndex;
            LoginManager.LastTokenSelected = t;
            EventManager.Invoke("SymbolChanged", t);
        }
        #endregion
        void TLoser_DoubleClick(int rowIndex)
        {
            // Bounds are checked because the row can reach past the list, for example before a
            // refresh.
            if (rowIndex < 0 || _topLoser == null || _topLoser.Count <= 0) return;
            if (rowIndex >= _topLoser.Count) return;
            var t = _topLoser[rowIndex]; _cMenuSym.DoubleClickEvent(t);
        }

        void TGainer_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || _topGainer == null || _topGainer.Count <= 0) return;
            if (rowIndex >= _topGainer.Count) return;
            var t = _topGainer[rowIndex]; _cMenuSym.DoubleClickEvent(t);
        }
        void TGainer_PaintCell(PaintCellArgs e)
        {
            // Skips rows past the end of the list, since RowCount can briefly differ from the list
            // size.
            if (_topGainer == null || _topGainer.Count == 0 || e.Row >= _topGainer.Count) return;           
            PaintValue(e, _topGainer, CboPeriod.SelectedItem.ToString());
        }
        void TLoser_PaintCell(PaintCellArgs e)
        {
            if (_topLoser == null || _topLoser.Count == 0 || e.Row >= _topLoser.Count)
                return;
            PaintValue(e, _topLoser, CboPeriod.SelectedItem.ToString());
        }
        /// <summary>
        /// Formats one cell for the token in row e.Row. Close uses "####.00", so 0.5 shows as
        /// ".50"; the change percent uses N2 for the selected period. Negative text gets the down
        /// color, and other text gets the up color unless it starts with "0.00" or "NA".
        /// </summary>
        void PaintValue(PaintCellArgs e, List<int> u, string period)
        {
            string v = "";
            var token = u[e.Row];
            switch (e.ID)
            {
                case "Exchange": v = Symbols.Symbols.MarketName(token); break;
                case "Name": v = Symbols.Symbols.Ticker(token); break;
                case "SYMBOL_CLOSE": v = _getTsh.TSHHistory[token].LClose.ToString("####.00"); break;
                case "SYMBOL_CHANGEPC":
                    switch (period)
                    {
                        case "Quarter to Date": v = _getTsh.TSHHistory[token].QDChgp.ToString("N2"); break;
                        case "Week to Date": v = _getTsh.TSHHistory[token].WDChgp.ToString("N2"); break;
                        case "Month to Date": v = _getTsh.TSHHistory[token].MDChgp.ToString("N2"); break;
                        case "Year to Date": v = _getTsh.TSHHistory[token].YDChgp.ToString("N2"); break;
                        case "1 WEEK": v = _getTsh.TSHHistory[token].WkChgp.ToString("N2"); break;
                        case "1 MONTH": v = _getTsh.TSHHistory[token].MnChgp.ToString("N2"); break;
                        case "3 MONTHS": v = _getTsh.TSHHistory[token].TMChgp.ToString("N2"); break;
                        case "6 MONTHS": v = _getTsh.TSHHistory[token].SMChgp.ToString("N2"); break;
                        case "1 YEAR": v = _getTsh.TSHHistory[token].YChgp.ToString("N2"); break;
                        case "Last Expiry to Date": v = _getTsh.TSHHistory[token].LDChgp.ToString("N2"); break;
                    }
                    break;
            }
            // This matches only the change column; "SYMBOL_CLOSE" does not start with
            // "SYMBOL_CHANGE".
            if (e.ID.StartsWith("SYMBOL_CHANGE"))
            {
                if (v.StartsWith("-"))
                { e.TextColor = TableDefaults.ChangeDownColor; }
                else if (!v.StartsWith("0.00") && !v.StartsWith("NA"))
                {
                    e.TextColor = TableDefaults.ChangeUpColor;
                }
            }
            e.CellValue = v;
        }
        /// <summary>
        /// Reorders the reader's dates so that the start dates line up with CboPeriod's order.
        /// Date[0] is the end date, CboPeriod items 0 to 4 use Date[6] to Date[10], and items 5 to
        /// 9 use Date[1] to Date[5]. With fewer than 11 dates, _date keeps its old value.
        /// </summary>
        void Getdates()
        {
            if (_getTsh.Date.Length < 11) return;
            _date = new string[11];
            _date[0] = _getTsh.Date[0]; _date[1] = _getTsh.Date[6]; _date[2] = _getTsh.Date[7]; _date[3] = _getTsh.Date[8]; _date[4] = _getTsh.Date[9]; _date[5] = _getTsh.Date[10];
            _date[6] = _getTsh.Date[1]; _date[7] = _getTsh.Date[2]; _date[8] = _getTsh.Date[3]; _date[9] = _getTsh.Date[4]; _date[10] = _getTsh.Date[5];
        }
        /// <summary>
        /// For "Week to Date" (index 0), the label reads _date[1], which Getdates filled from
        /// Date[6], and it ends with _date[0].
        /// </summary>
        void MarketDate()
        {
            // The dates are shown only when _isfile is true and Getdates has filled _date.
            if (_isfile && _date != null) LblDate.Text = CboMarket.SelectedItem + " " + CboPeriod.SelectedItem + " From : " + _date[CboPeriod.SelectedIndex + 1] + " To " + _date[0]; else LblDate.Text = CboMarket.SelectedItem + " " + CboPeriod.SelectedItem + " From : -- To --";
        }
        #region//Market selection
        /// <summary>
        /// A market entry sets _mid and rebuilds the index list; the watchlist entry fills the list
        /// with watchlist names. _selxch keeps the position so Processdata can tell the two apart.
        /// </summary>
        void CboMarket_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CboMarket.SelectedIndex < 0) return;
            _selxch = CboMarket.SelectedIndex;
            var v = CboMarket.SelectedItem.ToString();
            if (v != Strings.Strings.Get("WATCHLIST")) { _mid = Core.UC.GetMarketID(v); PopulateSectors(); }
            else GetWatchListItems();
            if (CboIndex.SelectedItem != null) _selIndexName = CboIndex.SelectedItem.ToString();
        }
        #endregion
        #region//Get Watchlist item
        void GetWatchListItems()
        {
            var s = WList.GetWL();
            CboIndex.Items.Clear(); foreach (var item in s) CboIndex.Items.Add(item);
            if (CboIndex.Items.Count <= 0) return;
            CboIndex.SelectedIndex = 0; _selIndex = CboIndex.SelectedIndex;
            _selIndexName = CboIndex.SelectedItem.ToString();
        }
#endregion
        /// <summary>
        /// An empty name gives 0 without a lookup; otherwise it looks up the "EQ" series in market
        /// _mid.
        /// </summary>
        int GetToken(string symName)
        {
            if (symName == "") return 0;
            return Symbols.Symbols.Token(_mid, symName, "EQ");
        }
        #region//Watchlist selection
        void ButGainer_Click(object sender, EventArgs e)
        {
            // An empty list shows a message. Otherwise the chosen watchlist name and a copy of the
            // gainer list go to the selection dialog, so the dialog works on its own list.
            var t = _topGainer; if (t.Count <= 0) { ConfirmBox.Show(Strings.Strings.Get("NOSYMBOLTOWL")); return; }
            var f = new SelectWatchListDialog(true); var l = new List<int>();
            if (f.ShowDialog() == DialogResult.OK)
            { var n = f.SelectedWLName; l.AddRange(t);var wl = new SymbolsSelection(l, n);wl.ShowDialog(); }
        }
        void ButLoser_Click(object sender, EventArgs e)
        {
            var t = _topLoser; if (t.Count <= 0) { ConfirmBox.Show(Strings.Strings.Get("NOSYMBOLTOWL")); return; }
            var f = new SelectWatchListDialog(true); var l = new List<int>();
            if (f.ShowDialog() == DialogResult.OK)
            { var n = f.SelectedWLName; l.AddRange(t);var wl = new SymbolsSelection(l, n);wl.ShowDialog(); }
        }
        #endregion

        void CboIndex_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CboMarket.SelectedIndex < 0) return;
            _selIndex = CboIndex.SelectedIndex;
            _selIndexName = CboIndex.SelectedItem.ToString();
            // The separator line cannot stay selected; the choice steps back to the entry above
            // it.
            if (_selIndexName.StartsWith("_______"))
                CboIndex.SelectedIndex = _selIndex - 1;
        }

        /// <summary>
        /// Builds _ctok from the current choice: "All Markets" at index 0 uses derivatives for
        /// market 3 and cash tokens otherwise, "Underlying FnO Scrips" uses cash symbols in FnO,
        /// any other name is treated as an index, and a watchlist choice loads its items and sets
        /// _mid to 0. It returns false when the list is null.
        /// </summary>
        bool Processdata()
        {
            if (_ctok == null) return false;
            if (CboMarket.Enabled)
            {
                if (_selxch < marketcount)
                {
                    if ((_selIndex == 0) && (_selIndexName == "All Markets"))
                    {
                        var tokenList = (_mid == 3) ? Symbols.Symbols.FODerivative(_mid) : Symbols.Symbols.CashTokens(_mid);
                        return LoadTokenList(tokenList);
                    }
                    if (_selIndexName == "Underlying FnO Scrips")
                    {
                        var tokenList = Symbols.Symbols.CashInFO(_mid);
                        return LoadTokenList(tokenList);
                    }
                    var t = SIMap.MappedTokensList(_mid, _selIndexName);
                    return LoadTokenList(t);
                }
                else if (_selxch >= marketcount)
                {
                    _mid = 0;
                    var tokenList = WList.GetWLItems(_selIndexName);
                    return LoadTokenList(tokenList);
                }
            }
            else
            {
                _mid = 0;
                var tokenList = WList.GetWLItems(_selIndexName);
                return LoadTokenList(tokenList);
            }
            return true;
        }
        private bool LoadTokenList(ICollection<int> t)
        {
            // A null list empties _ctok and the gainer and loser lists, and redraws. Returning
            // false makes the caller skip rebuilding the gainer and loser lists.
            if (t == null) { _ctok.Clear(); if (_topGainer != null) _topGainer.Clear(); if (_topLoser != null) _topLoser.Clear(); RefreshTable(); return false; }
            _ctok.Clear();
            foreach (var f in t) _ctok.Add(f);
            return true;
        }
        /// <summary>
        /// Starts new gainer and loser lists and skips tokens without history. A change whose text
        /// starts with "-" goes to losers, and anything else, zero included, goes to gainers.
        /// _period records the period the lists were built for.
        /// </summary>
        void ProcessTshHistory()
        {
            _period = CboPeriod.SelectedItem.ToString();
            _topGainer = new List<int>(); _topLoser = new List<int>();
            foreach (var c in _ctok)
            {
                if (_getTsh.TSHHistory.ContainsKey(c))
                {
                    switch (_period)
                    {
                        case "Quarter to Date":
                            if (_getTsh.TSHHistory[c].QDChgp.ToString().StartsWith("-")) _topLoser.Add(c); else _topGainer.Add(c);
                            break;
                        case "Week to Date":
                            if (_getTsh.TSHHistory[c].WDChgp.ToString().StartsWith("-")) _topLoser.Add(c); else _topGainer.Add(c);
                            break;
                        case "Month to Date":
                            if (_getTsh.TSHHistory[c].MDChgp.ToString().StartsWith("-")) _topLoser.Add(c); else _topGainer.Add(c);
                            break;
                        case "Year to Date":
                            if (_getTsh.TSHHistory[c].YDChgp.ToString().StartsWith("-")) _topLoser.Add(c); else _topGainer.Add(c);
                            break;
                        case "1 WEEK":
                            if (_getTsh.TSHHistory[c].WkChgp.ToString().StartsWith("-")) _topLoser.Add(c); else _topGainer.Add(c);
                            break;
                        case "1 MONTH":
                            if (_getTsh.TSHHistory[c].MnChgp.ToString().StartsWith("-")) _topLoser.Add(c); else _topGainer.Add(c);
                            break;
                        case "3 MONTHS":
                            if (_getTsh.TSHHistory[c].TMChgp.ToString().StartsWith("-")) _topLoser.Add(c); else _topGainer.Add(c);
                            break;
                        case "6 MONTHS":
                            if (_getTsh.TSHHistory[c].SMChgp.ToString().StartsWith("-")) _topLoser.Add(c); else _topGainer.Add(c);
                            break;
                        case "1 YEAR":
                            if (_getTsh.TSHHistory[c].YChgp.ToString().StartsWith("-")) _topLoser.Add(c); else _topGainer.Add(c);
                            break;
                        case "Last Expiry to Date":
                            if (_getTsh.TSHHistory[c].LDChgp.ToString().StartsWith("-")) _topLoser.Add(c); else _topGainer.Add(c);
                            break;
                    }
                }
            }
        }
        #region//savecontrols
        void SaveControls()
        {
            if (CboIndex == null || CboMarket == null || CboPeriod == null) return;
            // Writes the three choices as one comma-separated value, the format SetControls reads
            // back.
            Core.Store.Insert("TSH History", CboMarket.SelectedItem + "," + CboIndex.SelectedItem + "," + CboPeriod.SelectedItem);
        }
        #endregion

        /// <summary>
        /// Rebuilds the lists, resets both row indexes to 0, sets the row counts and sorts before
        /// the tables repaint. It then saves the choices, selects gainer row 0 (the handler ignores
        /// an empty list) and lets Tsh_GotFocus choose a table through SelectionCheck.
        /// </summary>
        void btnGo_Click(object sender, EventArgs e)
        {
            if (Processdata()) ProcessTshHistory();
            TgainerRowindex = 0; TLoserrowindex = 0;
            RefreshTable();DefaultSort();                      
            SaveControls();TGainer_RowSelectionChanged(0);Tsh_GotFocus(null,null);   
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a top row with the market, index and period boxes, GO and help; a date label
        /// spanning four columns; and an inner table with gainers on the left, losers on the right,
        /// and the watchlist buttons and status strip below. The combo handlers are wired here, so
        /// later changes in Design and SetControls raise them.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            TlPnlMain = new Core.CTableLayoutPanel(components);
            tblLayPnlInner = new Core.CTableLayoutPanel(components);
            pnlLoser = new Core.CPanel();
            ButLoser = new Button();
            LblLoser = new Core.CLabel();
            pnlGainer = new Core.CPanel();
            LblGainer = new Core.CLabel();
            pnlleft = new Core.CPanel();
            img = new StatusStrip();
            ButGainer = new Button();
            CboPeriod = new ComboBox();
            btnGo = new Button();
            CboIndex = new ComboBox();
            CboMarket = new ComboBox();
            LblDate = new Core.CLabel();
            pnlhelp = new Core.CPanel();
            TlPnlMain.SuspendLayout();
            tblLayPnlInner.SuspendLayout();
            pnlleft.SuspendLayout();
            SuspendLayout();

            TlPnlMain.AutoScroll = true;
            TlPnlMain.ColumnCount = 5;
            TlPnlMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            TlPnlMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 160F));
            TlPnlMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 107F));
            TlPnlMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            TlPnlMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 33F));
            TlPnlMain.Controls.Add(tblLayPnlInner, 0, 2);
            TlPnlMain.Controls.Add(CboPeriod, 2, 0);
            TlPnlMain.Controls.Add(btnGo, 3, 0);
            TlPnlMain.Controls.Add(CboIndex, 1, 0);
            TlPnlMain.Controls.Add(CboMarket, 0, 0);
            TlPnlMain.Controls.Add(LblDate, 0, 1);
            TlPnlMain.Controls.Add(pnlhelp, 4, 0);
            TlPnlMain.Dock = DockStyle.Fill;
            TlPnlMain.Location = new Point(0, 0);
            TlPnlMain.Margin = new Padding(0);
            TlPnlMain.Name = "TlPnlMain";
            TlPnlMain.RowCount = 3;
            TlPnlMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            TlPnlMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 19F));
            TlPnlMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            TlPnlMain.Size = new Size(604, 443);
            TlPnlMain.TabIndex = 0;

            tblLayPnlInner.ColumnCount = 2;
            TlPnlMain.SetColumnSpan(tblLayPnlInner, 5);
            tblLayPnlInner.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tblLayPnlInner.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tblLayPnlInner.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tblLayPnlInner.Controls.Add(pnlLoser, 1, 1);
            tblLayPnlInner.Controls.Add(ButLoser, 1, 2);
            tblLayPnlInner.Controls.Add(LblLoser, 1, 0);
            tblLayPnlInner.Controls.Add(pnlGainer, 0, 1);
            tblLayPnlInner.Controls.Add(LblGainer, 0, 0);
            tblLayPnlInner.Controls.Add(pnlleft, 0, 2);
            tblLayPnlInner.Dock = DockStyle.Fill;
            tblLayPnlInner.Location = new Point(0, 45);
            tblLayPnlInner.Margin = new Padding(0);
            tblLayPnlInner.Name = "tblLayPnlInner";
            tblLayPnlInner.RowCount = 2;
            tblLayPnlInner.RowStyles.Add(new RowStyle(SizeType.Absolute, 17F));
            tblLayPnlInner.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tblLayPnlInner.RowStyles.Add(new RowStyle(SizeType.Absolute, 31F));
            tblLayPnlInner.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tblLayPnlInner.Size = new Size(604, 398);
            tblLayPnlInner.TabIndex = 0;

            pnlLoser.BorderStyle = BorderStyle.FixedSingle;
            pnlLoser.Dock = DockStyle.Fill;
            pnlLoser.Location = new Point(302, 17);
            pnlLoser.Margin = new Padding(0);
            pnlLoser.Name = "pnlLoser";
            pnlLoser.Size = new Size(302, 350);
            pnlLoser.TabIndex = 3;

            ButLoser.Anchor = AnchorStyles.Right;
            ButLoser.AutoSize = true;
            ButLoser.BackColor = SystemColors.Control;
            ButLoser.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            ButLoser.ForeColor = SystemColors.ControlText;
            ButLoser.Location = new Point(498, 370);
            ButLoser.Margin = new Padding(0);
            ButLoser.Name = "ButLoser";
            ButLoser.Size = new Size(106, 24);
            ButLoser.TabIndex = 2;
            ButLoser.Text = "Add to Watchlist";
            ButLoser.UseVisualStyleBackColor = false;
            ButLoser.Click += ButLoser_Click;

            LblLoser.Anchor = AnchorStyles.Left;
            LblLoser.AutoSize = true;
            LblLoser.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            LblLoser.Location = new Point(302, 1);
            LblLoser.Margin = new Padding(0);
            LblLoser.Name = "LblLoser";
            LblLoser.Size = new Size(47, 14);
            LblLoser.TabIndex = 1;
            LblLoser.Text = "Losers";
            LblLoser.TextAlign = ContentAlignment.MiddleLeft;

            pnlGainer.BorderStyle = BorderStyle.FixedSingle;
            pnlGainer.Dock = DockStyle.Fill;
            pnlGainer.Location = new Point(0, 17);
            pnlGainer.Margin = new Padding(0);
            pnlGainer.Name = "pnlGainer";
            pnlGainer.Size = new Size(302, 350);
            pnlGainer.TabIndex = 2;

            LblGainer.Anchor = AnchorStyles.Left;
            LblGainer.AutoSize = true;
            LblGainer.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            LblGainer.Location = new Point(0, 1);
            LblGainer.Margin = new Padding(0);
            LblGainer.Name = "LblGainer";
            LblGainer.Size = new Size(50, 14);
            LblGainer.TabIndex = 0;
            LblGainer.Text = "Gainers";
            LblGainer.TextAlign = ContentAlignment.MiddleLeft;

            pnlleft.Controls.Add(img);
            pnlleft.Controls.Add(ButGainer);
            pnlleft.Dock = DockStyle.Fill;
            pnlleft.Location = new Point(3, 370);
            pnlleft.Name = "pnlleft";
            pnlleft.Size = new Size(296, 25);
            pnlleft.TabIndex = 4;

            img.Dock = DockStyle.None;
            img.Location = new Point(1, -2);
            img.Name = "img";
            img.Size = new Size(202, 22);
            img.TabIndex = 2;
            img.Text = "statusStrip1";

            ButGainer.Anchor = AnchorStyles.Right;
            ButGainer.AutoSize = true;
            ButGainer.BackColor = SystemColors.Control;
            ButGainer.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            ButGainer.ForeColor = SystemColors.ControlText;
            ButGainer.Location = new Point(181, 1);
            ButGainer.Margin = new Padding(0);
            ButGainer.Name = "ButGainer";
            ButGainer.Size = new Size(106, 24);
            ButGainer.TabIndex = 1;
            ButGainer.Text = "Add to Watchlist";
            ButGainer.UseVisualStyleBackColor = false;
            ButGainer.Click += ButGainer_Click;

            CboPeriod.Anchor = AnchorStyles.Left;
            CboPeriod.DropDownStyle = ComboBoxStyle.DropDownList;
            CboPeriod.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            CboPeriod.FormattingEnabled = true;
            CboPeriod.Location = new Point(266, 2);
            CboPeriod.Margin = new Padding(0);
            CboPeriod.Name = "CboPeriod";
            CboPeriod.Size = new Size(107, 22);
            CboPeriod.TabIndex = 4;

            btnGo.Location = new Point(376, 2);
            btnGo.Margin = new Padding(3, 2, 0, 0);
            btnGo.Name = "btnGo";
            btnGo.Size = new Size(49, 22);
            btnGo.TabIndex = 6;
            btnGo.Text = "GO";
            btnGo.UseVisualStyleBackColor = true;
            btnGo.Click += btnGo_Click;

            CboIndex.Anchor = AnchorStyles.Left;
            CboIndex.DropDownStyle = ComboBoxStyle.DropDownList;
            CboIndex.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            CboIndex.FormattingEnabled = true;
            CboIndex.Location = new Point(106, 2);
            CboIndex.Margin = new Padding(0);
            CboIndex.Name = "CboIndex";
            CboIndex.Size = new Size(160, 22);
            CboIndex.TabIndex = 5;
            CboIndex.SelectedIndexChanged += CboIndex_SelectedIndexChanged;

            CboMarket.Anchor = AnchorStyles.Left;
            CboMarket.DropDownStyle = ComboBoxStyle.DropDownList;
            CboMarket.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            CboMarket.FormattingEnabled = true;
            CboMarket.Location = new Point(3, 2);
            CboMarket.Margin = new Padding(3, 0, 0, 0);
            CboMarket.Name = "CboMarket";
            CboMarket.Size = new Size(103, 22);
            CboMarket.TabIndex = 3;
            CboMarket.SelectedIndexChanged += CboMarket_SelectedIndexChanged;

            LblDate.AutoSize = true;
            TlPnlMain.SetColumnSpan(LblDate, 4);
            LblDate.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            LblDate.Location = new Point(3, 26);
            LblDate.Name = "LblDate";
            LblDate.Size = new Size(31, 14);
            LblDate.TabIndex = 7;
            LblDate.Text = "Date";

            pnlhelp.Dock = DockStyle.Fill;
            pnlhelp.Location = new Point(574, 3);
            pnlhelp.Name = "pnlhelp";
            pnlhelp.Size = new Size(27, 20);
            pnlhelp.TabIndex = 8;

            AutoScaleDimensions = new SizeF(6F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(TlPnlMain);
            Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Margin = new Padding(0);
            Name = "TSHistory";
            Size = new Size(604, 443);
            TlPnlMain.ResumeLayout(false);
            TlPnlMain.PerformLayout();
            tblLayPnlInner.ResumeLayout(false);
            tblLayPnlInner.PerformLayout();
            pnlleft.ResumeLayout(false);
            pnlleft.PerformLayout();
            ResumeLayout(false);
        }
    }
}
