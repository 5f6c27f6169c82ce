/*
 * Lets the user enter up to ten symbols and an amount, then fills a table showing what that amount
 * would be worth today if it had been invested one week, one month, three months, six months or
 * one year ago. Btncal_Click builds _tokens, one token per table row: the benchmark index rows
 * (NIFTY 50 and/or Sensex, one per matching broker market) come first and are counted in _rw, then
 * the symbols that matched _allSymList. tblperf_PaintCell, tblperf_RowSelectionChanged and
 * tblperf_DoubleClick all read _tokens and treat any row below _rw as an index row, so these two
 * fields must stay in step. The inputs are saved to Store as eleven comma-separated fields when
 * the handle is destroyed and restored in OnLoad, which runs AutoFillSymbols before SetControls so
 * the lookup list is filled before the restored inputs are calculated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ExData;
using Symbols;
using Core;
using Core.Table;

namespace Controls
{

    public partial class Stkinvest : WndFrame
    {

        /// <summary>
        /// The first argument of each column is the ID that tblperf_PaintCell compares against e.ID
        /// to choose a value, so renaming an ID here needs the same change there.
        /// </summary>
        private readonly TableColumn[] col = new TableColumn[]
	{
	    new TableColumn("Name", 150, 0, true, false),
	    new TableColumn("SYMBOL_CLOSE", 65, 1, true, true),
	    new TableColumn("er_1weeksba", 85, 2, true, true),
	    new TableColumn("er_1monthba", 85, 3, true, true),
	    new TableColumn("er_3monthsba", 85, 4, true, true),
	    new TableColumn("er_6monthsba", 85, 5, true, true),
	    new TableColumn("er_1yearba", 85, 6, true, true) };
        private TableManager _tm;
        /// <summary>
        /// Grid that shows one row per entry in _tokens; its RowCount is set by Btncal_Click.
        /// </summary>
        private Table _tblperf;
        /// <summary>
        /// Row tokens in display order: the first _rw entries are index positions, the rest are
        /// symbol tokens taken from _allSymList.
        /// </summary>
        private List<Int32> _tokens;
        private SymCMenu _cMenuSym;
        private SecCmenu _cMenuInd;
        /// <summary>
        /// Number of leading index rows in _tokens, rebuilt on every calculation; row indexes below
        /// it use index lookups instead of symbol lookups.
        /// </summary>
        private Int32 _rw;


        public Stkinvest()
        {
            // Must run before TableCreation, which hooks events on the text boxes and adds the
            // grid to panel1, all of which InitializeComponent creates.
            InitializeComponent();
            TableCreation();
        }

        /// <summary>
        /// Creates the grid, wires its paint, selection and double-click events, and hooks focus
        /// handling for all ten symbol boxes.
        /// </summary>
        private void TableCreation()
        {
            _tm = Core.Table.TableManagers.Get();
            _tblperf = new Core.Table.Table(_tm, col);
            _tokens = new List<Int32>();
            _tblperf.PaintCell += new Core.Table.Table.OnPaintCell(tblperf_PaintCell);
            _tblperf.RowSelectionChanged += new Core.Table.Table.OnRowSelectionChanged(tblperf_RowSelectionChanged);
            _tblperf.DoubleClick += new Core.Table.Table.OnCellDoubleClick(tblperf_DoubleClick);
            _tblperf.RowHeight = 25;
            _cMenuSym = new SymCMenu();
            _cMenuInd = new SecCmenu();
            // The index menu is the default until a row selection swaps it in
            // tblperf_RowSelectionChanged.
            _tblperf.ContextMenuStripRow = _cMenuInd.MkMenu();
            // GotFocus and Click share one handler so the text is selected again when clicking
            // into a box that already has focus.
            txtSymbol.GotFocus += new EventHandler(txtSymbol_GotFocus);
            txtSymbol.Click += new EventHandler(txtSymbol_GotFocus);
            txtSymbol2.GotFocus += new EventHandler(txtSymbol2_GotFocus);
            txtSymbol2.Click += new EventHandler(txtSymbol2_GotFocus);
            txtSymbol3.GotFocus += new EventHandler(txtSymbol3_GotFocus);
            txtSymbol3.Click += new EventHandler(txtSymbol3_GotFocus);
            txtSymbol4.GotFocus += new EventHandler(txtSymbol4_GotFocus);
            txtSymbol4.Click += new EventHandler(txtSymbol4_GotFocus);
            txtSymbol5.GotFocus += new EventHandler(txtSymbol5_GotFocus);
            txtSymbol5.Click += new EventHandler(txtSymbol5_GotFocus);
            txtSymbol6.GotFocus += new EventHandler(txtSymbol6_GotFocus);
            txtSymbol6.Click += new EventHandler(txtSymbol6_GotFocus);
            txtSymbol7.GotFocus += new EventHandler(txtSymbol7_GotFocus);
            txtSymbol7.Click += new EventHandler(txtSymbol7_GotFocus);
            txtSymbol8.GotFocus += new EventHandler(txtSymbol8_GotFocus);
            txtSymbol8.Click += new EventHandler(txtSymbol8_GotFocus);
            txtSymbol9.GotFocus += new EventHandler(txtSymbol9_GotFocus);
            txtSymbol9.Click += new EventHandler(txtSymbol9_GotFocus);
            txtSymbol10.GotFocus += new EventHandler(txtSymbol10_GotFocus);
            txtSymbol10.Click += new EventHandler(txtSymbol10_GotFocus);
            // The grid fills panel1, which spans all seven columns of the bottom layout row.
            panel1.Controls.Add(_tblperf.Grid);


        }

        /// <summary>
        /// Double-clicking an index row opens the index window by its name; any other row opens the
        /// detailed quote for its token.
        /// </summary>
        private void tblperf_DoubleClick(Int32 rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= _tokens.Count) return;

            Int32 token = _tokens[rowIndex];
            // A zero token marks nothing to open.
            if (token == 0) return;


            if (rowIndex < _rw)
            {
                String idxname = Data.Index.Value(token, "INDEX_NAME");
                // An index with no name cannot be opened by name, so nothing happens.
                if (idxname == "") return;
                WorkSpace.Manager.Create("Controls", "FrmIndexDQ", (object)idxname, WindowsBound.Get("FrmIndexDQ"));
            }
            else
            {
                ShowDetailQuote(token);
            }
        }

        /// <summary>
        /// Opens the detailed quote window only when the DETAILEDQUOTE feature is accepted.
        /// </summary>
        private void ShowDetailQuote(Int32 t)
        {
            if (!FeatureMaster.Accepted("DETAILEDQUOTE")) return;

            WorkSpace.Manager.Create("FrmCTXDetailedView", (object)t, WindowsBound.Get("FrmCTXDetailedView"));
        }

        /// <summary>
        /// Swaps the row context menu to match the selected row kind and hands the menu the
        /// selection it will act on.
        /// </summary>
        private void tblperf_RowSelectionChanged(Int32 rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= _tokens.Count) return;

            Int32 token = _tokens[rowIndex];
            if (token == 0)
            {
                return;
            }
            if (rowIndex < _rw)
            {
                // The index menu is set before the name check, so an index with an empty name
                // keeps whatever idxname the menu held before.
                _tblperf.ContextMenuStripRow = _cMenuInd.MkMenu();
                String idxname = Data.Index.Value(token, "INDEX_NAME");
                if (idxname == "") return;
                _cMenuInd.idxname = idxname;
            }
            else
            {
                // Symbol rows get the symbol menu, which is given the selected token.
                _tblperf.ContextMenuStripRow = _cMenuSym.MkMenu(true);
                _cMenuSym.selectedToken = token;
            }
        }


        protected override void OnLoad(EventArgs e)
        {
            // AutoFillSymbols must come first: SetControls may call Btncal_Click, which looks
            // symbols up in _allSymList.
            base.OnLoad(e);
            AutoFillSymbols();
            SetControls();
        }

        /// <summary>
        /// Restores the saved inputs; the stored text must split into at least eleven fields, ten
        /// symbols then the amount, or nothing is restored.
        /// </summary>
        private void SetControls()
        {
            String commaSepVal = Store.Get("InvestmentStocksAdded");
            if (String.IsNullOrEmpty(commaSepVal)) return;
            Int32 amt = 0;
            // StringSplitOptions.None keeps empty fields, so blank boxes keep their place, e.g.
            // "A,,,,,,,,,,5000" gives eleven fields with only the first box and the amount filled.
            String[] commaSepValue1 = commaSepVal.Split(new[] { "," }, StringSplitOptions.None);
            if (commaSepValue1.Length < 11) return;
            txtSymbol.Text = commaSepValue1[0].ToString();
            txtSymbol2.Text = commaSepValue1[1].ToString();
            txtSymbol3.Text = commaSepValue1[2].ToString();
            txtSymbol4.Text = commaSepValue1[3].ToString();
            txtSymbol5.Text = commaSepValue1[4].ToString();
            txtSymbol6.Text = commaSepValue1[5].ToString();
            txtSymbol7.Text = commaSepValue1[6].ToString();
            txtSymbol8.Text = commaSepValue1[7].ToString();
            txtSymbol9.Text = commaSepValue1[8].ToString();
            txtSymbol10.Text = commaSepValue1[9].ToString();
            Investamount.Text = commaSepValue1[10].ToString();
            // The amount is parsed as an integer here, so a saved value such as "5000.5" gives 0
            // and the table is not recalculated on load even though the box is filled.
            Int32.TryParse(Investamount.Text, out amt);
            if (amt > 0)
            {
                Btncal_Click(null, null);
            }
        }

        /// <summary>
        /// Maps symbol text to token; feeds both the autocomplete lists and the lookup in
        /// Btncal_Click.
        /// </summary>
        private Dictionary<string, int> _allSymList = new Dictionary<string, Int32>();
        /// <summary>
        /// Builds _allSymList from the two symbol dictionaries and loads its keys into every symbol
        /// box's autocomplete list.
        /// </summary>
        private void AutoFillSymbols()
        {
            try
            {
                // Get the two separate dictionaries
                Dictionary<string, int> tAllSymList = Symbols.Symbols.ScripTokenList;
                Dictionary<string, int> tickerTokenList = Symbols.Symbols.TickerTokenList;

                // Merge with priority: ScripTokenList overrides duplicate keys
                Dictionary<string, int> mergedDict = tAllSymList
                    .Concat(tickerTokenList.Where(kvp => !tAllSymList.ContainsKey(kvp.Key)))
                    .ToDictionary(x => x.Key, x => x.Value);

                // Keys containing "XX" or "FUT" are left out; the ContainsKey check keeps repeated
                // calls from throwing on keys already added.
                foreach (var symtk in mergedDict.Keys)
                {
                    string segment = Symbols.Symbols.Series(mergedDict[symtk]);

                    if (!symtk.Contains("XX") && !symtk.Contains("FUT") && !_allSymList.ContainsKey(symtk))
                    {
                        _allSymList.Add(symtk, mergedDict[symtk]);
                    }
                }

                // With no usable symbols the autocomplete lists stay empty.
                if (_allSymList == null || _allSymList.Count == 0) return;

                // Copies the keys into an array because AutoCompleteStringCollection.AddRange
                // takes a string array.
                String[] items = new String[_allSymList.Count];
                Int32 index = 0;
                foreach (String key in _allSymList.Keys)
                {
                    items[index] = key;
                    index++;
                }
                txtSymbol.AutoCompleteCustomSource.AddRange(items);
                txtSymbol2.AutoCompleteCustomSource.AddRange(items);
                txtSymbol3.AutoCompleteCustomSource.AddRange(items);
                txtSymbol4.AutoCompleteCustomSource.AddRange(items);
                txtSymbol5.AutoCompleteCustomSource.AddRange(items);
                txtSymbol6.AutoCompleteCustomSource.AddRange(items);
                txtSymbol7.AutoCompleteCustomSource.AddRange(items);
                txtSymbol8.AutoCompleteCustomSource.AddRange(items);
                txtSymbol9.AutoCompleteCustomSource.AddRange(items);
                txtSymbol10.AutoCompleteCustomSource.AddRange(items);

            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so the control still opens, possibly with an
                // incomplete symbol list.
                AppLogs.Logs.Write(ex, "AutoFillSymbols Method stk perf");
            }
        }

        void txtSymbol_GotFocus(object sender, EventArgs e)
        {
            txtSymbol.SelectAll();
        }
        void txtSymbol2_GotFocus(object sender, EventArgs e)
        {
            txtSymbol2.SelectAll();
        }
        void txtSymbol3_GotFocus(object sender, EventArgs e)
        {
            txtSymbol3.SelectAll();
        }
        void txtSymbol4_GotFocus(object sender, EventArgs e)
        {
            txtSymbol4.SelectAll();
        }
        void txtSymbol5_GotFocus(object sender, EventArgs e)
        {
            txtSymbol5.SelectAll();
        }
        void txtSymbol6_GotFocus(object sender, EventArgs e)
        {
            txtSymbol6.SelectAll();
        }
        void txtSymbol7_GotFocus(object sender, EventArgs e)
        {
            txtSymbol7.SelectAll();
        }
        void txtSymbol8_GotFocus(object sender, EventArgs e)
        {
            txtSymbol8.SelectAll();
        }
        void txtSymbol9_GotFocus(object sender, EventArgs e)
        {
            txtSymbol9.SelectAll();
        }
        void txtSymbol10_GotFocus(object sender, EventArgs e)
        {
            txtSymbol10.SelectAll();
        }

        /// <summary>
        /// Amount parsed by the last Btncal_Click; tblperf_PaintCell and Getvalue both read it, so
        /// cells stay blank until a nonzero amount has been calculated.
        /// </summary>
        private Double investamoun;
        private void Btncal_Click(object sender, System.EventArgs e)
        {
            if (txtSymbol.Text == "" && txtSymbol2.Text == "" && txtSymbol3.Text == "" && txtSymbol4.Text == "" && txtSymbol5.Text == "" && txtSymbol6.Text == "" && txtSymbol7.Text == "" && txtSymbol8.Text == "" && txtSymbol9.Text == "" && txtSymbol10.Text == "" && _allSymList == null) return;
            // Tokens are cleared before the amount check, so a zero or unparsable amount leaves no
            // rows for tblperf_PaintCell to fill.
            _tokens.Clear();
            Double.TryParse(Investamount.Text, out investamoun);
            if (investamoun == 0) return;
            // One index row is added per broker market named NSE or BSE, with position 0 treated
            // as not found. Example: a broker with both markets gives NIFTY 50 then Sensex, _rw =
            // 2, and the first symbol lands in row 2.
            _rw = 0;
            for (Int32 i = 0; i < UC.GetBrokerMktCount(); i++)
            {
                String mktName = UC.GetMarketName(UC.GetBrokerMktID(i)).ToString().ToUpper();
                if (mktName == "NSE")
                {                    
                    Int32 idx = Data.Index.IndexPosition("NIFTY 50");
                    if (idx != 0)
                    {
                        _tokens.Add(idx);
                        _rw++;
                    }
                }
                if (mktName == "BSE")
                {
                    Int32 idx = Data.Index.IndexPosition("Sensex");
                    if (idx != 0)
                    {
                        _tokens.Add(idx);
                        _rw++;
                    }
                }
            }

            // The order of this array sets the order of the symbol rows under the index rows.
            TextBox[] textBoxes = {
    txtSymbol, txtSymbol2, txtSymbol3, txtSymbol4, txtSymbol5,
    txtSymbol6, txtSymbol7, txtSymbol8, txtSymbol9, txtSymbol10
    };

            foreach (TextBox tb in textBoxes)
            {
                // Input is trimmed and upper-cased before the lookup; text with no exact key match
                // is skipped, so the table can have fewer symbol rows than filled boxes.
                string symbol = tb.Text.Trim().ToUpper();
                if (!string.IsNullOrEmpty(symbol) && _allSymList.ContainsKey(symbol))
                {
                    _tokens.Add(_allSymList[symbol]);
                }
                // Set inside the loop, so after the last box RowCount equals the final token
                // count.
                _tblperf.RowCount = _tokens.Count;
                _tblperf.InvalidateTable();
            }




        }


        /// <summary>
        /// Fills one cell: the name, the current close, or for each period column the amount's
        /// value computed by Getvalue from that period's past close.
        /// </summary>
        private void tblperf_PaintCell(PaintCellArgs e)
        {
            // Guards against paint calls for rows beyond the current token list, which can happen
            // after _tokens shrinks.
            if (_tokens == null || _tokens.Count <= 0 || e.Row >= _tokens.Count) return;
            String text = "";
            Int32 token = _tokens[e.Row];
            if (investamoun == 0)
                return;
            if (token == 0) return;
            //To update idx stock price previous day epoch
            //To idx stocks
            float close;			
			 if (e.Row < _rw)
			 {
				 // For an index row whose close reads 0, alterval is called with the index name
				 // before the close is read again below.
				 close = ExData.Stockperfrce.Getcloseidx(token);
				 if (close == 0)            
                 { ExData.Stockperfrce.alterval(Data.Index.Value(token, "INDEX_NAME"));         
                 }
			 }
            //To NormalScrips
            close = e.Row < _rw ? ExData.Stockperfrce.Getcloseidx(token) : ExData.Stockperfrce.Getclose(token);
            if (e.ID == "Name")
            {
                if (e.Row < _rw)
                {
                    text = Data.Index.Value(token, "INDEX_NAME");
                }
                else
                {
                    text = Symbols.Symbols.Name(token);
                }
            }
            else if (e.ID == "SYMBOL_CLOSE")
            {
                // Both row kinds format the close with two decimals.
                text = e.Row < _rw ? close.ToString("F2") : close.ToString("F2");
            }
            else if (e.ID == "er_1weeksba")
            {
                float Xclose = e.Row < _rw ? ExData.Stockperfrce.Getwkcloseidx(token) : ExData.Stockperfrce.Getwkclose(token);
                text = Getvalue(Xclose, close);
            }
            else if (e.ID == "er_1monthba")
            {
                float Xclose = e.Row < _rw ? ExData.Stockperfrce.Getmoncloseidx(token) : ExData.Stockperfrce.Getmonclose(token);
                text = Getvalue(Xclose, close);
            }
            else if (e.ID == "er_3monthsba")
            {
                float Xclose = e.Row < _rw ? ExData.Stockperfrce.Get3moncloseidx(token) : ExData.Stockperfrce.Get3monclose(token);
                text = Getvalue(Xclose, close);
            }
            else if (e.ID == "er_6monthsba")
            {
                float Xclose = e.Row < _rw ? ExData.Stockperfrce.Get6moncloseidx(token) : ExData.Stockperfrce.Get6monclose(token);
                text = Getvalue(Xclose, close);
            }
            else if (e.ID == "er_1yearba")
            {
                float Xclose = e.Row < _rw ? ExData.Stockperfrce.Get1yrcloseidx(token) : ExData.Stockperfrce.Get1yrclose(token);
                text = Getvalue(Xclose, close);
            }


            // Period cells are coloured by comparing the computed value with the amount: above it
            // uses the up colour, equal or below uses the down colour. "NA" does not parse, so it
            // leaves val at 0 and gets the down colour.
            if (e.ID != "Name" && e.ID != "SYMBOL_CLOSE")
            {
                Double val = 0;
                Double.TryParse(text, out val);
                e.TextColor = val > investamoun ? TableDefaults.ChangeUpColor : TableDefaults.ChangeDownColor;
            }
            e.CellValue = text;
        }
        /// <summary>
        /// Scales the invested amount by the price change from the past close Xclose to the current
        /// close ltclose, returning "NA" when there is no positive past close.
        /// </summary>
        private String Getvalue(float Xclose, float ltclose)
        {
            if (Xclose <= 0)
            {
                return "NA";
            }

            // Example: amount 10000, past close 200, current close 250 gives (50 / 200 × 10000) +
            // 10000 = 12,500.00, formatted with N2 group separators.
            return (((ltclose - Xclose) / Xclose * investamoun) + investamoun).ToString("N2");

        }


        /// <summary>
        /// Token from the most recent selection dialog.
        /// </summary>
        private Int32 temptok;
        /// <summary>
        /// Fills the first symbol box from the selection dialog as ticker, series and market name
        /// joined by "." and "-", then moves focus to Calculate without calculating.
        /// </summary>
        private void tbnSymSelection_Click(object sender, System.EventArgs e)
        {
            SDlg.SymbolsSelectionDialog dlg = SDlg.SymbolsSelectionDialog.Instance(true);
            if (dlg.ShowDialog() != DialogResult.OK) return;
            temptok = dlg.Token;
            String series = Symbols.Symbols.Series(temptok);
            String mktname = Symbols.Symbols.MarketName(temptok);
            txtSymbol.Text = dlg.TickerName + "." + series + "-" + mktname;
            Btncal.Focus();
        }

        /// <summary>
        /// Same as tbnSymSelection_Click but for the second box; button2 to button9 each fill the
        /// next box in turn, ending with button9 and txtSymbol10.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            SDlg.SymbolsSelectionDialog dlg = SDlg.SymbolsSelectionDialog.Instance(true);
            if (dlg.ShowDialog() != DialogResult.OK) return;
            temptok = dlg.Token;
            String series = Symbols.Symbols.Series(temptok);
            String mktname = Symbols.Symbols.MarketName(temptok);
            txtSymbol2.Text = dlg.TickerName + "." + series + "-" + mktname;
            Btncal.Focus();
        }

        private void button2_Click(object sender, System.EventArgs e)
        {
            SDlg.SymbolsSelectionDialog dlg = SDlg.SymbolsSelectionDialog.Instance(true);
            if (dlg.ShowDialog() != DialogResult.OK) return;
            temptok = dlg.Token;
            String series = Symbols.Symbols.Series(temptok);
            String mktname = Symbols.Symbols.MarketName(temptok);
            txtSymbol3.Text = dlg.TickerName + "." + series + "-" + mktname;
            Btncal.Focus();
        }

        private void button3_Click(object sender, System.EventArgs e)
        {
            SDlg.SymbolsSelectionDialog dlg = SDlg.SymbolsSelectionDialog.Instance(true);
            if (dlg.ShowDialog() != DialogResult.OK) return;
            temptok = dlg.Token;
            String series = Symbols.Symbols.Series(temptok);
            String mktname = Symbols.Symbols.MarketName(temptok);
            txtSymbol4.Text = dlg.TickerName + "." + series + "-" + mktname;
            Btncal.Focus();
        }

        private void button4_Click(object sender, System.EventArgs e)
        {
            SDlg.SymbolsSelectionDialog dlg = SDlg.SymbolsSelectionDialog.Instance(true);
            if (dlg.ShowDialog() != DialogResult.OK) return;
            temptok = dlg.Token;
            String series = Symbols.Symbols.Series(temptok);
            String mktname = Symbols.Symbols.MarketName(temptok);
            txtSymbol5.Text = dlg.TickerName + "." + series + "-" + mktname;
            Btncal.Focus();
        }

        private void button5_Click(object sender, EventArgs e)
        {
            SDlg.SymbolsSelectionDialog dlg = SDlg.SymbolsSelectionDialog.Instance(true);
            if (dlg.ShowDialog() != DialogResult.OK) return;
            temptok = dlg.Token;
            String series = Symbols.Symbols.Series(temptok);
            String mktname = Symbols.Symbols.MarketName(temptok);
            txtSymbol6.Text = dlg.TickerName + "." + series + "-" + mktname;
            Btncal.Focus();
        }

        private void button6_Click(object sender, EventArgs e)
        {
            SDlg.SymbolsSelectionDialog dlg = SDlg.SymbolsSelectionDialog.Instance(true);
            if (dlg.ShowDialog() != DialogResult.OK) return;
            temptok = dlg.Token;
            String series = Symbols.Symbols.Series(temptok);
            String mktname = Symbols.Symbols.MarketName(temptok);
            txtSymbol7.Text = dlg.TickerName + "." + series + "-" + mktname;
            Btncal.Focus();
        }

        private void button7_Click(object sender, EventArgs e)
        {
            SDlg.SymbolsSelectionDialog dlg = SDlg.SymbolsSelectionDialog.Instance(true);
            if (dlg.ShowDialog() != DialogResult.OK) return;
            temptok = dlg.Token;
            String series = Symbols.Symbols.Series(temptok);
            String mktname = Symbols.Symbols.MarketName(temptok);
            txtSymbol8.Text = dlg.TickerName + "." + series + "-" + mktname;
            Btncal.Focus();
        }

        private void button8_Click(object sender, EventArgs e)
        {
            SDlg.SymbolsSelectionDialog dlg = SDlg.SymbolsSelectionDialog.Instance(true);
            if (dlg.ShowDialog() != DialogResult.OK) return;
            temptok = dlg.Token;
            String series = Symbols.Symbols.Series(temptok);
            String mktname = Symbols.Symbols.MarketName(temptok);
            txtSymbol9.Text = dlg.TickerName + "." + series + "-" + mktname;
            Btncal.Focus();
        }

        private void button9_Click(object sender, EventArgs e)
        {
            SDlg.SymbolsSelectionDialog dlg = SDlg.SymbolsSelectionDialog.Instance(true);
            if (dlg.ShowDialog() != DialogResult.OK) return;
            temptok = dlg.Token;
            String series = Symbols.Symbols.Series(temptok);
            String mktname = Symbols.Symbols.MarketName(temptok);
            txtSymbol10.Text = dlg.TickerName + "." + series + "-" + mktname;
            Btncal.Focus();
        }

        /// <summary>
        /// Saves the inputs before the base handler runs, while the text boxes still hold their
        /// values.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            SaveControls();
            base.OnHandleDestroyed(e);
        }

        private void SaveControls()
        {

            // Writes eleven comma-joined fields in the same order SetControls reads them: the ten
            // symbol boxes, then the amount.
            Store.Insert("InvestmentStocksAdded", txtSymbol.Text + ',' + txtSymbol2.Text + ',' + txtSymbol3.Text + ',' + txtSymbol4.Text + ',' + txtSymbol5.Text + ',' + txtSymbol6.Text + ',' + txtSymbol7.Text + ',' + txtSymbol8.Text + ',' + txtSymbol9.Text + ',' + txtSymbol10.Text + ',' + Investamount.Text);
        }
    }
}
