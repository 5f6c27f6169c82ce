/*
 * Runs a live scanner that shows which commodity contracts or indices hit a new day high or low,
 * or a new high or low from start, within a chosen market, index or watch list. When the control
 * loads, it restores its saved settings and then applies them. Applying does several things: it
 * turns the ticked boxes into condition codes, loads the set of tokens for the current selection
 * into _wlTokens, clears the earlier results and optionally seeds the one-report-per-condition
 * maps. GetFilterData then reads the shared ScanItem commodity buffer from the _rc cursor onward
 * and appends matches to _fData. Each "UpdateLTDateTime" event ticks CommLiveScanner, which reruns
 * that incremental read on every fourth tick. The virtual table paints _fData in reverse, so the
 * newest match is at the top.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AppLogs;
using Charting.Graph;
using Controls;
using Core;
using Core.Table;
using Data;
using static System.Char;
using static System.Drawing.Color;
using static System.Drawing.Font;
using static Core.FeatureMaster;
using static Controls.FunctionsUtil;
using static Controls.SymbolsSelection;
using static Symbols.SIMap;
using static Symbols.Symbols;
using static WL.WList;
using static Strings.Strings;
using static ExData.LiveScannerData;
using static Core.ConfirmBox;

namespace Prog;



/// <summary>
/// Hosts the filter panel and the results grid. All scan state lives in instance fields that are
/// reset by btnApply_Click and advanced by GetFilterData.
/// </summary>
public class CommScannerUC : WndFrame
{
    /// <summary>
    /// Copied from LoginManager.IsSingleTimeeventLSScanner in InitEvent and on each apply. When
    /// true, a seeded token or index is listed only once for each condition code until the next
    /// apply.
    /// </summary>
    private bool _firstsingleevent;
    /// <summary>
    /// Tick counter for CommLiveScanner, cycling 0, 1, 2, 3.
    /// </summary>
    private int _count;
    /// <summary>
    /// Row currently being painted. It is overwritten on each PaintCell call and is meaningful only
    /// inside tbl_PaintCell.
    /// </summary>
    private ScannedItems _dData;

    /// <summary>
    /// Index into _fData, not a grid row. Both the selection and double-click handlers convert the
    /// grid row with Count - 1 - row.
    /// </summary>
    private int _rowselection;


    private readonly SymCMenu _cMenuSym = new SymCMenu();
    /// <summary>
    /// Matched rows in arrival order. Grid row r shows _fData[Count - 1 - r].
    /// </summary>
    private readonly List<ScannedItems> _fData = new List<ScannedItems>();
    private readonly FunctionsUtil _fu = new FunctionsUtil();
    /// <summary>
    /// Market ID of the current selection. It is 0 while a watch list is selected, which makes
    /// CheckSingleEvent seed the watch-list tokens themselves.
    /// </summary>
    private int _mid;
    /// <summary>
    /// Last market and index indices for which ProcessData succeeded. LoadTokenList compares
    /// against them to roll back an index choice that is over the limit.
    /// </summary>
    private int _oldselXch;
    private int _oldselInd;
    private int _selInd;
    /// <summary>
    /// Read cursor into the ScanItem commodity buffer. Apply resets it to 0 so the whole buffer is
    /// scanned again into an empty _fData.
    /// </summary>
    private int _rc;
    /// <summary>
    /// Index into _period. 0 means no expiry filter, and larger values are passed to GetFOMth.
    /// </summary>
    private int _selPeriod;
    private int _selXch;
    internal Core.Table.Table _tbl;
    private TableManager _tm;
    /// <summary>
    /// Token universe for the current selection. When it is empty, GetFilterData only refreshes the
    /// table.
    /// </summary>
    private readonly List<int> _wlTokens = new List<int>();

    /// <summary>
    /// One-time-event state, keyed by contract token for symbols and by index name for indices.
    /// Entries are created with all four fields at -1, and AddScanData sets a field to its
    /// condition code once that condition has been reported.
    /// </summary>
    private readonly Dictionary<int, ScannerEvent> _scanData = new Dictionary<int, ScannerEvent>();
    private readonly Dictionary<string, ScannerEvent> _scanDataIdx = new Dictionary<string, ScannerEvent>();

    // Condition variables
    private int _fut = -1;

    /// <summary>
    /// Each holds the Scancod value it accepts (0, 1, 2 or 3, matching the order of _type) while
    /// its box is ticked, or -1 when it is not ticked.
    /// </summary>
    private int _high = -1;
    private int _low = -1;
    private int _highStart = -1;
    private int _lowStart = -1;

    /// <summary>
    /// Tokens gathered by GetFilterData. The list is cleared whenever the market, index or period
    /// selection changes.
    /// </summary>
    private readonly List<int> _filterTokens = new List<int>();

    private string _selIndName = "";
    /// <summary>
    /// Set to 1 when options rows may be listed, otherwise -1. _fut does the same for rows whose
    /// OPType is "XX".
    /// </summary>
    private int _opt = -1;

    // Variable to hold the last selected market
    private string _selXchName = "";

    /// <summary>
    /// The order is significant: index 0 disables the expiry filter, and the other indices are the
    /// slots passed to GetFOMth.
    /// </summary>
    private readonly string[] _period = { "All", "Near", "Next", "Far" };
    /// <summary>
    /// Indexed directly by Scancod in the SCANCONDITION column, so position n must describe code n.
    /// </summary>
    private readonly string[] _type = { "New High", "New Low", "New High from start", "New Low from start" };

    /// <summary>
    /// Passed to the table's FillLastColumn.
    /// </summary>
    private readonly bool _colfill;

    // Tooltip object
    private ToolTip toolTip1;

    // Flag to check if "My Watch List" is selected
    private bool _isMyWatchSelected = false;

    /// <summary>
    /// Whether the filter row is collapsed. It is saved as the first field of the stored settings
    /// string.
    /// </summary>
    private bool ishide = false;
    /// <summary>
    /// InitializeComponent must run before InitTable, because InitTable fills the combo boxes and
    /// puts the grid into panel1.
    /// </summary>
    public CommScannerUC(bool colfill)
    {
        // Fill flag
        _colfill = colfill;

        // Initialize components
        InitializeComponent();

        // Check all default filters when page loads
        chkFut.Checked = true;
        // The futures box stays ticked but hidden. SetCondition later sets its Checked value from
        // ScanItem.FUT.
        chkFut.Enabled = false;
        chkFut.Visible = false;
        

        // Initialize Table
        InitTable();

        // Init Events
        InitEvent();

        // Apply light gray border to all panels
        ApplyLightBorderToAllPanels();

        // Initialize tooltips
        InitializeToolTips();

        // Main Tool Bar
        ToolBarVisible = false;
    }

    /// <summary>
    /// Adds broker markets in index order, so combo index i is broker market i. OnLoad then appends
    /// "Watch List" at index GetBrokerMktCount(), the boundary the market handler and ProcessData
    /// use to detect watch-list mode.
    /// </summary>
    private void InitTable()
    {
        // Initialize Market List
        for (var i = 0; i < UC.GetBrokerMktCount(); i++)
        {
            cboMarket.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
        }

        // Initialize Period list
        foreach (var p in _period)
        {
            cboPeriod.Items.Add(p);
        }

        // Table columns
        var tblColMap = new TableColumn[]
        {
            new TableColumn("APPTIME", 70, 0, true, false),
            new TableColumn("Exchange", 15, 1, true, false),
            new TableColumn("SYMBOLNAME", 150, 2, true, false),
            new TableColumn("PRICE", 75, 3, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
            new TableColumn("SYMBOL_CHANGEPC", 60, 4, true, true),
            new TableColumn("SYMBOL_TOTVOL", 110, 5, true, true, TableDefaults.VolumeLight, TableDefaults.VolumeDark),

            new TableColumn("SCANCONDITION", 130, 6, true, false),
            new TableColumn("52WkHIGHLOWPRICE", 60, 7, true, true),
            new TableColumn("52WkHIGHLOWDATE", 60, 8, true, true)
        };

        // Table Manager
        _tm = TableManagers.Get(GetType().Name);

        // Table to show data
        _tbl = new Core.Table.Table(_tm, tblColMap) { IsDragDropEnable = true };
        // Column widths and IDs are fixed above. Each ID is the key tbl_PaintCell switches on, so
        // a rename has to be made in both places.
        _tbl.FillLastColumn = _colfill;

        // Events registering to table
        _tbl.PaintCell += tbl_PaintCell;
        _tbl.DoubleClick += tbl_DoubleClick;
        _tbl.RowSelectionChanged += tbl_RowSelectionChanged;

        // The row context menu acts on _cMenuSym.selectedToken, which the selection handler keeps
        // current.
        _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);

        // The grid is virtual. It shows only RowCount rows, and tbl_PaintCell supplies their text.
        panel1.Controls.Add(_tbl.Grid);
    }

    // This is called whenever the row selection changes
    private void tbl_RowSelectionChanged(int rowIndex)
    {
        // Rejects grid rows that no longer exist, for example during a repaint after _fData was
        // cleared by apply.
        if (rowIndex < 0 || _fData.Count <= rowIndex) return;

        // Reverses the row. With 5 rows, grid row 0 maps to _fData[4], the most recent match.
        _rowselection = _fData.Count - 1 - rowIndex;

        var symbol = _fData[_rowselection];
        if (symbol == null) return;

        var tok = symbol.Token;
        _cMenuSym.selectedToken = tok;
        _tbl.selectedToken = tok;
        // The grid's own selection is cleared. Highlighting instead comes from _rowselection in
        // tbl_PaintCell.
        if (rowIndex >= 0) _tbl.ClearSelection(_tbl);

        // Store token
        LoginManager.LastTokenSelected = tok;
        // Broadcasts the chosen token to other views. "ScanAndChart1" is raised only when
        // LiveScanner.fireIndexChange is set.
        EventManager.Invoke("SymbolChanged", tok);
        if(LiveScanner.fireIndexChange) EventManager.Invoke("ScanAndChart1", tok);
    }

    /// <summary>
    /// Handler for the "UpdateLTDateTime" event. Starting from _count 0, calls one to three only
    /// increment it, and the fourth call runs GetFilterData and resets it, so scanning happens on
    /// every fourth tick.
    /// </summary>
    private void CommLiveScanner(object obj)
    {
        if (_count == 3)
        {
            // The event can arrive off the UI thread, so the scan and the counter reset are
            // marshalled onto it.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate
                {
                    GetFilterData();
                    _count = 0;
                }));
            }
            else
            {
                GetFilterData();
                _count = 0;
            }
        }
        else
        {
            _count += 1;
        }
    }

    /// <summary>
    /// Runs in this order: select the default market, append the watch-list entry, pick a period,
    /// restore the saved settings, and then apply, so the first scan uses the restored choices.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        // Set selection to MCX on load
        if (cboMarket.Items.Contains("MCX")) cboMarket.SelectedIndex = cboMarket.Items.IndexOf("MCX");

        // Add "My Watch List" option at the end
        cboMarket.Items.Add("Watch List");

        // Index 1 is the second entry of _period. It is chosen only when the list holds at least
        // three items.
        if (cboPeriod.Items.Count >= 3) cboPeriod.SelectedIndex = 1; // Select 'NEAR' in futures expiry

        // SetControls restores the last saved choices. SetCondition then replaces the checkbox
        // states with the static ScanItem flags and builds the condition codes before the apply
        // call that follows.
        SetControls();
        SetCondition();

        // Apply light gray border to all panels after loading
        ApplyLightBorderToAllPanels();

        // Call apply button event
        btnApply_Click(null, null);
        // Records one use of this feature each time the control loads.
        AppLogs.Logs.WriteFeatureCount("LIVESCANNERCOMMODITY");
    }

    /// <summary>
    /// The stored text holds up to nine comma-separated fields, in the order written by
    /// Savecontrols. Fewer than seven fields restores nothing, and seven or eight restores
    /// everything except the two from-start boxes. Field 1, the futures flag, is not read back.
    /// </summary>
    private void SetControls()
    {
        var lastHistory = Store.Get("COMMLivescanner");
        if (!string.IsNullOrEmpty(lastHistory))
        {
            var split = lastHistory.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            if (split.Length < 7) return;

            ishide = bool.Parse(split[0]);

            chkOpt.Checked = bool.Parse(split[2]);
            chkHigh.Checked = bool.Parse(split[3]);
            chkLow.Checked = bool.Parse(split[4]);
            cboPeriod.SelectedItem = split[6];
            cboMarket.SelectedItem = split[5];
            if (split.Length < 9) return;

            chkHighStart.Checked = bool.Parse(split[7]);
            chkLowStart.Checked = bool.Parse(split[8]);
        }
    }

    /// <summary>
    /// Applies the saved hide state, then ticks each box from the matching ScanItem flag, which the
    /// last apply in any instance wrote. A code is set only for a ticked box; the others keep their
    /// current value.
    /// </summary>
    private void SetCondition()
    {
        ApplyHideState(ishide);

        // Futures checkbox
        chkFut.Checked = ScanItem.FUT;
        if (chkFut.Checked) _fut = 1;

        // Options checkbox
        chkOpt.Checked = ScanItem.OPT;
        if (chkOpt.Checked) _opt = 1;

        // Day High check
        chkHigh.Checked = ScanItem.DH;
        if (chkHigh.Checked) _high = 0;

        // Day Low check
        chkLow.Checked = ScanItem.DL;
        if (chkLow.Checked) _low = 1;

        // Day High Start check
        chkHighStart.Checked = ScanItem.DHS;
        if (chkHighStart.Checked) _highStart = 2;

        // Day Low Start check
        chkLowStart.Checked = ScanItem.DLS;
        if (chkLowStart.Checked) _lowStart = 3;
    }

    /// <summary>
    /// Removes the event subscription so that later ticks no longer call into this control, and
    /// saves the settings before the handle goes away.
    /// </summary>
    protected override void OnHandleDestroyed(EventArgs e)
    {
        if (_tbl is not null) _tbl.RemoveTableList(_tbl);
        EventManager.Remove("UpdateLTDateTime", CommLiveScanner);
        Savecontrols();

        // Dispose tooltip
        if (toolTip1 != null)
        {
            toolTip1.Dispose();
            toolTip1 = null;
        }

        base.OnHandleDestroyed(e);
    }

    /// <summary>
    /// The field order must match the indices SetControls reads: hide, futures, options, high, low,
    /// market, period, high-from-start, low-from-start.
    /// </summary>
    private void Savecontrols()
    {
        Store.Insert("COMMLivescanner", ishide + "," + chkFut.Checked + "," + chkOpt.Checked + "," + chkHigh.Checked + "," + chkLow.Checked + "," + cboMarket.SelectedItem?.ToString() + "," + cboPeriod.SelectedItem?.ToString() + "," + chkHighStart.Checked + "," + chkLowStart.Checked);
    }

    /// <summary>
    /// Called for every visible cell. The text comes from the _fData entry at the reversed index,
    /// and some columns also get a colour.
    /// </summary>
    private void tbl_PaintCell(PaintCellArgs e)
    {
        if (_fData == null || _fData.Count <= 0 || e.Row >= _fData.Count) return;

        var index = _fData.Count - 1 - e.Row;
        // Marks the cell selected when its row is the one last picked by a click or double-click.
        e.Selected = _rowselection == index; // <-- Row selection ticking here					
        _dData = _fData[index];
        if (_dData == null) return;

        var cPrice = "";
        switch (e.ID)
        {
            case "APPTIME":
                {
                    cPrice = _dData.Dt;
                    break;
                }

            case "SYMBOLNAME":
                {
                    cPrice = _dData.Symbol;
                    break;
                }

            case "Exchange":
                {
                    // Symbols report their own market name. Index rows pass Token - 1 to
                    // Index.Name, then go from that name to a market ID and then to a display
                    // name.
                    if (_dData.IsSymbol) cPrice = Symbols.Symbols.MarketName(_dData.Token);
                    else cPrice = UC.GetMarketName(IndexMarketID(Index.Name(_dData.Token - 1)));
                    break;
                }

            case "PRICE":
                {
                    cPrice = _dData.Price;
                    break;
                }

            case "SYMBOL_CHANGEPC":
                {
                    // The colour is chosen from the formatted text. For example, "-0.50" gets the
                    // down colour, "0.00" keeps the default colour and "1.25" gets the up colour.
                    cPrice = _dData.chgper.ToString("N2");
                    if (cPrice.StartsWith("-")) e.TextColor = TableDefaults.ChangeDownColor;
                    else if (cPrice != "0.00") e.TextColor = TableDefaults.ChangeUpColor;
                    break;
                }

            case "SYMBOL_TOTVOL":
                {
                    cPrice = _dData.Volume;
                    // "NA" is shown as it is. Otherwise the text is parsed and regrouped, so
                    // "1234567" becomes 1,234,567 with the current culture's separator; text that
                    // fails to parse shows as 0.
                    if (cPrice != "NA")
                    {
                        long.TryParse(cPrice, out var b);
                        cPrice = b.ToString("N0");
                    }

                    break;
                }

            case "SCANCONDITION":
                {
                    // The leading spaces indent the label inside the cell.
                    cPrice = "     " + _type[_dData.Scancod];
                    break;
                }

            case "52WkHIGHLOWPRICE":
                {
                    // Only the from-start codes 2 and 3 fill this column; rows with codes 0 and 1
                    // leave it blank.
                    switch (_dData.Scancod)
                    {
                        case 2:
                            {
                                cPrice = GetAllTimeHigh(_dData.Token);
                                e.TextColor = TableDefaults.ChangeUpColor;
                                // Index rows are looked up by name rather than token and are drawn
                                // in blue to set them apart from symbol rows.
                                if (_dData.IsSymbol == false)
                                {
                                    cPrice = GetAllTimeHigh(_dData.Symbol);
                                    e.TextColor = Blue;
                                }

                                break;
                            }

                        case 3:
                            {
                                cPrice = GetAllTimeLow(_dData.Token);
                                e.TextColor = TableDefaults.ChangeDownColor;
                                if (_dData.IsSymbol == false)
                                {
                                    cPrice = GetAllTimeLow(_dData.Symbol);
                                    e.TextColor = Blue;
                                }

                                break;
                            }
                    }

                    break;
                }

            case "52WkHIGHLOWDATE":
                {
                    switch (_dData.Scancod)
                    {
                        case 2:
                            {
                                string day;
                                day = GetAllTimeHighDate(_dData.Token);
                                // The stored date is yyyyMMdd text, rearranged into dd-MM-yyyy.
                                // Text shorter than eight characters shows as "0".
                                if (day.Length > 7)
                                {
                                    var year = day.Substring(0, 4);
                                    var month = day.Substring(4, 2);
                                    var dtday = day.Substring(6, 2);
                                    cPrice = dtday + "-" + month + "-" + year;
                                }
                                else { cPrice = "0"; }
                                e.TextColor = TableDefaults.ChangeUpColor;
                                if (_dData.IsSymbol == false)
                                {
                                    day = GetAllTimeHighDate(_dData.Symbol);
                                    if (day.Length > 7)
                                    {
                                        var year = day.Substring(0, 4);
                                        var month = day.Substring(4, 2);
                                        var dtday = day.Substring(6, 2);
                                        cPrice = dtday + "-" + month + "-" + year;
                                    }
                                    else { cPrice = "0"; }
                                    e.TextColor = Blue;
                                }

                                break;
                            }

                        case 3:
                            {
                                string day;
                                // Same reformatting as the high-date case, but using the
                                // low-from-start lookups and the down colour.
                                day = GetAllTimeLowDate(_dData.Token);
                                if (day.Length > 7)
                                {
                                    var year = day.Substring(0, 4);
                                    var month = day.Substring(4, 2);
                                    var dtday = day.Substring(6, 2);
                                    cPrice = dtday + "-" + month + "-" + year;
                                }
                                else { cPrice = "0"; }
                                e.TextColor = TableDefaults.ChangeDownColor;
                                if (_dData.IsSymbol == false)
                                {
                                    day = GetAllTimeLowDate(_dData.Symbol);
                                    if (day.Length > 7)
                                    {
                                        var year = day.Substring(0, 4);
                                        var month = day.Substring(4, 2);
                                        var dtday = day.Substring(6, 2);
                                        cPrice = dtday + "-" + month + "-" + year;
                                    }
                                    else { cPrice = "0"; }
                                    e.TextColor = Blue;
                                }

                                break;
                            }
                    }

                    break;
                }
        }

        // Colors
        if (e.ID == "SYMBOLNAME" || e.ID == "SCANCONDITION")
        {
            switch (_dData.Scancod)
            {
                case 0:
                    {
                        if (Themes.CurrentThemeId() == 1) e.TextColor = ForestGreen;
                        else e.TextColor = FromArgb(0, 220, 0);

                        break;
                    }

                case 1:
                    {
                        e.TextColor = TableDefaults.ChangeDownColor;
                        break;
                    }

                case 2:
                    {
                        if (Themes.CurrentThemeId() == 1) e.TextColor = DarkGreen;
                        else e.TextColor = LimeGreen;

                        break;
                    }

                case 3:
                    {
                        e.TextColor = TableDefaults.lblLowValColor;
                        break;
                    }
            }
        }

        // Show value
        e.CellValue = cPrice;
    }

    /// <summary>
    /// Uses the same reversed mapping as the selection handler and also moves the highlight, then
    /// hands the token to the symbol menu's double-click action.
    /// </summary>
    private void tbl_DoubleClick(int rowIndex)
    {
        if (rowIndex < 0 || _fData.Count <= rowIndex) return;
        _rowselection = _fData.Count - 1 - rowIndex;

        var symbol = _fData[_rowselection];
        if (symbol == null) return;
        _cMenuSym.DoubleClickEvent(symbol.Token);
    }

    /// <summary>
    /// The subscription made here is removed in OnHandleDestroyed.
    /// </summary>
    private void InitEvent()
    {
        _firstsingleevent = LoginManager.IsSingleTimeeventLSScanner;
        EventManager.Add("UpdateLTDateTime", CommLiveScanner);
    }

    private void btnhide_Click(object sender, EventArgs e)
    {
        ishide = !ishide;
        ApplyHideState(ishide);
    }

    /// <summary>
    /// Collapsing sets row 1 to a fixed height of zero and shrinks cPanel2's span so only the
    /// selector row remains. Expanding restores an auto-size row and a two-row span.
    /// </summary>
    private void ApplyHideState(bool hide)
    {
        if (hide)
        {
            tableLayoutPanel1.RowStyles[1].Height = 0;
            tableLayoutPanel1.RowStyles[1].SizeType = SizeType.Absolute;
            tableLayoutPanel1.SetRowSpan(cPanel2, 1);
            tableLayoutPanel1.Height = 60;
            btnhide.Text = "UNHIDE";
        }
        else
        {
            tableLayoutPanel1.RowStyles[1].Height = 117;
            tableLayoutPanel1.RowStyles[1].SizeType = SizeType.AutoSize;
            tableLayoutPanel1.SetRowSpan(cPanel2, 2);
            tableLayoutPanel1.Height = 160;

            btnhide.Text = "HIDE";
        }

        tableLayoutPanel1.PerformLayout();
        tableLayoutPanel1.Refresh();
    }

    /// <summary>
    /// Turns the apply button orange to show pending changes. Repopulating cboindices raises its
    /// own handler, which updates _selInd and _selIndName before the user applies.
    /// </summary>
    private void cboMarket_SelectedIndexChanged(object sender, EventArgs e)
    {
        btnApply.BackColor = Orange;
        _selXch = cboMarket.SelectedIndex;
        _selXchName = cboMarket.SelectedItem.ToString();

        // Enable the filters
        cboindices.Enabled = true;
        cboindices.Items.Clear();
        _filterTokens.Clear();

        // For a broker market, sectors are listed only if the market is active, and the period box
        // becomes usable.
        if (_selXch < UC.GetBrokerMktCount())
        {
            _mid = UC.GetBrokerMktID(_selXch);
            if (UC.IsActiveMarket(_mid)) Populatesectors();
            if (cboPeriod.Items.Count > 1) cboPeriod.SelectedIndex = 1;
            cboPeriod.Enabled = true;
        }
        else if (_selXch >= UC.GetBrokerMktCount())
        {
            // In watch-list mode the second combo lists watch-list names and the period is fixed
            // at "All", because GetFilterData skips the expiry filter for watch lists.
            var wlnames = GetWL();
            if (wlnames.Length != 0) cboindices.Items.AddRange(wlnames);
            if (cboindices.Items.Count > 0) cboindices.SelectedIndex = 0;
            if (cboPeriod.Items.Count > 0) cboPeriod.SelectedIndex = 0;
            cboPeriod.Enabled = false;
        }
    }

    // Function to populate the market sectors
    private void Populatesectors()
    {
        cboindices.Items.Clear();
        var ind = Indices(_mid, "M");
        var rnSctr = Indices(_mid, "SR");
        var totsymb = CashTokens(_mid);
        if (totsymb is not null && totsymb.Count <= TotalSymbol) cboindices.Items.Add("All Markets");
        if (ind != null && ind.Length != 0)
            foreach (var st in ind)
            {
                totsymb = MappedTokensList(_mid, st);
                if (totsymb is not null && totsymb.Count <= TotalSymbol) cboindices.Items.Add(st);
            }

        // Fnos for all market indices in other Mkts
        if (ind != null && ind.Length != 0)
        {
            totsymb = CashInFO(_mid);
            if (totsymb is not null && totsymb.Count <= TotalSymbol) cboindices.Items.Add("Underlying FnO Scrips");
        }

        if (rnSctr != null && rnSctr.Length != 0)
        {
            Array.Sort(rnSctr);
            // The separator is added only when at least two entries come before it. Selecting it
            // makes the index handler step back one item.
            if (cboindices.Items.Count > 1) cboindices.Items.Add("__________________________");
            foreach (var ms in rnSctr)
            {
                totsymb = MappedTokensList(_mid, ms);
                if (totsymb is not null && totsymb.Count <= TotalSymbol) cboindices.Items.Add(ms);
            }
        }

        if (cboindices.Items.Count > 0)
        {
            // Markets 1 and 2 prefer a named default entry, and every other market takes the first
            // entry.
            switch (_mid)
            {
                case 1:
                    {
                        cboindices.SelectedIndex = cboindices.Items.Contains("Underlying FnO Scrips")
                            ? cboindices.Items.IndexOf("Underlying FnO Scrips")
                            : cboindices.Items.IndexOf("NIFTY 50"); // default selection
                        break;
                    }

                case 2:
                    {
                        cboindices.SelectedIndex = cboindices.Items.IndexOf("SENSEX");
                        break;
                    }

                default:
                    {
                        cboindices.SelectedIndex = 0;
                        break;
                    }
            }
        }
    }

    private void cboPeriod_SelectedIndexChanged(object sender, EventArgs e)
    {
        // A new expiry changes which contracts match, so the gathered filter tokens are dropped.
        _filterTokens.Clear();
        // Turns the apply button orange, meaning the criteria have changed but are not yet
        // applied.
        btnApply.BackColor = Orange;

        _selPeriod = cboPeriod.SelectedIndex;
    }

    /// <summary>
    /// Resets the button colour and maps each ticked box to its condition code, with -1 for
    /// unticked boxes.
    /// </summary>
    private void btnApply_Click(object sender, EventArgs e)
    {
        btnApply.BackColor = White;

        // Set condition variables
        if (chkFut.Checked) _fut = 1;
        else _fut = -1;

        if (chkOpt.Checked) _opt = 1;
        else _opt = -1;

        if (chkHigh.Checked) _high = 0;
        else _high = -1;

        if (chkLow.Checked) _low = 1;
        else _low = -1;

        if (chkHighStart.Checked) _highStart = 2;
        else _highStart = -1;

        if (chkLowStart.Checked) _lowStart = 3;
        else _lowStart = -1;

        if (_selXch < UC.GetBrokerMktCount())
        {
            // An inactive market stops the apply before any state is reset, so the previous
            // results stay on screen.
            if (UC.IsActiveMarket(UC.GetMarketID(_selXchName)) == false)
            {
                ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + _selXchName + " " + Strings.Strings.Get("XCH"));
                return;
            }

            _mid = UC.GetBrokerMktID(_selXch);
        }
        else _mid = 0;

        // The static flags carry these choices to the next instance through SetCondition.
        ScanItem.FUT = chkFut.Checked;
        ScanItem.OPT = chkOpt.Checked;
        ScanItem.DH = chkHigh.Checked;
        ScanItem.DL = chkLow.Checked;
        ScanItem.DHS = chkHighStart.Checked;
        ScanItem.DLS = chkLowStart.Checked;

        // Resetting the cursor and clearing the results and one-time maps makes the next
        // GetFilterData rebuild everything from the start of the buffer.
        _rc = 0;
        _fData.Clear();
        _scanData.Clear();
        _scanDataIdx.Clear();

        // Reset single event on date change
        _firstsingleevent = LoginManager.IsSingleTimeeventLSScanner;

        // Process data based on selection
        if (ProcessData())
        {
            // Remembers this selection as the last one that loaded, for LoadTokenList's rollback.
            _oldselXch = _selXch;
            _oldselInd = _selInd;
            // The one-time maps must be seeded before the scan, or CheckSingleEventToken would
            // find no entries and suppress nothing.
            CheckSingleEvent();
            GetFilterData();
        }
    }

    /// <summary>
    /// Only runs in one-time mode. For a market, it seeds every futures and option token under each
    /// underlying in _wlTokens; for a watch list (_mid 0), it seeds the tokens themselves; it also
    /// seeds every index name whose market ID equals _mid.
    /// </summary>
    private void CheckSingleEvent()
    {
        try
        {
            if (_firstsingleevent == false)
                return;
            _wlTokens.ForEach(t =>
            {
                if (_mid > 0)
                {
                    var fut = UnderlyingFutures(t);
                    // Returning inside the lambda skips only the current underlying. A null
                    // futures list also skips that underlying's options.
                    if (fut == null) return;
                    fut.ForEach(tk =>
                    {
                        var newdata = new ScannerEvent(-1, -1, -1, -1);
                        // Dictionary.Add throws on a key that is already present. The catch below
                        // logs it, and any entries not yet seeded stay absent.
                        _scanData.Add(tk, newdata);
                    });

                    var option = UnderlyingOptions(t);
                    if (option == null) return;
                    option.ForEach(optk =>
                    {
                        var newdata = new ScannerEvent(-1, -1, -1, -1);
                        _scanData.Add(optk, newdata);
                    });
                }
                else
                {
                    var newdata = new ScannerEvent(-1, -1, -1, -1);
                    _scanData.Add(t, newdata);
                }
            });

            Index.NameList().ToList().ForEach(idxname =>
            {
                if (IndexMarketID(idxname) == _mid)
                {
                    var newdata = new ScannerEvent(-1, -1, -1, -1);
                    _scanDataIdx.Add(idxname, newdata);
                }
            });
        }
        catch (Exception exception)
        {
            Logs.Write(exception);
        }
    }

    /// <summary>
    /// Tooltips appear after half a second and stay for five seconds.
    /// </summary>
    private void InitializeToolTips()
    {
        toolTip1 = new ToolTip();
        toolTip1.AutoPopDelay = 5000;
        toolTip1.InitialDelay = 500;

        // Set tooltips for buttons
        toolTip1.SetToolTip(btnApply, "Apply filter criteria to scan symbols");
        toolTip1.SetToolTip(btnreset, "Reset all filters to default values");
        toolTip1.SetToolTip(btnhide, "Hide/Show the filter panel");
        toolTip1.SetToolTip(btnAToWatchList, "Add filtered results to watchlist");
    }

    /// <summary>
    /// The border colour is a fixed light grey, applied to the filter and grid panels.
    /// </summary>
    private void ApplyLightBorderToAllPanels()
    {
        // Define light gray border color
        var lightGrayBorder = FromArgb(220, 220, 220);

        // Apply to all panels
        SetupPanelBorder(pnldaycheck, lightGrayBorder);
        SetupPanelBorder(cPanel4, lightGrayBorder);
        SetupPanelBorder(panel1, lightGrayBorder);
        SetupPanelBorder(cPanel8, lightGrayBorder);
        SetupPanelBorder(cPanel9, lightGrayBorder);
        SetupPanelBorder(cPanel10, lightGrayBorder);
        SetupPanelBorder(cPanel11, lightGrayBorder);
    }

    /// <summary>
    /// Turns off the built-in border and draws a one-pixel border from the panel's Paint event
    /// instead.
    /// </summary>
    private void SetupPanelBorder(Panel panel, Color borderColor)
    {
        if (panel == null) return;

        // Disable the default Panel border style
        panel.BorderStyle = BorderStyle.None;

        // Subscribe to the Paint event to draw an internal border
        panel.Paint += (sender, e) => DrawPanelBorder(sender as Panel, e, borderColor);
    }

    private void DrawPanelBorder(Panel panel, PaintEventArgs e, Color borderColor)
    {
        if (panel == null) return;

        // Width - 1 and Height - 1 keep the right and bottom edges inside the drawable area. The
        // pen is disposed after each paint.
        using (Pen p = new Pen(borderColor, 1))
        {
            // Create the rectangle exactly inside the panel
            var rect = new Rectangle(0, 0, panel.Width - 1, panel.Height - 1);
            e.Graphics.DrawRectangle(p, rect);
        }
    }

    /// <summary>
    /// Reads only the buffer items added since the last call, filters them and appends matches to
    /// _fData, then resizes the grid. Exceptions are logged and the grid is not refreshed on that
    /// call.
    /// </summary>
    private void GetFilterData()
    {
        try
        {
            if (_wlTokens.Count == 0)
            {
                TableRefresh();
                return;
            }

            var idxname = "";
            // The loop bound is the item count taken at the start, so items that arrive during the
            // loop wait for the next call. For example, with _rc 10 and count 14, items 10 to 13
            // are read and _rc ends at 14, including items that were skipped.
            for (int i = ScanItem.CommodityCount(), loopTo = i, i2 = _rc; i2 < loopTo; i2++)
            {
                _rc += 1;
                var scanItem = ScanItem.CommodityUpdatedData(i2);
                if (scanItem != null)
                {
                    var curtok = scanItem.Token;

                    // In watch-list mode a token passes if it is in the list itself, or if its
                    // underlying is, in which case curtok becomes the underlying. In market mode
                    // only the underlying is compared. A token whose underlying text does not
                    // parse becomes 0.
                    if (scanItem.IsSymbol)
                    {
                        if (_isMyWatchSelected)
                        {
                            // For "My Watch List", check if the token exists in _wlTokens and not from index
                            if (!_wlTokens.Contains(scanItem.Token))
                            {
                                // Can check if underlying is in the My WL
                                int.TryParse(UnderLyingToken(scanItem.Token), out curtok);
                                if (!_wlTokens.Contains(curtok)) continue;
                            }
                        }
                        // For regular Watchlists, check underlying token
                        else
                        {

                            int.TryParse(UnderLyingToken(scanItem.Token), out var undtok);
                            if (!_wlTokens.Contains(undtok)) continue;
                        }
                    }
                    else // Index
                    {
                        // Index rows are kept only when their index belongs to market ID 3.
                        idxname = Index.Name(scanItem.Token - 1);
                        if (IndexMarketID(idxname) != 3) continue;
                    }

                    // An OPType of "XX" goes through the futures branch, which needs _fut; any
                    // other value goes through the options branch, which needs _opt.
                    var opt = OPType(scanItem.Token);

                    // These tokens are collected before the condition check, so they include
                    // matching tokens that met no ticked condition.
                    if (!_filterTokens.Contains(scanItem.Token))
                        _filterTokens.Add(scanItem.Token);

                    // Markets whose names start with either of the two excluded prefixes produce
                    // no rows.
                    if (!_selXchName.StartsWith("BSE") && !_selXchName.StartsWith("NSE"))
                    {
                        // A row passes if its code equals any enabled condition code. Disabled
                        // codes are -1 and match none of 0 to 3.
                        if (scanItem.Scancod == _high || scanItem.Scancod == _low || scanItem.Scancod == _highStart || scanItem.Scancod == _lowStart)
                        {
                            if (opt == "XX" && _fut == 1)
                            {
                                // In one-time mode, a condition already reported for this token or
                                // index is skipped.
                                if (_firstsingleevent && CheckSingleEventToken(curtok, scanItem.Scancod, idxname, scanItem.IsSymbol))
                                    continue;
                                // Period 0 and watch lists take every expiry. Otherwise GetFOMth
                                // decides whether the contract falls in the chosen expiry slot.
                                if (_selPeriod == 0 || _isMyWatchSelected)
                                {
                                    // The condition is recorded before the row is added, so a
                                    // later repeat of the same condition is suppressed.
                                    AddScanData(curtok, scanItem.Scancod, idxname, scanItem.IsSymbol);
                                    _fData.Add(new ScannedItems(scanItem.Dt, scanItem.Symbol, scanItem.Price, scanItem.Volume,
                                        scanItem.Scancod,
                                        scanItem.Token, scanItem.IsSymbol, 0d, scanItem.chgper, scanItem.open, scanItem.high, scanItem.low));
                                }
                                else if (_selPeriod > 0)
                                {
                                    if (_fu.GetFOMth(scanItem.Token, _selPeriod))
                                    {
                                        AddScanData(curtok, scanItem.Scancod, idxname, scanItem.IsSymbol);
                                        _fData.Add(new ScannedItems(scanItem.Dt, scanItem.Symbol, scanItem.Price, scanItem.Volume,
                                            scanItem.Scancod,
                                            scanItem.Token, scanItem.IsSymbol, 0d, scanItem.chgper, scanItem.open, scanItem.high, scanItem.low));
                                    }
                                }
                            }
                            else if (opt != "XX" && _opt == 1)
                            {
                                // Same as the futures branch above, applied to rows with any other
                                // OPType.
                                if (_firstsingleevent && CheckSingleEventToken(curtok, scanItem.Scancod, idxname, scanItem.IsSymbol))
                                    continue;
                                if (_selPeriod == 0 || _isMyWatchSelected)
                                {
                                    AddScanData(curtok, scanItem.Scancod, idxname, scanItem.IsSymbol);
                                    _fData.Add(new ScannedItems(scanItem.Dt, scanItem.Symbol, scanItem.Price, scanItem.Volume,
                                        scanItem.Scancod,
                                        scanItem.Token, scanItem.IsSymbol, 0d, scanItem.chgper, scanItem.open, scanItem.high, scanItem.low));
                                }
                                else if (_selPeriod > 0)
                                {
                                    if (_fu.GetFOMth(scanItem.Token, _selPeriod))
                                    {
                                        AddScanData(curtok, scanItem.Scancod, idxname, scanItem.IsSymbol);
                                        _fData.Add(new ScannedItems(scanItem.Dt, scanItem.Symbol, scanItem.Price, scanItem.Volume,
                                            scanItem.Scancod,
                                            scanItem.Token, scanItem.IsSymbol, 0d, scanItem.chgper, scanItem.open, scanItem.high, scanItem.low));
                                    }
                                }
                            }
                        }
                    }
                }
            }

            TableRefresh();
        }
        catch (Exception ex)
        {
            Logs.Write(ex, "Commodities Scanner");
        }
    }

    /// <summary>
    /// Returns true only when this condition was already recorded for a seeded entry. Unseeded
    /// tokens and names always return false and are never suppressed. For example, a seeded token
    /// with DH at -1 returns false for code 0; AddScanData then sets DH to 0, and the next code 0
    /// returns true.
    /// </summary>
    private bool CheckSingleEventToken(int token, int transcode, string iname, bool isSymbol)
    {
        ScannerEvent scanner;
        if (isSymbol)
        {
            if (_scanData.ContainsKey(token) == false)
                return false;
        }
        else
        {
            if (_scanDataIdx.ContainsKey(iname) == false)
                return false;
        }

        scanner = isSymbol ? _scanData[token] : _scanDataIdx[iname];
        // -2 is the starting value, so a code outside 0 to 3 matches no stored field.
        var Id = -2;
        switch (transcode)
        {
            case 0:
                Id = scanner.DH;
                break;
            case 1:
                Id = scanner.DL;
                break;
            case 2:
                Id = scanner.DHS;
                break;
            case 3:
                Id = scanner.DLS;
                break;
        }

        return Id == transcode;
    }

    /// <summary>
    /// Records a reported condition by setting the matching field to its own code, which is the
    /// value CheckSingleEventToken compares against. Nothing happens outside one-time mode or for
    /// unseeded keys.
    /// </summary>
    private void AddScanData(int token, int transcode, string name, bool isSymbol)
    {
        if (_firstsingleevent == false)
            return;
        ScannerEvent scanner;
        if (isSymbol)
        {
            if (_scanData.ContainsKey(token) == false)
                return;
        }
        else
        {
            if (_scanDataIdx.ContainsKey(name) == false)
                return;
        }

        scanner = isSymbol ? _scanData[token] : _scanDataIdx[name];
        switch (transcode)
        {
            case 0:
                scanner.DH = 0;
                break;
            case 1:
                scanner.DL = 1;
                break;
            case 2:
                scanner.DHS = 2;
                break;
            case 3:
                scanner.DLS = 3;
                break;
        }
    }

    /// <summary>
    /// Chooses the token universe for the current selection and loads it into _wlTokens. It returns
    /// false when loading fails, and apply then skips scanning.
    /// </summary>
    private bool ProcessData()
    {
        try
        {
            if (_wlTokens == null)
                return false;

            // Reset flag
            _isMyWatchSelected = false;

            if (_selXch < UC.GetBrokerMktCount())
            {
                // "All Markets" is honoured only at index 0, where Populatesectors places it.
                if (_selInd == 0 && _selIndName == "All Markets")
                {
                    var linkages = CashTokens(_mid);
                    return LoadTokenList(linkages);
                }

                if (_selIndName == "Underlying FnO Scrips")
                {
                    var linkages = CashInFO(_mid);
                    return LoadTokenList(linkages);
                }

                // Market 3 asks for its mapped tokens with an extra "Cash" argument; other markets
                // use the two-argument lookup.
                var tks = _mid == 3 ? MappedTokensList(_mid, _selIndName, "Cash") : MappedTokensList(_mid, _selIndName);
                return LoadTokenList(tks);
            }

            // Watch-list mode is chosen by the combo index alone, and it makes GetFilterData also
            // accept tokens that are in the list directly.
            if (_selXch >= UC.GetBrokerMktCount())
            {
                var tks = GetWLItems(_selIndName);
                _isMyWatchSelected = true;
                return LoadTokenList(tks);
            }

            return true;
        }

        catch (Exception ex)
        {
            Logs.Write(ex);
            return false;
        }
    }

    // Load token list into the _wlTokens variable
    private bool LoadTokenList(List<int> t)
    {
        if (t == null)
        {
            _wlTokens.Clear();
            return false;
        }

        if (t.Count > FeatureMaster.TotalSymbol)
        {
            ConfirmBox.Show("You have exceeded maximum permissible scrips for a watchlist");
            _wlTokens.Clear();
            // If only the index changed within the same market, the previous index is reselected
            // and applied again, which restores the last accepted universe.
            if (_selXch == _oldselXch && _selInd != _oldselInd)
            {
                cboindices.SelectedIndex = _oldselInd;
                btnApply_Click(null, null);
            }

            return false;
        }

        _wlTokens.Clear();
        foreach (var tk in t) _wlTokens.Add(tk);

        return true;
    }

    // Refresh table with data
    private void TableRefresh()
    {
        if (InvokeRequired)
        {
            Invoke(new MethodInvoker(delegate
            {
                _tbl.RowCount = _fData.Count;
                _tbl.InvalidateTable();
            }));
        }
        else
        {
            _tbl.RowCount = _fData.Count;
            _tbl.InvalidateTable();
        }
    }

    // Filter checkbox events
    private void chkHigh_CheckedChanged(object sender, EventArgs e)
    {
        btnApply.BackColor = Orange;
    }

    private void chkHighStart_CheckedChanged(object sender, EventArgs e)
    {
        btnApply.BackColor = Orange;
    }

    private void chkLowStart_CheckedChanged(object sender, EventArgs e)
    {
        btnApply.BackColor = Orange;
    }

    private void chkLow_CheckedChanged(object sender, EventArgs e)
    {
        btnApply.BackColor = Orange;
    }

    /// <summary>
    /// Resets the selectors and boxes without applying. The handlers these assignments raise turn
    /// the apply button orange, and the market change repopulates the index list before the named
    /// item is selected.
    /// </summary>
    private void btnreset_Click(object sender, EventArgs e)
    {
        // Reset Market to default (first item)
        cboMarket.SelectedIndex = 0;

        // Reset indices selection to "Underlying FnO Scrips"
        cboindices.SelectedItem = "Underlying FnO Scrips";

        // Reset period to first option (usually "All")
        cboPeriod.SelectedIndex = 0;
        chkHigh.Checked = true;
        chkLow.Checked = true;
        chkHighStart.Checked = false;
        chkLowStart.Checked = false;
    }

    /// <summary>
    /// Appends each token from _fData that is not already in the list, keeping first-seen order.
    /// </summary>
    private void LoadUniqueSymbolList(List<int> addtoWlTok)
    {
        foreach (var item in _fData)
        {
            if (!addtoWlTok.Contains(item.Token))
            {
                addtoWlTok.Add(item.Token);
            }
        }
    }

    // Add filtered results to watchlist
    private void btnAddToWatchlist_Click(object sender, EventArgs e)
    {
        // Shows a message and stops when there are no results. Otherwise the user picks a watch
        // list, and an empty name cancels.
        if (_fData.Count <= 0)
        {
            ConfirmBox.Show(Strings.Strings.Get("NOSYMBOLTOWL"));
            return;
        }

        var addtoWlTok = new List<int>();
        LoadUniqueSymbolList(addtoWlTok);
        var dlg = new SelectWatchListDialog(true);
        if (dlg.ShowDialog() == DialogResult.OK)
        {
            var wlname = dlg.SelectedWLName;
            if (wlname == "") return;

            // The dialog receives the unique tokens of the rows shown in the table.
            var dlg2 = new SymbolsSelection(addtoWlTok, wlname);
            dlg2.ShowDialog();
        }
    }

    // When market segment changes
    private void cboindices_SelectedIndexChanged(object sender, EventArgs e)
    {
        btnApply.BackColor = Orange;
        _selInd = cboindices.SelectedIndex;
        _selIndName = cboindices.SelectedItem.ToString();
        _filterTokens.Clear();

        // if Its a spacer line(top or bottom) do not do anything
        if (_selIndName.StartsWith("____"))
        {
            // Moving back one item raises this handler again with the entry above the separator.
            cboindices.SelectedIndex = _selInd - 1;
        }
    }

    protected override void Dispose(bool disposing)
    {
        // components owns the designer-created tooltip-free parts. The tooltip is disposed
        // separately in OnHandleDestroyed.
        if (disposing && components is not null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. Row 0 of tableLayoutPanel1 holds cPanel1 with the selectors and buttons,
    /// and row 1 holds cPanel2 with the condition boxes, the row that ApplyHideState collapses.
    /// Event handlers for the combos, buttons and checkboxes are wired here.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.cPanel1 = new Core.CPanel();
            this.separatorLine1 = new System.Windows.Forms.Panel();
            this.btnreset = new System.Windows.Forms.Button();
            this.cboPeriod = new System.Windows.Forms.ComboBox();
            this.btnhide = new System.Windows.Forms.Button();
            this.cboindices = new System.Windows.Forms.ComboBox();
            this.lblsymsource = new Core.CLabel();
            this.cboMarket = new System.Windows.Forms.ComboBox();
            this.btnAToWatchList = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.cPanel2 = new Core.CPanel();
            this.cPanel11 = new Core.CPanel();
            this.chkLowStart = new Core.CCheckBox();
            this.cPanel10 = new Core.CPanel();
            this.chkLow = new Core.CCheckBox();
            this.cPanel9 = new Core.CPanel();
            this.chkOpt = new Core.CCheckBox();
            this.cPanel8 = new Core.CPanel();
            this.chkFut = new Core.CCheckBox();
            this.cPanel4 = new Core.CPanel();
            this.chkHighStart = new Core.CCheckBox();
            this.pnldaycheck = new Core.CPanel();
            this.chkHigh = new Core.CCheckBox();
            this.cLabel1 = new Core.CLabel();
            this.panel1 = new Core.CPanel();
            this.TableContainer.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.cPanel11.SuspendLayout();
            this.cPanel10.SuspendLayout();
            this.cPanel9.SuspendLayout();
            this.cPanel8.SuspendLayout();
            this.cPanel4.SuspendLayout();
            this.pnldaycheck.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBarContainer
            // 
            this.ToolBarContainer.BackColor = System.Drawing.SystemColors.Control;
            this.ToolBarContainer.Size = new System.Drawing.Size(812, 24);
            // 
            // TableContainer
            // 
            this.TableContainer.BackColor = System.Drawing.SystemColors.Control;
            this.TableContainer.BorderWidth = 0;
            this.TableContainer.Controls.Add(this.panel1);
            this.TableContainer.Controls.Add(this.tableLayoutPanel1);
            this.TableContainer.Location = new System.Drawing.Point(0, 24);
            this.TableContainer.Size = new System.Drawing.Size(812, 454);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tableLayoutPanel1.ColumnCount = 7;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 107F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 59F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 62F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.cPanel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cPanel2, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 2);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 67F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(808, 174);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.White;
            this.cPanel1.BorderColor = System.Drawing.Color.Transparent;
            this.cPanel1.BorderRadius = 0;
            this.cPanel1.BorderWidth = 0;
            this.tableLayoutPanel1.SetColumnSpan(this.cPanel1, 9);
            this.cPanel1.Controls.Add(this.separatorLine1);
            this.cPanel1.Controls.Add(this.btnreset);
            this.cPanel1.Controls.Add(this.cboPeriod);
            this.cPanel1.Controls.Add(this.btnhide);
            this.cPanel1.Controls.Add(this.cboindices);
            this.cPanel1.Controls.Add(this.lblsymsource);
            this.cPanel1.Controls.Add(this.cboMarket);
            this.cPanel1.Controls.Add(this.btnAToWatchList);
            this.cPanel1.Controls.Add(this.btnApply);
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel1.Location = new System.Drawing.Point(5, 5);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(798, 61);
            this.cPanel1.TabIndex = 29;
            // 
            // separatorLine1
            // 
            this.separatorLine1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.separatorLine1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.separatorLine1.Location = new System.Drawing.Point(-22, 65);
            this.separatorLine1.Name = "separatorLine1";
            this.separatorLine1.Size = new System.Drawing.Size(860, 2);
            this.separatorLine1.TabIndex = 10;
            // 
            // btnreset
            // 
            this.btnreset.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnreset.BackColor = System.Drawing.Color.White;
            this.btnreset.FlatAppearance.BorderColor = System.Drawing.Color.Green;
            this.btnreset.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Green;
            this.btnreset.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnreset.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnreset.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnreset.Location = new System.Drawing.Point(538, 25);
            this.btnreset.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.btnreset.Name = "btnreset";
            this.btnreset.Size = new System.Drawing.Size(60, 23);
            this.btnreset.TabIndex = 9;
            this.btnreset.Text = "RESET";
            this.btnreset.UseVisualStyleBackColor = false;
            this.btnreset.Click += new System.EventHandler(this.btnreset_Click);
            // 
            // cboPeriod
            // 
            this.cboPeriod.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPeriod.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboPeriod.FormattingEnabled = true;
            this.cboPeriod.Location = new System.Drawing.Point(209, 25);
            this.cboPeriod.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.cboPeriod.Name = "cboPeriod";
            this.cboPeriod.Size = new System.Drawing.Size(57, 22);
            this.cboPeriod.TabIndex = 7;
            this.cboPeriod.SelectedIndexChanged += new System.EventHandler(this.cboPeriod_SelectedIndexChanged);
            // 
            // btnhide
            // 
            this.btnhide.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnhide.BackColor = System.Drawing.Color.White;
            this.btnhide.FlatAppearance.BorderColor = System.Drawing.Color.Green;
            this.btnhide.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Green;
            this.btnhide.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnhide.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnhide.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnhide.Location = new System.Drawing.Point(479, 25);
            this.btnhide.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.btnhide.Name = "btnhide";
            this.btnhide.Size = new System.Drawing.Size(57, 23);
            this.btnhide.TabIndex = 8;
            this.btnhide.Text = "HIDE";
            this.btnhide.UseVisualStyleBackColor = false;
            this.btnhide.Click += new System.EventHandler(this.btnhide_Click);
            // 
            // cboindices
            // 
            this.cboindices.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboindices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboindices.DropDownWidth = 140;
            this.cboindices.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboindices.FormattingEnabled = true;
            this.cboindices.Location = new System.Drawing.Point(99, 25);
            this.cboindices.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.cboindices.Name = "cboindices";
            this.cboindices.Size = new System.Drawing.Size(105, 22);
            this.cboindices.TabIndex = 6;
            this.cboindices.SelectedIndexChanged += new System.EventHandler(this.cboindices_SelectedIndexChanged);
            // 
            // lblsymsource
            // 
            this.lblsymsource.AutoSize = true;
            this.lblsymsource.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblsymsource.ForeColor = System.Drawing.Color.Black;
            this.lblsymsource.Location = new System.Drawing.Point(8, 4);
            this.lblsymsource.Name = "lblsymsource";
            this.lblsymsource.Size = new System.Drawing.Size(84, 13);
            this.lblsymsource.TabIndex = 2;
            this.lblsymsource.Text = "Symbol Source";
            // 
            // cboMarket
            // 
            this.cboMarket.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboMarket.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMarket.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboMarket.FormattingEnabled = true;
            this.cboMarket.Location = new System.Drawing.Point(11, 25);
            this.cboMarket.Margin = new System.Windows.Forms.Padding(0);
            this.cboMarket.Name = "cboMarket";
            this.cboMarket.Size = new System.Drawing.Size(84, 22);
            this.cboMarket.TabIndex = 5;
            this.cboMarket.SelectedIndexChanged += new System.EventHandler(this.cboMarket_SelectedIndexChanged);
            // 
            // btnAToWatchList
            // 
            this.btnAToWatchList.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnAToWatchList.BackColor = System.Drawing.Color.White;
            this.btnAToWatchList.FlatAppearance.BorderColor = System.Drawing.Color.Green;
            this.btnAToWatchList.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Green;
            this.btnAToWatchList.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btnAToWatchList.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAToWatchList.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAToWatchList.Location = new System.Drawing.Point(600, 25);
            this.btnAToWatchList.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.btnAToWatchList.Name = "btnAToWatchList";
            this.btnAToWatchList.Size = new System.Drawing.Size(79, 23);
            this.btnAToWatchList.TabIndex = 0;
            this.btnAToWatchList.Text = "ADD TO WL";
            this.btnAToWatchList.UseVisualStyleBackColor = false;
            this.btnAToWatchList.Click += new System.EventHandler(this.btnAddToWatchlist_Click);
            // 
            // btnApply
            // 
            this.btnApply.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnApply.BackColor = System.Drawing.Color.White;
            this.btnApply.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnApply.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnApply.Location = new System.Drawing.Point(681, 25);
            this.btnApply.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(109, 23);
            this.btnApply.TabIndex = 7;
            this.btnApply.Text = "APPLY CRITERIA";
            this.btnApply.UseVisualStyleBackColor = false;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.cPanel2.BorderColor = System.Drawing.Color.Transparent;
            this.cPanel2.BorderRadius = 0;
            this.cPanel2.BorderWidth = 0;
            this.tableLayoutPanel1.SetColumnSpan(this.cPanel2, 9);
            this.cPanel2.Controls.Add(this.cPanel11);
            this.cPanel2.Controls.Add(this.cPanel10);
            this.cPanel2.Controls.Add(this.cPanel9);
            this.cPanel2.Controls.Add(this.cPanel8);
            this.cPanel2.Controls.Add(this.cPanel4);
            this.cPanel2.Controls.Add(this.pnldaycheck);
            this.cPanel2.Controls.Add(this.cLabel1);
            this.cPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel2.Location = new System.Drawing.Point(5, 72);
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.Size = new System.Drawing.Size(798, 97);
            this.cPanel2.TabIndex = 28;
            // 
            // cPanel11
            // 
            this.cPanel11.BackColor = System.Drawing.Color.White;
            this.cPanel11.BorderColor = System.Drawing.Color.Gainsboro;
            this.cPanel11.BorderRadius = 0;
            this.cPanel11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cPanel11.BorderWidth = 90;
            this.cPanel11.Controls.Add(this.chkLowStart);
            this.cPanel11.Location = new System.Drawing.Point(101, 60);
            this.cPanel11.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.cPanel11.Name = "cPanel11";
            this.cPanel11.Size = new System.Drawing.Size(133, 25);
            this.cPanel11.TabIndex = 27;
            // 
            // chkLowStart
            // 
            this.chkLowStart.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkLowStart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.chkLowStart.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkLowStart.ForeColor = System.Drawing.Color.Black;
            this.chkLowStart.Location = new System.Drawing.Point(2, 0);
            this.chkLowStart.Margin = new System.Windows.Forms.Padding(0);
            this.chkLowStart.Name = "chkLowStart";
            this.chkLowStart.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.chkLowStart.Size = new System.Drawing.Size(113, 23);
            this.chkLowStart.TabIndex = 5;
            this.chkLowStart.Text = "Low From Start";
            this.chkLowStart.UseVisualStyleBackColor = true;
            this.chkLowStart.CheckedChanged += new System.EventHandler(this.chkLowStart_CheckedChanged);
            // 
            // cPanel10
            // 
            this.cPanel10.BackColor = System.Drawing.Color.White;
            this.cPanel10.BorderColor = System.Drawing.Color.Gainsboro;
            this.cPanel10.BorderRadius = 0;
            this.cPanel10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cPanel10.BorderWidth = 90;
            this.cPanel10.Controls.Add(this.chkLow);
            this.cPanel10.Location = new System.Drawing.Point(11, 61);
            this.cPanel10.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.cPanel10.Name = "cPanel10";
            this.cPanel10.Size = new System.Drawing.Size(81, 25);
            this.cPanel10.TabIndex = 26;
            // 
            // chkLow
            // 
            this.chkLow.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkLow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.chkLow.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkLow.ForeColor = System.Drawing.Color.Black;
            this.chkLow.Location = new System.Drawing.Point(0, 0);
            this.chkLow.Margin = new System.Windows.Forms.Padding(0);
            this.chkLow.Name = "chkLow";
            this.chkLow.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.chkLow.Size = new System.Drawing.Size(79, 23);
            this.chkLow.TabIndex = 3;
            this.chkLow.Text = "Day Low";
            this.chkLow.UseVisualStyleBackColor = true;
            this.chkLow.CheckedChanged += new System.EventHandler(this.chkLow_CheckedChanged);
            // 
            // cPanel9
            // 
            this.cPanel9.BackColor = System.Drawing.Color.White;
            this.cPanel9.BorderColor = System.Drawing.Color.Gainsboro;
            this.cPanel9.BorderRadius = 0;
            this.cPanel9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cPanel9.BorderWidth = 90;
            this.cPanel9.Controls.Add(this.chkOpt);
            this.cPanel9.Location = new System.Drawing.Point(265, 29);
            this.cPanel9.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.cPanel9.Name = "cPanel9";
            this.cPanel9.Size = new System.Drawing.Size(95, 25);
            this.cPanel9.TabIndex = 24;
            this.cPanel9.Visible = false;
            // 
            // chkOpt
            // 
            this.chkOpt.AutoSize = true;
            this.chkOpt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.chkOpt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkOpt.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkOpt.ForeColor = System.Drawing.Color.Black;
            this.chkOpt.Location = new System.Drawing.Point(0, 0);
            this.chkOpt.Margin = new System.Windows.Forms.Padding(0);
            this.chkOpt.Name = "chkOpt";
            this.chkOpt.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.chkOpt.Size = new System.Drawing.Size(93, 23);
            this.chkOpt.TabIndex = 1;
            this.chkOpt.Text = "Options";
            this.chkOpt.UseVisualStyleBackColor = false;
            this.chkOpt.Visible = false;
            // 
            // cPanel8
            // 
            this.cPanel8.BackColor = System.Drawing.Color.White;
            this.cPanel8.BorderColor = System.Drawing.Color.Gainsboro;
            this.cPanel8.BorderRadius = 0;
            this.cPanel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cPanel8.BorderWidth = 90;
            this.cPanel8.Controls.Add(this.chkFut);
            this.cPanel8.Location = new System.Drawing.Point(429, 28);
            this.cPanel8.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.cPanel8.Name = "cPanel8";
            this.cPanel8.Size = new System.Drawing.Size(74, 25);
            this.cPanel8.TabIndex = 23;
            this.cPanel8.Visible = false;
            // 
            // chkFut
            // 
            this.chkFut.AutoSize = true;
            this.chkFut.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.chkFut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkFut.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkFut.ForeColor = System.Drawing.Color.Black;
            this.chkFut.Location = new System.Drawing.Point(0, 0);
            this.chkFut.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.chkFut.Name = "chkFut";
            this.chkFut.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.chkFut.Size = new System.Drawing.Size(72, 23);
            this.chkFut.TabIndex = 0;
            this.chkFut.Text = "Futures";
            this.chkFut.UseVisualStyleBackColor = true;
            // 
            // cPanel4
            // 
            this.cPanel4.BackColor = System.Drawing.Color.White;
            this.cPanel4.BorderColor = System.Drawing.Color.Gainsboro;
            this.cPanel4.BorderRadius = 0;
            this.cPanel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cPanel4.BorderWidth = 90;
            this.cPanel4.Controls.Add(this.chkHighStart);
            this.cPanel4.Location = new System.Drawing.Point(101, 28);
            this.cPanel4.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.cPanel4.Name = "cPanel4";
            this.cPanel4.Size = new System.Drawing.Size(133, 25);
            this.cPanel4.TabIndex = 3;
            // 
            // chkHighStart
            // 
            this.chkHighStart.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkHighStart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.chkHighStart.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkHighStart.ForeColor = System.Drawing.Color.Black;
            this.chkHighStart.Location = new System.Drawing.Point(2, 0);
            this.chkHighStart.Margin = new System.Windows.Forms.Padding(0);
            this.chkHighStart.Name = "chkHighStart";
            this.chkHighStart.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.chkHighStart.Size = new System.Drawing.Size(113, 23);
            this.chkHighStart.TabIndex = 4;
            this.chkHighStart.Text = "High From Start";
            this.chkHighStart.UseVisualStyleBackColor = true;
            this.chkHighStart.CheckedChanged += new System.EventHandler(this.chkHighStart_CheckedChanged);
            // 
            // pnldaycheck
            // 
            this.pnldaycheck.BackColor = System.Drawing.Color.White;
            this.pnldaycheck.BorderColor = System.Drawing.Color.Gainsboro;
            this.pnldaycheck.BorderRadius = 0;
            this.pnldaycheck.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnldaycheck.BorderWidth = 90;
            this.pnldaycheck.Controls.Add(this.chkHigh);
            this.pnldaycheck.Location = new System.Drawing.Point(12, 27);
            this.pnldaycheck.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.pnldaycheck.Name = "pnldaycheck";
            this.pnldaycheck.Size = new System.Drawing.Size(80, 25);
            this.pnldaycheck.TabIndex = 2;
            // 
            // chkHigh
            // 
            this.chkHigh.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkHigh.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.chkHigh.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkHigh.ForeColor = System.Drawing.Color.Black;
            this.chkHigh.Location = new System.Drawing.Point(0, 0);
            this.chkHigh.Margin = new System.Windows.Forms.Padding(0);
            this.chkHigh.Name = "chkHigh";
            this.chkHigh.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.chkHigh.Size = new System.Drawing.Size(79, 23);
            this.chkHigh.TabIndex = 2;
            this.chkHigh.Text = "Day High";
            this.chkHigh.UseVisualStyleBackColor = true;
            this.chkHigh.CheckedChanged += new System.EventHandler(this.chkHigh_CheckedChanged);
            // 
            // cLabel1
            // 
            this.cLabel1.AutoSize = true;
            this.cLabel1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cLabel1.ForeColor = System.Drawing.Color.Black;
            this.cLabel1.Location = new System.Drawing.Point(8, 8);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(117, 13);
            this.cLabel1.TabIndex = 0;
            this.cLabel1.Text = "Show symbols  when";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.panel1.BorderColor = System.Drawing.Color.Transparent;
            this.panel1.BorderRadius = 0;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.BorderWidth = 1;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(2, 176);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(808, 276);
            this.panel1.TabIndex = 2;
            // 
            // CommScannerUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CommScannerUC";
            this.Size = new System.Drawing.Size(812, 478);
            this.TableContainer.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            this.cPanel1.PerformLayout();
            this.cPanel2.ResumeLayout(false);
            this.cPanel2.PerformLayout();
            this.cPanel11.ResumeLayout(false);
            this.cPanel10.ResumeLayout(false);
            this.cPanel9.ResumeLayout(false);
            this.cPanel9.PerformLayout();
            this.cPanel8.ResumeLayout(false);
            this.cPanel8.PerformLayout();
            this.cPanel4.ResumeLayout(false);
            this.pnldaycheck.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Container created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
    private Core.CTableLayoutPanel tableLayoutPanel1;
    private Core.CCheckBox chkFut;
    private Core.CCheckBox chkOpt;
    private Core.CCheckBox chkLow;
    private Core.CPanel panel1;
    private Core.CCheckBox chkLowStart;
    private Core.CPanel cPanel2;
    private Core.CPanel cPanel11;
    private Core.CPanel cPanel10;
    private Core.CPanel cPanel9;
    private Core.CPanel cPanel8;
    private Core.CPanel cPanel4;
    private Core.CCheckBox chkHighStart;
    private Core.CPanel pnldaycheck;
    private Core.CCheckBox chkHigh;
    private Core.CLabel cLabel1;
    private Core.CPanel cPanel1;
    private System.Windows.Forms.Panel separatorLine1;
    private System.Windows.Forms.Button btnreset;
    private System.Windows.Forms.ComboBox cboPeriod;
    private System.Windows.Forms.Button btnhide;
    private System.Windows.Forms.ComboBox cboindices;
    private Core.CLabel lblsymsource;
    private System.Windows.Forms.ComboBox cboMarket;
    private System.Windows.Forms.Button btnAToWatchList;
    private System.Windows.Forms.Button btnApply;
}
