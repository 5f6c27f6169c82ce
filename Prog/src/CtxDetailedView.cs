/*
 * Shows a detailed quote for one instrument as a table: column 0 holds row captions, column 1 the
 * values for `Token`, and, when expanded, column 2 the values for its counterpart on the other
 * market. `_currentTokens` holds both tokens. `ChangeSymbol` releases the subscriptions of the
 * previous set and subscribes the new one, and `OnHandleDestroyed` releases them at the end.
 * `tbl_PaintCell` builds every value on demand from `Data.Symbol` fields, `LiveScannerData` and
 * sector figures fetched asynchronously and keyed by market ID. The "UpdateSym" and "UpdateMBP"
 * events only trigger repaints. A new symbol chosen in the text box or the selection dialog waits
 * in `_temptok` until `btnOK_Click` commits it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using AppLogs;
using Controls;
using Core;
using Core.Table;
using Data;
using ExData;
using Newtonsoft.Json;
using Prog.Properties;
using SDlg;
using Symbols;
using WL;

namespace Prog
{
    public partial class CtxDetailedView : UserControl
    {
        /// <summary>
        /// Base address for the company-overview text download in `tbl_CellClick`. Because the
        /// field is static, it is built once from `LoginManager.DataServerIP`, when the type is
        /// first used, and later changes to that value are not picked up.
        /// </summary>
        private static string _curl = "https://" + LoginManager.DataServerIP;
        /// <summary>
        /// Set only by the constructor that takes a form, from `Getavailablility`. The other
        /// constructors leave it false, so `TableCreation` hides the Expand button for them.
        /// </summary>
        private readonly bool _isavailable;
        /// <summary>
        /// Set only by the constructor that takes a bool. When true, Expand is hidden and
        /// `SymbolViewChanged` also forwards the token through the "DetWspaceSymbolViewChanged"
        /// event.
        /// </summary>
        private readonly bool _isvalue;
        /// <summary>
        /// Used here only for its `isunusual` check, which colours the volume row blue.
        /// </summary>
        private readonly SecCmenu _cMenuInd = new SecCmenu();
        /// <summary>
        /// Supplies the row context menu. `Grid_MouseClick` sets its selected token so menu actions
        /// target the shown symbol.
        /// </summary>
        private readonly SymCMenu _cMenuSym = new SymCMenu();

        /// <summary>
        /// Row captions when `_isFo` is false (30 rows). The array index is the table row.
        /// `tbl_PaintCell` matches these exact strings in its switch, so renaming a caption here
        /// leaves that row blank unless the matching case label changes too.
        /// </summary>
        private readonly string[] _colInfo =
            new[]
                {
                    "Ticker", "ISIN / Face Value", "Sub-Sector", "Sector", "Last Traded Time", "LTP @ Qty", "Change",
                    "T.Volume @ Avg Price", "Turnover (Cr)", "Open / P.Close", "Bid @ Bid Qty", "Ask @ Ask Qty",
                    "T.Bid / T.Ask", "Bid / Ofr Ratio", "High / Low", "1Wk High / Low", "1Mon High / Low",
                    "52Wk high", "52Wk Low", "All time high", "All time low",
                    "MA 14 / 50 Days", "MA 100 / 200 Days", "1Wk / 1Mon Avg Vol", "Upper / Lower Circuit", "Range",
                    "Spread", "PE / TTMEPS", "Mkt Cap (Cr)", "Return (1Yr / YTD)"
                };

        /// <summary>
        /// Row captions for derivatives (20 rows), used when `_isFo` is true and `Token`'s
        /// instrument type is not 8.
        /// </summary>
        private readonly string[] _colinfo1 =
            new[]
                {
                    "Ticker", "Instrument", "Expiry Date", "Last Trading Date", "Mkt Lot / Tick Size", "Last Traded Time", "LTP @ Qty", "Change",
                    "T.Volume @ Avg Price", "Turnover (Cr)", "Open / P.Close", "Bid @ Bid Qty", "Ask @ Ask Qty", "T.Bid / T.Ask", "Bid / Ofr Ratio",
                    "High / Low", "Range", "Spread", "Open Interest", "Change in OI"
                };

        /// <summary>
        /// The `_colinfo1` captions plus three unit rows (23 rows), used when `_isFo` is true and
        /// `Token`'s instrument type is 8.
        /// </summary>
        private readonly string[] _colinfomcxfut =
            new[]
                {
                    "Ticker", "Instrument", "Expiry Date", "Last Trading Date", "Mkt Lot / Tick Size", "Last Traded Time", "LTP @ Qty", "Change",
                    "T.Volume @ Avg Price", "Turnover (Cr)", "Open / P.Close", "Bid @ Bid Qty", "Ask @ Ask Qty", "T.Bid / T.Ask", "Bid / Ofr Ratio",
                    "High / Low", "Range", "Spread", "Open Interest", "Change in OI", "Delivery Unit", "Price Unit",
                    "Quantity Unit"
                };

        /// <summary>
        /// Maps autocomplete keys to tokens. `AutoFillSymbols` fills it without duplicate keys, and
        /// `txtSymbol_LostFocus` looks up the trimmed, upper-cased text in it.
        /// </summary>
        private Dictionary<string, int> _allSymList = new Dictionary<string, int>();
        /// <summary>
        /// Collapsed column set: caption column "0" and one value column "1". `tbl_PaintCell`
        /// parses these IDs to decide which token a cell shows, so the IDs must stay "0", "1" and
        /// "2".
        /// </summary>
        private readonly TableColumn[] col1 =
            new[]
                {
                    new TableColumn("0", 152, 0, true),
                    new TableColumn("1", 150, 1, true, true)
                };




        /// <summary>
        /// Expanded column set. It adds column "2", which paints `_currentTokens[1]`.
        /// </summary>
        private readonly TableColumn[] col2 =
                    new[]
                        {
                            new TableColumn("0", 152, 0, true),
                            new TableColumn("1", 150, 1, true, true),
                            new TableColumn("2", 150, 2, true, true)
                        };



		/// <summary>
		/// The `{0}` slot takes a market name, and the URL-encoded ticker is appended after
		/// `ticker=`.
		/// </summary>
		private string stkPerfurl = LoginManager.HttpProtocal + LoginManager.AnalyticsIP + "/api/HeatMap/SymbolSectorPerf/{0}?ticker=";

		/// <summary>
		/// Most recent fetch result. Painting reads the per-market copy in `SectorPerfDataWithexch`
		/// instead.
		/// </summary>
		private SectorPerfData SectorPerfData = new SectorPerfData();

		/// <summary>
		/// Sector performance keyed by market ID, so each value column can find the data for its
		/// own token's market. Each fetch replaces the entry for its market.
		/// </summary>
		private Dictionary<int, SectorPerfData> SectorPerfDataWithexch = new Dictionary<int, SectorPerfData>();
        /// <summary>
        /// After `ChangeAllToken` this holds `[Token, counterpart]`. Index 0 feeds column 1 and
        /// index 1 feeds column 2.
        /// </summary>
        private List<int> _currentTokens;
        /// <summary>
        /// Tokens subscribed by the last `ChangeSymbol`. They are released on the next call.
        /// </summary>
        private List<int> _previousTokens;
        private Table _tbl;
        /// <summary>
        /// Pending symbol choice; 0 means none. Set by the text box, the selection dialog or
        /// `SymbolViewChanged`, and committed by `btnOK_Click`.
        /// </summary>
        private int _temptok;
        private TableManager _tm;
        public int Token;
        /// <summary>
        /// True when `Token`'s ExType is "D". It selects the caption array, the row count and the
        /// window heights.
        /// </summary>
        private bool _isFo;
        public CtxDetailedView()
        {
	        InitMethod();
        }

        public CtxDetailedView(int tok)
        {
            Token = tok;
	        InitMethod();
        }

        /// <summary>
        /// Form-hosted constructor. It sizes the host form instead of the control and leaves the
        /// sector fetch to `OnLoad`. The order matters: `Getavailablility` needs `Token`, `Init`
        /// must create Expand before `SeparateforDq` reads `Expand.Text`, and `TableCreation`
        /// depends on the `_isFo` and `_isavailable` values set earlier.
        /// </summary>
        public CtxDetailedView(int tok, FrmCTXDetailedView form)
        {
            Token = tok;
            DataParseSnap.AddOnDemandFnOTokens(new List<int> { Token });
            _isavailable = Getavailablility();

            Init();
            SeparateforDq(form);
            TableCreation();

            // Expand starts as ">>" (collapsed), so the first tooltip offers expansion.
            toolTip1.SetToolTip(Expand, "Click to expand");
        }

		/// <summary>
		/// Because this is `async void`, the caller continues at the first await and the rest runs
		/// when the download finishes. The result, which may be null, is stored under the market ID
		/// of the token passed in, replacing any earlier entry, and the table is repainted so the
		/// sector rows pick it up.
		/// </summary>
		private async void CallGetSectorPerf(string stkPerfUrl, int token)
		{
			// Repainting handles a null result: the sector rows check for null and stay blank.
			var perf = await EndPointService.GetApiDataAsync<SectorPerfData>(stkPerfUrl);
			this.SectorPerfData = perf;
            int exchange = Symbols.Symbols.MarketID(token);
            if (!SectorPerfDataWithexch.ContainsKey(exchange))
            {
                SectorPerfDataWithexch.Add(exchange, this.SectorPerfData);
            }
            else
            {
                SectorPerfDataWithexch[exchange] = this.SectorPerfData;
            }
            
            RefreshTable();
		}

        public CtxDetailedView(int tok, bool value)
        {
            Token = tok;
            _isvalue = value;
	        InitMethod();
        }

        /// <summary>
        /// Shared setup for the constructors that take no form. `Init` must run first so the
        /// controls exist. The sector fetch starts before `_tbl` is created, and `RefreshTable`'s
        /// null check covers a fetch that finishes that early.
        /// </summary>
        private void InitMethod()
        {
            Init();
            var tokens = new List<int> { Token };
            // The ticker is URL-encoded because it is appended as a query value.
            string tickerName = WebUtility.UrlEncode(Symbols.Symbols.Ticker(Token));
            CallGetSectorPerf(string.Format(stkPerfurl, Symbols.Symbols.MarketName(Token)) + tickerName, Token);


			DataParseSnap.AddOnDemandFnOTokens(tokens);
            ChangeSize();
            TableCreation();
        }

        /// <summary>
        /// Sizes the control itself. Derivatives get the stored window height and a fixed width of
        /// 329, while other instruments keep the designer size.
        /// </summary>
        private void ChangeSize()
        {
            if (Symbols.Symbols.ExType(Token) == "D")
            {
                Height = Settings.Default.CTXDetailedViewWinSize.Height;
                Width = 329;
                _isFo = true;
            }
            else
            {
                _isFo = false;
            }
        }

        /// <summary>
        /// Sizes the host form. Derivatives get height 550. Other instruments use the stored
        /// height, raised to at least 650; for example, a stored 500 becomes 650. Width is 675 when
        /// expanded and 370 otherwise, which at construction is 370 because Expand still reads
        /// "&gt;&gt;".
        /// </summary>
        private void SeparateforDq(FrmCTXDetailedView form)
        {
            if (Symbols.Symbols.ExType(Token) == "D")
            {
                form.Height = 550;
                form.Width = Expand.Text == "<<" ? 675 : 370;
                _isFo = true;
            }
            else
            {
                form.Height = Settings.Default.CTXDetailedViewWinSize.Height;

                if (Settings.Default.CTXDetailedViewWinSize.Height < 650)
                {
                    form.Height = 650;
                }
                form.Width = Expand.Text == "<<" ? 675 : 370;
                _isFo = false;
            }
        }

        /// <summary>
        /// Resets both token lists before `InitializeComponent`, so later code can rely on them
        /// being non-null.
        /// </summary>
        private void Init()
        {
            _previousTokens = new List<int>();
            _currentTokens = new List<int>();

            new CalOpenInterest();
            InitializeComponent();
        }
        /// <summary>
        /// True only when `Groups.GetALtticker` finds a non-empty alternate ticker for this market.
        /// Without one, Expand stays hidden in `TableCreation`.
        /// </summary>
        private bool Getavailablility()
        {
            var tik = Data.Symbol.Value(Token, "Ticker");
            tik = Groups.GetALtticker(Symbols.Symbols.MarketID(Token), tik);
            return !string.IsNullOrEmpty(tik);
        }
        /// <summary>
        /// Creates the table with the collapsed columns, wires the grid and text box events, sets
        /// the row count and hosts the grid in `pnlResult`. It must run after `_isFo` is known,
        /// because the row count depends on it.
        /// </summary>
        private void TableCreation()
        {
            _tm = TableManagers.Get(GetType().Name);
            _tbl = new Table(_tm, col1);

            var segment = Symbols.Symbols.Segment(Token);

            // A second column is offered only when more than one market is active, `_isvalue` is
            // false, an alternate ticker exists and the segment is at most 1.
            if ((UC.GetActiveMktCount() == 1) || _isvalue || !_isavailable || segment > 1)
            {
                Expand.Visible = false;
            }

            _tbl.ShowGrid = false;
            _tbl.HeaderVisible = false;
            // Keeps the default item font's name and style but fixes the size at 10.
            _tbl.ItemsFont = new Font(TableDefaults.ItemsFont.Name, 10, TableDefaults.ItemsFont.Style);
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.CellClick += tbl_CellClick;
            _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);

            _tbl.selectedToken = Token;
            _tbl.Grid.MouseClick += Grid_MouseClick;
			_tbl.Grid.CellMouseEnter += Grid_CellMouseEnter;
            _tbl.Grid.MouseHover += Grid_MouseHover;
            txtSymbol.GotFocus += txtSymbol_GotFocus;
            txtSymbol.LostFocus += txtSymbol_LostFocus;
            // A click also selects all the text, so typing replaces the whole symbol even if the
            // box already had focus.
            txtSymbol.Click += txtSymbol_GotFocus;
            txtSymbol.KeyUp += txtSymbol_KeyUp;

            OtherMar(false);
            // 30 rows for non-derivatives, 20 for derivatives, and 23 when the instrument type is
            // 8, matching the caption array that `tbl_PaintCell` picks.
            _tbl.RowCount = !_isFo ? _colInfo.Length : _colinfo1.Length;
            if (_isFo && Symbols.Symbols.InstrumentType(Token) == 8)
            {
                _tbl.RowCount = _colinfomcxfut.Length;
            }
            pnlResult.Controls.Add(_tbl.Grid);
            // Both subscriptions are removed in `OnHandleDestroyed`. Without that, the event
            // manager would keep calling into a destroyed control.
            EventManager.Add("UpdateSym", UpdateSym);
            EventManager.Add("UpdateMBP", UpdateMbp);
        }

        /// <summary>
        /// Acts only for non-derivatives outside segment 3, and only on the Ticker row's value
        /// cells, the same cells `tbl_PaintCell` underlines. Both columns fetch the overview for
        /// `Token`, not for the clicked column's own token.
        /// </summary>
        private void tbl_CellClick(int rowIndex, int columnIndex, string columnId)
        {
            if (Symbols.Symbols.ExType(Token) != "D" && Symbols.Symbols.Segment(Token) != 3)
            {
                if (rowIndex == 0)
                {
                    if (columnIndex == 1 || columnIndex == 2)
                    {
                        bool isDownload;
                        // Downloads a text file named after the ticker from the data server and
                        // shows it in a confirmation box. The download is synchronous, so the UI
                        // waits for it.
                        CHMsgConfirmBox.Show(GetData(_curl + "/im/Company Overview/" + Symbols.Symbols.Ticker(Token) + ".txt", out isDownload));
                    }
                }
            }
        }

        /// <summary>
        /// Returns the downloaded text, or "" on any failure. `isDownload` is true only when
        /// non-empty text arrived. A 404 response and a `WebException` that has no HTTP response
        /// are not logged. Other web errors and other exceptions are logged with the URL.
        /// </summary>
        private static string GetData(string url, out bool isDownload)
        {
            var data = "";
            isDownload = false;

            using (var wc = new CWC())
            {
                wc.Encoding = Encoding.UTF8;
                try
                {
                    data = wc.DownloadString(new Uri(url));
                    isDownload = true;
                }
                catch (WebException e)
                {
                    var resp = e.Response as HttpWebResponse;
                    if (resp != null && resp.StatusCode != HttpStatusCode.NotFound)
                    {
                        Logs.Write(e, url);
                        data = "";
                    }
                }
                catch (Exception ex)
                {
                    Logs.Write(ex, url);
                    data = "";
                }
            }

            if (string.IsNullOrEmpty(data))
                isDownload = false;

            return data;
        }

        /// <summary>
        /// Picks the column set. A false `isdis`, or a broker market count of 1, gives `col1` (2
        /// columns); otherwise it gives `col2` (3 columns). The first `j` columns are copied into a
        /// new array shared by the manager and the table.
        /// </summary>
        private void OtherMar(bool isdis)
        {
            var j = 0;
            if (isdis == false || UC.GetBrokerMktCount() == 1)
            {
                j = col1.Length;
                _tm.ColumnsList = col1;
                _tbl.ColumnCount = j;
            }
            else
            {
                j = col2.Length;
                _tm.ColumnsList = col2;
                _tbl.ColumnCount = j;
            }

            var viewableColumnList = new TableColumn[j];
            for (var i = 0; i < j; i++)
            {
                viewableColumnList[i] = _tm.ColumnsList[i];
            }

            _tm.ColumnsList = viewableColumnList;
            _tbl.ColumnsList = viewableColumnList;
        }

        private void Grid_MouseClick(object sender, MouseEventArgs e)
        {
            // The button is matched by its enum name, so only a right click updates the menu's
            // token.
            if (e.Button.ToString() == "Right")
            {
                _cMenuSym.selectedToken = Token;
            }
        }

        private void Grid_MouseHover(object sender, EventArgs e)
        {
            
        }
        /// <summary>
        /// Ignores header cells, whose indexes are negative. For non-derivatives outside segment 3
        /// it shows a hand cursor over the clickable ticker cells. It also puts the full sector
        /// name and change in a tooltip, because painting truncates names at 15 characters.
        /// </summary>
        private void Grid_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {

            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            if (Symbols.Symbols.ExType(Token) != "D" && Symbols.Symbols.Segment(Token) != 3)
            {
                if (e.RowIndex == 0 && (e.ColumnIndex == 1 || e.ColumnIndex == 2))
                {
                    _tbl.Grid.Cursor = Cursors.Hand;
                }
                else
                {
                    _tbl.Grid.Cursor = Cursors.Default;
                }

                // Rows 2 and 3 are Sub-Sector and Sector only in `_colInfo`. The derivative check
                // above guarantees that array is the one in use.
                if (e.RowIndex == 2 || e.RowIndex == 3) //sub sector & sector
                {
                    if (e.ColumnIndex == 1 || e.ColumnIndex == 2)
                    {
                        // Both value columns use `Token`'s market for the tooltip, not the market
                        // of the column's own token.
                        int exchange = Symbols.Symbols.MarketID(Token);
                        if (SectorPerfDataWithexch.ContainsKey(exchange) && SectorPerfDataWithexch[exchange] != null)
                        {
                            var subsectorname = e.RowIndex == 2 ? "Sub-Sector: " + SectorPerfDataWithexch[exchange].SubSectorName + " ( " + SectorPerfDataWithexch[exchange].SubSectorMktCapWtdAvgChgPer.ToString() + " %)"
                                : "Sector: " + SectorPerfDataWithexch[exchange].SectorName + " ( " + SectorPerfDataWithexch[exchange].SectorMktCapWtdAvgChgPer.ToString() + " %)";
                            _tbl.Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = subsectorname;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// `obj` is the token that changed. The table repaints only when that token is one of those
        /// shown; null is ignored.
        /// </summary>
        private void UpdateSym(object obj)
        {
            if (obj == null)
            {
                return;
            }

            var tok = (int)obj;
            if (!_currentTokens.Contains(tok))
            {
                return;
            }

            RefreshTable();
        }

        /// <summary>
        /// Repaints on every market-depth update, whatever token it concerns.
        /// </summary>
        private void UpdateMbp(object obj)
        {
            RefreshTable();
        }

        /// <summary>
        /// Increments the counter that `OnHandleDestroyed` decrements. `ChangeAllToken` always
        /// leaves two entries in `_currentTokens`, so index 1 is valid here. It then fetches sector
        /// data for both tokens, loads autocomplete, fills the text box and subscribes to
        /// "SymbolViewChanged".
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            FeatureMaster.DQCount++;
            ChangeAllToken();

            string tickerName = WebUtility.UrlEncode(Symbols.Symbols.Ticker(_currentTokens[1]));
            // The counterpart fetch always uses the market name "BSE". The result is still stored
            // under the counterpart's own market ID.
            CallGetSectorPerf(string.Format(stkPerfurl, "BSE") + tickerName, _currentTokens[1]);

			_previousTokens.Clear();
            foreach (var t in _currentTokens)
            {
                _previousTokens.Add(t);
            }
            AutoFillSymbols();
            var ticker = Symbols.Symbols.Name(Token);
            var series = Symbols.Symbols.Series(Token);
            var market = Symbols.Symbols.MarketName(Token);
            var ins = Symbols.Symbols.GetInstrumentName(Token);
            // Futures and options show as "NAME-MARKET". Everything else shows as
            // "NAME.SERIES-MARKET".
            if (!string.IsNullOrEmpty(ins) && (ins.ToString().ToUpper().StartsWith("FUT") || ins.ToString().ToUpper().StartsWith("OPT")))
            {
                txtSymbol.Text = ticker + "-" + market;
            }
            else
            {
                txtSymbol.Text = ticker + "." + series + "-" + market;
            }
            tickerName = WebUtility.UrlEncode(Symbols.Symbols.Ticker(Token));
            CallGetSectorPerf(string.Format(stkPerfurl, Symbols.Symbols.MarketName(Token)) + tickerName, Token);
            EventManager.Add("SymbolViewChanged", SymbolViewChanged);
            Logs.WriteFeatureCount("DETAILEDQUOTE");
		}

        /// <summary>
        /// Rebuilds `_currentTokens` as `[Token, counterpart]`, then moves the subscriptions to the
        /// new set through `ChangeSymbol`.
        /// </summary>
        private void ChangeAllToken()
        {
            _currentTokens.Clear();
            _currentTokens.Add(Token);
            GetOtherMkttoken();
            ChangeSymbol();
        }

        /// <summary>
        /// Converts the ticker to its alternate form and swaps market IDs 1 and 2, leaving other
        /// IDs unchanged, then looks up the "EQ" series token. The result is added whatever it is.
        /// `tbl_PaintCell` leaves column 2 blank if that token is below 1.
        /// </summary>
        private void GetOtherMkttoken()
        {
            var ticker = Symbols.Symbols.Ticker(Token);
            var exchange = Symbols.Symbols.MarketID(Token);

            ticker = Groups.GetALtticker(exchange, ticker);
            switch (exchange)
            {
                case 1:
                    exchange = 2;
                    break;
                case 2:
                    exchange = 1;
                    break;
            }

            var tok1 = Symbols.Symbols.Token(exchange, ticker, "EQ");
            _currentTokens.Add(tok1);
        }

        /// <summary>
        /// Reached from the "SymbolViewChanged" event and from `btnOK_Click`. It updates the text
        /// box and `_temptok`, then resubscribes the current tokens. It does not change `Token` or
        /// `_currentTokens`, and `_temptok` keeps the value, so a later OK press applies it again.
        /// </summary>
        private void SymbolViewChanged(object obj)
        {
            // A value that does not parse leaves `_temptok` at 0, which `btnOK_Click` ignores.
            int.TryParse(obj.ToString(), out _temptok);
            var ticker = Symbols.Symbols.Name(_temptok);
            var series = Symbols.Symbols.Series(_temptok);
            var market = Symbols.Symbols.MarketName(_temptok);
            txtSymbol.Text = ticker + "." + series + "-" + market;

            if (_isvalue)
            {
                EventManager.Invoke("DetWspaceSymbolViewChanged", _temptok);
            }

            ChangeSymbol();
        }

        /// <summary>
        /// Releases the previous tokens, then adds a reference, subscribes and requests snapshot
        /// data for each current token. `OnHandleDestroyed` releases the current set, keeping the
        /// add and release calls paired per token. An exception is logged and not rethrown, which
        /// can leave the subscriptions half updated.
        /// </summary>
        private void ChangeSymbol()
        {
            try
            {
                // On the first call from `OnLoad` the previous list is empty, so nothing is
                // released.
                if (_previousTokens.Count > 1)
                {
                    foreach (var prevslelectedToken in _previousTokens)
                    {
                        MBP.ReleaseRef(prevslelectedToken);
                        TList.RemoveToken(prevslelectedToken);
                    }

                    BList.RemoveViewToken(_previousTokens);
                    BList.RemoveTradeFnOToken(_previousTokens);
                }

                _previousTokens.Clear();
                foreach (var ctoken in _currentTokens)
                {
                    _previousTokens.Add(ctoken);
                    MBP.AddRef(ctoken);
                    TList.AddToken(ctoken);
                }
                DataParseSnap.BestAddTokens(_currentTokens);
                DataParseSnap.AddOnDemandFnOTokens(_currentTokens);

                if (_currentTokens.Count > 1)
                {
                    // Keeps `Token` equal to the token painted in column 1.
                    Token = _currentTokens[0];
                }

                SetCaption();
                RefreshTable();
                _tbl.selectedToken = Token;
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "ChangeSymbol Method");
            }
        }

        /// <summary>
        /// The null check covers async fetches and events that arrive before `TableCreation` has
        /// created `_tbl`.
        /// </summary>
        private void RefreshTable()
        {
            _tbl?.InvalidateTable();
        }

        /// <summary>
        /// Builds a caption such as "QUOTE - MARKET.TICKER" for the host. It is skipped while the
        /// control has no parent.
        /// </summary>
        private void SetCaption()
        {
            var ti = "QUOTE - ";
            ti = ti + Symbols.Symbols.MarketName(Token) + ".";
            ti += Symbols.Symbols.Ticker(Token);
            if (Parent != null)
                Parent.Text = ti;
        }

        /// <summary>
        /// Adds ticker keys that contain neither "XX" nor "FUT", have a valid search series and are
        /// not already stored. Because only new keys are added, repeated loads add no duplicates to
        /// the map or the autocomplete list. Failures are logged and leave the lists as they were.
        /// </summary>
        private void AutoFillSymbols()
        {
            try
            {

                var symBolnListDictionary = Symbols.Symbols.TickerTokenList.Where(kvp => !kvp.Key.Contains("XX") && !kvp.Key.Contains("FUT")
                && Symbols.Symbols.IsValidSearchSeries(Symbols.Symbols.Series(kvp.Value)) && !_allSymList.ContainsKey(kvp.Key)).ToList();

                symBolnListDictionary.ForEach(kvp => { _allSymList.Add(kvp.Key, kvp.Value); });

                if (symBolnListDictionary.Any())
                    txtSymbol.AutoCompleteCustomSource.AddRange(symBolnListDictionary.Select(kvp => kvp.Key).ToArray());
            }
            catch (Exception e)
            {
                Logs.Write(e, "AutoFillSymbols Method");
            }
        }

        /// <summary>
        /// Does nothing until a symbol is pending. Otherwise it commits `_temptok` to `Token`,
        /// rebuilds the token pair, fetches sector data for both tokens, resizes the host and
        /// caption set, and finally calls `SymbolViewChanged`, which resubscribes a second time and
        /// refreshes the text box.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (_temptok <= 0)
            {
                return;
            }

            Token = _temptok;
            _temptok = 0;
            ChangeAllToken();

            string ticker = WebUtility.UrlEncode(Symbols.Symbols.Ticker(Token));
            CallGetSectorPerf(string.Format(stkPerfurl, Symbols.Symbols.MarketName(Token)) + ticker, Token);
            if (_currentTokens.Count > 1)
            {
                string tickerName = WebUtility.UrlEncode(Symbols.Symbols.Ticker(_currentTokens[1]));
                CallGetSectorPerf(string.Format(stkPerfurl, "BSE") + tickerName, _currentTokens[1]);
            }
            EquityandDerivativewindowchange();
            SymbolViewChanged(Token);
        }

        /// <summary>
        /// Switches the caption set and row count to the new `Token`'s type (20 rows for
        /// derivatives, 30 otherwise). It resizes the host unless the host is a workspace panel:
        /// derivatives get height 410 and others the stored height, with width 465 when expanded
        /// and 369 when collapsed.
        /// </summary>
        private void EquityandDerivativewindowchange()
        {
            if (Symbols.Symbols.ExType(Token) == "D")
            {
                if (!(Parent is WorkSpaces.WorkspacePanel))
                {
                    Parent.Height = 410;
                    Parent.Width = Expand.Text == "<<" ? 465 : 369;
                }
                _isFo = true;
                _tbl.RowCount = _colinfo1.Length;
            }
            else
            {
                if (!(Parent is WorkSpaces.WorkspacePanel))
                {
                    Parent.Height = Settings.Default.CTXDetailedViewWinSize.Height;
                    Parent.Width = Expand.Text == "<<" ? 465 : 369;
                }

                _isFo = false;
                _tbl.RowCount = _colInfo.Length;
            }
        }
        
        /// <summary>
        /// Only an OK result from the dialog changes anything. It stores the pending token, shows
        /// the symbol in the same two formats as `OnLoad`, and moves focus to OK. Nothing is
        /// applied until OK is pressed.
        /// </summary>
        private void tbnSymSelection_Click(object sender, EventArgs e)
        {
            var symDlg = SymbolsSelectionDialog.Instance(true);
            if (symDlg.ShowDialog() == DialogResult.OK)
            {
                _temptok = symDlg.Token;
                var series = Symbols.Symbols.Series(_temptok);
                var market = Symbols.Symbols.MarketName(_temptok);
                var instrumentName = Symbols.Symbols.GetInstrumentName(_temptok);
                if (!string.IsNullOrEmpty(instrumentName) && (instrumentName.ToString().ToUpper().StartsWith("FUT") || instrumentName.ToString().ToUpper().StartsWith("OPT")))
                {
                    txtSymbol.Text = symDlg.TickerName + "-" + market;
                }
                else
                {
                    txtSymbol.Text = symDlg.TickerName + "." + series + "-" + market;
                }
                btnOK.Focus();
            }
        }

        /// <summary>
        /// Ignores every key except Enter. On Enter it first resolves the typed text to `_temptok`,
        /// then commits it, so Enter works like leaving the box and pressing OK.
        /// </summary>
        private void txtSymbol_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
            {
                return;
            }
            txtSymbol_LostFocus(sender, e);
            btnOK_Click(sender, e);
        }
        private void txtSymbol_GotFocus(object sender, EventArgs e)
        {
            txtSymbol.SelectAll();
        }

        /// <summary>
        /// Empty text leaves `_temptok` unchanged. A known key sets the pending token and focuses
        /// OK. Unknown text resets `_temptok` to 0, so OK then does nothing.
        /// </summary>
        private void txtSymbol_LostFocus(object sender, EventArgs e)
        {
            var sym = txtSymbol.Text.Trim().ToUpper();
            if (string.IsNullOrEmpty(sym))
            {
                return;
            }

            if (_allSymList != null && _allSymList.ContainsKey(sym))
            {
                _temptok = _allSymList[sym];
                btnOK.Focus();
            }
            else
            {
                _temptok = 0;
            }
        }

        #region Table
        
        /// <summary>
        /// Computes one cell. `e.ID` is the column ID ("0", "1" or "2") and `e.Row` indexes the
        /// caption array. Column 0 shows the caption, column 1 paints `_currentTokens[0]` and
        /// column 2 paints `_currentTokens[1]`. The caption set comes from `Token`, so both value
        /// columns share the same rows.
        /// </summary>
        private void tbl_PaintCell(PaintCellArgs e)
        {
            // Clears the selection flag, so cells never draw as selected.
            e.Selected = false;
            var j = Int32.Parse(e.ID);
            var i = e.Row;
            var painttok = 0;

            var caption = !_isFo ? _colInfo[i].Trim() : Symbols.Symbols.InstrumentType(Token) == 8 ? _colinfomcxfut[i].Trim() : _colinfo1[i].Trim();

            var s = "";

            switch (j)
            {
                case 0:
                    e.CellValue = caption;
                    if (caption == "Return (1Yr / YTD)")
                    {
                        e.FillColor = Color.Black;
                        e.TextColor = Color.White;
                    }
                    return;
                case 1:
                    if (_currentTokens.Count > 0)
                        painttok = _currentTokens[0];
                    break;

                case 2:
                    if (_currentTokens.Count > 1)
                        painttok = _currentTokens[1];
                    break;

            }

            // A missing or non-positive token returns before any value is set.
            if (painttok < 1)
                return;

            var ticker = Data.Symbol.Value(painttok, "Ticker");
            var exchange = Symbols.Symbols.MarketID(painttok);
            float dNumTprice;
            // `TryParse` leaves 0 when a field is missing or not numeric. That 0 is what the Range
            // and Spread rows test for to print "NA".
            float.TryParse(Data.Symbol.Value(painttok, "SYMBOL_TPRICE"), out dNumTprice);
            float high;
            float.TryParse(Data.Symbol.Value(painttok, "SYMBOL_HIGH"), out high);
            float low;
            float.TryParse(Data.Symbol.Value(painttok, "SYMBOL_LOW"), out low);
            float bid;
            float.TryParse(Data.Symbol.Value(painttok, "SYMBOL_BID"), out bid);
            float ask;
            float.TryParse(Data.Symbol.Value(painttok, "SYMBOL_ASK"), out ask);

            float dNumtotbid;
            float.TryParse(Data.Symbol.Value(painttok, "SYMBOL_TOTBID"), out dNumtotbid);
            float dNumtotask;
            float.TryParse(Data.Symbol.Value(painttok, "SYMBOL_TOTASK"), out dNumtotask);
            string a;
            string b;
            // Each case label must match a caption string exactly. A caption with no matching case
            // is shown with an empty value.
            switch (caption)
            {
                case "Ticker":
                    s = ticker;
                    // Blue underlined text marks the ticker as clickable, using the same condition
                    // as `tbl_CellClick`.
                    if ((Symbols.Symbols.ExType(Token) != "D") && Symbols.Symbols.Segment(Token) != 3)
                    {
                        e.TextColor = Color.Blue;
                        e.TextUnderline = true;
                    }

                    break;
                // Names of 15 or more characters are cut to the first 15 plus "..". For example, a
                // 20-character name becomes its first 15 characters followed by ".. ( 1.2 %)". The
                // text is green for a positive change and red for zero or a negative change.
                case "Sub-Sector":
					if (SectorPerfDataWithexch.ContainsKey(exchange) && SectorPerfDataWithexch[exchange] != null)
					{
                        if (SectorPerfDataWithexch[exchange].SubSectorName.Length >= 15)
                        {
                            s = SectorPerfDataWithexch[exchange].SubSectorName.Substring(0, 15) + ".. ( " + SectorPerfDataWithexch[exchange].SubSectorMktCapWtdAvgChgPer.ToString() + " %)";
                        }
                        else if (SectorPerfDataWithexch[exchange] != null)
                        {
                            s = SectorPerfDataWithexch[exchange].SubSectorName + " ( " + SectorPerfDataWithexch[exchange].SubSectorMktCapWtdAvgChgPer.ToString() + " %)";
                        }

                        if (SectorPerfDataWithexch[exchange].SubSectorMktCapWtdAvgChgPer > 0)
                            e.TextColor = Color.Green;
                        else
                            e.TextColor = Color.Red;
                    }
                    else
                        s = "";
                    break;
                case "Sector":
					if (SectorPerfDataWithexch.ContainsKey(exchange) && SectorPerfDataWithexch[exchange] != null)
					{
                        if (SectorPerfDataWithexch[exchange].SectorName.Length >= 15)
                        {
                            s = SectorPerfDataWithexch[exchange].SectorName.Substring(0, 15) + ".. ( " + SectorPerfDataWithexch[exchange].SectorMktCapWtdAvgChgPer.ToString() + " %)";
                        }
                        else
                        {
                            s = SectorPerfDataWithexch[exchange].SectorName + " ( " + SectorPerfDataWithexch[exchange].SectorMktCapWtdAvgChgPer.ToString() + " %)";
                        }

                        if (SectorPerfDataWithexch[exchange].SectorMktCapWtdAvgChgPer > 0)
                            e.TextColor = Color.Green;
                        else
                            e.TextColor = Color.Red;
                    }
                    else
                        s = "";
                    break;
                // An empty face value is shown as "-".
                case "ISIN / Face Value":
                    var floatvalue = Groups.GetFaceValue(exchange, ticker);
                    if (floatvalue == "")
                        floatvalue = "-";
                    s = Symbols.Symbols.GetISINByToken(painttok) + " / " + floatvalue;
                    break;
                case "Last Traded Time":
                    s = MBP.LastUpdateDate(painttok) + " " + Data.Symbol.Value(painttok, "SYMBOL_TIME");
                    break;
                case "LTP @ Qty":
                    // A "+" tick adds an up arrow and green text, a "-" tick a down arrow and red
                    // text. Any other tick value gives plain black text.
                    var tick = Data.Symbol.Value(painttok, "SYMBOL_TICK");
                    switch (tick)
                    {
                        case "+":
                            s = "▲ " +
                                dNumTprice.ToString(Symbols.Symbols.PriceFormatString(painttok)) +
                                " @ " + Data.Symbol.Value(painttok, "SYMBOL_VOLUME");
                            e.TextColor = Color.Green;
                            break;
                        case "-":
                            s = "▼ " +
                                dNumTprice.ToString(Symbols.Symbols.PriceFormatString(painttok)) +
                                " @ " + Data.Symbol.Value(painttok, "SYMBOL_VOLUME");
                            e.TextColor = Color.Red;
                            break;
                        default:
                            s = dNumTprice.ToString(Symbols.Symbols.PriceFormatString(painttok)) +
                                " @ " + Data.Symbol.Value(painttok, "SYMBOL_VOLUME");
                            e.TextColor = Color.Black;
                            break;
                    }
                    break;
                case "Change":
                    s = Data.Symbol.Value(painttok, "SYMBOL_CHANGE") + " (" +
                        Data.Symbol.Value(painttok, "SYMBOL_CHANGEPC") +
                        "%)";
                    break;
                // The text is formatted here. The fill colour comes from the bid flag through
                // `SetTickColor`.
                case "Bid @ Bid Qty":
                                            s = bid.ToString(Symbols.Symbols.PriceFormatString(painttok)) + " @ " +
                                                Data.Symbol.Value(painttok, "SYMBOL_BIDQTY");
                    a = Data.Symbol.Value(painttok, "SYMBOL_BPF");
                    SetTickColor(e, a);
                    break;
                case "Ask @ Ask Qty":
                                            s = ask.ToString(Symbols.Symbols.PriceFormatString(painttok)) + " @ " +
                                                Data.Symbol.Value(painttok, "SYMBOL_ASKQTY");
                    b = Data.Symbol.Value(painttok, "SYMBOL_APF");
                    SetTickColor(e, b);
                    break;
                // Parsed as integers and printed with group separators, so 1234567 becomes
                // "1,234,567" in cultures that use commas.
                case "T.Bid / T.Ask":
                    int dNumTotbid;
                    int.TryParse(Data.Symbol.Value(painttok, "SYMBOL_TOTBID"), out dNumTotbid);
                    int dNumTotask;
                    int.TryParse(Data.Symbol.Value(painttok, "SYMBOL_TOTASK"), out dNumTotask);

                    s = dNumTotbid.ToString("N0") + " / " +
                        dNumTotask.ToString("N0");
                    break;
                // The ratio stays 0 when total ask is 0, which avoids dividing by zero. For
                // example, 3000 bid over 1500 ask gives 2, printed in the instrument's price
                // format.
                case "Bid / Ofr Ratio":
                    double bidoffratio = 0;
                    if (dNumtotask > 0)
                        bidoffratio = dNumtotbid / dNumtotask;
                    s = bidoffratio.ToString(Symbols.Symbols.PriceFormatString(painttok));
                    break;
                case "T.Volume @ Avg Price":
                    int dTotvol;
                    int.TryParse(Data.Symbol.Value(painttok, "SYMBOL_TOTVOL"), out dTotvol);
                    float dAvg;
                    float.TryParse(Data.Symbol.Value(painttok, "SYMBOL_AVG"), out dAvg);
                    s = dTotvol.ToString("N0") +
                        " @ " +
                        dAvg.ToString(Symbols.Symbols.PriceFormatString(painttok));
                    if (_cMenuInd.isunusual(painttok))
                    {
                        e.TextColor = Color.Blue;
                    }
                    break;
                // For option types CA, CE, PA and PE, turnover is (average + strike) × quantity /
                // 10,000,000. For example, (12.5 + 100) × 200,000 = 22,500,000, which gives 2.25.
                // A strike string that is not an integer parses as 0.
                case "Turnover (Cr)":
                    {
                        var Optype = Symbols.Symbols.OPType(painttok);
                        if (Optype == "CA" || Optype == "CE" || Optype == "PA" || Optype == "PE")
                        {
                            double dAvg1;
                            double.TryParse(Data.Symbol.Value(painttok, "SYMBOL_AVG"), out dAvg1);
                            int TotQty;
                            int.TryParse(Data.Symbol.Value(painttok, "SYMBOL_TOTVOL"), out TotQty);

                            int SPrice;
                            int.TryParse(Symbols.Symbols.StrikePrice(painttok), out SPrice);
                            var optinalturnover = ((dAvg1 + SPrice) * TotQty) / (1E+007);
                            s = optinalturnover.ToString(Symbols.Symbols.PriceFormatString(painttok));

                            break;
                        }
                        else
                        {
                            // Other instruments take the total value field directly: 25,000,000
                            // becomes 2.5.
                            s = Data.Symbol.Value(painttok, "SYMBOL_TOTVAL");
                            double dTotvalue;
                            double.TryParse(s, out dTotvalue);
                            var totvaluecr = dTotvalue / (1E+007);
                            s = totvaluecr.ToString(Symbols.Symbols.PriceFormatString(painttok));
                            break;
                        }
                    }
                case "Open / P.Close":
                    float open;
                    float.TryParse(Data.Symbol.Value(painttok, "SYMBOL_OPEN"), out open);
                    float popen;
                    float.TryParse(Data.Symbol.Value(painttok, "SYMBOL_CLOSE"), out popen);


                    s = open.ToString(Symbols.Symbols.PriceFormatString(painttok))
                        + " / " + popen.ToString(Symbols.Symbols.PriceFormatString(painttok));
                    break;
                case "Upper / Lower Circuit":
                    s = UppLowCircuit(painttok, "UPPERCRT") + " / " + UppLowCircuit(painttok, "LOWERCRT");
                    break;
                case "High / Low":
                    s = high.ToString(Symbols.Symbols.PriceFormatString(painttok))
                        + " / " + low.ToString(Symbols.Symbols.PriceFormatString(painttok));
                    break;
                case "1Wk High / Low":
                    s = LiveScannerData.Get5DaysHigh(painttok) + " / " +
                        LiveScannerData.Get5DaysLow(painttok);
                    break;
                case "1Mon High / Low":
                    s = LiveScannerData.Get1MonthHigh(painttok) + " / " +
                        LiveScannerData.Get1MonthLow(painttok);
                    break;
                // A missing 52-week high ("-" or "") prints "NA". Otherwise the value is
                // reformatted and followed by its date in day-month-year order.
                case "52Wk high":
                    var w52High = LiveScannerData.GetW52High(painttok);
                    string w52HighStr;
                    if (w52High == "-" || w52High == "")
                        w52HighStr = "NA";
                    else
                        w52HighStr = float.Parse(w52High).ToString(Symbols.Symbols.PriceFormatString(painttok));

                    s = w52HighStr + " / " + GetDateFormat(LiveScannerData.GetW52HighDate(painttok));
                    e.FillColor = TableDefaults.TickUp;
                    e.TextColor = Color.Black;
                    break;
                case "52Wk Low":
                    var w52Low = LiveScannerData.GetW52Low(painttok);
                    string w52Lowstr;
                    if (w52Low == "-" || w52Low == "")
                        w52Lowstr = "NA";
                    else
                        w52Lowstr = float.Parse(w52Low).ToString(Symbols.Symbols.PriceFormatString(painttok));

                    s = w52Lowstr + " / " + GetDateFormat(LiveScannerData.GetW52LowDate(painttok));
                    e.FillColor = TableDefaults.TickDown;
                    e.TextColor = Color.Black;
                    break;
                case "All time high":
                    float ath;
                    float.TryParse(LiveScannerData.GetAllTimeHigh(painttok), out ath);
                    s = ath.ToString(Symbols.Symbols.PriceFormatString(painttok)) + " / " +
                        GetDateFormat(LiveScannerData.GetAllTimeHighDate(painttok));
                    e.FillColor = TableDefaults.TickUp;
                    e.TextColor = Color.Black;
                    break;
                case "All time low":
                    float atl;
                    float.TryParse(LiveScannerData.GetAllTimeLow(painttok), out atl);
                    s = atl.ToString(Symbols.Symbols.PriceFormatString(painttok)) + " / " +
                        GetDateFormat(LiveScannerData.GetAllTimeLowDate(painttok));
                    e.FillColor = TableDefaults.TickDown;
                    e.TextColor = Color.Black;
                    break;
                case "MA 14 / 50 Days":
                    s = LiveScannerData.GetMovingAvg(painttok, 14) + " / " +
                        LiveScannerData.GetMovingAvg(painttok, 50);
                    break;
                case "MA 100 / 200 Days":
                    s = LiveScannerData.GetMovingAvg(painttok, 100) + " / " +
                        LiveScannerData.GetMovingAvg(painttok, 200);
                    break;
                case "1Wk / 1Mon Avg Vol":

                    s = LiveScannerData.GetAvgDailyVol5(painttok).ToString("N0") + " / " +
                        LiveScannerData.GetAvgDailyVol30(painttok).ToString("N0");
                    break;
                // Shows the absolute range and its percentage of the low. For example, high 110
                // and low 100 give "10 (10.00%)". "NA" appears if either value is 0.
                case "Range":
                    string range;
                    string range1;
                    if (high != 0 && low != 0)
                    {
                        var h = (high - low);
                        var perr = ((high - low) / low) * 100;

                        range = h.ToString(Symbols.Symbols.PriceFormatString(painttok));
                        range1 = perr.ToString("N2") + "%";
                    }
                    else
                    {
                        range = range1 = "NA";
                    }

                    s = range + " (" + range1 + ")";
                    break;
                // The spread percentage is relative to the ask. For example, ask 101 and bid 100
                // give "1 (0.99%)". "NA" appears if either value is 0.
                case "Spread":
                    string spr;
                    string spr1;
                    if (ask != 0 && bid != 0)
                    {
                        var spread = (ask - bid);
                        var percent = ((ask - bid) / ask) * 100;
                        spr = spread.ToString(Symbols.Symbols.PriceFormatString(painttok));
                        spr1 = percent.ToString("N2") + "%";
                    }
                    else
                    {
                        spr = spr1 = "NA";
                    }
                    s = spr + " (" + spr1 + ")";

                    break;
                // A "-" from the scanner prints as "NA" for each half.
                case "PE / TTMEPS":
                    var perant = LiveScannerData.GetPERatio(painttok);
                    var peRatio = perant == "-" ? "NA" : perant;

                    var epsant = LiveScannerData.GetEPSValue(painttok);
                    var eps = epsant == "-" ? "NA" : epsant;
                    s = peRatio + " / " + eps;
                    break;
                case "Open Interest":
                    double oi;
                    double.TryParse(Data.Symbol.Value(painttok, "SYMBOL_OI"), out oi);
                    s = oi.ToString("N0");
                    break;
                case "Change in OI":
                    double changeoi;
                    double.TryParse(Data.Symbol.Value(painttok, "SYMBOL_CHANGEOI"), out changeoi);
                    s = changeoi.ToString("N0") + " (" + Data.Symbol.Value(painttok, "SYMBOL_CHANGEPCOI") + " %)";
                    // The colour follows the sign of the formatted change, so zero counts as
                    // green.
                    e.TextColor = s.StartsWith("-") ? Color.Red : Color.Green;
                    break;
                // Market cap in crore is total shares × LTP / 10,000,000. For example, 50,000,000
                // shares at 200 give 1,000.00. Zero shares prints "NA".
                case "Mkt Cap (Cr)":
                    var tSharesStr = Groups.GetTotalShares(exchange, ticker);
                    if (tSharesStr == 0)
                    {
                        s = "NA";
                        break;
                    }
                    var marketCap = tSharesStr * dNumTprice / 10000000f; //convert into cr
                    s = marketCap.ToString("N2");
                    break;
                case "Return (1Yr / YTD)":
                    var value1 = LiveScannerData.GetOYReturn(painttok);
                    var value2 = LiveScannerData.GetYTDReturn(painttok);
                    s = value1 + "% / " + value2 + "%";
                    e.FillColor = Color.Black;
                    e.TextColor = Color.White;
                    break;
                case "Instrument":
                    var name = Symbols.Symbols.GetInstrumentName(painttok);
                    var optionType = Symbols.Symbols.OPType(painttok);

                    // The option type is appended unless it is "XX" or empty.
                    if (optionType.ToUpper() != "XX" &&
                        !String.IsNullOrEmpty(optionType))
                        s = name + " - " + optionType;
                    else
                        s = name;
                    break;
                case "Expiry Date":
                    // The expiry string is read as four year digits, two month digits and two day
                    // digits, then reordered to day-month-year. A string shorter than 8 characters
                    // leaves the cell blank.
                    var exp1 = Symbols.Symbols.ExpDate(painttok);
                    if (exp1.Length < 8)
                    {
                        break;
                    }
                    var strYear = exp1.Substring(0, 4);
                    var strMonth = exp1.Substring(4, 2);
                    var strDay = exp1.Substring(6, 2);
                    s = strDay + "-" + strMonth + "-" + strYear;
                    break;

                case "Last Trading Date":
                    // Uses the same source field as Expiry Date, so the two rows always match.
                    var lasttradedate = Symbols.Symbols.ExpDate(painttok);
                    if (lasttradedate.Length < 8)
                    {
                        break;
                    }

                    s = lasttradedate.Substring(6, 2) + "-" + lasttradedate.Substring(4, 2) + "-" + lasttradedate.Substring(0, 4);
                    break;
                case "Mkt Lot / Tick Size":
                    var marketlot = Symbols.Symbols.MktLot(painttok);
                    var ticksize = Symbols.Symbols.Ticksize(painttok);
                    s = marketlot + " / " + ticksize.ToString();
                    break;
                case "Delivery Unit":
                    // Integer division means only tokens from 5,000,000 to 5,999,999 get a unit
                    // value. All other tokens show "NA". The same test is used for the next two
                    // rows.
                    if (painttok / 1000000 == 5)
                    {
                        s = Symbols.Symbols.CommodityDeliverUnit(painttok);
                    }
                    else
                    {
                        s = "NA";
                    }
                    break;
                case "Price Unit":
                    if (painttok / 1000000 == 5)
                    {
                        s = Symbols.Symbols.CommodityPriceUnit(painttok).ToString();
                    }
                    else
                    {
                        s = "NA";
                    }
                    break;
                case "Quantity Unit":
                    if (painttok / 1000000 == 5)
                    {
                        s = Symbols.Symbols.CommodityQuantityUnit(painttok);
                    }
                    else
                    {
                        s = "NA";
                    }
                    break;
            }

            // The Change row is coloured after the switch, using the sign of its formatted text.
            if (caption == "Change")
            {
                e.TextColor = s.StartsWith("-")
                        ? TableDefaults.ChangeDownColor
                        : TableDefaults.ChangeUpColor;
            }

            e.CellValue = s;
        }

        /// <summary>
        /// A "+" flag gives the up fill and a "-" flag the down fill, both with white text. Any
        /// other flag leaves the colours untouched.
        /// </summary>
        private static void SetTickColor(PaintCellArgs e, string bp)
        {
            switch (bp)
            {
                case "+":

                    e.FillColor = TableDefaults.TickUp;
                    e.TextColor = Color.White;
                    break;
                case "-":
                    e.FillColor = TableDefaults.TickDown;
                    e.TextColor = Color.White;
                    break;
            }
        }

        /// <summary>
        /// Uses the previous close and the band percentage. The upper limit is rounded down to a
        /// 0.05 step and the lower limit up, after truncating to two decimals. For example, close
        /// 101.30 with band 5 gives about 106.365, then 106.36, then 106.35 for the upper limit.
        /// The lower limit goes from 96.235 to 96.23 to 96.25. A zero band, or a result of 0, gives
        /// "NA".
        /// </summary>
        private static string UppLowCircuit(int painttok, string s)
        {
            int bandValue;
            int.TryParse(LiveScannerData.GetPriceBand(painttok), out bandValue);

            string result;
            if (bandValue == 0)
            {
                result = "NA";
            }
            else
            {
                float close;
                float.TryParse(Data.Symbol.Value(painttok, "SYMBOL_CLOSE"), out close);

                var ptCircuit = 0.0;
                if (s.Equals("UPPERCRT"))
                {
                    ptCircuit = close + (close * bandValue / 100);
                    ptCircuit = Math.Truncate(ptCircuit * 100) / 100;
                    ptCircuit = ptCircuit.ToString("###.00").EndsWith("5") || ptCircuit.ToString("###.00").EndsWith("0") ? ptCircuit : ptCircuit - (ptCircuit % 0.05f);
                }
                else if (s.Equals("LOWERCRT"))
                {
                    ptCircuit = close - (close * bandValue / 100);
                    ptCircuit = Math.Truncate(ptCircuit * 100) / 100;
                    ptCircuit = ptCircuit.ToString("###.00").EndsWith("5") || ptCircuit.ToString("###.00").EndsWith("0") ? ptCircuit : 0.05f - (ptCircuit % 0.05f) + ptCircuit;
                }

                result = ptCircuit == 0 ? "NA" : ptCircuit.ToString("F2");
            }

            return result;
        }

        /// <summary>
        /// Reorders an 8-character year-month-day string into day-month-year. An empty string, or
        /// one shorter than 8 characters, returns "-".
        /// </summary>
        private static string GetDateFormat(string date)
        {
            if (date == "" || date.Length < 8)
            {
                return "-";
            }

            var year = date.Substring(0, 4);
            var mth = date.Substring(4, 2);
            var day = date.Substring(6, 2);

            return day + "-" + mth + "-" + year;
        }

        #endregion

        //---removes all added list from wslist
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Balances the counter increment in `OnLoad`, releases each current token's references
            // and subscriptions, and removes all three event handlers so the event manager stops
            // calling this control.
            FeatureMaster.DQCount--;
            foreach (var t in _currentTokens)
            {
                MBP.ReleaseRef(t);
                TList.RemoveToken(t);
            }
            BList.RemoveViewToken(_currentTokens);
            // After `ChangeSymbol`, `_previousTokens` holds the same tokens as `_currentTokens`.
            BList.RemoveTradeFnOToken(_previousTokens);
            EventManager.Remove("UpdateSym", UpdateSym);
            EventManager.Remove("UpdateMBP", UpdateMbp);
            EventManager.Remove("SymbolViewChanged", SymbolViewChanged);
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// The button text is the expand state. "&gt;&gt;" switches to three columns and "&lt;&lt;"
        /// back to two. `SeparateforDq` and `EquityandDerivativewindowchange` read the same text to
        /// choose widths. Unless the host is a workspace panel, it is resized to width 600 or 380,
        /// with height 410 for derivatives and the stored height otherwise.
        /// </summary>
        private void Expand_Click(object sender, EventArgs e)
        {
            switch (Expand.Text)
            {
                case ">>":
                    Expand.Text = "<<";
                    toolTip1.SetToolTip(Expand, "Click to Collapse");
                    OtherMar(true);
                    if (!(Parent is WorkSpaces.WorkspacePanel))
                    {
                        Parent.Height = _isFo ? 410 : Settings.Default.CTXDetailedViewWinSize.Height;
                        Parent.Width = 600;
                    }
                    break;
                case "<<":
                    Expand.Text = ">>";
                    toolTip1.SetToolTip(Expand, "Click to expand");
                    OtherMar(false);
                    if (!(Parent is WorkSpaces.WorkspacePanel))
                    {
                        Parent.Height = _isFo ? 410 : Settings.Default.CTXDetailedViewWinSize.Height;
                        Parent.Width = 380;
                    }
                    break;
                default:
                    break;
            }

            RefreshTable();
        }
    }
}
