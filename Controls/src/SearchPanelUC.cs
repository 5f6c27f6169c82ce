/*
 * Lets a user pick one tradable contract through cascading combo boxes (exchange, segment,
 * instrument, series, symbol, expiry, option type, strike) and resolves the choice to an integer
 * token in _token. Enter keys and the add button publish that token through EventManager as
 * "UpdateMBPDQ", "UpdateOpCalSymChg" or "AddScripToken", depending on the constructor and on
 * SetDefaultOptCal or SetOptCalFromRightClick. Each selection handler rebinds the combos that
 * follow it, and the later handlers call SetPriceQty to look the token up from the current texts.
 * Choice lists come from the nested string tables and from the scrip DataTable that Init loads on
 * a background task; that table is filtered with DataTable.Select and the results are cached by
 * key. OnLoad either only fills the exchanges or, for a positive token, detaches the handlers,
 * sets every combo from that token's row and reattaches them. Throughout that seeding,
 * _isInitializing suppresses the orange apply highlight.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Core;
using Symbols;
using AppLogs;
using System.Drawing;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Controls
{
    public partial class SearchPanelUC : UserControl
    {
        /// <summary>
        /// Filled by SymLoad with the Name of every entry in _symbolList, and the same names are
        /// appended to the hidden text box's suggestion source.
        /// </summary>
        List<string> AutoCompleteList { get; set; }
        /// <summary>
        /// The resolved contract. A value of 0 or below means nothing is resolved: the Enter
        /// handlers then do nothing and the add button shows a message instead of publishing.
        /// </summary>
        private int _token ;
        /// <summary>
        /// Row index into _segment, _instrument and their option-calculator variants. LoadIndex
        /// sets it from the exchange name: NSE 0, BSE 1, MCX 3, anything else 0.
        /// </summary>
        private int _xchIndex;
        IEnumerable<DataRow> _scripTable;
        /// <summary>
        /// Fixed at construction. When true, publishing goes to "UpdateMBPDQ" ahead of any other
        /// route, and the BSE code box stays hidden.
        /// </summary>
        private readonly bool _isMbpdq;
        /// <summary>
        /// Set by SetDefaultOptCal and SetOptCalFromRightClick. It routes publishing to
        /// "UpdateOpCalSymChg", but only when _isMbpdq is false, because that flag is tested first.
        /// </summary>
        private bool _isOpCal ;
        private readonly bool _isViewsearch;
        private bool _isOptionCalculatorWindow;
        /// <summary>
        /// While true, the selection handlers skip HighlightApplyBtn, so programmatic seeding does
        /// not mark the apply button as having pending changes.
        /// </summary>
        private bool _isInitializing;
        /// <summary>
        /// Assigned on a thread-pool task started in Init. Until that task finishes,
        /// PopulateExpiryDates returns null and PopulateSymbolsByLamda returns only what is already
        /// cached.
        /// </summary>
        private DataTable _dataTableScrip;
        /// <summary>
        /// Numeric codes behind the last symbol list built or looked up. cboBseCode_KeyDown accepts
        /// a typed code only if it is in this list.
        /// </summary>
        private List<int> _bseCode;
        /// <summary>
        /// Event arguments reused by ShowAutoComplete to carry the suggestion list into and out of
        /// BeforeDisplayingAutoComplete.
        /// </summary>
        private AutoCompleteEventArgs _args;

        private static SearchPanelUC _instance;
        /// <summary>
        /// Created on first read with the view-search constructor and returned unchanged on every
        /// later read.
        /// </summary>
        public static SearchPanelUC Instance => _instance ?? (_instance = new SearchPanelUC(true));

        #region members
        /// <summary>
        /// Indexed as [_xchIndex][segment position], and each leaf is bound to cboInstrument. For
        /// example, NSE (0) with DERIVATIVES (position 1) gives FUTIDX, FUTSTK, OPTIDX and OPTSTK.
        /// The inner order must match the segment order in the _segment row with the same index.
        /// </summary>
        private readonly object[][] _instrument =
        {  
            new object[]
            {
               new[] { "EQUITY" } /*CM*/, new[] { "FUTIDX", "FUTSTK", "OPTIDX", "OPTSTK" }/*FO*/, new[] { "FUTCUR", "OPTCUR","FUTIRD" } /*CD*/
            }, new object[] { new[] { "EQUITY" } , new[] { "FUTIDX", "FUTSTK", "OPTIDX", "OPTSTK" } },
            new object[] { new[] { "FUTSTK" } },
            new object[] { new[] { "FUTCOM","OPTCOM","FUTIDX" } }
        };
        /// <summary>
        /// Segment names per exchange index. Their position in cboSegment becomes the second index
        /// into _instrument, so reordering them here means reordering the matching _instrument
        /// rows.
        /// </summary>
        private readonly object[] _segment =
        {
            new[] { "EQUITY", "DERIVATIVES" , "CURRENCIES" } /*NSE*/, new[] { "EQUITY", "DERIVATIVES" } /*BSE*/,
            new[] { "DERIVATIVES" } /*NSEFO*/, new[] { "COMMODITIES" } /*MCX*/
        };
        /// <summary>
        /// Used instead of _segment in the option-calculator window. EQUITY is absent, so position
        /// 0 is the derivatives or commodities segment, matching the rows of
        /// _optionCalculatorInstrument.
        /// </summary>
        private readonly object[] _optionsCalculatorSegment =
        {
            new[] { "DERIVATIVES" , "CURRENCIES" } /*NSE*/, new[] { "DERIVATIVES" } /*BSE*/,
            new[] { "DERIVATIVES" } /*NSEFO*/, new[] { "COMMODITIES" } /*MCX*/
        };
        /// <summary>
        /// Option-only instrument lists for the option-calculator window. For example, NSE with
        /// CURRENCIES (position 1) binds only OPTCUR.
        /// </summary>
        private readonly object[][] _optionCalculatorInstrument =
        {
            new object[] { new[] { "OPTIDX", "OPTSTK" }, new[] { "OPTCUR" } },
            new object[] { new[] { "OPTIDX", "OPTSTK" } },
            new object [] { },
            new object[] { new[] { "OPTCOM" } }
        };

        /// <summary>
        /// The one series list that SetPriceQty binds to cboSeries when it resolves a future or
        /// option.
        /// </summary>
        private readonly object[] _series =
        {
            new[] { "XX"}
        };

        /// <summary>
        /// The series of the token seeded in PopulateControlsAsync, taken from its row (empty when
        /// the row has none).
        /// </summary>
        private string _originalSeries = "";

        /// <summary>
        /// Per-instance cache of sorted tickers, keyed "exchange_n_series" where n is the
        /// Instrument enum value. An empty list is not treated as a cache hit, so it is rebuilt on
        /// the next lookup.
        /// </summary>
        readonly Dictionary<string, List<string>> _symbolDictionary = new Dictionary<string, List<string>>();


        /// <summary>
        /// Static, so the cache is shared by every instance. The key concatenates instrument
        /// number, exchange, ticker, option type and expiry with no separator.
        /// </summary>
        static readonly Dictionary<string, List<string>> StrikePriceDictionary = new Dictionary<string, List<string>>();


        /// <summary>
        /// Static cache of sorted expiry texts, keyed by instrument number, exchange and ticker
        /// concatenated.
        /// </summary>
        static readonly Dictionary<string, List<string>> ExpiryDictionary = new Dictionary<string, List<string>>();


        /// <summary>
        /// Uses the same keys as _symbolDictionary. For BSE it holds the sorted codes (token mod
        /// 1000000); for other exchanges it holds an empty list.
        /// </summary>
        readonly Dictionary<string, List<int>> _scripCodeDictionary = new Dictionary<string, List<int>>();
        /// <summary>
        /// The previous suggestion result. It is passed into the filter as input and replaced by
        /// the filter's output.
        /// </summary>
        private List<string> _myAutoCompleteList = new List<string>();
        /// <summary>
        /// A first search word matching one of these restricts suggestions to that exchange.
        /// </summary>
        private readonly List<string> _exchangeList = new List<string> { "NSE", "BSE", "MCX" };

        /// <summary>
        /// A first search word matching one of these restricts suggestions by instrument-type code.
        /// </summary>
        private readonly List<string> _otherOptionsList = new List<string>()
        {
            "FUT",
            "OPT",
            "CUR",
            "EQT"
        };
        /// <summary>
        /// Master token list, reloaded from Symbols.Symbols by LoadExchangeCombo. All free-text
        /// suggestions are filtered from it.
        /// </summary>
        List<MasterSymbol> _symbolList = new List<MasterSymbol>();


        #endregion

        #region Constants
        /// <summary>
        /// The index selected after a list is rebound: the first item.
        /// </summary>
        private const int CustomSelectedIndex = 0;
        #endregion

        #region constructors
        /// <summary>
        /// Seeds _token so OnLoad can restore every selector from it. With ismbpdq, the quick
        /// search button is hidden and the add button becomes a narrower "Apply" button.
        /// </summary>
        public SearchPanelUC(int tok, bool ismbpdq)
        {
            _token = tok;
            _isMbpdq = ismbpdq;
            _isOpCal = false;
            _isInitializing = true;
            Init();
            if (ismbpdq)
            {
                btnQuickSearch.Visible = false;
                btnaddsymbol.Visible = true;
                btnaddsymbol.Size = new System.Drawing.Size(60, 22);
                btnaddsymbol.Text = "Apply";
            }
            // A token whose decimal text starts with "27" or "37" (for example 2712345) disables
            // all the selectors, so the contract cannot be changed here. Any other token enables
            // the main selectors.
            if (_token.ToString().StartsWith("27") || _token.ToString().StartsWith("37"))
            {
                cboExchange.Enabled = false;
                cboExpirydate.Enabled = false;
                cboInstrument.Enabled = false;
                cboSegment.Enabled = false;
                cboOptionType.Enabled = false;
                cboSeries.Enabled = false;
                cboStrikeprice.Enabled = false;
                cboSymbol.Enabled = false;
                cboBseCode.Enabled = false;
                _isMbpdq = ismbpdq;
            }
            else
            {
                cboExchange.Enabled = true;
                cboExpirydate.Enabled = true;
                cboInstrument.Enabled = true;
                cboSegment.Enabled = true;
                cboOptionType.Enabled = true;
                cboSeries.Enabled = true;
                cboStrikeprice.Enabled = true;
                cboSymbol.Enabled = true;
            }
        }
        /// <summary>
        /// With no token, OnLoad only fills the exchange list and focuses the symbol box.
        /// </summary>
        public SearchPanelUC()
        {
            _isMbpdq = false;
            _isInitializing = true;
            
            
            Init();
            btnaddsymbol.Visible = true;
           

        }
        /// <summary>
        /// With isViewsearch false, the series combo is disabled and the add button hidden. With
        /// true, both are shown.
        /// </summary>
        public SearchPanelUC(bool isViewsearch)
        {
            _isMbpdq = false;
            _isInitializing = true;
            Init();
            _isViewsearch = isViewsearch;
            if (!_isViewsearch)
            {
                cboSeries.Enabled = false;
                btnaddsymbol.Visible = false;
            }
            else
            {
                btnaddsymbol.Visible = true;
                cboSeries.Visible = true;
            }
        }
        /// <summary>
        /// Like the view-search constructor, but the series combo and quick search are hidden, and
        /// the add button reads "Submit". Passing exactly "optioncalculator" switches segment and
        /// instrument loading to the option-only tables.
        /// </summary>
        public SearchPanelUC(bool isViewsearch, string frm)
        {
            _isMbpdq = false;
            _isInitializing = true;
            Init();
            _isViewsearch = isViewsearch;
            if (!_isViewsearch)
            {
                cboSeries.Enabled = false;
                btnaddsymbol.Visible = false;
                btnQuickSearch.Visible = false;
            }
            else
            {
                btnaddsymbol.Text = "Submit";
                btnaddsymbol.Visible = true;
                cboSeries.Visible = false;
                btnQuickSearch.Visible = false;
            }
            if (frm == "optioncalculator")
            {
                _isOptionCalculatorWindow = true;
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Does nothing when isfocus is false.
        /// </summary>
        public void SetFocus(bool isfocus)
        {
            if (isfocus)
            {
                cboSymbol?.Focus();
            }
        }
        /// <summary>The contract the selectors resolve to (0 for none).</summary>
        public int Token => _token;

        /// <summary>
        /// Picks an options instrument without marking the apply button. Both blocks run in turn:
        /// segment position 0 is chosen if the list holds DERIVATIVES or COMMODITIES, then OPTIDX
        /// is chosen if present, and after it OPTCOM if present. With the option-calculator tables,
        /// position 0 is DERIVATIVES for NSE and COMMODITIES for MCX.
        /// </summary>
        public void SetDefaultOptCal()
        {
            _isOpCal = true;
            _isInitializing = true;
            // Set NSE Derivatives - Options
            if (cboSegment.Items.Contains("DERIVATIVES"))
                cboSegment.SelectedIndex = 0;
            if (cboInstrument.Items.Contains("OPTIDX"))
                cboInstrument.SelectedItem = "OPTIDX";

            // Set MCX Derivatives - Commodity - Options
            if (cboSegment.Items.Contains("COMMODITIES"))
                cboSegment.SelectedIndex = 0;
            if (cboInstrument.Items.Contains("OPTCOM"))
                cboInstrument.SelectedItem = "OPTCOM";
            _isInitializing = false;
            cboSymbol.SelectAll();
            cboSymbol.Focus();
        }
        /// <summary>
        /// Each value is applied only if it is among that combo's current items. When the selection
        /// handlers are attached, setting one combo rebinds the combos that follow it. That is why
        /// the order runs from exchange to strike: each Contains check then sees the list matching
        /// the choices made above it.
        /// </summary>
        public void SetOptCalFromRightClick(string xch, string seg, string name, string inst, string expiry, string optype, string strike)
        {
            _isOpCal = true;
            _isInitializing = true;
            if (cboExchange.Items.Contains(xch))
                cboExchange.SelectedItem = xch;
            if (cboSegment.Items.Contains(seg))
                cboSegment.SelectedItem = seg;
            if (cboInstrument.Items.Contains(inst))
                cboInstrument.SelectedItem = inst;
            if (cboSymbol.Items.Contains(name))
                cboSymbol.SelectedItem = name;
            if (cboExpirydate.Items.Contains(expiry))
                cboExpirydate.SelectedItem = expiry;
            if (cboOptionType.Items.Contains(optype))
                cboOptionType.SelectedItem = optype;
            if (cboStrikeprice.Items.Contains(strike))
                cboStrikeprice.SelectedItem = strike;
            _isInitializing = false;
            cboSymbol.SelectAll();
            cboSymbol.Focus();
        }
        #endregion

        #region EventHandlers

        /// <summary>
        /// Also wired to Click in Init, so clicking selects the whole text as well.
        /// </summary>
        private void txtSymbol_GotFocus(object sender, EventArgs e)
        {
            txtSymbol.SelectAll();
        }
        /// <summary>
        /// Return first runs the lost-focus handler. Every key then refreshes suggestions, using
        /// the key code as a character; for example, the A key (65) gives "A".
        /// </summary>
        private void txtSymbol_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtSymbol_LostFocus(sender, e);
            }
            base.OnKeyUp(e);
            ShowOnChar(new string((char)e.KeyValue, 1));
        }

        /// <summary>
        /// Suggestions are rebuilt only for characters that pass IsPrintChar.
        /// </summary>
        private void ShowOnChar(string c)
        {
            if (IsPrintChar(c))
                ShowAutoComplete();
        }
        /// <summary>
        /// Matches when the string holds any character other than tab, newline, carriage return,
        /// form feed or vertical tab. For example, Return ('\r') fails and 'A' passes.
        /// </summary>
        private bool IsPrintChar(string c)
        {
            return Regex.IsMatch(c, @"[^\t\n\r\f\v]");
        }
        /// <summary>
        /// Runs the filter through _args and stores its list. It then adds the list to the text
        /// box's custom source, on top of the entries already there, and widens the box to 120
        /// pixels so the suggestions are readable.
        /// </summary>
        void ShowAutoComplete()
        {
            _args = new AutoCompleteEventArgs();
            _args.Cancel = false;
            _args.AutoCompleteList = _myAutoCompleteList;
            _args.SelectedIndex = CustomSelectedIndex;

            BeforeDisplayingAutoComplete(this, _args);

            _myAutoCompleteList = _args.AutoCompleteList;
            txtSymbol.AutoCompleteCustomSource.AddRange(_args.AutoCompleteList.ToArray());
            txtSymbol.Width = 120;
        }

        /// <summary>
        /// Upper-cases the text, and its first space-separated word picks the mode: an exchange
        /// name, an instrument-group word, or plain words. Empty text returns without touching e,
        /// so the previous list is kept. For example, "NSE REL" takes the exchange branch, and
        /// because it is longer than 4 characters it lists NSE names containing "REL".
        /// </summary>
        private void BeforeDisplayingAutoComplete(object sender, AutoCompleteEventArgs e)
        {

            var search = txtSymbol.Text.ToUpper();
            if (string.IsNullOrEmpty(search)) return;

            var localList = new List<string>();

            var exchange = search.Split(' ')[0];

            // Length above 3 requires at least a space after the three-letter word. Text of
            // exactly "NSE" falls through to the plain-word branch.
            if (_exchangeList.Contains(exchange) && search.Length > 3)
            {
                // Length 4 means the word plus one space, so every name on that exchange is
                // listed, sorted alphabetically.
                if (search.Length <= 4)
                {
                    localList = _symbolList.Where(s => s.Exchange == exchange)
                        .Select(i => i.Name + "  " + i.Exchange).ToList();

                    localList = localList
                        .OrderBy(k => k.ToString())
                        .ToList();
                }
                else
                {
                    var symbolName = search;
                    // Removes every occurrence of "NSE " (for example), leaving only the name
                    // fragment to match.
                    symbolName = symbolName.Replace(exchange + @" ", "");
                    localList = _symbolList.Where(s => s.Exchange == exchange)
                        .Where(i => i.Name.Contains(symbolName))
                        .Select(i => i.Name + "  " + i.Exchange).ToList();

                    // Orders by where the fragment first appears, so names starting with it come
                    // first. OrderBy is stable, so ties keep list order.
                    localList = localList.OrderBy(k => k.ToString().IndexOf(symbolName))
                        .ToList();
                }
            }
            else if (_otherOptionsList.Contains(exchange) && search.Length > 3)
            {
                // With only the group word and a space, all matching instrument types are listed.
                // FUT and CUR join name and exchange with one space, the others with two.
                if (search.Length <= 4)
                {
                    switch (exchange)
                    {
                        case "FUT": //instrument type 2,4,8
                            localList = _symbolList.Where(s => s.InstType == "2" || s.InstType == "4" || s.InstType == "8")
                                .Select(i => i.Name + " " + i.Exchange).ToList();
                            break;
                        case "OPT": // instrument type 3,5,9
                            localList = _symbolList.Where(s => s.InstType == "3" || s.InstType == "5" || s.InstType == "9")
                                .Select(i => i.Name + "  " + i.Exchange).ToList();
                            break;
                        case "CUR": // instrument type 6,7
                            localList = _symbolList.Where(s => s.InstType == "6" || s.InstType == "7")
                                .Select(i => i.Name + " " + i.Exchange).ToList();
                            break;
                        case "EQT": //instrument type  1
                            // The equity group shows the ticker rather than the name.
                            localList = _symbolList.Where(s => s.InstType == "1")
                                .Select(i => i.Ticker + "  " + i.Exchange).ToList();
                            break;
                    }
                    localList = localList.OrderBy(k => k.ToString())
                        .ToList();
                }
                else
                {
                    var searchName = search;
                    // Strips the group word and its space to leave the fragment.
                    searchName = searchName.Replace(exchange + @" ", "");
                    switch (exchange)
                    {
                        case "FUT": //instrument type 2,4,8
                            localList = _symbolList.Where(s => s.InstType == "2" || s.InstType == "4" || s.InstType == "8")
                                .Where(i => i.Name.Contains(searchName))
                                .Select(i => i.Name + "  " + i.Exchange).ToList();
                            break;
                        case "OPT": // instrument type 3,5,9
                            localList = _symbolList.Where(s => s.InstType == "3" || s.InstType == "5" || s.InstType == "9")
                                .Where(i => i.Name.Contains(searchName))
                                .Select(i => i.Name + "  " + i.Exchange).ToList();
                            break;
                        case "CUR": // instrument type 6,7
                            localList = _symbolList.Where(s => s.InstType == "6" || s.InstType == "7")
                                .Where(i => i.Name.Contains(searchName))
                                .Select(i => i.Name + "  " + i.Exchange).ToList();
                            break;
                        case "EQT": //instrument type  1
                            // For equities, matching is done on the ticker but the result shows
                            // the name.
                            localList = _symbolList.Where(s => s.InstType == "1")
                                .Where(i => i.Ticker.Contains(searchName))
                                .Select(i => i.Name + "  " + i.Exchange).ToList();
                            break;
                    }
                    // Results whose text contains the fragment earlier come first.
                    localList = localList.OrderBy(k => k.ToString().IndexOf(searchName))
                        .ToList();
                }
            }
            else
            {
                // Plain words: with two or more words, names must contain both the first and the
                // second; any further words are ignored. For example, "BANK NIFTY" keeps names
                // containing both "BANK" and "NIFTY".
                var names = search.Split(' ');
                if (names.Length > 1)
                {
                    localList = _symbolList.Where(s => s.Name.Contains(names[0]) && s.Name.Contains(names[1]))
                                .Select(i => i.Name + "  " + i.Exchange).ToList();
                    localList = localList.OrderBy(k => k.ToString().IndexOf(names[0]))
                        .ToList();
                }
                else
                {
                    // A single word matches names of non-equity entries and tickers of equity
                    // entries (InstType "1"). Both results are joined and ordered by the word's
                    // position.
                    var pl = _symbolList.Where(s => s.Name.Contains(search) && s.InstType != "1")
                        .Select(i => i.Name + "  " + i.Exchange).ToList();

                    var h = _symbolList.Where(s => s.Ticker.Contains(search) && s.InstType == "1")
                        .Select(i => i.Name + "  " + i.Exchange).ToList();
                    localList = pl;
                    localList.AddRange(h);

                    localList = localList.OrderBy(k => k.ToString().IndexOf(search))
                        .ToList();
                }
            }

            // The caller reads the list back from e, and the selected index is reset to the first
            // entry.
            e.AutoCompleteList = localList;
            e.SelectedIndex = CustomSelectedIndex;
        }
        private void txtSymbol_LostFocus(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Called through EventManager with a character code. It focuses the hidden box, puts that
        /// single character in it and places the caret after it; for example, 65 becomes "A".
        /// </summary>
        private void NavigationFocus(object obj)
        {
            txtSymbol.Focus();
            txtSymbol.Text = Convert.ToChar(obj).ToString();
            txtSymbol.SelectionStart = txtSymbol.Text.Length;
        }


        #endregion

        /// <summary>
        /// InitializeComponent must run first, because every later step touches the designer
        /// controls. The scrip table load runs on a thread-pool task whose continuation only logs
        /// when the task did not run to completion, so _dataTableScrip can still be null while the
        /// combos are first used. The EventManager subscriptions added here are removed in
        /// OnHandleDestroyed.
        /// </summary>
        private void Init()
        {
            InitializeComponent();
            txtSymbol.AutoCompleteMode = AutoCompleteMode.Suggest;
            txtSymbol.AutoCompleteSource = AutoCompleteSource.CustomSource;
            txtSymbol.LostFocus += new EventHandler(txtSymbol_LostFocus);
            txtSymbol.GotFocus += new EventHandler(txtSymbol_GotFocus);
            txtSymbol.Click += new EventHandler(txtSymbol_GotFocus);
            txtSymbol.KeyUp += new KeyEventHandler(txtSymbol_KeyUp);
            cboSymbol.DataSourceChanged += cboSymbol_DataSourceChanged;
            cboSymbol.DropDownWidth = 120;
            Task.Factory.StartNew(() =>
            {
                _dataTableScrip = Symbols.Symbols.ScripTable;
            }).ContinueWith((t) =>
            {
                if (t.Status != TaskStatus.RanToCompletion)
                {
                    Logs.Write("Exception on scrip table load in order entry screen...");
                }
            });

            LoadExchangeCombo();
            LoadOptionTypeCombo();
            cboExpirydate.Format += cboExpiryDate_Format;
            // Applies the current theme's button colour once before any theme event arrives.
            ThemeChanged(null);
            EventManager.Add("NavigationFocus", NavigationFocus);
            EventManager.Add("ThemeChanged", ThemeChanged);
        }
        /// <summary>
        /// Theme id 0 gives white button text; any other theme gives black.
        /// </summary>
        private void ThemeChanged(object obj)
        {
            btnaddsymbol.ForeColor = LoginManager.ThemeId == 0 ? Color.White : Color.Black;
        }

        /// <summary>
        /// Removes the EventManager callbacks so the manager stops calling into a control whose
        /// window is gone.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            EventManager.Remove("NavigationFocus", NavigationFocus);
            EventManager.Remove("ThemeChanged", ThemeChanged);
        }

        /// <summary>
        /// Rebinding the symbol list switches autocomplete back to the list items, so suggestions
        /// follow the new symbols.
        /// </summary>
        private void cboSymbol_DataSourceChanged(object sender, EventArgs e)
        {
            cboSymbol.AutoCompleteSource = AutoCompleteSource.ListItems;
        }

        /// <summary>
        /// The async population is started without awaiting it, so OnLoad returns at its first
        /// await.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            PopulateControlsAsync();
        }

        /// <summary>
        /// With no token, this only subscribes handlers, reloads exchanges and ends initialisation.
        /// Otherwise the handlers are detached while each combo is set from the token's row in
        /// cascade order, then reattached after a short delay. A token with no row is left
        /// unresolved and the handlers are reattached.
        /// </summary>
        private async Task PopulateControlsAsync()
        {
            if (_token <= 0)
            {
                SubscribeEvents();
                LoadExchangeCombo();
                _isInitializing = false;
                cboSymbol.Focus();
                return;
            }

            _isInitializing = true;

            UnsubscribeEvents();

            var row = Symbols.Symbols.SymbolDetails(_token);

            if (row == null)
            {
                SubscribeEvents();
                // Re-added because UnsubscribeEvents removed this callback.
                EventManager.Add("NavigationFocus", NavigationFocus);
                _isInitializing = false;
                return;
            }

            // LoadIndex reads SelectedItem, so the row's exchange text must match a loaded
            // exchange item.
            cboExchange.Text = (string)row["Exchange"];

            LoadIndex();
            LoadSegment();

            // ExType 'C' maps to EQUITY and anything else to DERIVATIVES. The two checks below
            // then override this for MCX (COMMODITIES) and for segment name "C" (CURRENCIES), so
            // the order of these lines matters.
            cboSegment.Text = (char)row["ExType"] == 'C' ? "EQUITY" : "DERIVATIVES";
            //Commodity case
            if ((char)row["ExType"] == 'D' && row["Exchange"].ToString().ToUpper() == "MCX") cboSegment.Text = "COMMODITIES";
            //Currency Case
            if ((char)row["ExType"] == 'D' && Symbols.Symbols.GetSegmentName(_token) == "C") cboSegment.Text = "CURRENCIES";

            // LoadInstruments indexes by cboSegment.SelectedIndex, so the segment must already be
            // set.
            LoadInstruments();

            var instName = ((Instrument)row["InstType"]).ToString() ?? "";

            cboInstrument.Text = instName;

            // Enables or disables expiry, option type and strike before their texts are set from
            // the row.
            ActivateFutOptControls(instName);

            if (IsOptions(instName))
                cboOptionType.Text = ((row["OPType"]?.ToString() ?? "") == "CE") ? "CE" : "PE";

            _originalSeries = row["Series"]?.ToString() ?? "";
            cboSeries.Text = _originalSeries;

            cboSymbol.Text = (string)row["Ticker"];

            if (IsFuture(instName) || IsOptions(instName))
                cboExpirydate.Text = row["ExpDate"]?.ToString() ?? "";

            if (IsOptions(instName))
                 cboStrikeprice.Text = row["StrikePrice"]?.ToString() ?? "";

            // The await resumes on the UI thread after 10 ms, so messages queued by the data
            // binding above run while the handlers are still detached.
            await Task.Delay(10);
            SubscribeEvents();
            EventManager.Add("NavigationFocus", NavigationFocus);
            _isInitializing = false;
            // Records the restored token as the last one selected.
            LoginManager.LastTokenSelected = _token;
        }


        /// <summary>
        /// Also fetches the market id into _mid, which the symbol handler uses for the underlying
        /// lookup. SelectedItem must be non-null here, or ToString throws.
        /// </summary>
        private void LoadIndex()
        {
            var exchange = cboExchange.SelectedItem.ToString();
            _mid = UC.GetMarketID(exchange);
            switch (exchange)
            {
                case "NSE":
                    _xchIndex = 0;
                    break;
                case "BSE":
                    _xchIndex = 1;
                    break;
                case "MCX":
                    _xchIndex = 3;
                    break;
                default:
                    _xchIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Any failure while building the list is logged and swallowed, leaving the suggestion
        /// source as it was.
        /// </summary>
        void SymLoad()
        {
            try
            {
                AutoCompleteList = _symbolList.Select(item => item.Name).ToList();
                txtSymbol.AutoCompleteCustomSource.AddRange(AutoCompleteList.ToArray());

            }
            catch (Exception ex)
            {
                Logs.Instance.Trace("AllScriptoken list error\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Lists the broker's markets by name and selects the first, so the broker list must
        /// contain at least one market: SelectedIndex 0 on an empty combo throws. It then reloads
        /// the master token list and the symbol suggestions.
        /// </summary>
        private void LoadExchangeCombo()
        {
            cboExchange.Items.Clear();
            for (var i = 0; i < UC.GetBrokerMktCount(); i++)
                cboExchange.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            cboExchange.SelectedIndex = 0;
            CustomAutoCompleteTextbox1.Load();
            _symbolList = Symbols.Symbols.AllScripsMasterTokenList;
            SymLoad();
        }

        /// <summary>
        /// Binding a new array replaces the items and selects the first, which fires the segment
        /// handler when handlers are attached.
        /// </summary>
        private void LoadSegment()
        {
            if (_isOptionCalculatorWindow)
            {
                cboSegment.DataSource = _optionsCalculatorSegment[_xchIndex];
            }
            else
            {
                cboSegment.DataSource = _segment[_xchIndex];
            }
        }

        /// <summary>
        /// Example: BSE (index 1) with DERIVATIVES (position 1) binds FUTIDX, FUTSTK, OPTIDX and
        /// OPTSTK. The first instrument is then selected and the series reloaded for it.
        /// </summary>
        private void LoadInstruments()
        {
            if (_isOptionCalculatorWindow)
            {
                cboInstrument.DataSource = _optionCalculatorInstrument[_xchIndex][cboSegment.SelectedIndex];
            }
            else
            {
                cboInstrument.DataSource = _instrument[_xchIndex][cboSegment.SelectedIndex];
            }
            cboInstrument.SelectedIndex = 0;
            LoadSeries();
        }

        /// <summary>
        /// Each call adds one more copy of each handler, so it must alternate with
        /// UnsubscribeEvents or the handlers run more than once per change.
        /// </summary>
        private void SubscribeEvents()
        {
            cboExchange.SelectedIndexChanged += cboExchange_SelectedIndexChanged;
            cboSegment.SelectedIndexChanged += cboSegment_SelectedIndexChanged;
            cboInstrument.SelectedIndexChanged += cboInstrument_SelectedIndexChanged;
            cboSymbol.SelectedIndexChanged += cboSymbols_SelectedIndexChanged;
            cboExpirydate.SelectedIndexChanged += cboExpiryDate_SelectedIndexChanged;
            cboStrikeprice.SelectedIndexChanged += cboStrikePrice_SelectedIndexChanged;
            cboOptionType.SelectedIndexChanged += cboOptionType_SelectedIndexChanged;
            cboOptionType.KeyDown += cboOptionType_KeyDown;
            cboExpirydate.KeyDown += cboExpirydate_KeyDown;
            cboStrikeprice.KeyDown += cboStrikeprice_KeyDown;
            cboExchange.Leave += cboExchange_Leave;
            cboSegment.Leave += cboSegment_Leave;
            cboInstrument.Leave += cboInstrument_Leave;
            cboSeries.SelectedIndexChanged += cboSeries_SelectedIndexChanged;
            cboSeries.KeyDown += cboSeries_KeyDown;

        }
        /// <summary>
        /// Also drops the NavigationFocus callback, which is why PopulateControlsAsync adds it back
        /// after reattaching.
        /// </summary>
        private void UnsubscribeEvents()
        {
            cboExchange.SelectedIndexChanged -= cboExchange_SelectedIndexChanged;
            cboSegment.SelectedIndexChanged -= cboSegment_SelectedIndexChanged;
            cboInstrument.SelectedIndexChanged -= cboInstrument_SelectedIndexChanged;
            cboSymbol.SelectedIndexChanged -= cboSymbols_SelectedIndexChanged;
            cboExpirydate.SelectedIndexChanged -= cboExpiryDate_SelectedIndexChanged;
            cboStrikeprice.SelectedIndexChanged -= cboStrikePrice_SelectedIndexChanged;
            cboOptionType.SelectedIndexChanged -= cboOptionType_SelectedIndexChanged;
            cboOptionType.KeyDown -= cboOptionType_KeyDown;
            cboExpirydate.KeyDown -= cboExpirydate_KeyDown;
            cboStrikeprice.KeyDown -= cboStrikeprice_KeyDown;
            cboExchange.Leave -= cboExchange_Leave;
            cboSegment.Leave -= cboSegment_Leave;
            cboInstrument.Leave -= cboInstrument_Leave;
            cboSeries.SelectedIndexChanged -= cboSeries_SelectedIndexChanged;
            cboSeries.KeyDown -= cboSeries_KeyDown;

            EventManager.Remove("NavigationFocus", NavigationFocus);
        }

        /// <summary>
        /// A new strike changes the option contract, so the token is looked up again.
        /// </summary>
        private void cboStrikePrice_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_isInitializing) HighlightApplyBtn();
            SetPriceQty();
        }

        /// <summary>
        /// A new option type changes the contract, so the token is looked up again.
        /// </summary>
        private void cboOptionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_isInitializing) HighlightApplyBtn();
            SetPriceQty();
        }

        /// <summary>
        /// Acts only when the trimmed, upper-cased text is one of the symbol items. Futures and
        /// options reload expiries, and selecting the first expiry triggers the strike and token
        /// updates; other instruments resolve the token directly. The apply button colours are
        /// reset whether or not the text matched.
        /// </summary>
        private void cboSymbols_Leave(object sender, EventArgs e)
        {
            if (cboSymbol.Items.Count == 0) return;
            if (!string.IsNullOrEmpty(cboSymbol.Text.Trim().ToUpper())
                && cboSymbol.Items.Contains(cboSymbol.Text.Trim().ToUpper()))
            {
                var instName = cboInstrument.SelectedItem?.ToString() ?? "";

                if (string.IsNullOrEmpty(instName)) return;

                if (IsFuture(instName) || IsOptions(instName))
                {
                    cboExpirydate.DataSource = PopulateExpiryDates(instName, cboExchange.Text, cboSymbol.Text);
                    if (cboExpirydate.Items.Count > 0) cboExpirydate.SelectedIndex = CustomSelectedIndex;
                }
                else SetPriceQty();
            }
            btnaddsymbol.ResetBackColor();
            if (LoginManager.ThemeId != 0) btnaddsymbol.ResetForeColor();
        }
        /// <summary>
        /// Enum.Parse is case-sensitive and throws for a name that is not an Instrument member, so
        /// callers pass names taken from the instrument tables.
        /// </summary>
        private bool IsFuture(string instName)
        {
            var type = (Instrument)Enum.Parse(typeof(Instrument), instName);
            return type == Instrument.FUTSTK || type == Instrument.FUTIDX
                || type == Instrument.FUTCOM || type == Instrument.FUTCUR
                || type == Instrument.FUTIRD;
        }
        /// <summary>
        /// Same parsing rule as IsFuture; true for the four option instrument kinds.
        /// </summary>
        private bool IsOptions(string instName)
        {
            var type = (Instrument)Enum.Parse(typeof(Instrument), instName);
            return type == Instrument.OPTSTK || type == Instrument.OPTIDX
                || type == Instrument.OPTCOM || type == Instrument.OPTCUR;
        }

        /// <summary>
        /// Fills the fixed CE and PE choices and selects CE.
        /// </summary>
        private void LoadOptionTypeCombo()
        {
            cboOptionType.Items.Clear();
            cboOptionType.Items.Add("CE");
            cboOptionType.Items.Add("PE");
            cboOptionType.SelectedIndex = CustomSelectedIndex;
        }

        /// <summary>
        /// Examples: FUTSTK enables expiry only, so option type is deselected (-1) and the strike
        /// text cleared. OPTIDX enables all three and selects CE. A non-derivative disables all
        /// three and clears the expiry and strike texts.
        /// </summary>
        private void ActivateFutOptControls(string instName)
        {
            cboExpirydate.Enabled = IsFuture(instName) || IsOptions(instName);
            cboOptionType.Enabled = cboStrikeprice.Enabled = IsOptions(instName);
            cboOptionType.SelectedIndex = cboOptionType.Enabled ? CustomSelectedIndex : -1;

            if (!cboExpirydate.Enabled)
                cboExpirydate.Text = "";

            if (!cboStrikeprice.Enabled)
                cboStrikeprice.Text = "";
        }

        private void cboExchange_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores the -1 index raised while the list is being cleared or rebound.
            if (cboExchange.SelectedIndex < 0 || cboExchange.SelectedIndex >= _segment.Length) return;

            // Layout is suspended while the segment list is rebound. The finally block resumes it
            // and still highlights the button even if loading throws.
            cFlowLayoutPanel1.SuspendLayout();
            try
            {
                LoadIndex();
                LoadSegment();
            }
            finally
            {
                if (!_isInitializing) HighlightApplyBtn();
                cFlowLayoutPanel1.ResumeLayout();
            }
        }

        private void cboSegment_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns when there is no current segment selection.
            if (cboSegment.SelectedIndex < 0 || cboSegment.SelectedIndex >= _instrument.Length) return;

            cFlowLayoutPanel1.SuspendLayout();
            try
            {
                // The BSE code box is shown only for BSE EQUITY outside the MBP mode.
                var showBseCode = (!_isMbpdq
                                   && cboExchange.SelectedItem != null
                                   && cboExchange.SelectedItem.ToString().ToLower().Equals("bse")
                                   && cboSegment.SelectedItem.ToString().ToLower().Equals("equity"));

                // The visibility is changed only when it differs from the current state.
                if (cboBseCode.Visible != showBseCode)
                    cboBseCode.Visible = showBseCode;

                // Series are loaded before instruments, and LoadInstruments reloads them for the
                // newly selected instrument.
                LoadSeries();
                LoadInstruments();
            }
            finally
            {
                if (!_isInitializing) HighlightApplyBtn();
                cFlowLayoutPanel1.ResumeLayout();
            }

        }

        private void cboInstrument_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns while the instrument list is being rebound and has no selection.
            var instName = cboInstrument.SelectedItem?.ToString() ?? "";
            if (string.IsNullOrEmpty(instName)) return;

            ActivateFutOptControls(instName);

            LoadSeries();

            // With no series, the symbol list is left as it was.
            if (cboSeries.Items.Count == 0) return;
            cboSymbol.Text = "";
            cboSymbol.DataSource = null;
            // The symbol list is cleared and rebound for the new instrument, exchange and series.
            var symList = PopulateSymbols(instName, cboExchange.SelectedItem?.ToString() ?? "", cboSeries.SelectedItem.ToString());
            cboSymbol.DataSource = symList;

            if (IsFuture(instName) || IsOptions(instName))
            {
                cboExpirydate.DataSource = PopulateExpiryDates(cboInstrument.Text, cboExchange.Text, cboSymbol.Text);
                // Expiries are loaded for the first symbol in the new list. If there are none, the
                // expiry and strike are cleared and _token is set to 0, so the Enter handlers and
                // the button do not publish the previous contract.
                if (cboExpirydate.Items.Count > 0) cboExpirydate.SelectedIndex = 0; else { cboExpirydate.Text = ""; cboStrikeprice.Text = ""; _token = 0; cboStrikeprice.DataSource = null; }
                SetPriceQty();
            }
            else      // all other types
            {
                SetPriceQty();
            }
            if (!_isInitializing) HighlightApplyBtn();
        }

        /// <summary>
        /// Token of the underlying symbol. GetClosestStrikePrice uses its price to choose the
        /// default strike.
        /// </summary>
        private int _underlyingToken;
        /// <summary>
        /// Market id from LoadIndex; 3 selects the "XX" series for the underlying lookup.
        /// </summary>
        private int _mid;
        /// <summary>
        /// Skips the -1 index raised during rebinding.
        /// </summary>
        private void cboSymbols_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboSymbol.SelectedIndex < 0) return;

            var instName = cboInstrument.SelectedItem?.ToString() ?? "";
            if (string.IsNullOrEmpty(instName)) return;

            var symbol = cboSymbol.Text;
            // Only the option-calculator, view-search and MBP modes look up the underlying. For
            // example, a symbol on market id 1 is looked up with series "EQ", and on market id 3
            // with "XX".
            if (_isOptionCalculatorWindow || _isViewsearch || _isMbpdq)
            {
                string series = _mid == 3 ? "XX" : "EQ";
                _underlyingToken = Symbols.Symbols.Token(_mid, symbol, series);
            }

            if (IsFuture(instName) || IsOptions(instName))
            {
                // Binding expiries and selecting the first fires the expiry handler, which
                // resolves the token and, for options, the strike.
                cboExpirydate.DataSource = PopulateExpiryDates(instName, cboExchange.Text, symbol);
                if (cboExpirydate.Items.Count > 0) cboExpirydate.SelectedIndex = CustomSelectedIndex;
            }
            else SetPriceQty();

            if (cboExchange.SelectedItem != null && cboExchange.SelectedItem.ToString().ToLower().Equals("bse"))
            {
                // On BSE, the code box shows the last six digits of the current token; for
                // example, 4123456 shows 123456.
                cboBseCode.Text = (_token % 1000000).ToString() ?? "";
            }
            if (!_isInitializing) HighlightApplyBtn();
            // Keeps focus on the symbol box after the cascade above has moved items around.
            cboSymbol.Focus();
        }

        private void cboBseCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboBseCode.Text)) return;
            // int.Parse throws when the selected item is not an integer.
            var token = int.Parse(cboBseCode.SelectedItem.ToString());
            // Builds the token back from the six-digit code by adding 4000000 for EQUITY or
            // 7000000 for DERIVATIVES; for example, 123456 becomes 4123456. Any other segment uses
            // the code unchanged.
            if (cboSegment.SelectedItem.ToString().ToUpper() == "EQUITY")
            {
                token += 4000000;
            }
            else if (cboSegment.SelectedItem.ToString().ToUpper() == "DERIVATIVES")
            {
                token += 7000000;
            }
            _token = token;
            var ticker = Symbols.Symbols.Ticker(token);

            // A code with no ticker leaves the symbol text empty.
            cboSymbol.Text = ticker ?? "";
        }
        private void cboExpiryDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The token is resolved before the strike list is rebuilt, so an option still uses the
            // previous strike text here; setting the strike below resolves it again.
            SetPriceQty();
            var instName = cboInstrument.SelectedItem?.ToString() ?? "";
            if (string.IsNullOrEmpty(instName)) return;
            // Futures have no strike, so they stop after the token update.
            if (!IsOptions(instName))
            {
                if (!_isInitializing) HighlightApplyBtn();
                return;
            }

            cboStrikeprice.DataSource = null;
            cboStrikeprice.Text = "";
            // The strike list is filtered by instrument, exchange, symbol, option type and the
            // selected expiry.
            var cps = PopulateStrikePrice(instName, cboExchange.Text, cboSymbol.Text, cboOptionType.Text, cboExpirydate.SelectedItem?.ToString() ?? "");
            cboStrikeprice.DataSource = cps;
            // In these modes the strike nearest the underlying's price is preselected; otherwise
            // the first strike is.
            if (_isOptionCalculatorWindow || _isViewsearch || _isMbpdq)
            {
                var strikePriceclosest = GetClosestStrikePrice(cps);
                SetStrikePriceCombo(strikePriceclosest);
            }
            else if (cboStrikeprice.Items.Count > 0) cboStrikeprice.SelectedIndex = CustomSelectedIndex;

            if (!_isInitializing) HighlightApplyBtn();
        }
        /// <summary>
        /// List items are yyyyMMdd text. The first four characters become the year, the next two
        /// the month and the rest the day, and the result is shown as dd-MMM-yyyy. Items shorter
        /// than 8 characters keep their raw text.
        /// </summary>
        private void cboExpiryDate_Format(object sender, ListControlConvertEventArgs e)
        {
            var date = e.ListItem?.ToString() ?? "";
            if (string.IsNullOrEmpty(date)) return;
            if (date.Length < 8) return;
            // A part that fails to parse stays 0, which the DateTime constructor rejects by
            // throwing.
            int.TryParse(date.Substring(0, 4), out int yy);

            int.TryParse(date.Substring(4, 2), out int mm);

            int.TryParse(date.Substring(6), out int dd);

            e.Value = new DateTime(yy, mm, dd).ToString("dd-MMM-yyyy");
        }

        /// <summary>
        /// Doubles single quotes so a value containing an apostrophe stays inside its quoted
        /// DataTable filter literal. Null is returned as null.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Returns null when the strike combo is disabled, and a cached list when one exists for
        /// the key.
        /// </summary>
        private List<string> PopulateStrikePrice(string inst, string exchange, string ticker, string optype, string expiry)
        {
            if (!cboStrikeprice.Enabled) return null;
            var nInst = (int)Enum.Parse(typeof(Instrument), inst);
            var key = $"{nInst}{exchange}{ticker}{optype}{expiry}";
            StrikePriceDictionary.TryGetValue(key, out var strikePriceList);
            if (StrikePriceDictionary.TryGetValue(key, out strikePriceList))
                return strikePriceList;

            // An empty expiry gives a new empty list that is not cached.
            if (string.IsNullOrEmpty(expiry)) return new List<string>();
            // The expiry is inserted without quotes, so it must be the numeric expiry text from
            // the expiry list.
            var select = $@"Exchange='{EscapeFilterValue(exchange)}' AND Ticker='{EscapeFilterValue(ticker)}' AND InstType={nInst} AND OPType='{EscapeFilterValue(optype)}' AND ExpDate={expiry}";
            var scripDatarows = _dataTableScrip.Select(select);
            strikePriceList = new List<string>(scripDatarows.Length);
            foreach (var dr in scripDatarows)
            {
                // Column 5 is read as a float.
                string temp = dr.Field<float>(5).ToString();
                if (!strikePriceList.Contains(temp))
                    strikePriceList.Add(temp);
            }
            // Parses back to numbers, removes duplicates and sorts numerically, so "95.5" comes
            // before "100". The numbers are then turned back into text.
            var strnum = (strikePriceList.Select(s => float.Parse(s)).ToList().Select(mci => mci).Distinct()).ToList();
            strnum.Sort();
            strikePriceList = (strnum.Select(s => s.ToString()).ToList());
            StrikePriceDictionary[key] = strikePriceList;

            return strikePriceList;
        }

        private List<string> PopulateExpiryDates(string inst, string exchange, string ticker)
        {
            // Returns null when the expiry combo is disabled.
            if (!cboExpirydate.Enabled) return null;

            int nInst = (int)Enum.Parse(typeof(Instrument), inst);
            var key = $"{nInst}{exchange}{ticker}";

            if (ExpiryDictionary.TryGetValue(key, out var expiryDates))
                return expiryDates;

            // Until the background load finishes, this returns null and nothing is cached, so the
            // next call tries again.
            if (_dataTableScrip == null) return null;
            var select = $@"Exchange='{EscapeFilterValue(exchange)}' AND Ticker='{EscapeFilterValue(ticker)}' AND InstType={nInst}";
            var scripDatarows = _dataTableScrip.Select(select);
            expiryDates = new List<string>(scripDatarows.Length);
            foreach (var dr in scripDatarows)
            {
                // Column 7 is read as an integer date.
                string temp = dr.Field<int>(7).ToString();
                if (!expiryDates.Contains(temp))
                    expiryDates.Add(temp);
            }
            // A string sort is chronological because each expiry is an eight-digit yyyyMMdd value.
            expiryDates.Sort();
            ExpiryDictionary[key] = expiryDates;

            return expiryDates;
        }

        /// <summary>
        /// Return publishes the current token if one is resolved and the upper-cased text is a
        /// symbol item. It routes to MBP first, then the option calculator, then the watch list,
        /// and records the token as last selected.
        /// </summary>
        private void cbpSymbol_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return) return;
            if (_token <= 0) return;

            if (!cboSymbol.Items.Contains(cboSymbol.Text.Trim().ToUpper()))
            {
                cboSymbol.Focus();
                ConfirmBox.Show("Invalid symbol...", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
                return;
            }

            btnaddsymbol.ResetBackColor();
            if (LoginManager.ThemeId != 0) btnaddsymbol.ResetForeColor();
            if (_isMbpdq)
            {
                EventManager.Invoke("UpdateMBPDQ", new[] { _token, (int)ExMessageBypass.MBP_Subscribe });
            }
            else if (_isOpCal)
            {
                EventManager.Invoke("UpdateOpCalSymChg", _token);
            }
            else
            {
                EventManager.Invoke("AddScripToken", _token);
            }
            LoginManager.LastTokenSelected = _token;
        }



        /// <summary>
        /// Marks the button orange with white text to show unapplied changes; the Reset calls
        /// elsewhere restore the defaults.
        /// </summary>
        private void HighlightApplyBtn()
        {
            if (btnaddsymbol == null) return; // To avoid Null Reference
            btnaddsymbol.BackColor = Color.FromArgb(255, 165, 0);
            btnaddsymbol.ForeColor = Color.White;
        }

        /// <summary>
        /// Same publishing as for the symbol, but only when the option type is enabled and its
        /// trimmed text is CE or PE.
        /// </summary>
        private void cboOptionType_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return) return;
            if (!cboOptionType.Enabled) return;
            if (_token <= 0) return;

            if (!cboOptionType.Items.Contains(cboOptionType.Text.Trim()))
            {
                cboOptionType.Focus();
                ConfirmBox.Show("Invalid Optiontype...", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
                return;
            }

            btnaddsymbol.ResetBackColor();
            if (LoginManager.ThemeId != 0) btnaddsymbol.ResetForeColor();
            if (_isMbpdq)
            {
                EventManager.Invoke("UpdateMBPDQ", new[] { _token, (int)ExMessageBypass.MBP_Subscribe });
            }
            else if (_isOpCal)
            {
                EventManager.Invoke("UpdateOpCalSymChg", _token);
            }
            else
            {
                EventManager.Invoke("AddScripToken", _token);
            }
            LoginManager.LastTokenSelected = _token;
        }

        /// <summary>
        /// Publishes the current token without checking the expiry text against the list.
        /// </summary>
        private void cboExpirydate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return) return;
            if (_token <= 0) return;

            btnaddsymbol.ResetBackColor();
            if (LoginManager.ThemeId != 0) btnaddsymbol.ResetForeColor();
            if (_isMbpdq)
            {
                EventManager.Invoke("UpdateMBPDQ", new[] { _token, (int)ExMessageBypass.MBP_Subscribe });
            }
            else if (_isOpCal)
            {
                EventManager.Invoke("UpdateOpCalSymChg", _token);
            }
            else
            {
                EventManager.Invoke("AddScripToken", _token);
            }
            LoginManager.LastTokenSelected = _token;
        }


        /// <summary>
        /// The button colours are reset before the strike text is validated, so they are reset even
        /// when the strike is rejected.
        /// </summary>
        private void cboStrikeprice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return) return;
            if (!cboStrikeprice.Enabled) return;
            if (_token <= 0) return;
            btnaddsymbol.ResetBackColor();
            if (LoginManager.ThemeId != 0) btnaddsymbol.ResetForeColor();
            if (!cboStrikeprice.Items.Contains(cboStrikeprice.Text.Trim().ToUpper()))
            {
                cboStrikeprice.Focus();
                ConfirmBox.Show("Invalid Strikeprice...", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
                return;
            }

            if (_isMbpdq)
            {
                EventManager.Invoke("UpdateMBPDQ", new[] { _token, (int)ExMessageBypass.MBP_Subscribe });
            }
            else if (_isOpCal)
            {
                EventManager.Invoke("UpdateOpCalSymChg", _token);
            }
            else
            {
                EventManager.Invoke("AddScripToken", _token);
            }
            LoginManager.LastTokenSelected = _token;
        }

        /// <summary>
        /// Series come from all series on the selected exchange, with blanks and duplicates
        /// removed.
        /// </summary>
        private void LoadSeries()
        {
            cboSeries.Enabled = true;
            var series = Symbols.Symbols.AllSeries(cboExchange.SelectedItem.ToString().ToUpper());
            series = series.Where(s => !string.IsNullOrWhiteSpace(s)).Distinct().ToList();

            if (cboExchange.SelectedItem.ToString().ToUpper() == "BSE")
            {
                // BSE keeps only the groups listed in FeatureMaster.BseGroups, and "XX" is always
                // added.
                series = series.Where(s => FeatureMaster.BseGroups.Contains(s)).ToList();

                if (!series.Contains("XX"))
                    series.Add("XX");
            }

            cboSeries.DataSource = series;
            // EQUITY selects "EQ". Other segments select "XX" and lock the combo.
            if (cboSegment.SelectedItem.ToString().ToUpper() == "EQUITY")
            {
                cboSeries.SelectedItem = "EQ";
            }
            else
            {
                cboSeries.SelectedItem = "XX";
                cboSeries.Enabled = false;
            }

            // With no series at all, the text is set to "EQ".
            if (cboSeries.Items.Count == 0) cboSeries.Text = "EQ";
        }


        /// <summary>
        /// Resolves only _token from the current texts. Options use expiry, option type and strike
        /// text; futures use the expiry alone. Both use series "XX" and bind the fixed series list.
        /// </summary>
        private void SetPriceQty()
        {
            var instName = cboInstrument.SelectedItem?.ToString() ?? "";
            if (string.IsNullOrEmpty(instName)) return;

            var xch = cboExchange.Text;
            var ticker = cboSymbol.Text;
            int iSeries = 0;

            if (IsOptions(instName))
            {
                _token = Symbols.Symbols.Token(xch, ticker, "XX", cboExpirydate.SelectedItem?.ToString() ?? "", cboOptionType.Text, cboStrikeprice.Text);
                cboSeries.DataSource = _series[iSeries];
            }
            else if (IsFuture(instName))
            {
                _token = Symbols.Symbols.Token(xch, ticker, "XX", cboExpirydate.SelectedItem?.ToString() ?? "", "", "");
                cboSeries.DataSource = _series[iSeries];
            }
            else
            {
                // The key is ticker and exchange joined, for example "ABC" with "NSE" gives
                // "ABCNSE". No series for that key leaves _token unchanged.
                var series = Symbols.Symbols.GetSeriesTicker(ticker + xch);
                if (series == null) return;
                Array.Sort(series, StringComparer.InvariantCulture);
                var ser = cboSeries.SelectedItem.ToString().ToUpper();
                // If the chosen series is not offered for this ticker, the alphabetically first
                // one is used.
                if (!series.Contains(ser)) ser = series[0];

                _token = Symbols.Symbols.Token(xch, ticker, ser, "", "", "");
            }
        }

        /// <summary>
        /// A non-empty exchange text that is not an item, after upper-casing, triggers a message
        /// and focus is sent back.
        /// </summary>
        private void cboExchange_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboExchange.Text)) return;
            {
                var exch = cboExchange.Text;
                if (!string.IsNullOrEmpty(exch) && !cboExchange.Items.Contains(exch.ToUpper()))
                {
                    ConfirmBox.Show("Invalid Exchange......", ConfirmBox.Buttons.OK,
                        ConfirmBox.Icons.Question);
                    cboExchange.Focus();
                }
            }
        }

        /// <summary>
        /// The segment text is trimmed and upper-cased before it is compared with the items.
        /// </summary>
        private void cboSegment_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cboSegment.Text)) return;
            {
                var seg = cboSegment.Text;
                if (!string.IsNullOrEmpty(seg) && !cboSegment.Items.Contains(seg.Trim().ToUpper()))
                {
                    ConfirmBox.Show("Invalid Segment......", ConfirmBox.Buttons.OK,
                        ConfirmBox.Icons.Question);
                    cboSegment.Focus();
                }
            }
        }

        /// <summary>
        /// The instrument text is trimmed and upper-cased before it is compared with the items.
        /// </summary>
        private void cboInstrument_Leave(object sender, EventArgs e)
        {

            if (string.IsNullOrEmpty(cboInstrument.Text)) return;
            {
                var inst = cboInstrument.Text;
                if (!string.IsNullOrEmpty(inst) && !cboInstrument.Items.Contains(inst.Trim().ToUpper()))
                {
                    ConfirmBox.Show("Invalid Instrument type......", ConfirmBox.Buttons.OK,
                    ConfirmBox.Icons.Question);
                    cboInstrument.Focus();
                }
            }
        }
        /// <summary>
        /// cboExchange.Text and cboSeries.Text build the key that is looked up in
        /// _scripCodeDictionary.
        /// </summary>
        private void cboSeries_SelectedIndexChanged(object sender, EventArgs e)
        {
            var xch = cboExchange.Text;
            var ser = cboSeries.Text;
            // Runs only when an instrument list exists; otherwise the symbol list and code list
            // are left unchanged.
            if (cboInstrument.Items.Count > 0)
            {
                cboSymbol.DataSource = PopulateSymbols(cboInstrument.SelectedItem.ToString(), cboExchange.SelectedItem?.ToString() ?? "", cboSeries.SelectedItem.ToString());
                var nInst = (int)Enum.Parse(typeof(Instrument), cboInstrument.SelectedItem.ToString());
                var key = $"{xch}_{nInst}_{ser}";
                // The code list stays empty unless PopulateSymbols has stored this same
                // "exchange_instrument_series" key; the call two lines up is what stores it.
                cboBseCode.DataSource = _scripCodeDictionary.TryGetValue(key, out var codes) ? codes : null;

                if (!_isInitializing) HighlightApplyBtn();
            }
        }

        /// <summary>
        /// Publishes the current token on Return without validating the series text.
        /// </summary>
        private void cboSeries_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return) return;
            if (_token <= 0) return;
            btnaddsymbol.ResetBackColor();
            if (LoginManager.ThemeId != 0) btnaddsymbol.ResetForeColor();
            if (_isMbpdq)
            {
                EventManager.Invoke("UpdateMBPDQ", new[] { _token, (int)ExMessageBypass.MBP_Subscribe });
            }
            else if (_isOpCal)
            {
                EventManager.Invoke("UpdateOpCalSymChg", _token);
            }
            else
            {
                EventManager.Invoke("AddScripToken", _token);
            }
            LoginManager.LastTokenSelected = _token;
        }

        private void cboSymbol_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Upper-cases each typed character, so the text matches the upper-cased Contains
            // checks used on Enter and Leave.
            e.KeyChar = e.KeyChar.ToString().ToUpper()[0];
        }

        /// <summary>
        /// On focus, rebuilds the symbol list for the current selections and restores the symbol
        /// text from _token's row. With no row, nothing changes.
        /// </summary>
        private void cboSymbol_Enter(object sender, EventArgs e)
        {
            var row = Symbols.Symbols.SymbolDetails(_token);
            if (row == null) return;

            var symList = PopulateSymbols(cboInstrument.SelectedItem.ToString(), cboExchange.SelectedItem.ToString(), cboSeries.SelectedItem.ToString());

            if (cboExchange.SelectedItem.ToString() == "BSE")
            {
                cboBseCode.DataSource = null;
                var nInst = (int)Enum.Parse(typeof(Instrument), cboInstrument.SelectedItem.ToString());
                var key = $"{cboExchange.SelectedItem}_{nInst}_{cboSeries.SelectedItem}";
                // The indexer throws KeyNotFoundException if PopulateSymbols has not stored this
                // key.
                var scripCode = _scripCodeDictionary[key];
                cboBseCode.DataSource = scripCode;
            }

            cboSymbol.DataSource = null;
            cboSymbol.DataSource = symList;
            cboSymbol.Text = (string)row["Ticker"];

            if (cboExchange.SelectedItem.ToString().ToUpper() == "BSE")
            {
                // Shows the last six digits of the token as the BSE code.
                cboBseCode.Text = ((int)row["Token"] % 1000000).ToString();
            }
            cboSymbol.Focus();
            btnaddsymbol.ResetBackColor();
            if (LoginManager.ThemeId != 0) btnaddsymbol.ResetForeColor();
        }



        /// <summary>
        /// Forwards to PopulateSymbolsByLamda.
        /// </summary>
        private List<string> PopulateSymbols(string inst, string exchange,string series)
        {
            var sw = Stopwatch.StartNew();
            return PopulateSymbolsByLamda(inst, exchange,series);
        }
        /// <summary>
        /// Returns cached tickers for "exchange_n_series" when the list is not empty, and otherwise
        /// filters the scrip table. While that table is not loaded, it returns whatever the cache
        /// holds, which may be null.
        /// </summary>
        private List<string> PopulateSymbolsByLamda(string inst, string exchange, string series)
        {
            int nInst = (int)Enum.Parse(typeof(Instrument), inst);
            string key = $"{exchange}_{nInst}_{series}";
            if (_symbolDictionary.TryGetValue(key, out var symbols) && symbols.Count > 0)
            {
                return symbols;
            }

            // Restores the matching codes even when the symbols must be rebuilt.
            if (_scripCodeDictionary.ContainsKey(key))
            {
                _bseCode = _scripCodeDictionary[key];
            }

            if (_dataTableScrip == default(DataTable))
            {
                return symbols;
            }
            // Rows are filtered by exchange, instrument number and series.
            DataRow[] datarows = _dataTableScrip.Select(String.Format("Exchange='{0}' AND InstType={1} AND ExtSeries='{2}'", EscapeFilterValue(exchange), nInst, EscapeFilterValue(series)));
            symbols = new List<string>(datarows.Length);
            _bseCode = new List<int>(datarows.Length);
            foreach (DataRow row in datarows)
            {
                // Column 0 is the ticker and column 8 the token. Only the first row of each ticker
                // contributes a code.
                string ticker = row.Field<string>(0);
                if (!symbols.Contains(ticker))
                {
                    symbols.Add(ticker);
                    int token = row.Field<int>(8);
                    if (exchange.ToUpper() == "BSE")
                    {
                        // For BSE, the code is the token's last six digits; for example, 4123456
                        // gives 123456.
                        var intext = token % 1000000;
                        _bseCode.Add(intext);
                    }
                }
            }
            // Tickers and codes are sorted separately, so the same position in each list need not
            // refer to the same scrip.
            symbols.Sort();
            if (exchange.ToUpper() == "BSE")
            {
                _bseCode.Sort();
            }
            // Both caches are written under the same key, with an empty code list for non-BSE
            // exchanges.
            _symbolDictionary[key] = symbols;
            _scripCodeDictionary[key] = _bseCode;
            return symbols;
        }

        private void cboBseCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return) return;
            if (_token <= 0) return;
            btnaddsymbol.ResetBackColor();
            if (LoginManager.ThemeId != 0) btnaddsymbol.ResetForeColor();
            // The typed code must be an integer present in _bseCode; otherwise a message is shown
            // and nothing is published.
            if (!int.TryParse(cboBseCode.Text.Trim().ToUpper(), out var bseCode) || !_bseCode.Contains(bseCode))
            {
                cboBseCode.Focus();
                ConfirmBox.Show("Invalid symbol...", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
                return;
            }
            if (_isMbpdq)
            {
                EventManager.Invoke("UpdateMBPDQ", new[] { _token, (int)ExMessageBypass.MBP_Subscribe });
            }
            else if (_isOpCal)
            {
                EventManager.Invoke("UpdateOpCalSymChg", _token);
            }
            else
            {
                EventManager.Invoke("AddScripToken", _token);
            }
            
            LoginManager.LastTokenSelected = _token;
        }



        /// <summary>
        /// Restores the default button colours, then publishes the token on the MBP,
        /// option-calculator or watch-list route. With no token resolved, a message is shown
        /// instead.
        /// </summary>
        private void btnaddsymbol_Click(object sender, EventArgs e)
        {
            btnaddsymbol.ResetBackColor();
            if (LoginManager.ThemeId != 0) btnaddsymbol.ResetForeColor();
            if (_token > 0)
            {
                if (_isMbpdq)
                {
                    EventManager.Invoke("UpdateMBPDQ", new[] { _token, (int)ExMessageBypass.MBP_Subscribe });
                }
                else if (_isOpCal)
                {
                    EventManager.Invoke("UpdateOpCalSymChg", _token);
                }
                else
                {
                    EventManager.Invoke("AddScripToken", _token);
                }
            }
            else
            {
                ConfirmBox.Show("There is no symbol for Add to WatchList");
            }
        }

        /// <summary>
        /// Created on the first Quick Search click and reused on later clicks.
        /// </summary>
        public FrmAdvancedSearch AdvSearch;

        private void btnQuickSearch_Click(object sender, EventArgs e)
        {
            if (AdvSearch == null)
                AdvSearch = new FrmAdvancedSearch();

            AdvSearch.Show();
            AdvSearch.BringToFront();
        }

        #region PrivateMethods

        /// <summary>
        /// Aggregate keeps x only when it is strictly closer to the underlying price, so a tie goes
        /// to the later, higher strike. For example, a price of 102.5 with strikes 100 and 105
        /// gives 105. Text that is not a number is skipped, and an empty result returns "".
        /// </summary>
        private string GetClosestStrikePrice(List<string> sPrice)
        {
            string closestString = "";
            double tokprice = Helper.GetUnderlyingTokenPrice(_underlyingToken);

            var numbers = sPrice.Where(p => IsValidFloat(p)).Select(p => float.Parse(p)).ToList();

            if (numbers.Any())
            {
                closestString = (numbers.Aggregate((x, y) => Math.Abs(x - tokprice) < Math.Abs(y - tokprice) ? x : y)).ToString();
            }
            return closestString;

        }
        private static bool IsValidFloat(string value)
        {
            float _;
            return float.TryParse(value, out _);
        }
        /// <summary>
        /// An empty value selects the first strike. Otherwise the text is set to the chosen value,
        /// which matches an item because both come from float.ToString.
        /// </summary>
        void SetStrikePriceCombo(string strikePriceclosest)
        {
            if (cboStrikeprice.Items.Count > 0)
            {
                if (string.IsNullOrEmpty(strikePriceclosest))
                    cboStrikeprice.SelectedIndex = CustomSelectedIndex;
                else
                    cboStrikeprice.Text = strikePriceclosest;
            }
        }

        #endregion

    }
}
