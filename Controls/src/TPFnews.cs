/*
 * Shows business-news headlines from the shared feed list TPFnewsReq.AllTPFNews in a grid.
 * Headlines are limited to the enabled sources and, while the filter is on, to tickers of a chosen
 * index, sector or watchlist. Each constructor fills the combos, sets the layout for its mode and
 * calls InitTPF, which applies the filter state, builds the ticker list in GetTokens, loads
 * newssource.txt in Fileread and rebuilds the grid in UpdateTPFNews. Getkey and Getsource read the
 * text Fileread stores, so Fileread must run before either of them. The static Newskey and
 * Clickednews lists are shared by every panel, and registered events trigger later refreshes,
 * theme changes and font changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using AppLogs;
using ExData;
using WL;
using X.Pack;

namespace Controls
{
    /// <summary>
    /// Business-news panel. It can run in three modes: full panel, workspace panel preset to one
    /// exchange and index, or the compact landing-page list with a pop-out button.
    /// </summary>
    public class TPFnews : UserControl
    {
        private const int TpFnewscount = 0;

        /// <summary>
        /// Shared by every instance, so changing the enabled sources in one panel affects all of
        /// them. It holds source keys from column 0 of newssource.txt.
        /// </summary>
        public static List<string> Newskey = new List<string>();
        /// <summary>
        /// Ids of opened headlines. This is static, so the opened state persists across panels for
        /// the life of the process.
        /// </summary>
        private static readonly List<int> Clickednews = new List<int>();

        /// <summary>
        /// Index into cboxcg. A value at or past the broker market count means the watchlist entry.
        /// </summary>
        private int _selxcg;
        private int _selidx;
        /// <summary>
        /// Market id used for the symbol and ISIN lookups. It is 0 for the watchlist, and
        /// UpdateTPFNews sets it to 1 when _selxcgname is "Watch List".
        /// </summary>
        private int _mid;
        /// <summary>
        /// The whole text of newssource.txt. It stays null until Fileread reads the file.
        /// </summary>
        private string _file;
        private bool _isfilter;
        /// <summary>
        /// Set only by the landing-page constructor. UpdateTPFNews uses it to cap the grid at six
        /// rows.
        /// </summary>
        private readonly bool _isLandingPage;
        /// <summary>
        /// Set only in cboxcg_SelectedIndexChanged, so it stays "" until a selection is made there.
        /// GetTokens compares it with "MCX".
        /// </summary>
        private string _selxcgname = "";
        private string _selidxname = "";
        private readonly string _path = Core.LoginManager.AllUsersPath + "\\Data\\";
        private readonly string _keywordpath = Core.LoginManager.UserPath + "\\SetNewsSrc.txt";
        /// <summary>
        /// Tokens of the current selection. GetTokens replaces the list on every call, and
        /// _tickerList is built from it.
        /// </summary>
        private List<int> _ftoken = new List<int>();
        /// <summary>
        /// Ticker names UpdateTPFNews matches against while filtering is on.
        /// </summary>
        private readonly List<string> _tickerList = new List<string>();

        private IContainer components;
        private Timer timer1;
        private PictureBox imgLoadingAll;
        private DataGridView dgvNews;
        private Core.CTableLayoutPanel tableLayoutPanel1;
        private Core.CLabel label1;
        private Core.CCheckBox chkfilter;
        private ComboBox cboxcg;
        private ComboBox cboindices;
        private Button btngo;
        private Core.CLabel lblheader;
        private Core.CToolStrip cToolStrip1;
        private ToolStripButton tsbtnpopout;
        private DataGridViewTextBoxColumn ColDate;
        private DataGridViewTextBoxColumn ColTicker;
        private DataGridViewTextBoxColumn Source;
        private DataGridViewLinkColumn colSource;

        public TPFnews()
        {
            InitializeComponent();
            Comboload();
            // The checkbox starts unchecked, so this raises no CheckedChanged. The filter flag is
            // set directly on the next line.
            chkfilter.Checked = false;
            _isfilter = false;
            // The default exchange is applied only if it is within the item count. Otherwise the
            // selection stays as Comboload left it.
            if (cboxcg.Items.Count > Core.LoginManager.SetDefaultExchangeID)
            {
                // Changing the index raises cboxcg_SelectedIndexChanged, which records the
                // exchange name and refills the index list. That handler also sets _mid, and the
                // next line replaces it.
                cboxcg.SelectedIndex = Core.LoginManager.SetDefaultExchangeID;
            }
            // Because InitTPF leaves the filter off, GetTokens returns early in this mode and the
            // ticker list is not used.
            _mid = Core.UC.GetAciveMktID(cboxcg.SelectedIndex);
            InitTPF();
            // Full panel: the note row is shown, and the pop-out column is hidden.
            tableLayoutPanel1.RowStyles[2].Height = 20f;
            tableLayoutPanel1.ColumnStyles[5].Width = 0f;
            cToolStrip1.Visible = false;
            label1.Visible = true;
            lblheader.Visible = false;
        }

        public TPFnews(bool wSpace, string data, string watchlist)
        {
            InitializeComponent();
            Comboload();
            // This is the starting exchange. A matching I1, I2 or I3 prefix below replaces it. If
            // the named market is absent, IndexOf gives -1, the change handler returns early, and
            // _selxcg becomes -1.
            cboxcg.SelectedIndex = Core.UC.GetActiveMktCount();
            if (data.StartsWith("I3"))
            {
                cboxcg.SelectedIndex = cboxcg.Items.IndexOf("MCX");
            }
            if (data.StartsWith("I2"))
            {
                cboxcg.SelectedIndex = cboxcg.Items.IndexOf("BSE");
            }
            if (data.StartsWith("I1"))
            {
                cboxcg.SelectedIndex = cboxcg.Items.IndexOf("NSE");
            }
            _selxcg = cboxcg.SelectedIndex;
            // The data string starts with a two-character prefix that chooses the exchange. The
            // exception is "My Watch1", which is matched as given.
            if (data != "My Watch1")
            {
                // For example, "I1NIFTY 50" becomes "NIFTY 50" and is then looked up in the index
                // list.
                data = data.Substring(2);
            }
            // If the name is not listed, the index selection stays where the exchange change
            // handler put it.
            if (cboindices.Items.Contains(data))
            {
                cboindices.SelectedIndex = cboindices.Items.IndexOf(data);
            }
            // The combos are still enabled from the designer at this point, so GetTokens builds
            // the token list for the preset selection.
            GetTokens();
            // Setting Checked raises CheckedChanged at this point, before InitTPF has read the
            // source files. The explicit call at the end repeats the refresh once everything is
            // loaded.
            chkfilter.Checked = true;
            // InitTPF's Chkfiltermethod resets this from the checkbox.
            _isfilter = false;
            InitTPF();
            tableLayoutPanel1.RowStyles[2].Height = 20f;
            label1.Visible = true;
            lblheader.Visible = true;
            chkfilter_CheckedChanged(null, null);
        }

        public TPFnews(bool isdefaultPage, string text)
        {
            InitializeComponent();
            _isLandingPage = isdefaultPage;
            Comboload();
            if (cboxcg.Items.Count > Core.LoginManager.SetDefaultExchangeID)
            {
                cboxcg.SelectedIndex = Core.LoginManager.SetDefaultExchangeID;
            }
            _mid = Core.UC.GetAciveMktID(cboxcg.SelectedIndex);
            InitTPF();
            // The checkbox is already unchecked here, so no CheckedChanged is raised. InitTPF has
            // already set the filter off.
            chkfilter.Checked = false;
            // Landing-page layout: the note row is collapsed, and the pop-out button column is
            // opened.
            tableLayoutPanel1.RowStyles[2].Height = 0f;
            tableLayoutPanel1.ColumnStyles[5].Width = 24f;
            cToolStrip1.Visible = true;
            label1.Visible = false;
            lblheader.Visible = true;
        }

        /// <summary>
        /// Fills the exchange combo with every broker market and then the WATCHLIST entry. The
        /// index combo ends up holding watchlist names with the first one selected.
        /// </summary>
        private void Comboload()
        {
            cboxcg.Items.Clear();
            for (int i = 0; i < Core.UC.GetBrokerMktCount(); i++)
            {
                cboxcg.Items.Add(Core.UC.GetMarketName(Core.UC.GetBrokerMktID(i)));
            }
            cboxcg.Items.Add(Strings.Strings.Get("WATCHLIST"));
            // _mid still holds its earlier value here. On first construction that is the field
            // default, 0.
            PopulateIndexSectors();
            _mid = 0;
            // The index list is replaced by watchlist names. This means the earlier fill only
            // primes the selection fields.
            cboindices.Items.Clear();
            cboindices.Items.AddRange(WList.GetWL());
            // This requires GetWL to return at least one name. It raises
            // cboindices_SelectedIndexChanged, which records that name.
            cboindices.SelectedIndex = 0;
            cToolStrip1.Renderer = new Core.ToolStripOverride();
            tsbtnpopout.Image = Images.Images.Get("POPUP");
            tsbtnpopout.ToolTipText = tsbtnpopout.Text = Strings.Strings.Get("POPUP");
        }

        /// <summary>
        /// Rebuilds the index list for _mid in this order: an optional "All Markets" entry, the
        /// indices, "Underlying Fno Scrips", a separator, then the sorted sectors. Each entry is
        /// offered only when its token count fits the symbol limit. For example, with TotalSymbol
        /// at 500, an index mapping 50 tokens is listed and one mapping 600 tokens is not.
        /// </summary>
        private void PopulateIndexSectors()
        {
            cboindices.Items.Clear();
            string[] indices = Symbols.SIMap.Indices(_mid, "M");
            string[] sectors = Symbols.SIMap.Indices(_mid, "SR");
            if (indices != null && indices.Length != 0)
            {
                List<int> tokens = Symbols.Symbols.CashTokens(_mid);
                // An entry is offered only when its token count fits within
                // FeatureMaster.TotalSymbol. The same limit applies to the indices, sectors and
                // the Fno list below.
                if (tokens != null && tokens.Count <= Core.FeatureMaster.TotalSymbol)
                {
                    cboindices.Items.Add("All Markets");
                }
                foreach (string index in indices
                    .Select(name => new { name, idxtokens = Symbols.SIMap.MappedTokensList(_mid, name) })
                    .Where(item => item.idxtokens != null && item.idxtokens.Count <= Core.FeatureMaster.TotalSymbol)
                    .Select(item => item.name))
                {
                    cboindices.Items.Add(index);
                }
                tokens = Symbols.Symbols.CashInFO(_mid);
                if (tokens != null && tokens.Count <= Core.FeatureMaster.TotalSymbol)
                {
                    cboindices.Items.Add("Underlying Fno Scrips");
                }
            }
            if (sectors != null && sectors.Length != 0)
            {
                Array.Sort(sectors);
                if (cboindices.Items.Count > 0)
                {
                    // A separator between indices and sectors. cboindices_SelectedIndexChanged
                    // moves the selection off it.
                    cboindices.Items.Add("__________________________");
                }
                // For market id 3, an "All Markets" entry leads the sector block. It is added
                // without the token-count check.
                if (_mid == 3)
                {
                    cboindices.Items.Add("All Markets");
                }
                foreach (string sector in sectors
                    .Select(name => new { name, idxtokens = Symbols.SIMap.MappedTokensList(_mid, name) })
                    .Where(item => item.idxtokens != null && item.idxtokens.Count <= Core.FeatureMaster.TotalSymbol)
                    .Select(item => item.name))
                {
                    cboindices.Items.Add(sector);
                }
            }
            // With nothing listed, _selidxname and _selidx keep their previous values.
            if (cboindices.Items.Count <= 0)
            {
                return;
            }
            // Setting SelectedIndex raises cboindices_SelectedIndexChanged. That handler records
            // the name and index as well.
            switch (_mid)
            {
                case 1:
                    cboindices.SelectedIndex = cboindices.Items.IndexOf("NIFTY 50");
                    break;
                case 2:
                    cboindices.SelectedIndex = cboindices.Items.IndexOf("SENSEX");
                    break;
                default:
                    cboindices.SelectedIndex = 0;
                    break;
            }
            // These values are kept so that GetTokens can use them without reading the combo box.
            _selidxname = cboindices.SelectedItem.ToString();
            _selidx = cboindices.SelectedIndex;
        }

        /// <summary>
        /// The order matters. Chkfiltermethod sets the combo enabled state that GetTokens checks,
        /// and Fileread must load the sources before UpdateTPFNews filters by Newskey and maps
        /// source names.
        /// </summary>
        private void InitTPF()
        {
            InitImage();
            Chkfiltermethod();
            dgvNews.ColumnHeadersVisible = false;
            // The row template gets size 10 in the items font's style, and the default cell style
            // gets size 10 in pixels.
            dgvNews.RowTemplate.DefaultCellStyle.Font = new Font(Core.Table.TableDefaults.ItemsFont.Name, 10f, Core.Table.TableDefaults.ItemsFont.Style);
            dgvNews.DefaultCellStyle.Font = new Font(Core.Table.TableDefaults.ItemsFont.Name, 10f, GraphicsUnit.Pixel);
            GetTokens();
            Fileread();
            UpdateTPFNews();
            ThemeChanged(null);
            dgvNews.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(112, 112, 112);
            // This handler is registered here on each InitTPF call. OnHandleDestroyed removes it
            // once.
            Core.EventManager.Add("GlobalFontChanged", new Core.EventManager.CommandEventHandler(CustFontChanged));
        }

        /// <summary>
        /// Handles the global font change by resetting the row font to 8.25, which is smaller than
        /// the 10 InitTPF applies. It then repaints the grid.
        /// </summary>
        private void CustFontChanged(object obj)
        {
            dgvNews.RowTemplate.DefaultCellStyle.Font = new Font(Core.Table.TableDefaults.ItemsFont.Name, 8.25f, Core.Table.TableDefaults.ItemsFont.Style);
            dgvNews.DefaultCellStyle.Font = new Font(Core.Table.TableDefaults.ItemsFont.Name, 8.25f, GraphicsUnit.Pixel);
            dgvNews.Invalidate();
        }

        /// <summary>
        /// Fills _ftoken from the selected exchange and index, or from the selected watchlist. It
        /// then maps the tokens to unique ticker names for the filter.
        /// </summary>
        private void GetTokens()
        {
            _ftoken = new List<int>();
            // This returns before _tickerList is cleared, so the earlier list stays. The combo is
            // disabled only while filtering is off, and then the ticker list is not consulted.
            if (!cboxcg.Enabled)
            {
                return;
            }
            // Indices at or past the broker market count refer to the WATCHLIST entry that
            // Comboload appends after the markets.
            if (_selxcg < Core.UC.GetBrokerMktCount())
            {
                // "All Markets" uses cash tokens, except on MCX, where it uses the derivative
                // list. "Underlying Fno Scrips" uses the cash-in-FO list including indices.
                switch (_selidxname)
                {
                    case "All Markets":
                        if (_selxcgname != "MCX")
                        {
                            _ftoken = Symbols.Symbols.CashTokens(_mid);
                        }
                        else
                        {
                            _ftoken = Symbols.Symbols.FODerivative(_mid);
                        }
                        break;
                    case "Underlying Fno Scrips":
                        _ftoken = Symbols.Symbols.CashInFOwithIndex(_mid);
                        break;
                    default:
                        // Market id 3 restricts the mapped tokens to the "Cash" segment.
                        if (_mid == 3)
                        {
                            _ftoken = Symbols.SIMap.MappedTokensList(_mid, _selidxname, "Cash");
                        }
                        else
                        {
                            _ftoken = Symbols.SIMap.MappedTokensList(_mid, _selidxname);
                        }
                        // The index's own token is added so that news on the index itself also
                        // matches.
                        int idxToken = IndexTokenList.GetIdxToken(_selidxname);
                        if (idxToken != 0 && !_ftoken.Contains(idxToken))
                        {
                            _ftoken.Add(idxToken);
                        }
                        break;
                }
            }
            else if (_selxcg >= Core.UC.GetBrokerMktCount())
            {
                _ftoken = new List<int>();
                // Watchlist tokens carry no market id, so _mid is reset to 0.
                _mid = 0;
                _ftoken = WList.GetWLItems(_selidxname);
            }
            // The ticker list drops empty names and duplicates.
            _tickerList.Clear();
            // For example, tokens 101, 102 and 103, where 102 has no ticker and 103 has the same
            // ticker as 101, give a list with one name.
            foreach (string ticker in _ftoken
                .Select(token => new { token, name = Symbols.Symbols.Ticker(token) })
                .Where(item => !string.IsNullOrEmpty(item.name) && !_tickerList.Contains(item.name))
                .Select(item => item.name))
            {
                _tickerList.Add(ticker);
            }
        }

        /// <summary>
        /// Loads newssource.txt before any Getkey call, because Getkey reads _file. Each
        /// CRLF-separated line holds key, display name and link base, tab-separated.
        /// </summary>
        private void Fileread()
        {
            try
            {
                // Without the file, _file stays unset and Newskey is left unchanged.
                string sourceFile = _path + "newssource.txt";
                if (!File.Exists(sourceFile))
                {
                    return;
                }
                using (new StreamReader(sourceFile))
                {
                    byte[] bytes = File.ReadAllBytes(sourceFile);
                    // The whole file is kept as one string. Getkey, Getsource and the click
                    // handler split it into lines each time they are called.
                    _file = Encoding.UTF8.GetString(bytes);
                }
                if (!File.Exists(_keywordpath))
                {
                    // Without a settings file, the shared list is replaced by the three default
                    // sources. Getkey returns "" for any name that is not in the file.
                    Newskey = new List<string> { Getkey("Business Line"), Getkey("EconomicTimes"), Getkey("Business Standard") };
                }
                else
                {
                    // SetNewsSrc.txt is a compressed, comma-separated list whose first three
                    // entries are True/False flags for the three sources, in the order of the
                    // sources array. A value bool.Parse rejects ends in the catch below.
                    string[] settings = Compression.Decompress(File.ReadAllBytes(_keywordpath)).Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    // With fewer than four entries, all three defaults are appended to the
                    // existing static list.
                    if (settings.Length < 4)
                    {
                        Newskey.Add(Getkey("Business Line"));
                        Newskey.Add(Getkey("EconomicTimes"));
                        Newskey.Add(Getkey("Business Standard"));
                        return;
                    }
                    // For example, settings "True,False,True,x" enable Business Line and Business
                    // Standard and remove EconomicTimes. Only the first three entries are read.
                    string[] sources = { "Business Line", "EconomicTimes", "Business Standard" };
                    for (int i = 0; i < sources.Length; i++)
                    {
                        SetNewsKey(Getkey(sources[i]), bool.Parse(settings[i]));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a line without a tab in Getkey, stops the rest of the
                // load and is only logged.
                Logs.Write(ex, "TPF News File Read");
            }
        }

        /// <summary>
        /// Adds or removes one key without creating duplicates. A missing key on removal is
        /// ignored.
        /// </summary>
        private static void SetNewsKey(string key, bool enabled)
        {
            if (enabled)
            {
                if (!Newskey.Contains(key))
                {
                    Newskey.Add(key);
                }
            }
            else if (Newskey.Contains(key))
            {
                Newskey.Remove(key);
            }
        }

        /// <summary>
        /// The event may be raised off the UI thread. Invoke runs the refresh on the UI thread and
        /// blocks the caller until it finishes.
        /// </summary>
        private void TPnew(object obj)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(UpdateTPFNews));
                return;
            }
            UpdateTPFNews();
        }

        /// <summary>
        /// Copies the current theme colors onto the grid, the link column and the header label.
        /// InitTPF calls it once, and the ThemeChanged event calls it again later.
        /// </summary>
        private void ThemeChanged(object obj)
        {
            dgvNews.BackgroundColor = Core.Table.Themes.Color1;
            dgvNews.RowsDefaultCellStyle.BackColor = Core.Table.TableDefaults.RowColor;
            dgvNews.AlternatingRowsDefaultCellStyle.BackColor = Core.Table.TableDefaults.AlternateRowColor;
            dgvNews.RowsDefaultCellStyle.ForeColor = Core.Table.TableDefaults.ItemsColor;
            dgvNews.AlternatingRowsDefaultCellStyle.ForeColor = Core.Table.TableDefaults.ItemsColor;
            colSource.LinkColor = Core.Table.TableDefaults.WatchlistControlTextcolor;
            lblheader.ForeColor = Core.Table.TableDefaults.WatchlistControlTextcolor;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Feed refreshes reach a panel only after it has loaded. Until then, the grid shows
            // what InitTPF built.
            Core.EventManager.Add("Tpfnews", new Core.EventManager.CommandEventHandler(TPnew));
            Core.EventManager.Add("ThemeChanged", new Core.EventManager.CommandEventHandler(ThemeChanged));
            Logs.WriteFeatureCount("TPFNEWS");
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // New delegates to the same method on the same instance compare equal to those passed
            // to Add. GlobalFontChanged was registered in InitTPF rather than OnLoad.
            Core.EventManager.Remove("Tpfnews", new Core.EventManager.CommandEventHandler(TPnew));
            Core.EventManager.Remove("ThemeChanged", new Core.EventManager.CommandEventHandler(ThemeChanged));
            Core.EventManager.Remove("GlobalFontChanged", new Core.EventManager.CommandEventHandler(CustFontChanged));
            base.OnHandleDestroyed(e);
        }

        private void InitImage()
        {
            imgLoadingAll.Image = Images.Images.Get("NEWSLOADING");
            imgLoadingAll.Visible = true;
        }

        /// <summary>
        /// Rebuilds the grid from TPFnewsReq.AllTPFNews. Each item is a tab-separated record: [0]
        /// news id, [1] source key, [2] headline, [3] link suffix, [4] date as yyyyMMdd or empty,
        /// [5] time with colon-separated parts, and optionally [8] and [9] ISINs. Only sources
        /// listed in Newskey are shown.
        /// </summary>
        private void UpdateTPFNews()
        {
            try
            {
                // The grid is cleared first. For an empty feed it then stays empty, and the
                // loading image stays visible because it is hidden only inside the loop.
                dgvNews.Rows.Clear();
                List<string> allNews = TPFnewsReq.AllTPFNews;
                if (allNews == null || allNews.Count <= 0)
                {
                    return;
                }
                for (int i = 0; i < allNews.Count; i++)
                {
                    string ticker1 = "";
                    string ticker2 = "";
                    string isin1 = "";
                    string isin2 = "";
                    // A record with fewer than six fields throws, and the catch ends the whole
                    // rebuild. Rows already inserted remain.
                    string[] fields = allNews[i].Split(new[] { "\t" }, StringSplitOptions.None);
                    // Source keys not in Newskey are skipped before any parsing.
                    if (!Newskey.Contains(fields[1]))
                    {
                        continue;
                    }
                    DateTime newsDate;
                    if (fields[4] != "")
                    {
                        int year;
                        // The date is split by position: yyyy at 0, MM at 4, dd at 6. Only the day
                        // and month are displayed.
                        int.TryParse(fields[4].Substring(0, 4), out year);
                        int month;
                        int.TryParse(fields[4].Substring(4, 2), out month);
                        int day;
                        int.TryParse(fields[4].Substring(6, 2), out day);
                        // A date part that fails to parse leaves 0. The constructor then throws,
                        // and the rebuild ends in the catch.
                        newsDate = new DateTime(year, month, day);
                    }
                    else
                    {
                        // A record with no date is shown with today's date.
                        newsDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                    }
                    string[] timeParts = fields[5].Split(new[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                    // Keeps the first two time parts, so a value with three parts is shown as
                    // hours:minutes.
                    string time = timeParts[0] + ":" + timeParts[1];
                    int newsId;
                    // An id that does not parse becomes 0.
                    int.TryParse(fields[0], out newsId);
                    if (fields.Length > 8)
                    {
                        isin1 = fields[8];
                    }
                    // The second ISIN is read only from records with at least ten fields.
                    if (fields.Length > 9 || fields.Length == 10)
                    {
                        isin2 = fields[9];
                    }
                    // Watchlist items are resolved against market id 1.
                    if (_selxcgname == "Watch List")
                    {
                        _mid = 1;
                    }
                    // ISINs are resolved to tickers only when one of them has the INE prefix. When
                    // the lookup yields nothing, the raw ISIN is shown instead.
                    if (isin1.StartsWith("INE") || isin2.StartsWith("INE"))
                    {
                        ticker1 = Symbols.Groups.getisinticker(_mid, isin1);
                        ticker2 = Symbols.Groups.getisinticker(_mid, isin2);
                    }
                    // For example, when getisinticker returns "" for the first ISIN, that ISIN
                    // itself is used as the ticker.
                    if (isin1 == "COMMON" || ticker1 == "")
                    {
                        ticker1 = isin1;
                    }
                    if (isin2 == "COMMON" || ticker2 == "")
                    {
                        ticker2 = isin2;
                    }
                    // The single first name is kept for the filter test, because ticker1 may
                    // become a joined pair below.
                    string firstTicker = ticker1;
                    // From here on, ticker1 holds both names joined by a comma when a second one
                    // exists. That joined text is what the grid shows and what the Tag carries.
                    if (ticker1 != null && ticker2 != "")
                    {
                        ticker1 = ticker1 + "," + ticker2;
                    }

                    // COMMON items always pass. Ticker matches count only while filtering is on,
                    // and with the filter off every item from an enabled source is shown.
                    bool matches = _tickerList.Contains(firstTicker) && _isfilter
                        || _tickerList.Contains(ticker2) && _isfilter
                        || isin1 == "COMMON" || isin2 == "COMMON";
                    // For example, with the filter on and "ABC" in the ticker list, an item whose
                    // first ISIN resolves to "ABC" is shown, and an item resolving to "XYZ" is
                    // skipped.
                    if (matches || !_isfilter)
                    {
                        // Rows are inserted at the top, so the last feed item ends up first. The
                        // landing page keeps at most six rows: with six rows, row 5 is dropped
                        // before the insert, so the count stays at 6.
                        if (_isLandingPage && dgvNews.Rows.Count >= 6)
                        {
                            dgvNews.Rows.RemoveAt(5);
                        }
                        // The values follow the column order: date and time, the hidden ticker
                        // column, the source display name, and the headline link text. Day 5 of
                        // month 3 at "10:45" shows as "05-03 10:45".
                        dgvNews.Rows.Insert(0, newsDate.ToString("dd-MM") + " " + time, ticker1, Getsource(fields[1]), fields[2]);
                        if (ticker1 == "COMMON" || ticker2 == "COMMON")
                        {
                            // COMMON items are coloured red.
                            dgvNews.Rows[0].DefaultCellStyle.ForeColor = Color.Red;
                        }
                        if (Clickednews.Contains(newsId))
                        {
                            // Headlines already opened in any panel are drawn in the regular items
                            // font at 8.25 instead of the bold column font.
                            dgvNews.Rows[0].DefaultCellStyle.Font = new Font(Core.Table.TableDefaults.ItemsFont.Name, 8.25f, Core.Table.TableDefaults.ItemsFont.Style);
                        }
                        // The link cell's Tag carries ticker, source key, link suffix and news id,
                        // tab-separated. dgvNews_CellContentClick reads these back by position, so
                        // the order must not change.
                        dgvNews.Rows[0].Cells["colSource"].Tag = ticker1 + "\t" + fields[1] + "\t" + fields[3] + "\t" + fields[0];
                    }
                    // The loading image is hidden once the first record has been read.
                    imgLoadingAll.Visible = false;
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "TPF News");
            }
        }

        /// <summary>
        /// Maps a source key to its display name. It returns "" when the file was not loaded or the
        /// key is unknown.
        /// </summary>
        private string Getsource(string p)
        {
            // Every line of _file must contain a tab. A matching key on a line with no tab would
            // throw at parts[1].
            if (string.IsNullOrEmpty(_file))
            {
                return "";
            }
            foreach (string line in _file.Trim().Split(new[] { "\r\n" }, StringSplitOptions.None))
            {
                string[] parts = line.Split(new[] { "\t" }, StringSplitOptions.None);
                if (p == parts[0])
                {
                    return parts[1];
                }
            }
            return "";
        }

        /// <summary>
        /// Maps a display name back to its source key, or "" if none matches.
        /// </summary>
        private string Getkey(string p)
        {
            // This reads _file without a null check, so Fileread must have loaded it first.
            // Fileread is the only caller here, and its try block catches failures.
            foreach (string line in _file.Trim().Split(new[] { "\r\n" }, StringSplitOptions.None))
            {
                string[] parts = line.Split(new[] { "\t" }, StringSplitOptions.None);
                if (p == parts[1])
                {
                    return parts[0];
                }
            }
            return "";
        }

        /// <summary>
        /// Opens the link for a clicked headline and marks the headline as read in every panel.
        /// </summary>
        private void dgvNews_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks on headline links in data rows are handled. e.RowIndex -1 is the header.
            if (!(dgvNews.Columns[e.ColumnIndex] is DataGridViewLinkColumn) || e.RowIndex == -1)
            {
                return;
            }
            string[] tagParts = dgvNews.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag.ToString().Split(new[] { "\t" }, StringSplitOptions.None);
            // The source key from the Tag selects the newssource.txt line whose third column is
            // the link base. That base is joined with the stored suffix.
            foreach (string line in _file.Trim().Split(new[] { "\r\n" }, StringSplitOptions.None))
            {
                string[] parts = line.Split(new[] { "\t" }, StringSplitOptions.None);
                if (tagParts[1] != parts[0])
                {
                    continue;
                }
                string url = parts[2] + tagParts[2];
                if (url.StartsWith("http://"))
                {
                    Process.Start(new Uri(url).ToString());
                }
                int newsId;
                int.TryParse(tagParts[3], out newsId);
                if (!Clickednews.Contains(newsId))
                {
                    Clickednews.Add(newsId);
                }
                // Only this row changes now. Other panels show the read state on their next
                // rebuild.
                dgvNews.Rows[e.RowIndex].DefaultCellStyle.Font = new Font(Core.Table.TableDefaults.ItemsFont.Name, 8.25f, Core.Table.TableDefaults.ItemsFont.Style);
            }
        }

        /// <summary>
        /// Chkfiltermethod runs first so that GetTokens sees the new enabled state before the grid
        /// is rebuilt.
        /// </summary>
        private void chkfilter_CheckedChanged(object sender, EventArgs e)
        {
            Chkfiltermethod();
            GetTokens();
            UpdateTPFNews();
        }

        /// <summary>
        /// The filter controls are enabled exactly while filtering is on.
        /// </summary>
        private void Chkfiltermethod()
        {
            if (chkfilter.Checked)
            {
                _isfilter = true;
                cboxcg.Enabled = true;
                cboindices.Enabled = true;
                btngo.Enabled = true;
                return;
            }
            _isfilter = false;
            cboxcg.Enabled = false;
            cboindices.Enabled = false;
            btngo.Enabled = false;
        }

        /// <summary>
        /// Records the chosen exchange and reloads the index list for it, or loads watchlist names
        /// for the watchlist entry. The grid is not rebuilt until GO is clicked.
        /// </summary>
        private void cboxcg_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboxcg.SelectedIndex < 0)
            {
                return;
            }
            _selxcg = cboxcg.SelectedIndex;
            _selxcgname = cboxcg.SelectedItem.ToString();
            // This enables the index combo even while the filter is off. In the constructors, the
            // later Chkfiltermethod call sets the enabled state again.
            cboindices.Enabled = true;
            if (_selxcg < Core.UC.GetBrokerMktCount())
            {
                // The market id is looked up by the displayed name. PopulateIndexSectors then uses
                // it.
                _mid = Core.UC.GetMarketID(_selxcgname);
                // For an unsubscribed market, the user is told, and the index list is emptied and
                // disabled.
                if (!Core.UC.IsActiveMarket(_mid))
                {
                    Core.ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + _selxcgname + Strings.Strings.Get("XCH"));
                    cboindices.Items.Clear();
                    cboindices.Enabled = false;
                    return;
                }
                PopulateIndexSectors();
            }
            if (_selxcg < Core.UC.GetBrokerMktCount())
            {
                return;
            }
            // The watchlist entry has no market id, and the index list then shows watchlist names.
            _mid = 0;
            cboindices.Items.Clear();
            cboindices.Items.AddRange(WList.GetWL());
            cboindices.SelectedIndex = 0;
        }

        private void cboindices_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selidxname = cboindices.SelectedItem.ToString();
            _selidx = cboindices.SelectedIndex;
            if (_selidxname.StartsWith("____"))
            {
                // The separator is not a valid choice, so the selection steps back to the entry
                // above it.
                cboindices.SelectedIndex = _selidx - 1;
            }
        }

        /// <summary>
        /// Combo changes only record the selection. The token list and grid are rebuilt here.
        /// </summary>
        private void btngo_Click(object sender, EventArgs e)
        {
            GetTokens();
            UpdateTPFNews();
        }

        private void tsbtnpopout_Click(object sender, EventArgs e)
        {
            // The pop-out opens a separate FrmTPFnews window through the workspace manager, using
            // stored window bounds. It does so only when the TPFNEWS feature is accepted.
            if (Core.FeatureMaster.Accepted("TPFNEWS"))
            {
                Core.WorkSpace.Manager.Create("Controls", "FrmTPFnews", (Core.IEventSource)null, Core.WindowsBound.Get("FrmTPFnews"));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a six-column, three-row table. Row 0 holds the header label, the filter
        /// checkbox, the exchange combo, the index combo, GO and the pop-out strip. Row 1 holds the
        /// grid across all six columns, and row 2 holds the note label. The constructors resize
        /// RowStyles[2] and ColumnStyles[5]. The grid columns are date, a hidden ticker column, the
        /// source name and the headline link column named colSource. UpdateTPFNews inserts values
        /// in that order.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.imgLoadingAll = new System.Windows.Forms.PictureBox();
            this.dgvNews = new System.Windows.Forms.DataGridView();
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.label1 = new Core.CLabel();
            this.chkfilter = new Core.CCheckBox();
            this.cboxcg = new System.Windows.Forms.ComboBox();
            this.cboindices = new System.Windows.Forms.ComboBox();
            this.btngo = new System.Windows.Forms.Button();
            this.lblheader = new Core.CLabel();
            this.cToolStrip1 = new Core.CToolStrip();
            this.tsbtnpopout = new System.Windows.Forms.ToolStripButton();
            this.ColDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTicker = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Source = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSource = new System.Windows.Forms.DataGridViewLinkColumn();
            ((System.ComponentModel.ISupportInitialize)(this.imgLoadingAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNews)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.cToolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imgLoadingAll
            // 
            this.imgLoadingAll.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.imgLoadingAll.Location = new System.Drawing.Point(215, 85);
            this.imgLoadingAll.Name = "imgLoadingAll";
            this.imgLoadingAll.Size = new System.Drawing.Size(107, 113);
            this.imgLoadingAll.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imgLoadingAll.TabIndex = 2;
            this.imgLoadingAll.TabStop = false;
            this.imgLoadingAll.Visible = false;
            // 
            // dgvNews
            // 
            this.dgvNews.AllowUserToAddRows = false;
            this.dgvNews.AllowUserToDeleteRows = false;
            this.dgvNews.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(236, 236, 236);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            this.dgvNews.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvNews.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvNews.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvNews.CausesValidation = false;
            this.dgvNews.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(255, 218, 145);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvNews.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvNews.ColumnHeadersHeight = 25;
            this.dgvNews.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColDate,
            this.ColTicker,
            this.Source,
            this.colSource});
            this.tableLayoutPanel1.SetColumnSpan(this.dgvNews, 6);
            this.dgvNews.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvNews.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvNews.EnableHeadersVisualStyles = false;
            this.dgvNews.Location = new System.Drawing.Point(0, 24);
            this.dgvNews.Margin = new System.Windows.Forms.Padding(0);
            this.dgvNews.MultiSelect = false;
            this.dgvNews.Name = "dgvNews";
            this.dgvNews.ReadOnly = true;
            this.dgvNews.RowHeadersVisible = false;
            this.dgvNews.RowHeadersWidth = 50;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(255, 218, 145);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvNews.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvNews.RowTemplate.Height = 19;
            this.dgvNews.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvNews.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvNews.Size = new System.Drawing.Size(580, 224);
            this.dgvNews.TabIndex = 2;
            this.dgvNews.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvNews_CellContentClick);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.Controls.Add(this.dgvNews, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkfilter, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cboxcg, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.cboindices, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.btngo, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblheader, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cToolStrip1, 5, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(580, 268);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.label1, 4);
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(3, 251);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(490, 14);
            this.label1.TabIndex = 3;
            this.label1.Text = "Note: Information provided in this window has been acquired from RSS feeds of respective sources";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // chkfilter
            // 
            this.chkfilter.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.chkfilter.AutoSize = true;
            this.chkfilter.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.chkfilter.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkfilter.ForeColor = System.Drawing.Color.Black;
            this.chkfilter.Location = new System.Drawing.Point(247, 3);
            this.chkfilter.Margin = new System.Windows.Forms.Padding(0);
            this.chkfilter.Name = "chkfilter";
            this.chkfilter.Size = new System.Drawing.Size(54, 18);
            this.chkfilter.TabIndex = 4;
            this.chkfilter.Text = "Filter";
            this.chkfilter.UseVisualStyleBackColor = true;
            this.chkfilter.CheckedChanged += new System.EventHandler(this.chkfilter_CheckedChanged);
            // 
            // cboxcg
            // 
            this.cboxcg.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboxcg.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboxcg.FormattingEnabled = true;
            this.cboxcg.Location = new System.Drawing.Point(301, 1);
            this.cboxcg.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.cboxcg.Name = "cboxcg";
            this.cboxcg.Size = new System.Drawing.Size(74, 22);
            this.cboxcg.TabIndex = 5;
            this.cboxcg.SelectedIndexChanged += new System.EventHandler(this.cboxcg_SelectedIndexChanged);
            // 
            // cboindices
            // 
            this.cboindices.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboindices.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboindices.FormattingEnabled = true;
            this.cboindices.Location = new System.Drawing.Point(376, 1);
            this.cboindices.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.cboindices.Name = "cboindices";
            this.cboindices.Size = new System.Drawing.Size(139, 22);
            this.cboindices.TabIndex = 6;
            this.cboindices.SelectedIndexChanged += new System.EventHandler(this.cboindices_SelectedIndexChanged);
            // 
            // btngo
            // 
            this.btngo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btngo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btngo.Location = new System.Drawing.Point(516, 1);
            this.btngo.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.btngo.Name = "btngo";
            this.btngo.Size = new System.Drawing.Size(40, 22);
            this.btngo.TabIndex = 7;
            this.btngo.Text = "GO";
            this.btngo.UseVisualStyleBackColor = true;
            this.btngo.Click += new System.EventHandler(this.btngo_Click);
            // 
            // lblheader
            // 
            this.lblheader.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblheader.AutoSize = true;
            this.lblheader.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblheader.ForeColor = System.Drawing.Color.Black;
            this.lblheader.Location = new System.Drawing.Point(3, 5);
            this.lblheader.Name = "lblheader";
            this.lblheader.Size = new System.Drawing.Size(93, 14);
            this.lblheader.TabIndex = 8;
            this.lblheader.Text = "Business News";
            // 
            // cToolStrip1
            // 
            this.cToolStrip1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.cToolStrip1.ForeColor = System.Drawing.Color.Black;
            this.cToolStrip1.GripMargin = new System.Windows.Forms.Padding(0);
            this.cToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.cToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnpopout});
            this.cToolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.cToolStrip1.Location = new System.Drawing.Point(556, 0);
            this.cToolStrip1.Name = "cToolStrip1";
            this.cToolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.cToolStrip1.Size = new System.Drawing.Size(24, 24);
            this.cToolStrip1.TabIndex = 9;
            this.cToolStrip1.Text = "cToolStrip1";
            // 
            // tsbtnpopout
            // 
            this.tsbtnpopout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnpopout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnpopout.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.tsbtnpopout.Name = "tsbtnpopout";
            this.tsbtnpopout.Size = new System.Drawing.Size(23, 23);
            this.tsbtnpopout.Text = "toolStripButton1";
            this.tsbtnpopout.Click += new System.EventHandler(this.tsbtnpopout_Click);
            // 
            // ColDate
            // 
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.Format = "d";
            dataGridViewCellStyle4.NullValue = null;
            this.ColDate.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColDate.HeaderText = "Date Time";
            this.ColDate.Name = "ColDate";
            this.ColDate.ReadOnly = true;
            this.ColDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColDate.Width = 95;
            // 
            // ColTicker
            // 
            this.ColTicker.HeaderText = "Ticker";
            this.ColTicker.Name = "ColTicker";
            this.ColTicker.ReadOnly = true;
            this.ColTicker.Visible = false;
            this.ColTicker.Width = 60;
            // 
            // Source
            // 
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Source.DefaultCellStyle = dataGridViewCellStyle5;
            this.Source.HeaderText = "Source";
            this.Source.Name = "Source";
            this.Source.ReadOnly = true;
            this.Source.Width = 120;
            // 
            // colSource
            // 
            this.colSource.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colSource.DefaultCellStyle = dataGridViewCellStyle6;
            this.colSource.FillWeight = 19.5432F;
            this.colSource.HeaderText = "Headline";
            this.colSource.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.colSource.MinimumWidth = 15;
            this.colSource.Name = "colSource";
            this.colSource.ReadOnly = true;
            this.colSource.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colSource.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // TPFnews
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.imgLoadingAll);
            this.Name = "TPFnews";
            this.Size = new System.Drawing.Size(580, 268);
            ((System.ComponentModel.ISupportInitialize)(this.imgLoadingAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNews)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.cToolStrip1.ResumeLayout(false);
            this.cToolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
