/*
 * Shows a table of volume, open-interest and futures-price figures for each scrip of the chosen
 * exchange list or watchlist. Getdata fills DicVol, keyed by cash or index token, from quote,
 * end-of-day and open-interest sources. FilterData then keeps the tokens of the selected list in
 * filtertok, whose position is the table row, and sorts them with SortDerivative; tbl_PaintCell
 * reads DicVol for each visible cell. Changing either combo box only re-arms and highlights Go
 * (the exchange box also rebuilds the index list); Go applies the choice, running a full Process
 * when the exchange changed. While nothing is pending, every fourth "UpdateSymbol" event reruns
 * Process.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Core;
using Core.Table;
using static Core.WorkSpace;
using Controls;
using Symbols;

namespace Prog
{
    public partial class Volume : WndFrame
    {
        /// <summary>
        /// Context menu for table rows; tbl_RowSelectionChanged keeps its selectedToken in step
        /// with the selected row.
        /// </summary>
        readonly SymCMenu cMenuSym = new SymCMenu();
        /// <summary>
        /// Column IDs here are the keys matched by tbl_PaintCell and SortDerivative, so a renamed
        /// ID must be renamed in both switches.
        /// </summary>
        private readonly TableColumn[] col =
        {
            new TableColumn("Exchange", 15, 0, true, false),
            new TableColumn("Ticker", 90, 1, true, false),
            new TableColumn("FUTUREPRICE", 65, 2, true, true),
            new TableColumn("FUTCHG", 55, 3, true, true),
            new TableColumn("FUTCHGPER", 55, 4, true, true),
            new TableColumn("GDDPER", 65, 5, true, true),
            new TableColumn("SYMBOL_TOTVOL", 103, 6, true, true),
            new TableColumn("WKVOL", 75, 7, false, true),
            new TableColumn("MONVOL", 75, 8, false, true),
            new TableColumn("WKPER", 60, 9, true, true),
            new TableColumn("MONPER", 60, 10, true, true),
            new TableColumn("NROI", 100, 11, true, true),
            new TableColumn("COMBINEOI", 100, 12, true, true),
            new TableColumn("NROIPER", 94, 13, true, true),
            new TableColumn("COMBINEOIPER", 60, 14, true, true),
            new TableColumn("NRPP", 65, 15, true, true),
        };

        private TableManager tm;
        private Table tbl;
        /// <summary>
        /// Tokens of the current exchange list or watchlist, rebuilt by GetTokens before each
        /// filter pass.
        /// </summary>
        private List<int> ftoken;
        /// <summary>
        /// Rows shown in the table: filtertok[i] is the token of row i; every entry is also a key
        /// of DicVol when FilterData builds it.
        /// </summary>
        private List<int> filtertok;
        private List<int> wltok;
        /// <summary>
        /// Static, so one instance serves every open window of this type.
        /// </summary>
        private static CalOpenInterest oi = new CalOpenInterest();
        /// <summary>
        /// Scratch values written by Getpivotvalnrfut and read by Getdata in the same loop pass, so
        /// the call must come before the WorkSheet is built.
        /// </summary>
        private double pp;
        /// <summary>
        /// Token of the selected row as text, handed to the history window; "0" after a filter that
        /// leaves no rows.
        /// </summary>
        private string tok;
        private int rslevel;
        /// <summary>
        /// Figures per cash or index token, rebuilt by each Getdata pass.
        /// </summary>
        private Dictionary<int, WorkSheet> DicVol;
        private Sorter st;
        /// <summary>
        /// Market ID of the selection; set to 0 when the watchlist entry is chosen.
        /// </summary>
        private int mid;
        /// <summary>
        /// Index into cboXcg; values at or above UC.GetBrokerMktCount() mean the watchlist entry
        /// that Comboload adds last.
        /// </summary>
        private int selxch;
        private int siInd;
        private string selxchName;
        private string selidxname;
        /// <summary>
        /// Set by an exchange change and cleared only after a Process pass that yields rows, so Go
        /// then reloads all data rather than just refiltering.
        /// </summary>
        private bool isXchChg;
        /// <summary>
        /// Default sort: COMBINEOIPER with SortOrder 1, which SortDerivative reads as descending.
        /// </summary>
        private string FieldID = "COMBINEOIPER";
        private int SortOrder = 1;
        /// <summary>
        /// Counts "UpdateSymbol" events between refreshes.
        /// </summary>
        private int count;
        /// <summary>
        /// Stays true until the first FilterData, so ChangeApplyButtonColor leaves Go uncoloured
        /// for the selections made while the window is built.
        /// </summary>
        private bool _isPageLoad = true;

        /// <summary>
        /// Builds the table and the exchange list, then picks the default exchange when that index
        /// exists; setting SelectedIndex raises cboXcg_SelectedIndexChanged, which sets isXchChg
        /// for the first Process in OnLoad.
        /// </summary>
        public Volume()
        {
            InitializeComponent();
            TableCreation();
            Comboload();

            if (cboXcg.Items.Count > LoginManager.SetDefaultExchangeID)
            {
                cboXcg.SelectedIndex = LoginManager.SetDefaultExchangeID;
            }

            // Replaces the market ID set by the selection handler and builds the index list again
            // from it.
            mid = UC.GetAciveMktID(cboXcg.SelectedIndex);
            PopulateSectors(mid);
            ToolBarVisible = false;
            ToolBarContainer.Visible = false;
        }

        /// <summary>
        /// Loads data once, then disables Go, because the loaded view is already applied, and
        /// subscribes to live updates; with no exchanges the window stays empty and unsubscribed.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (cboXcg == null || cboXcg.Items.Count <= 0)
                return;

            Process();

            btnGo.Enabled = false;
            EventManager.Add("UpdateSymbol", UpdateSymbol);

            AppLogs.Logs.WriteFeatureCount("WORKSHEET");
        }

        /// <summary>
        /// Handles "UpdateSymbol" on the UI thread through Invoke; with count starting at 0, calls
        /// one to three raise it to 3 and the fourth resets it and refreshes.
        /// </summary>
        void UpdateSymbol(object obj)
        {
            if (filtertok == null)
                return;

            this.Invoke(new MethodInvoker(() =>
            {
                if (count == 3)
                {
                    count = 0;
                    // An enabled Go means a selection not yet applied, and refreshing then would
                    // show data for it before the user presses Go.
                    if (!btnGo.Enabled)
                    {
                        Process();
                    }
                }
                else
                {
                    count = count + 1;
                }
            }));
        }

        /// <summary>
        /// Unsubscribes before the handle is gone, so later events do not Invoke on a destroyed
        /// window.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            EventManager.Remove("UpdateSymbol", UpdateSymbol);
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Fills ftoken for the selected list: whole-market cash tokens, cash scrips with F&amp;O,
        /// or the members of a named index; for a watchlist, its scrips that have futures.
        /// </summary>
        void GetTokens()
        {
            ftoken = new List<int>();

            if (selxch < UC.GetBrokerMktCount())
            {
                switch (selidxname)
                {
                    case "All Markets":
                        ftoken = Symbols.Symbols.CashTokens(mid);
                        break;
                    case "Underlying FnO Scrips":
                        ftoken = Symbols.Symbols.CashInFO(mid);
                        break;
                    default:
                        ftoken = SIMap.MappedTokensList(mid, selidxname);
                        // Market 3 takes the index members from the "Cash" mapping instead,
                        // replacing the list read just above.
                        if (mid == 3)
                            ftoken = SIMap.MappedTokensList(mid, selidxname, "Cash");
                        // Adds the index itself so it gets a row too; 0 means the name has no
                        // index token, and Contains keeps it from appearing twice.
                        var idx = ExData.IndexTokenList.GetIdxToken(selidxname);
                        if (idx != 0 && !ftoken.Contains(idx))
                            ftoken.Add(idx);
                        break;
                }
            }
            else if (selxch >= UC.GetBrokerMktCount())
            {
                mid = 0;
                wltok = WL.WList.GetWLItems(selidxname);
                GetWlUnderlyingtokwithfut();
            }
        }

        /// <summary>
        /// Lists the broker's markets in their broker order and adds the watchlist entry last,
        /// which makes an index at or above the market count mean the watchlist.
        /// </summary>
        void Comboload()
        {
            cboXcg.Items.Clear();
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
            {
                cboXcg.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            }
            cboXcg.Items.Add(Strings.Strings.Get("WATCHLIST"));
        }

        /// <summary>
        /// Lists market-wide ("M") entries first, then the sorted "SR" entries after a separator
        /// line; any list whose token count is above FeatureMaster.TotalSymbol, or that is null, is
        /// left out.
        /// </summary>
        private void PopulateSectors(int mid)
        {
            cboIdx.Items.Clear();

            var mr = Symbols.SIMap.Indices(mid, "M");
            var sr = Symbols.SIMap.Indices(mid, "SR");
            if (mr != null && mr.Length != 0)
            {
                var wltoken = Symbols.Symbols.CashTokens(mid);
                if (wltoken != null && wltoken.Count <= FeatureMaster.TotalSymbol)
                    cboIdx.Items.Add("All Markets");

                foreach (string item in mr)
                {
                    wltoken = Symbols.SIMap.MappedTokensList(mid, item);
                    if (wltoken != null && wltoken.Count <= FeatureMaster.TotalSymbol)
                        cboIdx.Items.Add(item);
                }

                wltoken = Symbols.Symbols.CashInFO(mid);
                if (wltoken != null && wltoken.Count <= FeatureMaster.TotalSymbol)
                    cboIdx.Items.Add("Underlying FnO Scrips");
            }

            if (sr != null && sr.Length != 0)
            {
                Array.Sort(sr);
                // The separator goes in only when entries come before it, so it is never the first
                // item and cboIdx_SelectedIndexChanged can always step back from it.
                if (cboIdx.Items.Count > 0)
                    cboIdx.Items.Add("__________________________");

                foreach (string item in sr)
                {
                    var wltoken = Symbols.SIMap.MappedTokensList(mid, item);
                    if (wltoken != null && wltoken.Count <= FeatureMaster.TotalSymbol)
                        cboIdx.Items.Add(item);
                }
            }

            if (cboIdx.Items.Count <= 0)
                return;

            // Setting SelectedIndex raises cboIdx_SelectedIndexChanged, which also updates
            // selidxname. A preferred list left out above falls back to the first.
            switch (mid)
            {
                case 1: cboIdx.SelectedIndex = Math.Max(0, cboIdx.Items.IndexOf("Underlying FnO Scrips")); break;
                case 2: cboIdx.SelectedIndex = Math.Max(0, cboIdx.Items.IndexOf("SENSEX")); break;
                default: cboIdx.SelectedIndex = 0; break;
            }
            selidxname = cboIdx.SelectedItem.ToString();
        }

        /// <summary>
        /// The field st is the Sorter used by DefaultSort; the table manager is looked up by this
        /// class's name.
        /// </summary>
        void TableCreation()
        {
            st = new Sorter();
            tm = TableManagers.Get(GetType().Name);

            tbl = new Table(tm, col) { FillLastColumn = true };
            tbl.PaintCell += tbl_PaintCell;
            tbl.SortColumn += tbl_SortColumn;
            tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            tbl.DoubleClick += tbl_DoubleClick;
            tbl.ContextMenuStripRow = cMenuSym.MkMenu(true);
            PnlRpt.Controls.Add(tbl.Grid);
        }

        /// <summary>
        /// Opens the detailed quote for the double-clicked row's token; tokens of 0 or less are
        /// ignored.
        /// </summary>
        void tbl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || filtertok == null || filtertok.Count <= 0)
                return;

            var t = filtertok[rowIndex];
            if (t > 0)
                ShowDetailQuote(t);
        }

        void ShowDetailQuote(int t)
        {
            if (!FeatureMaster.Accepted("DETAILEDQUOTE"))
                return;

            Core.WorkSpace.Manager.Create("FrmCTXDetailedView", t, WindowsBound.Get("FrmCTXDetailedView"));
        }

        /// <summary>
        /// Rows outside filtertok or with a non-positive token leave the previous selection as it
        /// was.
        /// </summary>
        void tbl_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0 || filtertok == null || filtertok.Count <= 0 || rowIndex >= filtertok.Count)
                return;

            var t = filtertok[rowIndex];
            if (t <= 0)
                return;

            cMenuSym.selectedToken = t;
            tbl.selectedToken = t;
            tok = t.ToString();
        }

        /// <summary>
        /// FieldID is stored before the check, so after a click on Exchange (or a null ID) later
        /// sorts see a comparer that reports every pair equal and no field ordering is applied.
        /// </summary>
        void tbl_SortColumn()
        {
            var st = new Sorter();
            FieldID = tbl.SortColumnId;
            if (FieldID == null || FieldID == "Exchange") return;
            SortOrder = tbl.SortOrderColumn;
            st.InsertionSort(filtertok, SortDerivative);
        }

        void DefaultSort()
        {
            st.InsertionSort(filtertok, SortDerivative);
            tbl.InvalidateTable();
        }

        /// <summary>
        /// Comparer over tokens: Ticker is ordinal text, ascending when SortOrder &lt;= 0; numeric
        /// fields are descending when SortOrder &gt; 0. Example with SortOrder 1 and values 5 for x
        /// and 2 for y: 2.CompareTo(5) is -1, so x comes first. Numeric cases index DicVol
        /// directly, so every token sorted must be a key there.
        /// </summary>
        int SortDerivative(int x, int y)
        {
            if (string.IsNullOrEmpty(FieldID))
                return 0;

            double xv = 0;
            double yv = 0;
            switch (FieldID)
            {
                case "Ticker":
                    var xv1 = Symbols.Symbols.Ticker(x);
                    var yv1 = Symbols.Symbols.Ticker(y);
                    return SortOrder <= 0 ? string.Compare(xv1, yv1, StringComparison.Ordinal) : string.Compare(yv1, xv1, StringComparison.Ordinal);
                case "FUTUREPRICE":
                    xv = DicVol[x].NrFutPri;
                    yv = DicVol[y].NrFutPri;
                    break;
                case "FUTCHG":
                    xv = DicVol[x].NrPriChg;
                    yv = DicVol[y].NrPriChg;
                    break;
                case "FUTCHGPER":
                    xv = DicVol[x].NrPriChgPer;
                    yv = DicVol[y].NrPriChgPer;
                    break;
                case "GDDPER":
                    xv = DicVol[x].Gddper;
                    yv = DicVol[y].Gddper;
                    break;
                case "SYMBOL_TOTVOL":
                    xv = DicVol[x].Volume;
                    yv = DicVol[y].Volume;
                    break;
                case "WKVOL":
                    xv = DicVol[x].Wkvol;
                    yv = DicVol[y].Wkvol;
                    break;
                case "MONVOL":
                    xv = DicVol[x].Monvol;
                    yv = DicVol[y].Monvol;
                    break;
                case "WKPER":
                    xv = DicVol[x].Wkvolper;
                    yv = DicVol[y].Wkvolper;
                    break;
                case "MONPER":
                    xv = DicVol[x].Monvolper;
                    yv = DicVol[y].Monvolper;
                    break;
                case "NROI":
                    xv = DicVol[x].NrOi;
                    yv = DicVol[y].NrOi;
                    break;
                case "COMBINEOI":
                    xv = DicVol[x].CombineOi;
                    yv = DicVol[y].CombineOi;
                    break;
                case "NROIPER":
                    xv = DicVol[x].ChgOIper;
                    yv = DicVol[y].ChgOIper;
                    break;
                case "COMBINEOIPER":
                    xv = DicVol[x].ChgCombineOIper;
                    yv = DicVol[y].ChgCombineOIper;
                    break;
                case "NRPP":
                    xv = DicVol[x].NrPivotVal;
                    yv = DicVol[y].NrPivotVal;
                    break;
            }

            return SortOrder > 0 ? yv.CompareTo(xv) : xv.CompareTo(yv);
        }

        /// <summary>
        /// Formats one cell from the row's WorkSheet; index tickers are drawn in blue.
        /// </summary>
        void tbl_PaintCell(PaintCellArgs e)
        {
            if (filtertok == null || filtertok.Count <= 0 || e.Row >= DicVol.Count || filtertok.Count <= 0)
                return;

            int tok = filtertok[e.Row];

            switch (e.ID)
            {
                case "Exchange": e.CellValue = Symbols.Symbols.MarketName(tok); break;
                case "Ticker":
                    e.CellValue = Symbols.Symbols.Ticker(tok);
                    if (Symbols.Symbols.SType(tok) == "I") e.TextColor = Color.Blue;
                    break;
                case "FUTUREPRICE":
                    e.CellValue = DicVol[tok].NrFutPri.ToString(Symbols.Symbols.PriceFormatString(tok));
                    break;
                case "FUTCHG":
                    e.CellValue = DicVol[tok].NrPriChg.ToString(Symbols.Symbols.PriceFormatString(tok));
                    break;
                case "FUTCHGPER":
                    e.CellValue = DicVol[tok].NrPriChgPer.ToString(Symbols.Symbols.PriceFormatString(tok)) + "%";
                    break;
                case "GDDPER":
                    // "###.00" writes 0 as ".00", which becomes ".00%" and then "NA"; 12.5 gives
                    // "12.50%".
                    e.CellValue = DicVol[tok].Gddper.ToString("###.00") + "%";
                    if (e.CellValue == "0%" || e.CellValue == "%" || e.CellValue == ".00%")
                        e.CellValue = "NA";
                    break;
                case "SYMBOL_TOTVOL":
                    // "##,###" writes 0 as an empty string, shown as "NA"; 1234567 gives
                    // "1,234,567".
                    e.CellValue = DicVol[tok].Volume.ToString("##,###");
                    if (e.CellValue == "")
                        e.CellValue = "NA";
                    break;
                case "WKVOL":
                    e.CellValue = DicVol[tok].Wkvol.ToString("##,###");
                    if (e.CellValue == "")
                        e.CellValue = "NA";
                    break;
                case "MONVOL":
                    e.CellValue = DicVol[tok].Monvol.ToString("##,###");
                    if (e.CellValue == "")
                        e.CellValue = "NA";
                    break;
                case "WKPER":
                    // For a zero ratio the format gives an empty string, so the cell reads "%" and
                    // is replaced by "NA".
                    e.CellValue = DicVol[tok].Wkvolper.ToString("##,###") + "%";
                    if (e.CellValue == "0%" || e.CellValue == "%")
                        e.CellValue = "NA";
                    break;
                case "MONPER":
                    e.CellValue = DicVol[tok].Monvolper.ToString("##,###") + "%";
                    if (e.CellValue == "0%" || e.CellValue == "%")
                        e.CellValue = "NA";
                    break;
                case "NROI":
                    e.CellValue = DicVol[tok].NrOi.ToString("##,###");
                    break;
                case "COMBINEOI":
                    e.CellValue = DicVol[tok].CombineOi.ToString("##,###");
                    break;
                case "NROIPER":
                    e.CellValue = DicVol[tok].ChgOIper.ToString("N2") + "%";
                    break;
                case "COMBINEOIPER":
                    e.CellValue = DicVol[tok].ChgCombineOIper.ToString("N2") + "%";
                    break;
                case "NRPP":
                    // "####.00" drops the leading zero, so 0 gives ".00", rewritten to "0.00", and
                    // 0.5 would show ".50".
                    e.CellValue = DicVol[tok].NrPivotVal.ToString("####.00");
                    if (e.CellValue == ".00")
                        e.CellValue = "0.00";
                    // RsLevel 1 to 4 comes from Getpivotvalnrfut; 0 leaves the default cell
                    // colours.
                    if (DicVol[tok].RsLevel > 0)
                    {
                        e.FillColor = GetColor(DicVol[tok].RsLevel);
                        e.TextColor = Color.Black;
                    }
                    break;
            }
            // Colour is chosen from the formatted text, so any value written with a leading minus
            // counts as a fall.
            if (e.ID == "FUTCHG" ||
                e.ID == "FUTCHGPER" ||
                e.ID == "NROIPER" ||
                e.ID == "COMBINEOIPER")
                e.TextColor = e.CellValue.StartsWith("-") ? TableDefaults.ChangeDownColor : TableDefaults.ChangeUpColor;
        }

        /// <summary>
        /// Levels 1 and 2 (at or below a support level) get the down colour, 3 and 4 (at or above a
        /// resistance level) the up colour.
        /// </summary>
        private static Color GetColor(int p)
        {
            switch (p)
            {
                case 1:
                case 2: return TableDefaults.TickDown;
                case 3:
                case 4: return TableDefaults.TickUp;
                default: return TableDefaults.RowColor;
            }
        }

        /// <summary>
        /// Builds DicVol for every candidate token of the market, not just the selected list, so
        /// FilterData can later narrow it without a reload. An empty candidate list returns early
        /// and keeps the previous DicVol; an exception is logged and ends the pass with DicVol
        /// holding only the tokens done so far.
        /// </summary>
        void Getdata()
        {
            try
            {
                List<int> gd;
                if (selxchName == Strings.Strings.Get("WATCHLIST"))
                {
                    GetTokens();
                    gd = ftoken;
                }
                else
                {
                    // For an exchange, the candidates are its cash scrips with F&O plus its index
                    // tokens.
                    gd = Symbols.Symbols.CashInFOwithIndex(mid);
                }
                if (gd == null || gd.Count <= 0)
                    return;

                DicVol = new Dictionary<int, WorkSheet>();

                foreach (int tok in gd)
                {
                    if (tok <= 0)
                        continue;

                    var scurr = 0.00;
                    var sprev = 0.00;
                    var scurroi = 0.00;
                    var s5AvgVol = 0.00;
                    var s30AvgVol = 0.00;
                    var sAvgPri = 0.00;
                    double svalue;
                    double per;
                    double chgOIper;

                    sprev = ExData.EODDatas.GetOpenint(tok);
                    scurroi = oi.GetCurCombinedFutOI(tok);
                    // Scrips without positive current combined futures OI and previous OI are
                    // skipped; sprev is also the divisor of the OI change below.
                    if (scurroi <= 0 || sprev <= 0)
                        continue;

                    // Only near-month futures (FOMonth 1) are used; the first one supplies the
                    // price, pivot and OI figures.
                    var ft = Symbols.Symbols.UnderlyingFutures(tok).Where(t => Symbols.Symbols.FOMonth(t) == 1).ToList();
                    if (ft.Count <= 0)
                        continue;

                    int temptok;
                    var isValidProficInt = Int32.TryParse(ft[0].ToString(), out temptok);
                    // Sets pp and rslevel from the near-month future before they are passed to the
                    // WorkSheet below.
                    Getpivotvalnrfut(temptok);

                    // Market 3 takes volume from the future, other markets from the cash scrip.
                    if (mid == 3)
                        Double.TryParse(Data.Symbol.Value(temptok, "SYMBOL_TOTVOL"), out scurr);
                    else
                        Double.TryParse(Data.Symbol.Value(tok, "SYMBOL_TOTVOL"), out scurr);

                    if (ExData.IndexTokenList.IsIndexAvailable(tok))
                    {
                        // Indices keep a row with zero volume figures and are not skipped for
                        // them; chgOIper is read again below for every row.
                        s5AvgVol = 0; s30AvgVol = 0; scurr = 0; svalue = 0; per = 0; sAvgPri = 0; chgOIper = 0;
                    }
                    else
                    {
                        s5AvgVol = ExData.LiveScannerData.GetAvgDailyVol5(tok);
                        s30AvgVol = ExData.LiveScannerData.GetAvgDailyVol30(tok);

                        // All three must be non-zero: the averages are divisors and a scrip with
                        // no volume today is left out.
                        if (scurr == 0 || s5AvgVol == 0 || s30AvgVol == 0)
                            continue;

                        // Today's volume as a percent of the averages: 150,000 against a 5-day
                        // average of 100,000 gives 150, against a 30-day average of 300,000 gives
                        // 50.
                        svalue = (scurr / s5AvgVol) * 100;
                        per = (scurr / s30AvgVol) * 100;
                    }

                    chgOIper = oi.GetOIChgPer(temptok);
                    // Change of combined OI against the previous OI in percent: 1,200 against
                    // 1,000 gives (1200 − 1000) / 1000 × 100 = 20.
                    var scurroi1 = (scurroi - sprev) / sprev * 100;
                    // A quote that doesn't read as a number gives 0, as the volume above does. The
                    // change percent is in the user's number format, which may put the minus sign
                    // last ("1.00-").
                    Double.TryParse(Data.Symbol.Value(temptok, "SYMBOL_TPRICE"), out sAvgPri);
                    Double.TryParse(Data.Symbol.Value(temptok, "SYMBOL_CHANGE"), out var sPriChg);
                    Double.TryParse(Data.Symbol.Value(temptok, "SYMBOL_CHANGEPC"), System.Globalization.NumberStyles.Number, null, out var sPriChgPer);
                    double grossdata = oi.Grossdata(tok);
                    var sCurrOI = oi.GetCurrOI(temptok);

                    // A token listed twice replaces its earlier entry instead of throwing on a
                    // duplicate key.
                    if (!DicVol.ContainsKey(tok))
                        DicVol.Add(tok, new WorkSheet(tok, scurr, s5AvgVol, s30AvgVol, svalue, per, sCurrOI, scurroi, chgOIper, scurroi1, sAvgPri, sPriChg, sPriChgPer, pp, rslevel, grossdata));
                    else
                        DicVol[tok] = new WorkSheet(tok, scurr, s5AvgVol, s30AvgVol, svalue, per, sCurrOI, scurroi, chgOIper, scurroi1, sAvgPri, sPriChg, sPriChgPer, pp, rslevel, grossdata);
                }
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }
        }

        /// <summary>
        /// Looks up the end-of-day level data by market ID and a key of ticker plus series, or name
        /// plus series when the series is "XX", and leaves pp and rslevel for the caller; a pp that
        /// does not parse becomes 0.
        /// </summary>
        void Getpivotvalnrfut(int tok)
        {
            var st9t = Symbols.Symbols.Series(tok);
            var lastTrading = st9t != "XX" ? Symbols.Symbols.Ticker(tok) + st9t : Symbols.Symbols.Name(tok) + st9t;
            ExData.MRSData mRSdata = ExData.EODDatas.GetMRSdata(Symbols.Symbols.MarketID(tok), lastTrading);
            if (mRSdata.pp != null)
                Double.TryParse(mRSdata.pp, out pp);
            else
                pp = 0;

            var ltp = Convert.ToSingle(Data.Symbol.Value(tok, "SYMBOL_TPRICE"));
            var SL1 = Convert.ToSingle(mRSdata.sl1);
            var SL2 = Convert.ToSingle(mRSdata.sl2);
            var RL1 = Convert.ToSingle(mRSdata.rl1);
            var RL2 = Convert.ToSingle(mRSdata.rl2);

            // A scrip without all four levels or without a price has no level of its own.
            rslevel = 0;
            if (SL1 > 0 && SL2 > 0 && RL1 > 0 && RL2 > 0 && ltp > 0)
            {
                // Support is tested before resistance. Example with SL1 100, SL2 95, RL1 110, RL2
                // 115: a price of 94 gives 2, 96 gives 1, 112 gives 3, 116 gives 4, and 105 gives
                // 0.
                if (ltp <= SL2 || ltp <= SL1)
                    rslevel = ltp <= SL2 ? 2 : ltp <= SL1 ? 1 : 0;
                else if (ltp >= RL2 || ltp >= RL1)
                    rslevel = ltp >= RL2 ? 4 : ltp >= RL1 ? 3 : 0;
                else
                    rslevel = 0;
            }
        }

        /// <summary>
        /// Keeps the watchlist scrips that have underlying futures, in watchlist order and without
        /// repeats; with no watchlist items the empty list from GetTokens is kept.
        /// </summary>
        void GetWlUnderlyingtokwithfut()
        {
            if (wltok == null)
                return;

            ftoken = new List<int>();

            foreach (int t in wltok)
            {
                if (!Symbols.Symbols.IsUnderlyingFutures(t))
                    continue;

                var uderlyingtok = Symbols.Symbols.UnderlyingFutures(t);
                if (uderlyingtok == null || uderlyingtok.Count == 0)
                    continue;

                for (var j = 0; j < uderlyingtok.Count; j++)
                {
                    if (!ftoken.Contains(t))
                        ftoken.Add(t);
                }
            }

        }

        /// <summary>
        /// Needs filtertok built; the row count must match it, because tbl_PaintCell indexes
        /// filtertok by row.
        /// </summary>
        void Refreshtable()
        {
            tbl.RowCount = filtertok.Count;
            tbl.InvalidateTable();
        }

        /// <summary>
        /// Recomputes ftoken for the current selection and keeps, in that order, the positive
        /// tokens that Getdata left in DicVol, then sorts.
        /// </summary>
        void FilterData()
        {
            filtertok = new List<int>();
            GetTokens();

            foreach (int tok in ftoken.Where(tok => tok > 0).Where(tok => DicVol.ContainsKey(tok)))
            {
                filtertok.Add(tok);
            }
            DefaultSort();
            _isPageLoad = false;
        }

        /// <summary>
        /// Applies the pending selection: an exchange change first reloads all data, then the
        /// chosen list is filtered and the first row selected, or the selection cleared when no row
        /// is left.
        /// </summary>
        void btnGo_Click(object sender, EventArgs e)
        {
            btnGo.ResetBackColor();
            btnGo.ResetForeColor();
            btnGo.UseVisualStyleBackColor = true;
            // Applied: live updates refresh the rows until the next change enables Go again.
            btnGo.Enabled = false;

            if (isXchChg)
                Process();

            FilterData();
            Refreshtable();
            if (filtertok.Count > 0)
            {
                tbl_RowSelectionChanged(0);
            }
            else
            {
                tbl.selectedToken = 0;
                tok = "0";
                cMenuSym.selectedToken = 0;
            }
        }

        /// <summary>
        /// Any new index choice re-arms Go; choosing the separator line steps back one item, which
        /// raises this handler again for that item.
        /// </summary>
        void cboIdx_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeApplyButtonColor();
            btnGo.Enabled = true;
            siInd = cboIdx.SelectedIndex;
            selidxname = cboIdx.SelectedItem.ToString();
            cboIdx.Enabled = true;

            if (selidxname.StartsWith("____"))
                cboIdx.SelectedIndex = siInd - 1;
        }

        /// <summary>
        /// Reloads DicVol; the token list is rebuilt only after an exchange change, otherwise the
        /// current rows are re-sorted with the new figures. With no rows, isXchChg stays set so the
        /// next Go reloads again.
        /// </summary>
        void Process()
        {
            try
            {
                Getdata();
                if (isXchChg)
                {
                    FilterData();
                }

                if (filtertok == null || filtertok.Count <= 0)
                    return;

                DefaultSort();
                Refreshtable();
                isXchChg = false;
            }
            catch (Exception d)
            {
                AppLogs.Logs.Write(d);
            }
        }

        /// <summary>
        /// An index of -1, raised when the list is cleared, is ignored.
        /// </summary>
        void cboXcg_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboXcg.SelectedIndex < 0)
                return;

            ChangeApplyButtonColor();
            isXchChg = true;
            btnGo.Enabled = true;

            selxch = cboXcg.SelectedIndex;
            selxchName = cboXcg.SelectedItem.ToString();
            cboIdx.Enabled = true;

            if (selxch < UC.GetBrokerMktCount())
            {
                mid = UC.GetMarketID(selxchName);

                // An unsubscribed market shows a message and leaves the index list empty and
                // disabled until another exchange is picked.
                if (!UC.IsActiveMarket(mid))
                {
                    ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + selxchName + Strings.Strings.Get("XCH"));
                    cboIdx.Items.Clear();
                    cboIdx.Enabled = false;
                    return;
                }
                PopulateSectors(mid);
            }

            if (selxch >= UC.GetBrokerMktCount())
            {
                mid = 0;
                cboIdx.Items.Clear();
                // For the watchlist entry the index list holds the watchlist names and the first
                // is selected, which raises cboIdx_SelectedIndexChanged.
                cboIdx.Items.AddRange(WL.WList.GetWL() as object[]);
                cboIdx.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Marks Go orange once the first filter has run, with black text for theme 0 and white
        /// text otherwise; btnGo_Click resets the colours.
        /// </summary>
        void ChangeApplyButtonColor()
        {
            if (!_isPageLoad)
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
        /// Opens the history window for the selected row's token text, which is null if no row has
        /// been selected yet.
        /// </summary>
        private void btnHis_Click(object sender, EventArgs e)
        {
            Manager.Create("FrmFnOWSHis", new object[] { tok }, WindowsBound.Get("FrmFnOWSHis"));
        }
    }
}
