/*
 * Shows, for the symbols of one watchlist, their returns in the same calendar month over up to
 * fifteen past years, as a sortable table with a chart of the selected row. The constructor starts
 * a background worker that downloads each market's returns-history file into a local data folder,
 * for markets not yet marked as downloaded. When the worker completes, each cached file is
 * decompressed and parsed into HisReturnVal entries keyed by token, keeping only tokens from the
 * watchlist. _hrtoks holds the row order: painting, sorting and row selection all map a row index
 * to a token through it, and then read that token's values from _returnval. Selecting a row
 * redraws the chart below the table, where the current month is computed from the live price
 * against the stored close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Core;
using Controls;
using WL;
using Core.Table;
using AppLogs;
using Symbols;
using X.Pack;
using Data;
using Strings;
using ExData;
using Images;
using System.Windows.Forms.DataVisualization.Charting;
using System.IO;

namespace Prog
{
    public partial class HistoryReturn : WndFrame
    {
        /// <summary>
        /// Looked up by this class's type name in TableCreation, so every window of this kind
        /// shares one table manager.
        /// </summary>
        private TableManager _tm;
        private Table _tbl;
        private const bool Filcol = true;
        private string _monthname;
        private int _so;
        /// <summary>
        /// Row order of the table: each token that has loaded values, added once, in file order
        /// until a sort reorders it in place.
        /// </summary>
        private readonly List<int> _hrtoks;      
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// Return values keyed by token. Loaddata replaces the whole dictionary on each load.
        /// </summary>
        private Dictionary<int, HisReturnVal> _returnval = new Dictionary<int, HisReturnVal>();
        private readonly string _wlname;
        /// <summary>
        /// Shared market id, written by bw_DoWork on the worker thread and by FileReadProcess while
        /// it parses each line.
        /// </summary>
        private int _mid = 1;
        /// <summary>
        /// Id of the column last sorted; SortNumber switches on it.
        /// </summary>
        private string _sc = "";
        /// <summary>
        /// Tokens of the watchlist passed to the constructor; a parsed line is kept only if its
        /// token is in this list.
        /// </summary>
        private readonly List<int> _ctok = new List<int>();       
        /// <summary>
        /// Folder where each market's downloaded file is stored as "&lt;market
        /// id&gt;.ReturnHistory.txt".
        /// </summary>
        private readonly string _rtnFilePath = LoginManager.AllUsersPath + "\\Data\\";
        private readonly string _downpath = "https://" + LoginManager.DataServerIP;
        private CWC _webClient;
        private readonly BackgroundWorker _bw;
        private int _seltoken;
        /// <summary>
        /// Counts UpdateSymbol events so the table is redrawn only on some of them.
        /// </summary>
        private int _count;
        int tok;
        string monthname;
        HisReturnVal _returnsdata;
        /// <summary>
        /// The first string of each column is its id, and tbl_PaintCell and SortNumber switch on
        /// these exact strings, so renaming a column id means changing both switches.
        /// </summary>
        readonly Core.Table.TableColumn[] _col = 
        {
            new TableColumn("Exchange", 15,  0, true,false),
            new TableColumn("TICKER", 100, 1, true,false),
            new TableColumn("SYMBOL_CHANGEPC", 50, 2,  true,true),
            new TableColumn("SYMBOL_TPRICE", 50,3,  true,true),
            new TableColumn("CurMnPer", 60,4, true,true),
            new TableColumn("(-1YR%)",50, 5,  true,true),
            new TableColumn("(-2YR%)",50, 6,  true,true),
            new TableColumn("(-3YR%)",50, 7,  true,true),
            new TableColumn("(-4YR%)", 50, 8,  true,true),
            new TableColumn("(-5YR%)", 50, 9,  true,true),
            new TableColumn("(-6YR%)", 50, 10,  true,true),
            new TableColumn("(-7YR%)", 50, 11,  true,true),
            new TableColumn("(-8YR%)",50, 12,  true,true),
            new TableColumn("(-9YR%)",50, 13,  true,true),
            new TableColumn("(-10YR%)", 50, 14,  true,true),
            new TableColumn("(-11YR%)", 50, 15,  true,true),
            new TableColumn("(-12YR%)", 50, 16,  true,true),      
            new TableColumn("(-13YR%)", 50, 17,  true,true),
            new TableColumn("(-14YR%)",50, 18,  true,true),
            new TableColumn("(-15YR%)", 50, 19,  true,true)
        };
        /// <summary>
        /// Held around each market download in bw_DoWork.
        /// </summary>
        private readonly object _lk = new object();

        /// <summary>
        /// Builds only the layout and the empty table; no data is downloaded or loaded by this
        /// constructor.
        /// </summary>
        public HistoryReturn()
        {           
            InitializeComponent();
            TableCreation();
        }
        /// <summary>
        /// t is the watchlist's tokens and wl its name, which appears in the caption.
        /// InitializeComponent must run before TableCreation, because TableCreation puts the grid
        /// into the splitter's top panel, which is created there.
        /// </summary>
        public HistoryReturn(List<int> t, string wl)
        {
            _ctok = t;
            _wlname = wl;
            _hrtoks = new List<int>();
            InitializeComponent();
            TableCreation();
            AddToolBarItems(MkToolBar());
            _bw = new BackgroundWorker();
            _bw.DoWork += bw_DoWork;
            _bw.RunWorkerAsync();
            _bw.RunWorkerCompleted += bw_RunWorkerCompleted;
        }
        ToolStripItem[] MkToolBar()
        {
            // A single toolbar button that opens the separate returns chart window for the
            // selected row.
            var toolLIVE = new ToolStripButton(Images.Images.Get("CHARTBAR")) { ToolTipText = Strings.Strings.Get("CHARTBAR") };
            toolLIVE.Click += tb_Click;
            return new ToolStripItem[] { toolLIVE };
        }
        void tb_Click(object sender, EventArgs e)
        {
            // Nothing happens until a row whose token has loaded values has been selected.
            if (!_returnval.ContainsKey(_seltoken)) return;
            WorkSpace.Manager.Create("FrmReturnHisChart", new object[] { _seltoken.ToString(), _returnval[_seltoken], _monthname }, WindowsBound.Get("FrmReturnHisChart"));
        }
        void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs after the downloads, so Loaddata reads files the worker has just written as
            // well as files cached earlier.
            Loaddata();
            string wlname = Strings.Strings.Get("HISTORYRETURNS")+" [WatchList - " + _wlname + "]";
            if (!string.IsNullOrEmpty(_monthname))
            {
                // If the localized caption text contains "Same", it is replaced by the month name
                // read from the file header.
                wlname = wlname.Replace("Same", _monthname);
            }
            CaptionText = wlname;
            Parent.Text = "Returns - " + _monthname + " month past years";

        }
        private void Loaddata()
        {
            _returnval = new Dictionary<int, HisReturnVal>();
            // Each market's cached file is read in turn. A missing file is logged and skipped, so
            // markets after it are still read in this pass. An empty decompressed file is logged and
            // skipped.
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
            {
                _mid = UC.GetBrokerMktID(i);
                string filePath = _rtnFilePath+ _mid.ToString() + ".ReturnHistory.txt";
                if (!File.Exists(filePath)) 
                {
                    Logs.Write("File not found..." + filePath);
                    continue;
                }
                string fileContent = Compression.Decompress(File.ReadAllBytes(filePath));
                if (string.IsNullOrEmpty(fileContent))
                {
                    Logs.Write(_mid.ToString() + ".Returns history file is empty...");
                }
                else
                {
                    FileReadProcess(fileContent);
                }
            }
        }
        void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            // LoginManager.IsReturnHisDwld is indexed by market position, the same index passed to
            // GetBrokerMktID, so a market already downloaded in this session is skipped and its
            // cached file is used.
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
            {
                if (!LoginManager.IsReturnHisDwld[i])
                {
                    _mid = UC.GetBrokerMktID(i);
                    lock (_lk)
                    {
                        Latestdownload(_mid, i);
                    }
                }
            }
        }
        private void Latestdownload(int mkid, int cnt)
        {
            try
            {
                string path = _downpath + "/" + mkid.ToString() + "/ReturnsHistory/" + mkid.ToString() + ".ReturnsHistoryXc.txt";
                byte[] data = Downloaddata(path);
                // A null result means Downloaddata logged a failure; the flag stays unset, so a
                // later window tries this market again.
                if (data == null)
                    return;
                // The file name uses _mid, which bw_DoWork set to the same market id as mkid just
                // before this call.
                WriteBytes(data, _mid.ToString() + ".ReturnHistory.txt");
                LoginManager.IsReturnHisDwld[cnt] = true;
            }
            catch(Exception ex)
            {
                LoginManager.IsReturnHisDwld[cnt] = false;
                Logs.Write(ex);
            }
        }
        void WriteBytes(byte[] data, string fname)
        {
            File.WriteAllBytes(_rtnFilePath + fname, data);
        }
        private byte[] Downloaddata(string path)
        {
            // Returns null when the download throws; the exception is logged, not rethrown.
            byte[] data=null;
            try
            {
                // A new client is created for each download.
                _webClient = new CWC();
                data = _webClient.DownloadData(path);
                _webClient.Dispose();
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
            return data;
        }
        private void FileReadProcess(string fileContent)
        {
            try
            {               
                // Lines are split only on "\r\n"; a file with bare "\n" line ends arrives as a
                // single line.
                string[] lines = fileContent.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                // An optional header line starting with "#" carries the month name. Each market's
                // file overwrites _monthname, so the header of the last file read is the one
                // shown.
                if (lines[0].StartsWith("#"))
                {
                    _monthname = lines[0].Trim();
                    _monthname = _monthname.Replace("#", "");
                }
                foreach (var t in lines)
                {
                    // Header lines are skipped. A data line needs at least 18 comma-separated
                    // fields: field 0 is the market id, field 1 the symbol name, and fields 2 to
                    // 17 the returns values.
                    if (!t.StartsWith("#"))
                    {
                        var line = t.Split(new[] { "," }, StringSplitOptions.None);                        
                        if (line.Length >= 18)
                        {                           
                            int.TryParse(line[0], out _mid);
                            int tok = GetToken(line[1], _mid);                            
                            // Token 0 means the symbol is unknown or its name is empty; such lines
                            // and tokens outside the watchlist are dropped.
                            if (tok != 0 && _ctok.Contains(tok))
                            {
                                // The value passed second to HisReturnVal comes from live scanner
                                // data, not from the file; the other sixteen values are fields 2
                                // to 17 in order.
                                string mcp = LiveScannerData.GetMonth1Return(tok);
                                if (!_returnval.ContainsKey(tok))
                                {
                                    _returnval.Add(tok,
                                        new HisReturnVal(float.Parse(line[2]), float.Parse(mcp), float.Parse(line[3]), 
                                        float.Parse(line[4]),float.Parse(line[5]), float.Parse(line[6]),float.Parse(line[7]),
                                        float.Parse(line[8]), float.Parse(line[9]), float.Parse(line[10]), float.Parse(line[11]), 
                                        float.Parse(line[12]),float.Parse(line[13]),float.Parse(line[14]), float.Parse(line[15]),
                                        float.Parse(line[16]), float.Parse(line[17])));
                                    // A token is added to the row list only the first time it is
                                    // seen; later lines for the same token replace its values
                                    // without adding a second row.
                                    _hrtoks.Add(tok);
                                }
                                else
                                {
                                    _returnval[tok] = new HisReturnVal(float.Parse(line[2]), float.Parse(mcp), 
                                        float.Parse(line[3]), float.Parse(line[4]), float.Parse(line[5]), float.Parse(line[6]),
                                        float.Parse(line[7]), float.Parse(line[8]), float.Parse(line[9]), float.Parse(line[10]), 
                                        float.Parse(line[11]), float.Parse(line[12]), float.Parse(line[13]), float.Parse(line[14]),
                                        float.Parse(line[15]), float.Parse(line[16]), float.Parse(line[17]));
                                }
                            }
                        }
                    }
                }
                // Skipped when a parse throws, because the catch below logs the exception and ends
                // processing of this file; values parsed before the failing line stay in
                // _returnval.
                TableInvalidate();
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }
        private void TableInvalidate()
        {
            // With nothing loaded, the table keeps its current row count.
            if (_returnval == null || _returnval.Count <= 0 || _hrtoks.Count <= 0) return;
            // One row per token in _hrtoks, so tbl_PaintCell receives row indexes in the range 0
            // to _hrtoks.Count - 1.
            _tbl.RowCount = _hrtoks.Count;
            _tbl.InvalidateTable();
        }

        private int GetToken(string symName, int mkid)
        {
            // Looks the name up in the "EQ" series of the given market; an empty name returns 0
            // without a lookup.
            return symName != "" ? Symbols.Symbols.Token(mkid,symName, "EQ") : 0;
        }

        private void TableCreation()
        {
            _tm = TableManagers.Get(GetType().Name);
            _tbl = new Table(_tm, _col) {FillLastColumn = true, IsDragDropEnable = true};
            _tbl.AllowRowSelect = true;
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.SortColumn += tbl_SortColumn;
            _tbl.DoubleClick += tbl_DoubleClick;
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            // The grid fills the splitter's top panel; the chart lives in the bottom panel.
            cspliconhisreturn.Panel1.Controls.Add(_tbl.Grid);
            // Removed again in OnHandleDestroyed.
            EventManager.Add("UpdateSymbol", UpdateSymbol);
        }
        private void UpdateSymbol(object obj)
        {
            if (_tbl == null) return;
            // Invoke runs the counter and redraw on the UI thread. Starting from 0, calls 1 to 15
            // raise _count to 15 and the 16th call resets it and redraws, so the table repaints on
            // every 16th symbol update.
            Invoke((MethodInvoker)delegate
            {
                if (_count == 15)
                {
                    _count = 0;
                    _tbl.InvalidateTable();
                }
                else
                    _count++;
            });
        }
        protected override void OnHandleDestroyed(EventArgs e)
        {
           
            EventManager.Remove("UpdateSymbol", UpdateSymbol);
            
            base.OnHandleDestroyed(e);
        }
        private void tbl_RowSelectionChanged(int rowIndex)
        {
            // Row indexes outside _hrtoks are ignored, which also covers a selection before any
            // data has loaded.
            if (rowIndex < 0 || _hrtoks==null || _hrtoks.Count <= 0 || rowIndex >= _hrtoks.Count) return;
            int tokn = _hrtoks[rowIndex];
            _cMenuSym.selectedToken= tokn;
            // _seltoken is also read by the toolbar button and by Process.
            _tbl.selectedToken =_seltoken= tokn;
            LoginManager.LastTokenSelected = tokn;
            // The selected token is also stored globally and broadcast as "SymbolChanged", and
            // then Process redraws the chart for it.
            EventManager.Invoke("SymbolChanged", tokn);
            Process();
        }      
        private void tbl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || _hrtoks == null || _hrtoks.Count <= 0 || rowIndex >= _hrtoks.Count) return;

            int token = _hrtoks[rowIndex];
            _cMenuSym.DoubleClickEvent(token);
        }
        private void tbl_SortColumn()
        {
            var srt = new Sorter();
            _sc = _tbl.SortColumnId;
            // A null id means no column is sorted, and the row order is left as it is.
            if (_sc == null)
                return;
            _so = _tbl.SortOrderColumn;

            // Sorting reorders _hrtoks in place, and since rows map to tokens through that list,
            // the next paint shows the new order.
            srt.InsertionSort(_hrtoks, SortNumber);
        }
        private int SortNumber(int X, int Y)
        {
            // Ids not handled below leave both values at 0, so the pair compares as equal.
            double x1 = 0, y = 0;
            int tokXn = X;
            int tokYn = Y;
            switch (_sc)
            {
                case "Exchange":
                    string exXName = Symbols.Symbols.Name(tokXn);
                    string exYName = Symbols.Symbols.Name(tokYn);
                    // _so below 0 gives ascending order (x before y when x is smaller); any other
                    // value gives descending.
                    return _so < 0 ? exXName.CompareTo(exYName) : exYName.CompareTo(exXName);

                case "TICKER":
                    string tickXName = Symbols.Symbols.Ticker(tokXn);
                    string tickYName = Symbols.Symbols.Ticker(tokYn);
                    return _so < 0 ? tickXName.CompareTo(tickYName) : tickYName.CompareTo(tickXName);
                case "SYMBOL_CHANGEPC":
                    // The live change text is parsed; text that does not parse counts as 0.
                    double.TryParse(Symbol.Value(tokXn, "SYMBOL_CHANGEPC"), out x1);
                    double.TryParse(Symbol.Value(tokYn, "SYMBOL_CHANGEPC"), out y);
                    break;
                case "SYMBOL_TPRICE":
                     // Sorted by the stored LtdClose, while the cell shows the live SYMBOL_TPRICE.
                     x1 = _returnval[tokXn].LtdClose;
                     y = _returnval[tokYn].LtdClose;
                    break;
                case "CurMnPer":
                     // Uses the value tbl_PaintCell last stored for this token, which is 0 or the
                     // file value until the cell has been painted.
                     x1 = _returnval[tokXn].Cur1MthRtn;
                     y = _returnval[tokYn].Cur1MthRtn;
                    break;
                case "(-1YR%)":
                     x1 = _returnval[tokXn].Yr1CurMthRtn;
                     y = _returnval[tokYn].Yr1CurMthRtn;
                    break;
                case "(-2YR%)":
                     x1 = _returnval[tokXn].Yr2CurMthRtn;
                     y = _returnval[tokYn].Yr2CurMthRtn;
                    break;
                case "(-3YR%)":
                     x1 = _returnval[tokXn].Yr3CurMthRtn;
                     y = _returnval[tokYn].Yr3CurMthRtn;
                    break;
                case "(-4YR%)":
                     x1 = _returnval[tokXn].Yr4CurMthRtn;
                     y = _returnval[tokYn].Yr4CurMthRtn;
                    break;
                case "(-5YR%)":
                     x1 = _returnval[tokXn].Yr5CurMthRtn;
                     y = _returnval[tokYn].Yr5CurMthRtn;
                    break;
                case "(-6YR%)":
                     x1 = _returnval[tokXn].Yr6CurMthRtn;
                     y = _returnval[tokYn].Yr6CurMthRtn;
                    break;
                case "(-7YR%)":
                     x1 = _returnval[tokXn].Yr7CurMthRtn;
                     y = _returnval[tokYn].Yr7CurMthRtn;
                    break;
                case "(-8YR%)":
                     x1 = _returnval[tokXn].Yr8CurMthRtn;
                     y = _returnval[tokYn].Yr8CurMthRtn;
                    break;
                case "(-9YR%)":
                     x1 = _returnval[tokXn].Yr9CurMthRtn;
                     y = _returnval[tokYn].Yr9CurMthRtn;
                    break;
                case "(-10YR%)":
                     x1 = _returnval[tokXn].Yr10CurMthRtn;
                     y = _returnval[tokYn].Yr10CurMthRtn;
                    break;
                case "(-11YR%)":
                     x1 = _returnval[tokXn].Yr11CurMthRtn;
                     y = _returnval[tokYn].Yr11CurMthRtn;
                    break;
                case "(-12YR%)":
                     x1 = _returnval[tokXn].Yr12CurMthRtn;
                     y = _returnval[tokYn].Yr12CurMthRtn;
                    break;              
                case "(-13YR%)":
                     x1 = _returnval[tokXn].Yr13CurMthRtn;
                     y = _returnval[tokYn].Yr13CurMthRtn;
                    break;
                case "(-14YR%)":
                     x1 = _returnval[tokXn].Yr14CurMthRtn;
                     y = _returnval[tokYn].Yr14CurMthRtn;
                    break;
                case "(-15YR%)":
                     x1 = _returnval[tokXn].Yr15CurMthRtn;
                     y = _returnval[tokYn].Yr15CurMthRtn;
                    break;

            }

            return _so < 0 ? x1.CompareTo(y) : y.CompareTo(x1);
        }
      
      
        private void tbl_PaintCell(PaintCellArgs e)
        {
            // Rows at or past the number of loaded tokens get no value.
            if (_returnval == null || _returnval.Count <= 0 || _hrtoks.Count <= 0 || e.Row >= _returnval.Count) return;
            int tok = _hrtoks[e.Row];
            string val = "";
            switch (e.ID)
            {
                case "Exchange":
                    val = Symbols.Symbols.MarketName(tok);
                  
                    break;
                case "SYMBOL_TPRICE":
                    val = Symbol.Value(tok, "SYMBOL_TPRICE");
                    break;
                case "SYMBOL_CHANGEPC":
                    val = Symbol.Value(tok, "SYMBOL_CHANGEPC");
                    break;
                case "TICKER":
                    val = Symbols.Symbols.Ticker(tok);
                    break;
                case "CurMnPer":
                    // The current month's return is recomputed from the live price on every paint
                    // and written back into Cur1MthRtn, which the sort and the chart then use.
                    var tMonRtn = GetCurMonthReturn(tok, _returnval[tok].LtdClose);
                    if (_returnval.ContainsKey(tok))
                        _returnval[tok].Cur1MthRtn = tMonRtn;
                    val = (tMonRtn).ToString("N2");

                    break;
                case "(-1YR%)":
                    val = _returnval[tok].Yr1CurMthRtn.ToString("N2");

                    break;
                case "(-2YR%)":
                    val = _returnval[tok].Yr2CurMthRtn.ToString("N2");
                    break;
                case "(-3YR%)":
                    val = _returnval[tok].Yr3CurMthRtn.ToString("N2");
                    break;
                case "(-4YR%)":
                    val = _returnval[tok].Yr4CurMthRtn.ToString("N2");
                    break;
                case "(-5YR%)":
                    val = _returnval[tok].Yr5CurMthRtn.ToString("N2");
                    break;
                case "(-6YR%)":
                    val = _returnval[tok].Yr6CurMthRtn.ToString("N2");
                    break;
                case "(-7YR%)":
                    val = _returnval[tok].Yr7CurMthRtn.ToString("N2");
                    break;
                case "(-8YR%)":
                    val = _returnval[tok].Yr8CurMthRtn.ToString("N2");
                    break;
                case "(-9YR%)":
                    val = _returnval[tok].Yr9CurMthRtn.ToString("N2");
                    break;
                case "(-10YR%)":
                    val = _returnval[tok].Yr10CurMthRtn.ToString("N2");
                    break;
                case "(-11YR%)":
                    val = _returnval[tok].Yr11CurMthRtn.ToString("N2");
                    break;
                case "(-12YR%)":
                    val = _returnval[tok].Yr12CurMthRtn.ToString("N2");
                    break;
                case "(-13YR%)":
                    val = _returnval[tok].Yr13CurMthRtn.ToString("N2");
                    break;
                case "(-14YR%)":
                    val = _returnval[tok].Yr14CurMthRtn.ToString("N2");
                    break;
                case "(-15YR%)":
                    val = _returnval[tok].Yr15CurMthRtn.ToString("N2");
                    break;
            }
            if (e.ID.StartsWith("SYMBOL_CHANGEPC"))
            {
                // A value starting with "-" uses the down color; one that is neither "0.00..." nor
                // "NA..." uses the up color; zero and NA keep the default color.
                if (val.StartsWith("-"))
                {
                    e.TextColor = TableDefaults.ChangeDownColor;
                }
                else if (!val.StartsWith("0.00")&&!val.StartsWith("NA"))
                {
                    e.TextColor = TableDefaults.ChangeUpColor;
                }
            }

            if (e.ID.StartsWith("-"))
            {
                if (val.StartsWith("-"))
                {
                    e.TextColor = TableDefaults.ChangeDownColor;
                }
                else if (!val.StartsWith("0.00") && !val.StartsWith("NA"))
                {
                    e.TextColor = TableDefaults.ChangeUpColor;
                }
            }
            if (e.ID.StartsWith("%"))
            {
                if (val.StartsWith("-"))
                {
                    e.TextColor = TableDefaults.ChangeDownColor;
                }
                else if (!val.StartsWith("0.00") && !val.StartsWith("NA"))
                {
                    e.TextColor = TableDefaults.ChangeUpColor;
                }
            }
            // Cells with ids outside the switch are painted as an empty string.
            e.CellValue = val;
        }
        private float GetCurMonthReturn(int tok,float pmthCls)
        {
            // Unparsable price text leaves ltp at 0, which gives a return of 0.
            var tScrip = Data.Symbol.Value(tok, "SYMBOL_TPRICE");
            float ltp;
            float.TryParse(tScrip, out ltp);
            if (ltp > 0 && pmthCls > 0)
            {
                // Percent change from the stored close to the live price, e.g. close 100 and price
                // 110 give (110 - 100) / 100 * 100 = 10.
                return ((ltp - pmthCls) / pmthCls) * 100;
            }
            return 0;
        }

        private void Process()
        {
            // Copies the selection and month name into fields that SetChartControls and DrawChart
            // read.
            tok = _seltoken;
            _returnsdata = _returnval[_seltoken];
            monthname = _monthname;
            if (_returnsdata == null) return;
            SetChartControls();
            DrawChart();
        }
        private void DrawChart()
        {            
            try
            {               
                // Column chart when the column radio button is checked, otherwise a spline line.
                chart1.Series[0].ChartType = rdoColChart.Checked ? SeriesChartType.Column : SeriesChartType.Spline;
                chart1.Series[0].ChartType = rdoColChart.Checked ? SeriesChartType.Column : SeriesChartType.Spline;
                int j = -1;
               
                foreach (var s in chart1.Series)
                {
                    j = -j;
                    // Bars fill half of each category slot.
                    s["PointWidth"] = "0.5";
                    AddPoints(s, _returnsdata);
                }
            }
            catch(Exception ex)
            {
                Logs.Write(ex);
            }
            
        }

        /// <summary>The scrip's returns in the month, oldest year first, as the series' points.</summary>
        internal static void AddPoints(Series s, HisReturnVal v)
        {
            // Clearing first makes each redraw replace the points instead of appending to them.
            // The X values are strings (the series uses a string X value type), so the axis labels
            // read "-15" to "0", and "0" is the current month's return.
            s.Points.Clear();
            s.Points.AddXY("-15", v.Yr15CurMthRtn.ToString());
            s.Points.AddXY("-14", v.Yr14CurMthRtn.ToString());
            s.Points.AddXY("-13", v.Yr13CurMthRtn.ToString());
            s.Points.AddXY("-12", v.Yr12CurMthRtn.ToString());
            s.Points.AddXY("-11", v.Yr11CurMthRtn.ToString());
            s.Points.AddXY("-10", v.Yr10CurMthRtn.ToString());
            s.Points.AddXY("-9", v.Yr9CurMthRtn.ToString());
            s.Points.AddXY("-8", v.Yr8CurMthRtn.ToString());
            s.Points.AddXY("-7", v.Yr7CurMthRtn.ToString());
            s.Points.AddXY("-6", v.Yr6CurMthRtn.ToString());
            s.Points.AddXY("-5", v.Yr5CurMthRtn.ToString());
            s.Points.AddXY("-4", v.Yr4CurMthRtn.ToString());
            s.Points.AddXY("-3", v.Yr3CurMthRtn.ToString());
            s.Points.AddXY("-2", v.Yr2CurMthRtn.ToString());
            s.Points.AddXY("-1", v.Yr1CurMthRtn.ToString());
            s.Points.AddXY("0", v.Cur1MthRtn.ToString());
        }

        private void SetChartControls()
        {
            chart1.ChartAreas[0].AxisX.Interval=1;
            // monthname is the copy Process took from _monthname.
            chart1.ChartAreas[0].AxisX.Title = monthname + " Month - Previous Years";
            chart1.ChartAreas[0].AxisY.Title = "% Returns";
            // Lets the user select a range on the X axis and zoom into it, with the scroll bar
            // drawn inside the chart area.
            chart1.ChartAreas[0].CursorX.IsUserEnabled = true;
            chart1.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            this.chart1.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
            this.chart1.ChartAreas[0].AxisX.ScrollBar.IsPositionedInside = true;

            // Replaces part of the chart area position set in the designer each time a row is
            // selected.
            this.chart1.ChartAreas[0].Position.Height = 84f;
            this.chart1.ChartAreas[0].Position.X = 5f;
            this.chart1.ChartAreas[0].Position.Width = 98f;
           

        }
        private Point? prevPosition = null;
        private void chart1_MouseMove(object sender, MouseEventArgs e)
        {
            var pos = e.Location;
            // Mouse moves that do not change the position are ignored.
            if (prevPosition.HasValue && pos == prevPosition.Value)
                return;
            tooltip.RemoveAll();
            prevPosition = pos;
            // Only plotting-area hits are requested, so the tooltip is set only while the pointer
            // is inside the plot.
            var results = chart1.HitTest(pos.X, pos.Y, false,
                                            ChartElementType.PlottingArea);
            foreach (var result in results.Where(result => result.ChartElementType == ChartElementType.PlottingArea))
            {

                // #VALX and #VALY are chart keywords that are replaced with the hovered point's X
                // label and Y value.
                chart1.Series[0].ToolTip = "Same month #VALX Previous Year\n% Return: #VALY%";

            }
        }
        private readonly ToolTip tooltip = new ToolTip();


        private void rdoColChart_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the line option checked whenever the column option is not, then redraws with
            // the chosen chart type.
            rdoLineChart.Checked = !rdoColChart.Checked;
            DrawChart();
        }
    }
}
