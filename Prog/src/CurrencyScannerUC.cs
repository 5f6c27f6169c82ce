/*
 * Lists currency futures and options whose live scan code passes the check boxes, the chosen
 * market or watch list, and the expiry period. The "UpdateLTDateTime" event drives
 * FoCurrencyLiveScanner, which calls GetFilterData once its counter reaches 3. GetFilterData reads
 * ScanItem's currency list from the saved read position _rc, appends matches to _fData and sets
 * the grid's row count, and tbl_PaintCell then pulls each cell's text from _fData in reverse
 * order. btnApply_Click recomputes the filter codes, loads watch-list tokens through ProcessData
 * and LoadTokenList, rewinds _rc and clears _fData and _scanData before filtering from the start.
 * Settings are restored in OnLoad from a stored record and the ScanItem flags, and written back in
 * OnHandleDestroyed, so SetControls and Savecontrols share one field order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using AppLogs;
using Controls;
using Core;
using Core.Table;
using Data;
using System.Net.Http;
using System.Linq;
using System.Collections.Concurrent;
using X.Pack;
using WL;

namespace Prog
{
    /// <summary>
    /// Scanner panel listing currency derivative contracts whose scan code passes the chosen
    /// filters. Scan codes are 0 new day high, 1 new day low, 2 high from start, 3 low from start.
    /// New matches are appended to _fData and the grid shows them newest first.
    /// </summary>
    public class CurrencyScannerUC : WndFrame
    {
        #region Variable Declaration

        /// <summary>
        /// Context menu for grid rows: row selection sets its selectedToken, and a double click
        /// passes the row's token to its DoubleClickEvent.
        /// </summary>
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// Rows are kept in arrival order. The grid shows them reversed, so grid row r maps to
        /// _fData[Count - 1 - r].
        /// </summary>
        private readonly List<ScannedItems> _fData = new List<ScannedItems>();
        /// <summary>
        /// Counts "UpdateLTDateTime" calls between pulls; FoCurrencyLiveScanner compares it with 3.
        /// </summary>
        private int _count;
        /// <summary>
        /// Row being painted. tbl_PaintCell sets it before filling each cell, so it only means
        /// something during that call.
        /// </summary>
        private ScannedItems _dData;
        /// <summary>
        /// Its GetFUT decides whether a token's expiry falls in the selected period.
        /// </summary>
        private readonly FunctionsUtil _fu = new FunctionsUtil();
        /// <summary>
        /// Index into _fData, not a grid row, of the highlighted entry. It is set by selection and
        /// double click and compared in tbl_PaintCell.
        /// </summary>
        private int _rowselection;
        /// <summary>
        /// _selInd is the current cboindices index. _oldselXch and _oldselInd keep the market and
        /// list index of the last Apply whose ProcessData succeeded; LoadTokenList restores that
        /// list when a watch list is too large.
        /// </summary>
        private int _oldselXch, _oldselInd, _selInd;
        /// <summary>
        /// Each filter field holds the scan code its check box admits, or -1 when the box is
        /// unchecked. _rc is the read position in ScanItem's currency list; items below it have
        /// already been filtered.
        /// </summary>
        private int _fut = -1, _opt = -1, _high = -1, _low = -1, _highStart = -1, _lowStart = -1, _rc;
        /// <summary>
        /// Per token, the scan codes already shown. Used only in single-event mode, so each token
        /// appears once per code.
        /// </summary>
        private readonly Dictionary<int, ScannerEvent> _scanData = new Dictionary<int, ScannerEvent>();
        /// <summary>
        /// Tokens of the selected watch list, filled by LoadTokenList. GetFilterData admits only
        /// these while a name starting with "W" is selected, and CheckSingleEvent seeds _scanData
        /// from them.
        /// </summary>
        private readonly List<int> _wlTokens = new List<int>();
        /// <summary>
        /// Distinct tokens that passed the market or watch-list test in GetFilterData; cleared
        /// whenever the market, period or list changes.
        /// </summary>
        private readonly List<int> _filterTokens = new List<int>();
        /// <summary>
        /// Name of the selected watch list, passed to WList.GetWLItems in ProcessData.
        /// </summary>
        private string _selIndName = "";
        /// <summary>
        /// Index 0 means no expiry filter. Higher indexes are passed to FunctionsUtil.GetFUT as the
        /// period.
        /// </summary>
        private readonly string[] _period = { "All", "Near", "Next", "Far" };
        /// <summary>
        /// Indexed by scan code, so codes must stay within 0..3.
        /// </summary>
        private readonly string[] _type = { "New High", "New Low", "New High from start", "New Low from start" };
        /// <summary>
        /// _selPeriod is the cboPeriod index, which equals a _period index. _selXch is the
        /// cboMarket index, where values from GetBrokerMktCount() up mean the watch list.
        /// </summary>
        private int _selPeriod, _selXch;
        /// <summary>
        /// Text of the selected market entry. GetFilterData tests its prefix, and btnApply_Click
        /// uses it to look up the market ID.
        /// </summary>
        private string _selXchName = "";
        /// <summary>
        /// True in single-event mode. It gates AddScanData, CheckSingleEvent and the duplicate test
        /// in GetFilterData.
        /// </summary>
        private bool _firstsingleevent;
        /// <summary>
        /// Virtual grid: it holds only a row count and asks tbl_PaintCell for each cell.
        /// </summary>
        internal Table _tbl;
        private TableManager _tm;
        /// <summary>
        /// Passed to the table as FillLastColumn.
        /// </summary>
        private readonly bool _colfill;
        /// <summary>
        /// Set by ProcessData when a watch list is loaded; it makes GetFilterData skip the expiry
        /// test.
        /// </summary>
        private bool _isMyWatchSelected;
        /// <summary>
        /// Whether the filter row is collapsed. btnhide toggles it, and it is stored as the first
        /// field of the saved record.
        /// </summary>
        private bool ishide;
        /// <summary>
        /// Created in InitializeToolTips and disposed in OnHandleDestroyed.
        /// </summary>
        private ToolTip toolTip1;
        /// <summary>
        /// colfill decides whether the grid stretches its last column. Order matters here:
        /// InitializeComponent creates the controls that InitTable fills, and InitEvent, which
        /// subscribes to live updates, runs last.
        /// </summary>
        public CurrencyScannerUC(bool colfill)
        {
            _colfill = colfill;
            InitializeComponent();
            // Futures are always on and cannot be toggled; InitTable also hides the box.
            chkFut.Checked = true;
            chkFut.Enabled = false;
            InitTable();
            InitEvent();

            // ToolBarVisible is a WndFrame member; false keeps this panel's toolbar strip hidden.
            ToolBarVisible = false;
        }

        #endregion

        #region Table

        /// <summary>
        /// Fills the market and period lists and builds the grid. The column IDs are the keys
        /// tbl_PaintCell switches on, so a column whose ID no case matches gets empty text.
        /// </summary>
        private void InitTable()
        {
            // The listed panels drop their own border and get the grey line painted by
            // DrawPanelBorder.
            ApplyLightBorderToAllPanels();
            InitializeToolTips();

            chkFut.Visible = false;

            // Options are offered only at entitlement 8 and above.
            if (LoginManager.Entitlement < 8)
            {
                chkOpt.Visible = false;
            }
            // Markets fill indexes 0..GetBrokerMktCount()-1. The "Watch List" entry added in
            // OnLoad takes the next index, which is how _selXch >= GetBrokerMktCount() detects it.
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
            {
                // Each index i becomes a market ID and then its name, so a cboMarket index equals
                // the broker market index.
                cboMarket.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            }

            // Items are added in _period order, so a cboPeriod index is also the period passed to
            // GetFUT.
            foreach (string item in _period)
            {
                cboPeriod.Items.Add(item);
            }

            // Each column has an ID, a width and an index. PRICE and SYMBOL_TOTVOL also take light
            // and dark theme colours.
            var columns = new[]
            {
                new TableColumn("APPTIME", 70, 0, true, false)
                ,new TableColumn("Exchange", 15, 1, true, false)
                ,new TableColumn("SYMBOLNAME", 150, 2, true, false)
                ,new TableColumn("PRICE", 75, 3, true, TableDefaults.PriceLight,TableDefaults.PriceDark)
                ,new TableColumn("SYMBOL_CHANGEPC", 60, 4, true, true)
                ,new TableColumn("SYMBOL_TOTVOL", 110, 5,true, true, TableDefaults.VolumeLight, TableDefaults.VolumeDark)
                ,new TableColumn("SCANCONDITION", 130, 6, true,false)
                ,new TableColumn("52WkHIGHLOWPRICE", 60 ,7, true, true)
                ,new TableColumn("52WkHIGHLOWDATE" ,60  ,8, true, true)
            };
            // The table manager is keyed by the class name.
            _tm = TableManagers.Get(GetType().Name);
            _tbl = new Table(_tm, columns);
            _tbl.IsDragDropEnable = true;
            _tbl.FillLastColumn = _colfill;
            // tbl_PaintCell supplies every cell's text and colour.
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.DoubleClick += tbl_DoubleClick;
         
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            // The row context menu comes from _cMenuSym, whose selected token
            // tbl_RowSelectionChanged keeps current.
            _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            // The grid lives in panel1, which fills the space below the filter panel.
            panel1.Controls.Add(_tbl.Grid);
        }
        /// <summary>
        /// Passes the selected row's token to the menu, the table, LoginManager and EventManager
        /// subscribers.
        /// </summary>
        private void tbl_RowSelectionChanged(int rowIndex)
        {
            // Grid rows outside _fData are ignored, so the reverse mapping below cannot produce a
            // negative index.
            if (rowIndex < 0 || _fData.Count <= rowIndex)
                return;

            // Maps the grid row to a list index. With 5 rows, row 0 maps to _fData[4], the newest
            // entry.
            _rowselection = _fData.Count - 1 - rowIndex;

            ScannedItems scanList = _fData[_rowselection];
            if (scanList == null)
                return;

            int token = scanList.Token;
            _cMenuSym.selectedToken = token;
            _tbl.selectedToken = token;

            if (rowIndex >= 0)
            {
                // The painted highlight comes from _rowselection, which tbl_PaintCell compares for
                // each row.
                _tbl.ClearSelection(_tbl);
            }
            // The token is stored globally and broadcast as "SymbolChanged" to that event's
            // subscribers.
            LoginManager.LastTokenSelected = token;
            EventManager.Invoke("SymbolChanged", token);

            // The chart-linking broadcast is sent only when LiveScanner.fireIndexChange is set.
            if (LiveScanner.fireIndexChange)
            {
                EventManager.Invoke("ScanAndChart1", token);
            }

        }

        /// <summary>
        /// Handler for "UpdateLTDateTime". It pulls new data only once _count has reached 3;
        /// earlier calls just advance the counter.
        /// </summary>
        private void FoCurrencyLiveScanner(object obj)
        {
            // _count starts at 0, so the fourth call after a reset is the first that pulls data.
            if (_count == 3)
            {
                // Live updates can arrive off the UI thread, but list and grid work must run on
                // it.
                if (InvokeRequired)
                {
                    // GetFilterData adds to _fData and refreshes the grid, so it is marshalled to
                    // the UI thread.
                    Invoke(new MethodInvoker(() =>
                    {
                        GetFilterData();
                        _count = 0;
                    }));
                }
                else
                {
                    GetFilterData();
                }
                return;
            }
            _count++;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Restores settings, then runs the first scan. Markets must be in cboMarket before the
        /// default exchange is chosen. SetControls must run before SetCondition, which overrides
        /// its check boxes.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // This bound check runs before "Watch List" is added, so the default exchange can
            // never select it.
            if (cboMarket.Items.Count > LoginManager.SetDefaultExchangeID)
            {
                // Setting SelectedIndex raises cboMarket_SelectedIndexChanged, which sets _selXch,
                // _selXchName and the period.
                cboMarket.SelectedIndex = LoginManager.SetDefaultExchangeID;
            }

            // Added after all markets, so its index is exactly GetBrokerMktCount().
            cboMarket.Items.Add("Watch List");

            // Index 1 is "Near".
            if (cboPeriod.Items.Count >= 2)
            {
                cboPeriod.SelectedIndex = 1;
            }
            SetControls();
            // SetCondition runs after SetControls and rewrites every check box from the ScanItem
            // flags. Check states therefore come from those flags, not from the stored record.
            SetCondition();


            // Runs the first scan with the restored settings.
            btnApply_Click(null, null);
            // Records one use of this feature in the logs under this key.
            Logs.WriteFeatureCount("LIVESCANNERCURRENCYFO");
        }
        /// <summary>
        /// Restores controls from the stored record. A missing record, or one with fewer than seven
        /// fields, leaves them unchanged.
        /// </summary>
        private void SetControls()
        {


            // The record holds nine comma-separated fields, in the order Savecontrols writes them:
            // hide, futures, options, day high, day low, market, period, high from start, low from
            // start.
            var lss = Store.Get("DerivativeCURLivescanner");
            if (string.IsNullOrEmpty(lss))
                return;
            var arr = lss.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            if (arr.Length < 7)
                return;
            // Field 0 is the hide state. SetCondition applies it later through ApplyHideState.
            ishide = bool.Parse(arr[0]);
            // Options are never restored from the record; the box always starts unchecked here.
            chkOpt.Checked = false;
            chkHigh.Checked = bool.Parse(arr[3]);
            chkLow.Checked = bool.Parse(arr[4]);
            // The period is set first. If setting the market then changes the selection,
            // cboMarket_SelectedIndexChanged sets the period again: Near for a market, All for the
            // watch list.
            cboPeriod.SelectedItem = arr[6];
            cboMarket.SelectedItem = arr[5];
            // A record of 7 or 8 fields leaves the from-start boxes as they are.
            if (arr.Length < 9)
                return;
            chkHighStart.Checked = bool.Parse(arr[7]);
            chkLowStart.Checked = bool.Parse(arr[8]);
        }
        /// <summary>
        /// Copies the ScanItem flags into the boxes and filter codes. Only checked boxes set a
        /// code; the others keep their current value, which is -1 at construction. btnApply
        /// recomputes all of them.
        /// </summary>
        private void SetCondition()
        {
            // Uses the hide state read by SetControls, or false when no record was found.
            ApplyHideState(ishide);
            chkFut.Checked = ScanItem.FUT;
            if (chkFut.Checked)
            {
                // Futures and options use 1 as an on marker. The four scan boxes use their scan
                // codes 0 to 3, as in the class summary.
                _fut = 1;
            }

            chkOpt.Checked = ScanItem.OPT;
            if (chkOpt.Checked)
            {
                _opt = 1;
            }

            chkHigh.Checked = ScanItem.DH;
            if (chkHigh.Checked)
            {
                _high = 0;
            }

            chkLow.Checked = ScanItem.DL;
            if (chkLow.Checked)
            {
                _low = 1;
            }

            chkHighStart.Checked = ScanItem.DHS;
            if (chkHighStart.Checked)
            {
                _highStart = 2;
            }

            chkLowStart.Checked = ScanItem.DLS;
            if (chkLowStart.Checked)
            {
                _lowStart = 3;
            }
        }

        /// <summary>
        /// Teardown order: detach the table, stop live updates, save settings, then release the
        /// tooltip.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // ?. skips the call when no table was created.
            _tbl?.RemoveTableList(_tbl);
            // Unsubscribes before saving, so the update event no longer reaches this control once
            // its handle is gone.
            EventManager.Remove("UpdateLTDateTime", FoCurrencyLiveScanner);
            // Must run while the controls still hold their values.
            Savecontrols();
            if (toolTip1 != null)
            {
                toolTip1.Dispose();
                toolTip1 = null;
            }
            base.OnHandleDestroyed(e);
        }
        /// <summary>
        /// Writes nine fields. A null market or period selection becomes an empty field in the
        /// joined text.
        /// </summary>
        private void Savecontrols()
        {
            // The field order must match the indexes read in SetControls.
            Store.Insert("DerivativeCURLivescanner", ishide.ToString() + "," +
                chkFut.Checked.ToString() + "," +
                chkOpt.Checked.ToString() + "," +
                chkHigh.Checked.ToString() + "," +
                chkLow.Checked.ToString() + "," +
                cboMarket.SelectedItem?.ToString() + "," +
                cboPeriod.SelectedItem?.ToString() + "," +
                chkHighStart.Checked.ToString() + "," +
                chkLowStart.Checked.ToString());
        }
        #endregion

        #region Control Events

        /// <summary>
        /// Called for each visible cell; fills e.CellValue and may set e.TextColor and e.Selected.
        /// Text and colour come from the row's fields and ExData lookups, and unknown column IDs
        /// leave the cell empty.
        /// </summary>
        private void tbl_PaintCell(PaintCellArgs e)
        {
            // Rows that _fData no longer has paint nothing.
            if (_fData == null || _fData.Count <= 0 || e.Row >= _fData.Count) return;
            // Same reverse mapping as selection. The highlight compares list indexes, not grid
            // rows.
            var row = _fData.Count - 1 - e.Row;
            e.Selected = _rowselection == row;
            _dData = _fData[row];
            if (_dData == null) return;
            var z = "";
            switch (e.ID)
            {
                case "APPTIME":
                    z = _dData.Dt;
                    break;
                case "SYMBOLNAME":
                    z = _dData.Symbol;
                    break;
                case "Exchange":
                    // The exchange text is looked up from symbol data by token, using the column
                    // ID as the field name.
                    z = Data.Symbol.Value(_dData.Token, e.ID);
                    break;
                case "PRICE":
                    z = _dData.Price;
                    break;
                case "SYMBOL_CHANGEPC":
                    // For example, chgper 1.5 becomes "1.50", which takes the up colour below.
                    z = _dData.chgper.ToString("N2");
                    // Colour follows the N2 text. A leading "-" is down, exactly "0.00" keeps the
                    // default, and anything else is up.
                    if (z.StartsWith("-"))
                    {
                        e.TextColor = TableDefaults.ChangeDownColor;
                    }
                    else if (z != "0.00")
                    {
                        e.TextColor = TableDefaults.ChangeUpColor;
                    }
                    break;

                case "SYMBOL_TOTVOL":
                    z = _dData.Volume;
                    // "NA" is shown as is. Other text is grouped, so "1234567" becomes "1,234,567"
                    // under a culture using commas. Text that fails to parse shows "0".
                    if (z != "NA")
                    {
                        long.TryParse(z, out var tmp);
                        z = tmp.ToString("N0");
                    }
                    break;

                case "SCANCONDITION":
                    z = "     " + _type[_dData.Scancod];
                    break;

                // Only the from-start codes (2 and 3) fill the two 52-week columns; codes 0 and 1
                // leave them blank.
                case "52WkHIGHLOWPRICE":
                    switch (_dData.Scancod)
                    {
                        case 2:
                            // The token lookup is made first and is kept when IsSymbol is true.
                            z = ExData.LiveScannerData.GetAllTimeHigh(_dData.Token);
                            e.TextColor = TableDefaults.ChangeUpColor;
                            // When IsSymbol is false, the value looked up by symbol name replaces
                            // the token value and is drawn in blue.
                            if (!_dData.IsSymbol)
                            {
                                z = ExData.LiveScannerData.GetAllTimeHigh(_dData.Symbol);
                                e.TextColor = Color.Blue;
                            }
                            break;

                        case 3:
                            z = ExData.LiveScannerData.GetAllTimeLow(_dData.Token);
                            e.TextColor = TableDefaults.ChangeDownColor;
                            if (!_dData.IsSymbol)
                            {
                                z = ExData.LiveScannerData.GetAllTimeLow(_dData.Symbol);
                                e.TextColor = Color.Blue;
                            }
                            break;
                    }
                    break;

                case "52WkHIGHLOWDATE":
                    switch (_dData.Scancod)
                    {
                        case 2:
                            var hdate = ExData.LiveScannerData.GetAllTimeHighDate(_dData.Token);
                            // The date is expected as yyyyMMdd and rewritten as dd-MM-yyyy.
                            // Anything shorter than 8 characters shows "0".
                            if (hdate.Length > 7)
                            {
                                // Characters 0-3, 4-5 and 6-7 are year, month and day. Anything
                                // past the eighth character is ignored.
                                string yearh = hdate.Substring(0, 4);
                                string monh = hdate.Substring(4, 2);
                                string dayh = hdate.Substring(6, 2);
                                z = dayh + "-" + monh + "-" + yearh;
                            }
                            else
                            {
                                z = "0";
                            }
                            e.TextColor = TableDefaults.ChangeUpColor;
                            if (!_dData.IsSymbol)
                            {
                                // The symbol-based date uses the same conversion and fully
                                // replaces the token result, including the "0" fallback.
                                var hdate_ = ExData.LiveScannerData.GetAllTimeHighDate(_dData.Symbol);
                                if (hdate_.Length > 7)
                                {
                                    string yearh = hdate_.Substring(0, 4);
                                    string monh = hdate_.Substring(4, 2);
                                    string dayh = hdate_.Substring(6, 2);
                                    z = dayh + "-" + monh + "-" + yearh;
                                }
                                else
                                {
                                    z = "0";
                                }
                                e.TextColor = Color.Blue;
                            }
                            break;

                        case 3:
                            // Mirrors the high-date case, using the low lookups and the down
                            // colour.
                            var ldate = ExData.LiveScannerData.GetAllTimeLowDate(_dData.Token);
                            if (ldate.Length > 7)
                            {
                                string yeard = ldate.Substring(0, 4);
                                string mond = ldate.Substring(4, 2);
                                string dayd = ldate.Substring(6, 2);
                                z = dayd + "-" + mond + "-" + yeard;
                            }
                            else
                            {
                                z = "0";
                            }
                            e.TextColor = TableDefaults.ChangeDownColor;
                            if (!_dData.IsSymbol)
                            {
                                var ldate_ = ExData.LiveScannerData.GetAllTimeLowDate(_dData.Symbol);
                                if (ldate_.Length > 7)
                                {
                                    string yeard = ldate_.Substring(0, 4);
                                    string mond = ldate_.Substring(4, 2);
                                    string dayd = ldate_.Substring(6, 2);
                                    z = dayd + "-" + mond + "-" + yeard;
                                }
                                else
                                {
                                    z = "0";
                                }
                                e.TextColor = Color.Blue;
                            }
                            break;
                    }
                    break;
            }

            // This switch runs after the column switch, so for these two columns its colour is the
            // one painted.
            if (e.ID == "SYMBOLNAME" || e.ID == "SCANCONDITION")
            {
                // Symbol and condition cells are coloured by scan code. Theme 1 uses darker greens
                // than other themes.
                switch (_dData.Scancod)
                {
                    case 0:
                        // Only theme ID 1 gets the darker green; every other ID gets the brighter
                        // one.
                        if (Core.Table.Themes.CurrentThemeId() == 1)
                        {
                            e.TextColor = Color.ForestGreen;
                        }
                        else
                        {
                            e.TextColor = Color.FromArgb(0, 220, 0);
                        }
                        break;

                    case 1:
                        e.TextColor = TableDefaults.ChangeDownColor;
                        break;

                    case 2:
                        if (Core.Table.Themes.CurrentThemeId() == 1)
                        {
                            e.TextColor = Color.DarkGreen;
                        }
                        else
                        {
                            e.TextColor = Color.LimeGreen;
                        }

                        break;

                    case 3:
                        // Code 3 uses the table's low-value colour rather than the down colour
                        // used for code 1.
                        e.TextColor = TableDefaults.lblLowValColor;
                        break;
                }
            }
            // Assigned last, so both switches can adjust z and the colour first.
            e.CellValue = z;
        }
        /// <summary>
        /// Guards and maps the row as selection does, then hands the row's token to the symbol
        /// menu's double-click action.
        /// </summary>
        private void tbl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || _fData.Count <= rowIndex)
                return;

            // A double click also moves the highlighted row.
            _rowselection = _fData.Count - 1 - rowIndex;

            ScannedItems scanList = _fData[_rowselection];
            if (scanList == null)
                return;

            _cMenuSym.DoubleClickEvent(scanList.Token);

        }
        /// <summary>
        /// Subscribes FoCurrencyLiveScanner to "UpdateLTDateTime"; OnHandleDestroyed removes the
        /// same handler.
        /// </summary>
        private void InitEvent()
        {
            // Single-event mode is read here and read again on every Apply.
            _firstsingleevent = LoginManager.IsSingleTimeeventLSScanner;
          
            EventManager.Add("UpdateLTDateTime", FoCurrencyLiveScanner);
        }

        /// <summary>
        /// Toggles the state and applies it at once. The state is saved with the other settings.
        /// </summary>
        private void btnhide_Click(object sender, EventArgs e)
        {
            ishide = !ishide;

            ApplyHideState(ishide);
        }
        /// <summary>
        /// Row 1 of tableLayoutPanel1 holds cPanel2 with the check boxes. Showing it restores
        /// AutoSize sizing and lets cPanel2 span two rows.
        /// </summary>
        private void ApplyHideState(bool hide)
        {
            if (hide)
            {
                // Hiding collapses the filter row to zero and shrinks the top panel to 60 px, so
                // the grid docked below takes the space.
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
            // Forces the new sizes to take effect now, not at the next layout pass.
            tableLayoutPanel1.PerformLayout();
            tableLayoutPanel1.Refresh();
        }
        /// <summary>
        /// Marks Apply as pending (orange) and sets up the list and period combos for a market or
        /// the watch list. Filtering changes only on Apply.
        /// </summary>
        private void cboMarket_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selXch = cboMarket.SelectedIndex;
            btnApply.BackColor = Color.Orange;
            _selXchName = cboMarket.SelectedItem.ToString();
            _filterTokens.Clear();
            // The "Watch List" entry was chosen.
            if (_selXch >= UC.GetBrokerMktCount())
            {
                cboindices.Items.Clear();
                // Watch-list names fill cboindices. Selecting index 0 raises
                // cboindices_SelectedIndexChanged, which sets _selInd and _selIndName for
                // ProcessData.
                var wl = WList.GetWL();
                if (wl.Length != 0)
                    cboindices.Items.AddRange(wl);
                cboindices.Enabled = true;
                if (cboindices.Items.Count > 0)
                {
                    cboindices.SelectedIndex = 0;
                }

                // Watch lists skip the expiry check in GetFilterData, so the period is set to
                // "All" and locked.
                if (cboPeriod.Items.Count > 0)
                {
                    cboPeriod.SelectedIndex = 0;
                }
                cboPeriod.Enabled = false;

            }
            else if (_selXch < UC.GetBrokerMktCount())
            {
                // Market mode does not use a watch list, so the list box is emptied and locked.
                cboindices.Enabled = false;
                cboindices.Items.Clear();

                // Back to "Near" for markets.
                if (cboPeriod.Items.Count > 1)
                {
                    cboPeriod.SelectedIndex = 1;
                }

                cboPeriod.Enabled = true;
            }
        }
        /// <summary>
        /// Keeps _selPeriod in step with cboPeriod; the change takes effect on the next Apply.
        /// </summary>
        private void cboPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            _filterTokens.Clear();
            btnApply.BackColor = Color.Orange;
            _selPeriod = cboPeriod.SelectedIndex;
        }
        /// <summary>
        /// Recomputes the filter codes and rebuilds the list from the start of ScanItem's data.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            // White marks the criteria as applied; the change handlers turn the button orange
            // again.
            btnApply.BackColor = Color.White;

            if (chkFut.Checked)
            {
                _fut = 1;
            }
            else
            {
                _fut = -1;
            }

            if (chkOpt.Checked)
            {
                _opt = 1;
            }
            else
            {
                _opt = -1;
            }

            if (chkHigh.Checked)
            {
                _high = 0;
            }
            else
            {
                _high = -1;
            }

            if (chkLow.Checked)
            {
                _low = 1;
            }
            else
            {
                _low = -1;
            }

            // Same rule in conditional form: a checked box holds its scan code, and an unchecked
            // box holds -1.
            _highStart = chkHighStart.Checked ? 2 : -1;
            _lowStart = chkLowStart.Checked ? 3 : -1;

            // An unsubscribed market shows a message and stops before the rebuild. The codes above
            // have already changed, so live updates apply them to the existing list.
            if (_selXch < UC.GetBrokerMktCount() && !UC.IsActiveMarket(UC.GetMarketID(_selXchName)))
            {
                // The message joins two localized strings around the market name.
                ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC")+" "+ _selXchName+ " "+ Strings.Strings.Get("XCH"));
                return;
            }



            // Re-read here, so a mode change since the last Apply takes effect now.
            _firstsingleevent = LoginManager.IsSingleTimeeventLSScanner;

            // Written back to the ScanItem flags, which SetCondition reads at the next load.
            ScanItem.FUT = chkFut.Checked;
            ScanItem.OPT = chkOpt.Checked;
            ScanItem.DH = chkHigh.Checked;
            ScanItem.DL = chkLow.Checked;
            ScanItem.DHS = chkHighStart.Checked;
            ScanItem.DLS = chkLowStart.Checked;
            // Rewinds the read position and clears rows and events so everything is filtered
            // again. _scanData must be empty before CheckSingleEvent, because Dictionary.Add
            // throws on an existing key.
            _rc = 0;
            _fData.Clear();
            _scanData.Clear();

            // When this fails, Apply stops with _fData cleared and _rc at 0, and later live
            // updates filter from the start.
            if (ProcessData())
            {
                // The last good selection is recorded only after a successful load; LoadTokenList
                // falls back to it.
                _oldselXch = _selXch;
                _oldselInd = _selInd;

                // Seeds _scanData before filtering. GetFilterData then records each code it shows
                // through AddScanData.
                CheckSingleEvent();

                GetFilterData();
            }
           
        }
        /// <summary>
        /// In single-event mode, adds an entry with every code at -1 for each watch-list token.
        /// </summary>
        private void CheckSingleEvent()
        {
            if (!_firstsingleevent) return;

            // Every code starts at -1, which never equals a scan code, so nothing is skipped until
            // AddScanData records one.
            _wlTokens.ForEach(t =>
            {
                var se = new ScannerEvent(-1, -1, -1, -1);
               
                _scanData.Add(t, se);
            });
        }
        #endregion



        /// <summary>
        /// Gives the check-box panels and the grid panel a 1 px light grey border painted by
        /// DrawPanelBorder.
        /// </summary>
        private void ApplyLightBorderToAllPanels()
        {
            Color lightBorderColor = Color.FromArgb(220, 220, 220);

            SetupPanelBorder(pnldaycheck, lightBorderColor);
            SetupPanelBorder(cPanel4, lightBorderColor);
            SetupPanelBorder(panel1, lightBorderColor);
            SetupPanelBorder(cPanel8, lightBorderColor);
            SetupPanelBorder(cPanel9, lightBorderColor);
            SetupPanelBorder(cPanel10, lightBorderColor);
            SetupPanelBorder(cPanel11, lightBorderColor);
        }
        /// <summary>
        /// Delays are in milliseconds: tips appear after half a second and close after five
        /// seconds.
        /// </summary>
        private void InitializeToolTips()
        {
            toolTip1 = new ToolTip();
            toolTip1.AutoPopDelay = 5000;
            toolTip1.InitialDelay = 500;

            toolTip1.SetToolTip(btnApply, "Apply filter criteria to scan symbols");
            toolTip1.SetToolTip(btnreset, "Reset all filters to default values");
            toolTip1.SetToolTip(btnhide, "Hide/Show the filter panel");
            toolTip1.SetToolTip(btnAToWatchList, "Add filtered results to watchlist");
        }

        /// <summary>
        /// The lambda captures the colour, so each panel keeps the colour it was set up with. Each
        /// call adds one more Paint handler.
        /// </summary>
        private void SetupPanelBorder(Panel panel, Color borderColor)
        {
            if (panel == null) return;

            // Only the border painted in DrawPanelBorder is shown.
            panel.BorderStyle = BorderStyle.None;

            panel.Paint += (sender, e) => DrawPanelBorder(sender as Panel, e, borderColor);
        }

        /// <summary>
        /// Draws in the panel's own coordinates from 0,0. For example, a 98 by 25 panel gets a 97
        /// by 24 rectangle.
        /// </summary>
        private void DrawPanelBorder(Panel panel, PaintEventArgs e, Color borderColor)
        {
            if (panel == null) return;

            using (Pen borderPen = new Pen(borderColor, 1))
            {
                // A 1 px pen draws width + 1 pixels. Subtracting 1 keeps the right and bottom
                // edges inside the panel.
                Rectangle rect = new Rectangle(0, 0, panel.Width - 1, panel.Height - 1);
                e.Graphics.DrawRectangle(borderPen, rect);
            }
        }
        #region GetData



        /// <summary>
        /// Filters only items from _rc onward. If an item throws, the loop stops before _rc
        /// advances, so the next call starts again at that item.
        /// </summary>
        private void GetFilterData()
        {
            try
            {
                // The count is taken once, so items added during the loop wait for the next call.
                var count = ScanItem.CurrencyFoCount();
                // i and _rc advance together; i is only the local loop index.
                var i = _rc;

                while (i < count)
                {
                    // Item i of the currency list. Its Token, Scancod and series type drive every
                    // test below.
                    var scanItem = ScanItem.CurrencyFoUpdatedData(i);
                    var seriesType = Symbols.Symbols.OPType(scanItem.Token);
                   
                    // A selected name starting with "W" (the watch list entry) limits rows to
                    // watch-list tokens; any other entry takes every token.
                    if (_wlTokens.Contains(scanItem.Token) || !_selXchName.StartsWith("W"))
                    {
                        if (!_filterTokens.Contains(scanItem.Token))
                        {
                            _filterTokens.Add(scanItem.Token);
                        }

                        // BSE and MCX entries never produce rows.
                        if (!_selXchName.StartsWith("BSE") && !_selXchName.StartsWith("MCX"))
                        {
                            // The scan code must equal the code of a checked box; unchecked boxes
                            // hold -1.
                            if (scanItem.Scancod == _high || scanItem.Scancod == _low || scanItem.Scancod == _highStart
                                || scanItem.Scancod == _lowStart)
                            {
                                // OPType "XX" is treated as a future; any other type as an option.
                                if (seriesType == "XX" && _fut == 1)
                                {
                                    // In single-event mode, a token already shown with this code
                                    // is skipped.
                                    if (_firstsingleevent && CheckSingleEventToken(scanItem.Token, scanItem.Scancod)) { }
                                    else
                                    {
                                        // Period 0 or a watch list means no expiry check.
                                        if (_selPeriod == 0 || _isMyWatchSelected)
                                        {
                                            AddScanData(scanItem.Token, scanItem.Scancod);
                                            _fData.Add(new ScannedItems(scanItem.Dt, scanItem.Symbol, scanItem.Price, scanItem.Volume, scanItem.Scancod,
                                            scanItem.Token, scanItem.IsSymbol, 0, scanItem.chgper, scanItem.open, scanItem.high, scanItem.low));
                                        }
                                        else if (_selPeriod > 0 && _fu.GetFUT(scanItem.Token, _selPeriod))
                                        {
                                            AddScanData(scanItem.Token, scanItem.Scancod);
                                            _fData.Add(new ScannedItems(scanItem.Dt, scanItem.Symbol, scanItem.Price, scanItem.Volume, scanItem.Scancod,
                                            scanItem.Token, scanItem.IsSymbol, 0, scanItem.chgper, scanItem.open, scanItem.high, scanItem.low));
                                        }
                                    }
                                }
                                else if (seriesType != "XX" && _opt == 1)
                                {
                                    if (_firstsingleevent && CheckSingleEventToken(scanItem.Token, scanItem.Scancod)) { }
                                    else
                                    {
                                        if (_selPeriod == 0 || _isMyWatchSelected)
                                        {
                                            AddScanData(scanItem.Token, scanItem.Scancod);
                                            _fData.Add(new ScannedItems(scanItem.Dt, scanItem.Symbol, scanItem.Price, scanItem.Volume, scanItem.Scancod,
                                            scanItem.Token, scanItem.IsSymbol, 0, scanItem.chgper, scanItem.open, scanItem.high, scanItem.low));
                                        }
                                        else if (_selPeriod > 0 && _fu.GetFUT(scanItem.Token, _selPeriod))
                                        {
                                            AddScanData(scanItem.Token, scanItem.Scancod);
                                            _fData.Add(new ScannedItems(scanItem.Dt, scanItem.Symbol, scanItem.Price, scanItem.Volume, scanItem.Scancod,
                                            scanItem.Token, scanItem.IsSymbol, 0, scanItem.chgper, scanItem.open, scanItem.high, scanItem.low));
                                        }
                                    }
                                }
                            }
                        }
                    }
                    i += 1;
                    _rc += 1;
                }
                // The grid is refreshed once after the loop, even when nothing matched, so
                // RowCount follows _fData.
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() =>
                    {
                        TableRefresh();
                    }));
                }
                else
                {
                    TableRefresh();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown, so the grid keeps its previous row count.
                Logs.Write(ex, "Currency Scanner");
            }
        }

        /// <summary>
        /// Returns true only when this token already has this code recorded; an unknown token gives
        /// false. The start value -2 never equals a code.
        /// </summary>
        private bool CheckSingleEventToken(int token, int transcode)
        {
            if(!_scanData.TryGetValue(token, out var se))
                return false;

            var ev = _scanData[token];
            var scantype = -2;
            switch (transcode)
            {
                case 0: scantype = ev.DH;
                    break;
                case 1: scantype = ev.DL;
                    break;
                case 2: scantype = ev.DHS;
                    break;
                case 3: scantype = ev.DLS;
                    break;
            }
            // Example: a token recorded with DH 0 gives true for code 0, so that item is skipped.
            // Code 1 finds DL at -1 and gives false.
            return scantype == transcode;
        }

        /// <summary>
        /// Records that the token was shown with this code. Does nothing outside single-event mode.
        /// </summary>
        private  void AddScanData(int token, int transcode)
        {
            if (!_firstsingleevent) return;

            // A token not seen yet gets a new entry with only this code set.
            if (!_scanData.TryGetValue(token, out var sd))
            {
                var se = new ScannerEvent(-1, -1, -1, -1);
                switch (transcode)
                {
                    case 0: se.DH = 0;
                        break;
                    case 1: se.DL = 1;
                        break;
                    case 2: se.DHS = 2;
                        break;
                    case 3: se.DLS = 3;
                        break;
                }
                _scanData.Add(token, se);
            }
            else
            {
                // An existing entry gets this code set; codes already recorded stay.
                var ev = _scanData[token];
                switch (transcode)
                {
                    case 0: ev.DH = 0;
                        break;
                    case 1: ev.DL = 1;
                        break;
                    case 2: ev.DHS = 2;
                        break;
                    case 3: ev.DLS = 3;
                        break;
                }
            }
        }

        /// <summary>
        /// A false result stops Apply. A watch list loads its tokens; a market always returns true.
        /// </summary>
        private bool ProcessData()
        {
            try
            {
                if (_wlTokens == null)
                    return false;


                // Reset on each call, so choosing a market leaves watch-list mode.
                _isMyWatchSelected = false;
                if (_selXch >= UC.GetBrokerMktCount())
                {
                    // Reads the list chosen in cboindices, by name.
                    var t = WList.GetWLItems(_selIndName);
                    _isMyWatchSelected = true;
                    return LoadTokenList(t);
                }

                return true;
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
                return false;
            }
        }

        /// <summary>
        /// A null list clears the tokens and fails. A list larger than FeatureMaster.TotalSymbol is
        /// rejected: with a limit of 50, 60 tokens are refused. If the market is unchanged since
        /// the last good Apply, the previous list is selected again and Apply reruns.
        /// </summary>
        private bool LoadTokenList(List<int> t)
        {
            if (t is null)
            {
                _wlTokens.Clear();
                return false;
            }

            if (t.Count > FeatureMaster.TotalSymbol)
            {
                ConfirmBox.Show("You have exceeded maximum permissible scrips for a watchlist");
                _wlTokens.Clear();
                if (_selXch == _oldselXch && _selInd != _oldselInd)
                {
                    cboindices.SelectedIndex = _oldselInd;
                    // This call re-enters ProcessData and LoadTokenList with the earlier list, and
                    // its result fills the table. The outer call still returns false.
                    btnApply_Click(null, null);
                }
                return false;
            }
            // Copies into the existing list, because _wlTokens is readonly.
            _wlTokens.Clear();
            foreach (var tok in t)
            {
                _wlTokens.Add(tok);
            }
            return true;
        }

        private void TableRefresh()
        {
            // Only the row count is set here; cell text is pulled in tbl_PaintCell.
            _tbl.RowCount = _fData.Count;
            // Repaints all cells, so tbl_PaintCell reads the new rows.
            _tbl.InvalidateTable();
        }
        #endregion

        #region Events

        /// <summary>
        /// Check-box handlers only mark Apply as pending; the filter codes change on Apply.
        /// </summary>
        private void chkHigh_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.BackColor = Color.Orange;
        }

        private void chkHighStart_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.BackColor = Color.Orange;
        }

        private void chkLowStart_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.BackColor = Color.Orange;
        }

        private void chkLow_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.BackColor = Color.Orange;
        }


        /// <summary>
        /// Reset only changes controls. Their change handlers turn Apply orange, and the scan
        /// reruns only when Apply is pressed.
        /// </summary>
        private void btnreset_Click(object sender, EventArgs e)
        {
            // Index 0 is the first broker market, so its handler empties and locks cboindices and
            // sets the period to Near. The period line below then sets it to All.
            cboMarket.SelectedIndex = 0;
            cboindices.SelectedItem = "Underlying FnO Scrips";
            cboPeriod.SelectedIndex = 0;

            chkHigh.Checked = true;
            chkLow.Checked = true;

            chkHighStart.Checked = false;
            chkLowStart.Checked = false;
        }
        /// <summary>
        /// Appends each token from _fData once, in first-seen order.
        /// </summary>
        private void LoadUniqueSymbolList(List<int> addtoWlTok)
        {
            foreach (var s in _fData)
            {
                if (!addtoWlTok.Contains(s.Token))
                {
                    addtoWlTok.Add(s.Token);
                }
            }
        }
        /// <summary>
        /// Offers the distinct tokens of all shown rows for adding to a watch list, chosen through
        /// two dialogs.
        /// </summary>
        private void btnAddToWatchlist_Click(object sender, EventArgs e)
        {
            if (_fData.Count <= 0)
            {
                ConfirmBox.Show(Strings.Strings.Get("NOSYMBOLTOWL"));
                return;
            }

            var addtoWlTok = new List<int>();
            LoadUniqueSymbolList(addtoWlTok);
            var sw = new SelectWatchListDialog(true);
            // Cancelling the list chooser ends here with nothing added.
            if (sw.ShowDialog() != DialogResult.OK)
                return;

            var wlName = sw.SelectedWLName;
            // An empty name means no list was chosen.
            if (wlName == "")
                return;

            // The tokens and the list name go to SymbolsSelection, shown modally.
            var ws = new SymbolsSelection(addtoWlTok, wlName);
            ws.ShowDialog();
        }

        /// <summary>
        /// Stores the chosen list's index and name for the next Apply.
        /// </summary>
        private void cboindices_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selInd = cboindices.SelectedIndex;
            btnApply.BackColor = Color.Orange;
            _selIndName = cboindices.SelectedItem.ToString();
            _filterTokens.Clear();
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Holds designer components such as tableLayoutPanel1; Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Two rows: row 0 holds cPanel1 with the source, period and buttons, and row 1 holds
        /// cPanel2 with the check boxes.
        /// </summary>
        private CTableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// chkFut and chkOpt sit in cPanel8 and cPanel9, which the designer creates hidden.
        /// </summary>
        private CCheckBox chkFut;
        private CCheckBox chkOpt;
        private CCheckBox chkHigh;
        private CCheckBox chkLow;
        /// <summary>
        /// Fills the space below tableLayoutPanel1 and hosts the grid.
        /// </summary>
        private CPanel panel1;
        private CCheckBox chkLowStart;
        private CCheckBox chkHighStart;
        private CPanel cPanel1;
        private Panel separatorLine1;
        private Button btnreset;
        private ComboBox cboPeriod;
        private Button btnhide;
        private ComboBox cboindices;
        private CLabel lblsymsource;
        private ComboBox cboMarket;
        private Button btnAToWatchList;
        private Button btnApply;
        private CPanel cPanel2;
        private CPanel cPanel11;
        private CPanel cPanel10;
        private CPanel cPanel9;
        private CPanel cPanel8;
        private CPanel cPanel4;
        /// <summary>
        /// pnldaycheck, cPanel4, cPanel10 and cPanel11 frame Day High, High From Start, Day Low and
        /// Low From Start.
        /// </summary>
        private CPanel pnldaycheck;
        private CLabel cLabel1;

        /// <summary>
        /// toolTip1 is not added to components; OnHandleDestroyed disposes it instead.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls. Layout is suspended while children are added and
        /// resumed at the end, and the check boxes, combos and buttons are wired to the handlers
        /// above.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            tableLayoutPanel1 = new CTableLayoutPanel(components);
            cPanel2 = new CPanel();
            cPanel11 = new CPanel();
            chkLowStart = new CCheckBox();
            cPanel10 = new CPanel();
            chkLow = new CCheckBox();
            cPanel9 = new CPanel();
            chkOpt = new CCheckBox();
            cPanel8 = new CPanel();
            chkFut = new CCheckBox();
            cPanel4 = new CPanel();
            chkHighStart = new CCheckBox();
            pnldaycheck = new CPanel();
            chkHigh = new CCheckBox();
            cLabel1 = new CLabel();
            cPanel1 = new CPanel();
            separatorLine1 = new Panel();
            btnreset = new Button();
            cboPeriod = new ComboBox();
            btnhide = new Button();
            cboindices = new ComboBox();
            lblsymsource = new CLabel();
            cboMarket = new ComboBox();
            btnAToWatchList = new Button();
            btnApply = new Button();
            panel1 = new CPanel();
            TableContainer.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            cPanel2.SuspendLayout();
            cPanel11.SuspendLayout();
            cPanel10.SuspendLayout();
            cPanel9.SuspendLayout();
            cPanel8.SuspendLayout();
            cPanel4.SuspendLayout();
            pnldaycheck.SuspendLayout();
            cPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // ToolBarContainer
            // 
            ToolBarContainer.BackColor = SystemColors.Control;
            ToolBarContainer.Size = new Size(717, 24);
            // 
            // TableContainer
            // 
            TableContainer.BackColor = SystemColors.Control;
            TableContainer.Controls.Add(panel1);
            TableContainer.Controls.Add(tableLayoutPanel1);
            TableContainer.Location = new Point(0, 24);
            TableContainer.Margin = new Padding(0);
            TableContainer.Size = new Size(717, 416);
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.BackColor = Color.FromArgb(250, 250, 250);
            tableLayoutPanel1.ColumnCount = 7;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 53F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 79F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 107F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 59F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 58F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.Controls.Add(cPanel2, 0, 1);
            tableLayoutPanel1.Controls.Add(cPanel1, 0, 0);
            tableLayoutPanel1.Dock = DockStyle.Top;
            tableLayoutPanel1.Location = new Point(2, 2);
            tableLayoutPanel1.Margin = new Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.Padding = new Padding(2);
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new Size(713, 167);
            tableLayoutPanel1.TabIndex = 1;
            // 
            // cPanel2
            // 
            cPanel2.BackColor = Color.FromArgb(250, 250, 250);
            cPanel2.BorderColor = Color.Transparent;
            cPanel2.BorderRadius = 0;
            cPanel2.BorderWidth = 0;
            tableLayoutPanel1.SetColumnSpan(cPanel2, 9);
            cPanel2.Controls.Add(cPanel11);
            cPanel2.Controls.Add(cPanel10);
            cPanel2.Controls.Add(cPanel9);
            cPanel2.Controls.Add(cPanel8);
            cPanel2.Controls.Add(cPanel4);
            cPanel2.Controls.Add(pnldaycheck);
            cPanel2.Controls.Add(cLabel1);
            cPanel2.Dock = DockStyle.Fill;
            cPanel2.Location = new Point(5, 65);
            cPanel2.Name = "cPanel2";
            cPanel2.Size = new Size(703, 97);
            cPanel2.TabIndex = 29;
            // 
            // cPanel11
            // 
            cPanel11.BackColor = Color.White;
            cPanel11.BorderColor = Color.Gainsboro;
            cPanel11.BorderRadius = 0;
            cPanel11.BorderStyle = BorderStyle.FixedSingle;
            cPanel11.BorderWidth = 90;
            cPanel11.Controls.Add(chkLowStart);
            cPanel11.Location = new Point(116, 61);
            cPanel11.Margin = new Padding(3, 0, 3, 0);
            cPanel11.Name = "cPanel11";
            cPanel11.Size = new Size(151, 25);
            cPanel11.TabIndex = 27;
            // 
            // chkLowStart
            // 
            chkLowStart.BackColor = Color.FromArgb(250, 250, 250);
            chkLowStart.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chkLowStart.ForeColor = Color.Black;
            chkLowStart.Location = new Point(2, 2);
            chkLowStart.Margin = new Padding(0);
            chkLowStart.Name = "chkLowStart";
            chkLowStart.Padding = new Padding(7, 2, 0, 0);
            chkLowStart.Size = new Size(113, 19);
            chkLowStart.TabIndex = 5;
            chkLowStart.Text = "Low From Start";
            chkLowStart.UseVisualStyleBackColor = true;
            chkLowStart.CheckedChanged += chkLowStart_CheckedChanged;
            // 
            // cPanel10
            // 
            cPanel10.BackColor = Color.White;
            cPanel10.BorderColor = Color.Gainsboro;
            cPanel10.BorderRadius = 0;
            cPanel10.BorderStyle = BorderStyle.FixedSingle;
            cPanel10.BorderWidth = 90;
            cPanel10.Controls.Add(chkLow);
            cPanel10.Location = new Point(11, 61);
            cPanel10.Margin = new Padding(3, 0, 3, 0);
            cPanel10.Name = "cPanel10";
            cPanel10.Size = new Size(98, 25);
            cPanel10.TabIndex = 26;
            // 
            // chkLow
            // 
            chkLow.BackColor = Color.FromArgb(250, 250, 250);
            chkLow.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chkLow.ForeColor = Color.Black;
            chkLow.Location = new Point(2, 2);
            chkLow.Margin = new Padding(0);
            chkLow.Name = "chkLow";
            chkLow.Padding = new Padding(7, 2, 0, 0);
            chkLow.Size = new Size(78, 19);
            chkLow.TabIndex = 3;
            chkLow.Text = "Day Low";
            chkLow.UseVisualStyleBackColor = true;
            chkLow.CheckedChanged += chkLow_CheckedChanged;
            // 
            // cPanel9
            // 
            cPanel9.BackColor = Color.White;
            cPanel9.BorderColor = Color.Gainsboro;
            cPanel9.BorderRadius = 0;
            cPanel9.BorderStyle = BorderStyle.FixedSingle;
            cPanel9.BorderWidth = 90;
            cPanel9.Controls.Add(chkOpt);
            cPanel9.Location = new Point(341, 28);
            cPanel9.Margin = new Padding(3, 0, 3, 0);
            cPanel9.Name = "cPanel9";
            cPanel9.Size = new Size(95, 25);
            cPanel9.TabIndex = 24;
            cPanel9.Visible = false;
            // 
            // chkOpt
            // 
            chkOpt.AutoSize = true;
            chkOpt.BackColor = Color.FromArgb(250, 250, 250);
            chkOpt.Dock = DockStyle.Fill;
            chkOpt.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chkOpt.ForeColor = Color.Black;
            chkOpt.Location = new Point(0, 0);
            chkOpt.Margin = new Padding(0);
            chkOpt.Name = "chkOpt";
            chkOpt.Padding = new Padding(5, 0, 0, 0);
            chkOpt.Size = new Size(93, 23);
            chkOpt.TabIndex = 1;
            chkOpt.Text = "Options";
            chkOpt.UseVisualStyleBackColor = true;
            // 
            // cPanel8
            // 
            cPanel8.BackColor = Color.White;
            cPanel8.BorderColor = Color.Gainsboro;
            cPanel8.BorderRadius = 0;
            cPanel8.BorderStyle = BorderStyle.FixedSingle;
            cPanel8.BorderWidth = 90;
            cPanel8.Controls.Add(chkFut);
            cPanel8.Location = new Point(442, 29);
            cPanel8.Margin = new Padding(3, 0, 3, 0);
            cPanel8.Name = "cPanel8";
            cPanel8.Size = new Size(74, 25);
            cPanel8.TabIndex = 23;
            cPanel8.Visible = false;
            // 
            // chkFut
            // 
            chkFut.AutoSize = true;
            chkFut.BackColor = Color.FromArgb(250, 250, 250);
            chkFut.Dock = DockStyle.Fill;
            chkFut.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chkFut.ForeColor = Color.Black;
            chkFut.Location = new Point(0, 0);
            chkFut.Margin = new Padding(2, 0, 0, 0);
            chkFut.Name = "chkFut";
            chkFut.Padding = new Padding(5, 0, 0, 0);
            chkFut.Size = new Size(72, 23);
            chkFut.TabIndex = 0;
            chkFut.Text = "Futures";
            chkFut.UseVisualStyleBackColor = true;
            // 
            // cPanel4
            // 
            cPanel4.BackColor = Color.White;
            cPanel4.BorderColor = Color.Gainsboro;
            cPanel4.BorderRadius = 0;
            cPanel4.BorderStyle = BorderStyle.FixedSingle;
            cPanel4.BorderWidth = 90;
            cPanel4.Controls.Add(chkHighStart);
            cPanel4.Location = new Point(116, 28);
            cPanel4.Margin = new Padding(3, 0, 3, 0);
            cPanel4.Name = "cPanel4";
            cPanel4.Size = new Size(152, 25);
            cPanel4.TabIndex = 3;
            // 
            // chkHighStart
            // 
            chkHighStart.BackColor = Color.FromArgb(250, 250, 250);
            chkHighStart.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chkHighStart.ForeColor = Color.Black;
            chkHighStart.Location = new Point(2, 2);
            chkHighStart.Margin = new Padding(0);
            chkHighStart.Name = "chkHighStart";
            chkHighStart.Padding = new Padding(7, 2, 0, 0);
            chkHighStart.Size = new Size(123, 19);
            chkHighStart.TabIndex = 4;
            chkHighStart.Text = "High From Start";
            chkHighStart.UseVisualStyleBackColor = true;
            chkHighStart.CheckedChanged += chkHighStart_CheckedChanged;
            // 
            // pnldaycheck
            // 
            pnldaycheck.BackColor = Color.White;
            pnldaycheck.BorderColor = Color.Gainsboro;
            pnldaycheck.BorderRadius = 0;
            pnldaycheck.BorderStyle = BorderStyle.FixedSingle;
            pnldaycheck.BorderWidth = 90;
            pnldaycheck.Controls.Add(chkHigh);
            pnldaycheck.Location = new Point(12, 27);
            pnldaycheck.Margin = new Padding(3, 0, 3, 0);
            pnldaycheck.Name = "pnldaycheck";
            pnldaycheck.Size = new Size(98, 25);
            pnldaycheck.TabIndex = 2;
            // 
            // chkHigh
            // 
            chkHigh.Anchor = AnchorStyles.Left;
            chkHigh.BackColor = Color.FromArgb(250, 250, 250);
            chkHigh.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            chkHigh.ForeColor = Color.Black;
            chkHigh.Location = new Point(2, 2);
            chkHigh.Margin = new Padding(0);
            chkHigh.Name = "chkHigh";
            chkHigh.Padding = new Padding(7, 2, 0, 0);
            chkHigh.Size = new Size(80, 19);
            chkHigh.TabIndex = 2;
            chkHigh.Text = "Day High";
            chkHigh.UseVisualStyleBackColor = true;
            chkHigh.CheckedChanged += chkHigh_CheckedChanged;
            // 
            // cLabel1
            // 
            cLabel1.AutoSize = true;
            cLabel1.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            cLabel1.ForeColor = Color.Black;
            cLabel1.Location = new Point(8, 8);
            cLabel1.Name = "cLabel1";
            cLabel1.Size = new Size(117, 13);
            cLabel1.TabIndex = 0;
            cLabel1.Text = "Show symbols  when";
            // 
            // cPanel1
            // 
            cPanel1.BackColor = Color.White;
            cPanel1.BorderColor = Color.Transparent;
            cPanel1.BorderRadius = 0;
            cPanel1.BorderWidth = 0;
            tableLayoutPanel1.SetColumnSpan(cPanel1, 7);
            cPanel1.Controls.Add(separatorLine1);
            cPanel1.Controls.Add(btnreset);
            cPanel1.Controls.Add(cboPeriod);
            cPanel1.Controls.Add(btnhide);
            cPanel1.Controls.Add(cboindices);
            cPanel1.Controls.Add(lblsymsource);
            cPanel1.Controls.Add(cboMarket);
            cPanel1.Controls.Add(btnAToWatchList);
            cPanel1.Controls.Add(btnApply);
            cPanel1.Dock = DockStyle.Fill;
            cPanel1.Location = new Point(5, 5);
            cPanel1.Name = "cPanel1";
            cPanel1.Size = new Size(703, 54);
            cPanel1.TabIndex = 12;
            // 
            // separatorLine1
            // 
            separatorLine1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            separatorLine1.BackColor = Color.FromArgb(200, 200, 200);
            separatorLine1.Location = new Point(-22, 52);
            separatorLine1.Name = "separatorLine1";
            separatorLine1.Size = new Size(765, 1);
            separatorLine1.TabIndex = 10;
            // 
            // btnreset
            // 
            btnreset.Anchor = AnchorStyles.Right;
            btnreset.BackColor = Color.White;
            btnreset.FlatAppearance.BorderColor = Color.Green;
            btnreset.FlatAppearance.MouseDownBackColor = Color.Green;
            btnreset.FlatAppearance.MouseOverBackColor = Color.FromArgb(192, 255, 192);
            btnreset.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnreset.ForeColor = SystemColors.ControlText;
            btnreset.Location = new Point(446, 21);
            btnreset.Margin = new Padding(2, 0, 0, 0);
            btnreset.Name = "btnreset";
            btnreset.Size = new Size(60, 23);
            btnreset.TabIndex = 9;
            btnreset.Text = "RESET";
            btnreset.UseVisualStyleBackColor = false;
            btnreset.Click += btnreset_Click;
            // 
            // cboPeriod
            // 
            cboPeriod.Anchor = AnchorStyles.Left;
            cboPeriod.DropDownStyle = ComboBoxStyle.DropDownList;
            cboPeriod.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            cboPeriod.FormattingEnabled = true;
            cboPeriod.Location = new Point(209, 22);
            cboPeriod.Margin = new Padding(2, 0, 0, 0);
            cboPeriod.Name = "cboPeriod";
            cboPeriod.Size = new Size(57, 22);
            cboPeriod.TabIndex = 7;
            cboPeriod.SelectedIndexChanged += cboPeriod_SelectedIndexChanged;
            // 
            // btnhide
            // 
            btnhide.Anchor = AnchorStyles.Right;
            btnhide.BackColor = Color.White;
            btnhide.FlatAppearance.BorderColor = Color.Green;
            btnhide.FlatAppearance.MouseDownBackColor = Color.Green;
            btnhide.FlatAppearance.MouseOverBackColor = Color.FromArgb(192, 255, 192);
            btnhide.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnhide.ForeColor = SystemColors.ControlText;
            btnhide.Location = new Point(379, 22);
            btnhide.Margin = new Padding(2, 0, 0, 0);
            btnhide.Name = "btnhide";
            btnhide.Size = new Size(65, 23);
            btnhide.TabIndex = 8;
            btnhide.Text = "HIDE";
            btnhide.UseVisualStyleBackColor = false;
            btnhide.Click += btnhide_Click;
            // 
            // cboindices
            // 
            cboindices.Anchor = AnchorStyles.Left;
            cboindices.DropDownStyle = ComboBoxStyle.DropDownList;
            cboindices.DropDownWidth = 140;
            cboindices.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            cboindices.FormattingEnabled = true;
            cboindices.Location = new Point(99, 22);
            cboindices.Margin = new Padding(2, 0, 0, 0);
            cboindices.Name = "cboindices";
            cboindices.Size = new Size(105, 22);
            cboindices.TabIndex = 6;
            cboindices.SelectedIndexChanged += cboindices_SelectedIndexChanged;
            // 
            // lblsymsource
            // 
            lblsymsource.AutoSize = true;
            lblsymsource.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblsymsource.ForeColor = Color.Black;
            lblsymsource.Location = new Point(8, 4);
            lblsymsource.Name = "lblsymsource";
            lblsymsource.Size = new Size(84, 13);
            lblsymsource.TabIndex = 2;
            lblsymsource.Text = "Symbol Source";
            // 
            // cboMarket
            // 
            cboMarket.Anchor = AnchorStyles.Left;
            cboMarket.DropDownStyle = ComboBoxStyle.DropDownList;
            cboMarket.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            cboMarket.FormattingEnabled = true;
            cboMarket.Location = new Point(11, 22);
            cboMarket.Margin = new Padding(0);
            cboMarket.Name = "cboMarket";
            cboMarket.Size = new Size(84, 22);
            cboMarket.TabIndex = 5;
            cboMarket.SelectedIndexChanged += cboMarket_SelectedIndexChanged;
            // 
            // btnAToWatchList
            // 
            btnAToWatchList.Anchor = AnchorStyles.Right;
            btnAToWatchList.BackColor = Color.White;
            btnAToWatchList.FlatAppearance.BorderColor = Color.Green;
            btnAToWatchList.FlatAppearance.MouseDownBackColor = Color.Green;
            btnAToWatchList.FlatAppearance.MouseOverBackColor = Color.FromArgb(192, 255, 192);
            btnAToWatchList.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnAToWatchList.ForeColor = SystemColors.ControlText;
            btnAToWatchList.Location = new Point(508, 22);
            btnAToWatchList.Margin = new Padding(2, 0, 0, 0);
            btnAToWatchList.Name = "btnAToWatchList";
            btnAToWatchList.Size = new Size(79, 23);
            btnAToWatchList.TabIndex = 0;
            btnAToWatchList.Text = "ADD TO WL";
            btnAToWatchList.UseVisualStyleBackColor = false;
            btnAToWatchList.Click += btnAddToWatchlist_Click;
            // 
            // btnApply
            // 
            btnApply.Anchor = AnchorStyles.Right;
            btnApply.BackColor = Color.White;
            btnApply.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnApply.ForeColor = SystemColors.ControlText;
            btnApply.Location = new Point(589, 22);
            btnApply.Margin = new Padding(2, 0, 0, 0);
            btnApply.Name = "btnApply";
            btnApply.Size = new Size(109, 23);
            btnApply.TabIndex = 7;
            btnApply.Text = "APPLY CRITERIA";
            btnApply.UseVisualStyleBackColor = false;
            btnApply.Click += btnApply_Click;
            // 
            // panel1
            // 
            panel1.BackColor = Color.FromArgb(250, 250, 250);
            panel1.BorderColor = Color.Transparent;
            panel1.BorderRadius = 0;
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.BorderWidth = 1;
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(2, 169);
            panel1.Margin = new Padding(0);
            panel1.Name = "panel1";
            panel1.Size = new Size(713, 245);
            panel1.TabIndex = 2;
            // 
            // CurrencyScannerUC
            // 
            AutoScaleDimensions = new SizeF(6F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Margin = new Padding(0);
            Name = "CurrencyScannerUC";
            Size = new Size(717, 440);
            TableContainer.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            cPanel2.ResumeLayout(false);
            cPanel2.PerformLayout();
            cPanel11.ResumeLayout(false);
            cPanel10.ResumeLayout(false);
            cPanel9.ResumeLayout(false);
            cPanel9.PerformLayout();
            cPanel8.ResumeLayout(false);
            cPanel8.PerformLayout();
            cPanel4.ResumeLayout(false);
            pnldaycheck.ResumeLayout(false);
            cPanel1.ResumeLayout(false);
            cPanel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
