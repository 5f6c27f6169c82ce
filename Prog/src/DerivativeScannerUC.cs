/*
 * Scans live futures and options updates for new day highs and lows and lists the matching
 * contracts in a grid, last-appended first. The user picks a market and an index or sector (or a
 * watch list), an expiry period and which scan codes to show. btnApply_Click turns these choices
 * into code filters and loads the token universe through ProcessData and LoadTokenList.
 * GetFilterData then walks ScanItem's derivative feed from the saved cursor _rc and appends
 * matches to _fData. The UpdateLTDateTime event reaches GetFilterData through FoLiveScanner, and
 * TableRefresh makes the grid repaint from _fData through tbl_PaintCell. Criteria persist through
 * Store between sessions and through ScanItem's flags.
 */
using Controls;
using Core;
using Core.Table;
using Data;
using ExData;
using Strings;
using Symbols;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WL;

namespace Prog
{
    public partial class DerivativeScannerUC : WndFrame
    {
        /// <summary>
        /// When true, each contract is shown at most once per scan code: only tokens seeded into
        /// _scanData pass, and a code already recorded there is skipped. Read from LoginManager at
        /// start and again on each apply.
        /// </summary>
        bool _firstsingleevent;
        /// <summary>
        /// Counts UpdateLTDateTime calls between filter runs in FoLiveScanner.
        /// </summary>
        int _count;
        /// <summary>
        /// Market ID of the selected broker market, or 0 when the watch-list entry is chosen;
        /// CheckSingleEvent uses a positive value to seed derivative tokens instead of the
        /// watch-list tokens.
        /// </summary>
        int _mid;
        /// <summary>
        /// _oldselInd and _oldselXch hold the selection of the last apply that loaded a universe,
        /// so LoadTokenList can step back to it when a new index exceeds the symbol limit.
        /// </summary>
        int _oldselInd;
        int _oldselXch;
        /// <summary>
        /// Read cursor into ScanItem's derivative feed: GetFilterData resumes at this index so each
        /// feed item is checked once, and btnApply_Click resets it to 0 to rescan from the start.
        /// </summary>
        int _rc;       
        int _selInd;
        /// <summary>
        /// cboPeriod index: 0 (All) accepts every expiry, while 1 to 3 are passed to
        /// FunctionsUtil.GetFUT.
        /// </summary>
        int _selPeriod;
        /// <summary>
        /// cboMarket index; values at or past UC.GetBrokerMktCount() mean the Watch List entry that
        /// OnLoad appends after the broker markets.
        /// </summary>
        int _selXch;
        internal Table Tbl;
        string _selIndName = "";
        string _selXchName = "";      
        /// <summary>
        /// Matching feed items in arrival order; the grid shows them reversed, so grid row r maps
        /// to index Count - 1 - r (with 5 items, row 0 is index 4).
        /// </summary>
        readonly List<ScannedItems> _fData = new List<ScannedItems>();

        /// <summary>
        /// Items of cboPeriod; their order fixes the _selPeriod values that GetFilterData and
        /// cboPeriod_SelectedIndexChanged switch on.
        /// </summary>
        readonly string[] _period = new[] { "All", "Near", "Next", "Far" };

        readonly FunctionsUtil _fu = new FunctionsUtil();
        /// <summary>
        /// Per-token record for single-event mode, seeded by CheckSingleEvent with all fields -1
        /// and marked by AddScanData once a scan code has been shown.
        /// </summary>
        readonly Dictionary<int, ScannerEvent> _scanData = new Dictionary<int, ScannerEvent>();
        /// <summary>
        /// Row context menu; its selectedToken is kept in step with the selected row.
        /// </summary>
        readonly SymCMenu _cMenuSym = new SymCMenu();
        TableManager _tm;
        /// <summary>
        /// Scan condition text indexed by scan code 0 to 3, the same codes that _high, _low,
        /// _highStart and _lowStart take when enabled.
        /// </summary>
        readonly string[] _type = new[] {"New High", "New Low", "New High from start", "New Low from start" };
        /// <summary>
        /// Scan universe built by LoadTokenList: underlying tokens for a market selection, or the
        /// watch-list tokens as they are.
        /// </summary>
        readonly List<int> _wlTokens = new List<int>();
        readonly List<int> _filterTokens = new List<int>();
        /// <summary>
        /// These filter fields hold -1 when the matching box is off, otherwise the value a feed
        /// item's Scancod must have (for _fut and _opt, 1 simply means enabled); btnApply_Click
        /// recomputes them from the check boxes.
        /// </summary>
        int _fut = -1;
        int _high = -1;
        int _low = -1;
        int _highStart = -1;
        int _lowStart = -1;
        int _opt = -1;
        /// <summary>
        /// Option tokens built by InitEvent for on-demand subscription per period: expiry month
        /// above 1 for All, month 2 for Next, above 2 for Far.
        /// </summary>
        List<int> _optTokens;
        List<int> _nextOptTokens;
        List<int> _farOptTokens;
        /// <summary>
        /// The list last handed to DataParseSnap.AddOnDemandFnOTokens; it refers to one of the
        /// option lists and is removed from BList on period change and on teardown.
        /// </summary>
        List<int> _subscribedToks;
        readonly bool _colfill;
        /// <summary>
        /// Item for the row being painted, reassigned on each tbl_PaintCell call.
        /// </summary>
        ScannedItems _dData;
        /// <summary>
        /// True when the universe came from a watch list; GetFilterData then also matches tokens
        /// directly and ignores the period filter.
        /// </summary>
        bool _isMyWatchSelected;
        private ToolTip toolTip1;

        /// <summary>
        /// InitializeComponent must run before any control is touched, and InitTable builds Tbl
        /// before InitEvent subscribes FoLiveScanner, whose filter run ends in TableRefresh on Tbl.
        /// </summary>
        public DerivativeScannerUC(bool colfill)
        {
            _colfill = colfill;
            InitializeComponent();
            // The user cannot toggle futures; SetCondition later sets this box from ScanItem.FUT
            // and btnApply_Click reads it into _fut.
            chkFut.Checked = true;
            chkFut.Enabled = false;
            ToolBarVisible = false;
            _optTokens = new List<int>();
            _nextOptTokens = new List<int>();
            _farOptTokens = new List<int>();
            _subscribedToks = new List<int>();
            InitTable();
            InitEvent();
            ApplyLightBorderToAllPanels();

            InitializeToolTips();
        }

        /// <summary>
        /// The tooltip created here is disposed in OnHandleDestroyed.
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

        #region Init

        void InitTable()
        {
            chkFut.Visible = false;
            if (LoginManager.Entitlement < 8)
                chkOpt.Visible = false;
            // Combo index i stands for broker market UC.GetBrokerMktID(i); btnApply_Click and
            // cboMarket_SelectedIndexChanged rely on this order to turn _selXch back into a market
            // ID.
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
                cboMarket.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            foreach (string t in _period)
                cboPeriod.Items.Add(t);
            // Column IDs must match the case labels in tbl_PaintCell; an ID without a case there
            // would paint an empty string.
            var tblColumns = new[]
            {
                new TableColumn("APPTIME", 70, 0, true, false),
                new TableColumn("Exchange", 15, 1, true, false),
                new TableColumn("SYMBOLNAME", 150, 2, true, false),
                new TableColumn("PRICE", 75, 3, true, TableDefaults.PriceLight,TableDefaults.PriceDark),
                new TableColumn("SYMBOL_CHANGEPC", 60, 4, true, true),
                new TableColumn("SYMBOL_TOTVOL", 110, 5, true, true,
                    TableDefaults.VolumeLight, TableDefaults.VolumeDark),
                new TableColumn("SCANCONDITION", 130, 6, true, false),
                new TableColumn("52WkHIGHLOWPRICE", 60, 7, true, true),
                new TableColumn("52WkHIGHLOWDATE", 60, 8, true, true),
               
            };
            // Table settings are keyed by this class's type name.
            _tm = TableManagers.Get(GetType().Name);
            Tbl = new Table(_tm, tblColumns) { IsDragDropEnable = true };
            Tbl.AllowRowSelect = true;
            Tbl.FillLastColumn = _colfill;
            Tbl.PaintCell += tbl_PaintCell;
            Tbl.DoubleClick += tbl_DoubleClick;
            Tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            Tbl.Grid.GotFocus += tbl_gridfocus;
            Tbl.Grid.LostFocus += tbl_LostFocus;
            Tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            panel1.Controls.Add(Tbl.Grid);           
            // Focus on the grid.
            Tbl.Grid.Focus();
        }

       

        /// <summary>
        /// Leaving the grid turns off row selection and clears the highlight; tbl_gridfocus
        /// restores it from _rowselection.
        /// </summary>
        private void tbl_LostFocus(object sender, EventArgs e)
        {

            Tbl.AllowRowSelect = false;
            Table.ClearSelection();
        }

        private void tbl_gridfocus(object sender, EventArgs e)
        {

            Tbl.AllowRowSelect = true;
            // _rowselection is a data index, converted back to a grid row: with 10 items and
            // _rowselection 7 the row is 2. A zero or out-of-range value falls through to
            // selecting row 0, the newest item.
            int selRow = _fData.Count - 1 - _rowselection;
            if (_rowselection > 0 && selRow >= 0 && selRow < Tbl.Grid.Rows.Count)
            {
                Tbl.Grid.Rows[selRow].Selected = true;
                return;
            }
            if (Tbl.Grid.Rows.Count > 0)
            {
                Tbl.Grid.Rows[0].Selected = true;
            }

        }


        /// <summary>
        /// Index into _fData, not a grid row, of the selected item; tbl_PaintCell compares it with
        /// each row's data index to draw the selection.
        /// </summary>
        int _rowselection;

        /// <summary>
        /// Translates the grid row to its data item and broadcasts the token as SymbolChanged, plus
        /// ScanAndChart1 when LiveScanner.fireIndexChange is set, so other windows follow the
        /// selection.
        /// </summary>
        void tbl_RowSelectionChanged(int rowIndex)
        {           
            if (rowIndex < 0 || _fData.Count <= rowIndex) return;
            _rowselection = _fData.Count - 1 - rowIndex;
            ScannedItems temp = _fData[_rowselection];
            if (temp == null) return;
            int tk = temp.Token;
            _cMenuSym.selectedToken = tk;
            Tbl.selectedToken = tk;
            // The grid's own highlight is cleared; selection is drawn by tbl_PaintCell through
            // e.Selected.
            if (rowIndex >= 0) Tbl.ClearSelection(Tbl);
            LoginManager.LastTokenSelected = tk;
            EventManager.Invoke("SymbolChanged", tk);
            if (LiveScanner.fireIndexChange)
            {
                EventManager.Invoke("ScanAndChart1", tk);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Selecting the default market fires cboMarket_SelectedIndexChanged, which fills
            // cboindices; the guard skips an ID beyond the market list.
            if (cboMarket.Items.Count > LoginManager.SetDefaultExchangeID)
                cboMarket.SelectedIndex = LoginManager.SetDefaultExchangeID;
            // Added after the broker markets so its index equals UC.GetBrokerMktCount(), the value
            // the handlers treat as the watch-list choice.
            cboMarket.Items.Add("Watch List");
            // Index 1 is Near.
            if (cboPeriod.Items.Count >= 2) cboPeriod.SelectedIndex = 1;
            // Saved settings are restored first, then SetCondition applies ScanItem's flags, and
            // the first scan runs with the resulting filters.
            SetControls();
            SetCondition();
            btnApply_Click(null, null);
            AppLogs.Logs.WriteFeatureCount("LIVESCANNERFO");
            Tbl.Grid.Focus();
        }
        /// <summary>
        /// Whether the criteria row is collapsed; toggled by btnhide_Click and saved as the first
        /// field.
        /// </summary>
        bool ishide;
        void SetControls()
        {
            // Savecontrols writes ten comma-separated fields: hide, futures, options, high, low,
            // market, index, period, high-from-start, low-from-start.
            string data = Store.Get("DerivativeFOLivescanner");
            if (string.IsNullOrEmpty(data))
                return;
            // RemoveEmptyEntries drops an empty field, for example from a null index selection,
            // which leaves nine fields and skips the restore.
            string[] values = data.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            if (values.Length > 10)
            {
                // Extra fields come from an index or watchlist name that contains commas.
                int n = values.Length;
                // Keeps fields 0 to 5, rejoins the n - 9 middle fields as the index name and keeps
                // the last three: with 12 fields, fields 6, 7 and 8 become one name and 9 to 11
                // follow, giving 10.
                values = values.Take(6).Concat(new[] { string.Join(",", values, 6, n - 9) })
                    .Concat(values.Skip(n - 3)).ToArray();
            }
            if (values.Length >= 10)
            {
                // bool.Parse accepts the True/False text Savecontrols writes and throws on
                // anything else; fields 1 and 2 are not restored, and options are forced off.
                ishide = bool.Parse(values[0]);
                chkOpt.Checked = false;
                chkHigh.Checked = bool.Parse(values[3]);
                chkLow.Checked = bool.Parse(values[4]);
                cboPeriod.SelectedItem = values[7];
                // Market is set before the index because its change handler repopulates
                // cboindices; the index is then applied only if that list holds it.
                cboMarket.SelectedItem = values[5];                
                if (cboindices.Items.Contains(values[6]))
                    cboindices.SelectedItem = values[6];
                chkHighStart.Checked = bool.Parse(values[8]);
                chkLowStart.Checked = bool.Parse(values[9]);
            }
        }

        /// <summary>
        /// Runs after SetControls, so ScanItem's flags override the restored check boxes; the codes
        /// 0 to 3 match those in _type, and btnApply_Click recomputes these fields anyway.
        /// </summary>
        void SetCondition()
        {
            ApplyHideState(ishide);
            chkFut.Checked = ScanItem.FUT;
            if (chkFut.Checked)
                _fut = 1;
            chkOpt.Checked = false;
            if (chkOpt.Checked)
                _opt = 1;
            chkHigh.Checked = ScanItem.DH;
            if (chkHigh.Checked)
                _high = 0;
            chkLow.Checked = ScanItem.DL;
            if (chkLow.Checked)
                _low = 1;
            chkHighStart.Checked = ScanItem.DHS;
            if (chkHighStart.Checked)
                _highStart = 2;
            chkLowStart.Checked = ScanItem.DLS;
            if (chkLowStart.Checked)
                _lowStart = 3;
        }

        /// <summary>
        /// Unregisters the table and both event handlers, drops on-demand subscriptions and saves
        /// the criteria before the base handle teardown.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (Tbl != null) Tbl.RemoveTableList(Tbl);
            EventManager.Remove("UpdateLTDateTime", FoLiveScanner);
            EventManager.Remove("UpdateLSScrips", ShowSymList);
            BList.RemoveTradeFnOToken(_subscribedToks);
            Savecontrols();
            if (toolTip1 != null)
            {
                toolTip1.Dispose();
                toolTip1 = null;
            }
            base.OnHandleDestroyed(e);
        }

       
        void InitEvent()
        {
            // OPType XX marks futures, so all three lists keep only options. _optTokens is
            // filtered last because the Next and Far lists are derived from the unfiltered segment
            // list.
            _optTokens = Symbols.Symbols.SegmentTokens(2);
            _nextOptTokens = _optTokens.Where(t => Symbols.Symbols.OPType(t) != "XX" && Symbols.Symbols.FOMonth(t) == 2)
                .ToList();
            _farOptTokens =
                _optTokens.Where(t => Symbols.Symbols.OPType(t) != "XX" && Symbols.Symbols.FOMonth(t) > 2).ToList();
            _optTokens = _optTokens.Where(t => Symbols.Symbols.OPType(t) != "XX" && Symbols.Symbols.FOMonth(t) > 1)
                .ToList();
            _firstsingleevent = LoginManager.IsSingleTimeeventLSScanner;
            EventManager.Add("UpdateLTDateTime", FoLiveScanner);
            EventManager.Add("UpdateLSScrips", ShowSymList);
        }

        /// <summary>The symbol-list window shows the scanned symbols (SList.ScripList).</summary>
        private void ShowSymList(object obj)
        {
            // Distinct tokens of the current rows, in first-seen order.
            var tokens = new List<int>();
            LoadUniqueSymbolList(tokens);
            SList.DisplayScripList(tokens);
        }

        /// <summary>
        /// Field order must stay in step with SetControls; a null combo selection writes an empty
        /// field.
        /// </summary>
        void Savecontrols()
        {
            Store.Insert("DerivativeFOLivescanner",
                ishide + "," + chkFut.Checked + "," + chkOpt.Checked + "," + chkHigh.Checked +
                "," + chkLow.Checked + "," + cboMarket.SelectedItem + "," + cboindices.SelectedItem + "," +
                cboPeriod.SelectedItem + "," + chkHighStart.Checked + "," + chkLowStart.Checked );
        }

        #endregion
   
        /// <summary>
        /// Called on each UpdateLTDateTime event. The first three calls after a reset only count;
        /// the fourth runs GetFilterData, which reads only feed items past _rc. Off the UI thread
        /// the run is marshalled through Invoke and the counter is reset to 0 there.
        /// </summary>
        void FoLiveScanner(object obj)
        {
            if (_count == 3)
            {
                if (InvokeRequired)
                    Invoke(new MethodInvoker(() =>
                    {
                        GetFilterData();
                        _count = 0;
                    }));
                else
                    GetFilterData();
            }
            else
                _count++;
        }


        void tbl_PaintCell(PaintCellArgs e)
        {
            // The grid lists _fData newest first: row r reads index Count - 1 - r.
            if (_fData == null || _fData.Count <= 0 || e.Row >= _fData.Count) return;
            int ind = _fData.Count - 1 - e.Row;
            _dData =  _fData[ind];
            // Selection is drawn from _rowselection rather than the grid's own state.
            e.Selected = _rowselection == ind;
            if (_dData == null) return;
            string str = "";
            string type = Symbols.Symbols.SType(_dData.Token);
            switch (e.ID)
            {
                case "APPTIME":
                    str = _dData.Dt;
                    break;
                case "SYMBOLNAME":
                    if (type.StartsWith("I"))
                    {
                        str = _dData.Symbol;
                        e.TextColor = Color.Blue;
                    }
                    else
                        str = _dData.Symbol;
                    break;
                case "Exchange":
                    str = Data.Symbol.Value(_dData.Token,e.ID);
                    break;
                case "PRICE":
                    str = _dData.Price;
                    break;
                case "SYMBOL_CHANGEPC":
                    // Formatted to two decimals; negative text gets the down colour, 0.00 keeps
                    // the default and anything else the up colour.
                    str = _dData.chgper.ToString("N2");
                    if (str.StartsWith("-"))
                    {
                        e.TextColor = TableDefaults.ChangeDownColor;
                    }
                    else if (str != "0.00")
                    {
                        e.TextColor = TableDefaults.ChangeUpColor;
                    }
                    break;
                case "SYMBOL_TOTVOL":
                    str = _dData.Volume;
                    // NA passes through; other text is reformatted with group separators, and text
                    // that does not parse shows as 0.
                    if (str != "NA")
                    {
                        long vol;
                        long.TryParse(str, out vol);
                        str = vol.ToString("N0");
                    }                   
                    break;
                case "SCANCONDITION":
                    // Scancod indexes _type, so it must be 0 to 3.
                    str = "     " + _type[_dData.Scancod];
                    break;
                case "52WkHIGHLOWPRICE":
                    // Only from-start codes 2 and 3 fill this column; other codes leave it empty.
                    // Items with IsSymbol false are looked up by symbol name instead of token and
                    // drawn blue.
                    switch(_dData.Scancod)
                    {
                        case 2:
                            str = LiveScannerData.GetAllTimeHigh(_dData.Token);
                            e.TextColor = TableDefaults.ChangeUpColor;
                            if (!_dData.IsSymbol)
                            {
                                str = LiveScannerData.GetAllTimeHigh(_dData.Symbol);
                                e.TextColor = Color.Blue;
                            }
                            break;
                        case 3:
                            str = LiveScannerData.GetAllTimeLow(_dData.Token);
                            e.TextColor = TableDefaults.ChangeDownColor;
                            if (!_dData.IsSymbol)
                            {
                                str = LiveScannerData.GetAllTimeLow(_dData.Symbol);
                                e.TextColor = Color.Blue;
                            }
                            break;
                    }

                    break;
                case "52WkHIGHLOWDATE":
                    // The lookup text carries year, month and day in its first eight characters;
                    // they are reordered to day-month-year, and shorter text shows as 0.
                    switch (_dData.Scancod)
                    {
                        case 2:
                            string input = LiveScannerData.GetAllTimeHighDate(_dData.Token);
                            

                            if (input.Length > 7)
                            {
                                string year = input.Substring(0, 4);
                                string month = input.Substring(4, 2);
                                string day = input.Substring(6, 2);
                                str = day + "-" + month + "-" + year;
                            }
                            else
                            {
                                str = "0";
                            }
                          
                            e.TextColor = TableDefaults.ChangeUpColor;
                            if (!_dData.IsSymbol)
                            {
                                string input1 = LiveScannerData.GetAllTimeHighDate(_dData.Symbol);


                                if (input1.Length > 7)
                                {
                                    string year = input1.Substring(0, 4);
                                    string month = input1.Substring(4, 2);
                                    string day = input1.Substring(6, 2);
                                    str = day + "-" + month + "-" + year;
                                }
                                else
                                {
                                    str = "0";
                                }
                                e.TextColor = Color.Blue;
                            }
                            break;
                        case 3:
                            string input2 = LiveScannerData.GetAllTimeLowDate(_dData.Token);


                            if (input2.Length > 7)
                            {
                                string year = input2.Substring(0, 4);
                                string month = input2.Substring(4, 2);
                                string day = input2.Substring(6, 2);
                                str = day + "-" + month + "-" + year;
                            }
                            else
                            {
                                str = "0";
                            }
                            e.TextColor = TableDefaults.ChangeDownColor;
                            if (!_dData.IsSymbol)
                            {
                                string input1 = LiveScannerData.GetAllTimeLowDate(_dData.Symbol);


                                if (input1.Length > 7)
                                {
                                    string year = input1.Substring(0, 4);
                                    string month = input1.Substring(4, 2);
                                    string day = input1.Substring(6, 2);
                                    str = day + "-" + month + "-" + year;
                                }
                                else
                                {
                                    str = "0";
                                }
                                e.TextColor = Color.Blue;
                            }
                            break;
                    }

                    break;
            }
            // Non-index symbol cells and condition cells are coloured by scan code, overriding
            // colours set above; themes other than 1 use brighter greens for codes 0 and 2.
            if ((e.ID == "SYMBOLNAME" && !type.StartsWith("I")) || e.ID =="SCANCONDITION")
            {
               
                switch (_dData.Scancod)
                {
                    case 0:
                        if (Themes.CurrentThemeId() == 1)
                        {
                            e.TextColor = Color.ForestGreen;
                            break;
                        }
                        else
                        {
                            e.TextColor=e.TextColor = Color.FromArgb(0, 220, 0);
                            break;
                        }
                    case 1:
                        e.TextColor = TableDefaults.ChangeDownColor;
                        break;
                    case 2:
                        if (Themes.CurrentThemeId() == 1)
                        {
                            e.TextColor = Color.DarkGreen;
                            break;
                        }
                        else
                        {
                            e.TextColor = Color.LimeGreen;
                            break;
                        }
                    case 3:
                        e.TextColor = TableDefaults.lblLowValColor;
                        break;
                }
            }
            e.CellValue = str;
        }

        /// <summary>
        /// Same row-to-data mapping as selection; also updates _rowselection before handing the
        /// token to the symbol menu.
        /// </summary>
        void tbl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || _fData.Count <= rowIndex) return;
            _rowselection = _fData.Count - 1 - rowIndex;
            ScannedItems temp = _fData[_rowselection];
            if (temp == null) return;
            _cMenuSym.DoubleClickEvent(temp.Token);
        }

        #region Filter Event

        /// <summary>
        /// Offers the distinct tokens of the current rows to a chosen watch list; an empty dialog
        /// name cancels, and with no rows a NOSYMBOLTOWL message is shown.
        /// </summary>
        private void btnAddToWatchlist_Click(object sender, EventArgs e)
        {
            List<int> addtoWlTok = new List<int>();

            LoadUniqueSymbolList(addtoWlTok);
            if (addtoWlTok.Count > 0 && _fData.Count > 0)
            {
                SelectWatchListDialog frm = new SelectWatchListDialog(true);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    string newlist = frm.SelectedWLName;
                    if (newlist == "") return;
                    SymbolsSelection sm = new SymbolsSelection(addtoWlTok, newlist);
                    sm.ShowDialog();
                }
            }
            else
                ConfirmBox.Show(Strings.Strings.Get("NOSYMBOLTOWL"));
        }

        /// <summary>
        /// Appends only tokens not already in the list, so a contract hit by several scan codes
        /// appears once.
        /// </summary>
        private void LoadUniqueSymbolList(List<int> addtoWlTok)
        {
            foreach (ScannedItems data in _fData)
            {
                if (!addtoWlTok.Contains(data.Token))
                { addtoWlTok.Add(data.Token); }
            }
        }

        /// <summary>
        /// Replaces the designer's FixedSingle border with a painted light-gray one.
        /// </summary>
        private void ApplyLightBorderToAllPanels()
        {
            Color borderColor = Color.FromArgb(220, 220, 220); // Light gray border

            SetupPanelBorder(pnldaycheck, borderColor);
            SetupPanelBorder(cPanel4, borderColor);
            SetupPanelBorder(panel1, borderColor);

            SetupPanelBorder(cPanel8, borderColor);
            SetupPanelBorder(cPanel9, borderColor);
            SetupPanelBorder(cPanel10, borderColor);
            SetupPanelBorder(cPanel11, borderColor);
        }

        /// <summary>
        /// The colour is captured by the lambda; each call adds one more Paint handler to the
        /// panel.
        /// </summary>
        private void SetupPanelBorder(Panel panel, Color borderColor)
        {
            if (panel == null) return;

            // Use None style and draw custom border
            panel.BorderStyle = BorderStyle.None;

            // Add paint event to draw custom light border
            panel.Paint += (sender, e) => DrawPanelBorder(sender as Panel, e, borderColor);
        }

        private void DrawPanelBorder(Panel panel, PaintEventArgs e, Color borderColor)
        {
            if (panel == null) return;

            using (Pen borderPen = new Pen(borderColor, 1))
            {
                // Width and height shrink by one because DrawRectangle with a one-pixel pen covers
                // the pixel at x + width, which would fall outside the panel.
                Rectangle borderRect = new Rectangle(0, 0, panel.Width - 1, panel.Height - 1);
                e.Graphics.DrawRectangle(borderPen, borderRect);
            }
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // White clears the orange pending-change mark that the selection handlers set.
            btnApply.BackColor = Color.White; // Restore color

            // Each enabled box becomes the scan code an item must carry (High 0, Low 1, High from
            // start 2, Low from start 3), and a disabled one becomes -1.
            if (chkFut.Checked)
                _fut = 1;
            else
                _fut = -1;
            if (chkOpt.Checked)
                _opt = 1;
            else
                _opt = -1;
            if (chkHigh.Checked)
                _high = 0;
            else
                _high = -1;
            if (chkLow.Checked)
                _low = 1;
            else
                _low = -1;
            _highStart = chkHighStart.Checked ? 2 : -1;
            _lowStart = chkLowStart.Checked ? 3 : -1;
            // A broker market must be active; otherwise the apply stops with a message before the
            // existing rows are cleared.
            if (_selXch < UC.GetBrokerMktCount())
            {
                if (!UC.IsActiveMarket(UC.GetMarketID(_selXchName)))
                {
                    ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + _selXchName + " " + Strings.Strings.Get("XCH"));
                    return;
                }
                _mid = UC.GetBrokerMktID(_selXch);
            }
            else
                _mid = 0;
            // Stored in ScanItem so SetCondition restores them the next time it runs.
            ScanItem.FUT = chkFut.Checked;
            ScanItem.OPT = chkOpt.Checked;
            ScanItem.DH = chkHigh.Checked;
            ScanItem.DL = chkLow.Checked;
            ScanItem.DHS = chkHighStart.Checked;
            ScanItem.DLS = chkLowStart.Checked;
            // Resetting the cursor, rows and single-event map makes GetFilterData rescan the whole
            // feed against the new criteria.
            _rc = 0;          
            _fData.Clear();
            _scanData.Clear();
            _firstsingleevent = LoginManager.IsSingleTimeeventLSScanner;

            // Only a loaded universe commits the selection as the fallback for LoadTokenList and
            // triggers the scan.
            if (ProcessData())
            {
                _oldselXch = _selXch;
                _oldselInd = _selInd;
                CheckSingleEvent();
                GetFilterData();
            }
        }

        /// <summary>
        /// In single-event mode, seeds _scanData with every token that may be shown. For a market,
        /// the futures and options on each universe token are seeded, and a null futures list skips
        /// that token's options too; for a watch list, the tokens themselves are seeded.
        /// Dictionary.Add throws on a key already present, so the catch logs it and the remaining
        /// tokens stay unseeded.
        /// </summary>
        void CheckSingleEvent()
        {
            try
            {
                if (!_firstsingleevent) return;
                _wlTokens.ForEach(t =>
                {
                    if (_mid > 0)
                    {
                        List<int> fotokens = Symbols.Symbols.UnderlyingFutures(t);
                        if (fotokens == null) return;
                        fotokens.ForEach(tk =>
                        {
                            ScannerEvent temp = new ScannerEvent(-1, -1, -1, -1);
                            _scanData.Add(tk, temp);
                        });
                        List<int> optokens = Symbols.Symbols.UnderlyingOptions(t);
                        if (optokens == null) return;
                        optokens.ForEach(optk =>
                        {
                            ScannerEvent temp = new ScannerEvent(-1, -1, -1, -1);
                            _scanData.Add(optk, temp);
                        });
                        return;
                    }
                    else
                    {
                        ScannerEvent data = new ScannerEvent(-1, -1, -1, -1);
                        _scanData.Add(t, data);
                    }
                });
            }
            catch (Exception ex) { AppLogs.Logs.Write(ex); }
        }

        /// <summary>
        /// Examines feed items from _rc to the current count, advancing _rc with each, appends
        /// items that pass the universe, scan-code, instrument and period filters to _fData, then
        /// refreshes the grid on the UI thread.
        /// </summary>
        void GetFilterData()
        {
            try
            {
                // An empty universe skips the scan and leaves _rc unchanged.
                if (_wlTokens == null || _wlTokens.Count <= 0) return;            
                int total = ScanItem.FoCount();
                for (int i = _rc; i < total; i++, _rc++)
                {
                    ScannedItems si = ScanItem.FoUpdatedData(i);
                    int checktk = si.Token;
                    // In single-event mode only seeded tokens pass, and checktk stays the item's
                    // own token. Otherwise the item's underlying token must be in the universe;
                    // for a watch list the item's own token is tried first.
                    if (_firstsingleevent)
                    {
                        if (!_scanData.ContainsKey(checktk)) continue;
                    }
                    else
                    {
                        if (_isMyWatchSelected)
                        {
                            if (!_wlTokens.Contains(si.Token))
                            {
                                // TryParse leaves 0 when the underlying text is not a number.
                                int.TryParse(Symbols.Symbols.UnderLyingToken(si.Token), out checktk);
                                if (!_wlTokens.Contains(checktk)) continue;
                            }
                        }
                        else
                        {
                            int.TryParse(Symbols.Symbols.UnderLyingToken(si.Token), out checktk);
                            if (!_wlTokens.Contains(checktk)) continue;
                        }
                    }

                    if (!_filterTokens.Contains(si.Token))
                        _filterTokens.Add(si.Token);


                    string opType = Symbols.Symbols.OPType(si.Token);
                    // Example: with only Day High on, _high is 0 and the others -1, so an item
                    // with Scancod 0 passes and one with Scancod 1 is skipped.
                    if (si.Scancod == _high || si.Scancod == _low || si.Scancod == _highStart || si.Scancod == _lowStart)
                    {
                        // OPType XX marks a future, which needs _fut 1; anything else is an option
                        // and needs _opt 1.
                        if (opType == "XX" && _fut == 1)
                        {
                            // A code already recorded for this token is skipped, so each scan code
                            // shows once per contract.
                            if ((_firstsingleevent && CheckSingleEventToken(checktk, si.Scancod))) continue;
                            // The All period or a watch list accepts any expiry; otherwise
                            // FunctionsUtil.GetFUT decides against the selected period.
                            // AddScanData marks the code as shown before the row is added.
                            if (_selPeriod == 0 || _isMyWatchSelected)
                            {
                                AddScanData(checktk, si.Scancod);
                                _fData.Add(new ScannedItems(si.Dt, si.Symbol, si.Price, si.Volume, si.Scancod, si.Token, si.IsSymbol , 0, si.chgper, si.open,si.high,si.low));
                            }
                            else if (_selPeriod > 0 && _fu.GetFUT(si.Token, _selPeriod))
                            {
                                AddScanData(checktk, si.Scancod);
                                _fData.Add(new ScannedItems(si.Dt, si.Symbol, si.Price, si.Volume, si.Scancod, si.Token, si.IsSymbol, 0, si.chgper, si.open, si.high, si.low));
                            }
                        }
                        else if (opType != "XX" && _opt == 1)
                        {
                            if ((_firstsingleevent && CheckSingleEventToken(checktk, si.Scancod))) continue;
                            if (_selPeriod == 0 || _isMyWatchSelected)
                            {
                                AddScanData(checktk, si.Scancod);
                                _fData.Add(new ScannedItems(si.Dt, si.Symbol, si.Price, si.Volume, si.Scancod,
                                    si.Token, si.IsSymbol, 0, si.chgper, si.open, si.high, si.low));
                            }
                            else if (_selPeriod > 0 && _fu.GetFUT(si.Token, _selPeriod))
                            {
                                AddScanData(checktk, si.Scancod);
                                _fData.Add(new ScannedItems(si.Dt, si.Symbol, si.Price, si.Volume, si.Scancod, si.Token, si.IsSymbol , 0, si.chgper, si.open, si.high, si.low));
                            }
                        }
                    }
                }

                if (InvokeRequired)
                    Invoke(new MethodInvoker(() =>
                    {
                        TableRefresh();
                    }));
              
                else
                    TableRefresh();
            }
            catch (Exception ex) { AppLogs.Logs.Write(ex, "Derivative Scanner"); }
        }
     
        /// <summary>
        /// True when the single-event record for token already holds transcode: fields start at -1
        /// and AddScanData sets each to its own code, so DH equal to 0 for code 0 means already
        /// shown. A token not in the map or a code outside 0 to 3 gives false.
        /// </summary>
        bool CheckSingleEventToken(int token, int transcode)
        {
            ScannerEvent data;
            if (!_scanData.TryGetValue(token, out data)) return false;
            int code = -2;
            switch (transcode)
            {
                case 0:
                    code = data.DH;
                    break;
                case 1:
                    code = data.DL;
                    break;
                case 2:
                    code = data.DHS;
                    break;
                case 3:
                    code = data.DLS;
                    break;
            }
            return code == transcode;
        }

        /// <summary>
        /// Records transcode as shown by setting its field to the code itself; does nothing outside
        /// single-event mode or for unseeded tokens.
        /// </summary>
        void AddScanData(int token, int transcode)
        {
            if (!_firstsingleevent) return;
            ScannerEvent data;
            if (!_scanData.TryGetValue(token, out data)) return;
            switch (transcode)
            {
                case 0:
                    data.DH = 0;
                    break;
                case 1:
                    data.DL = 1;
                    break;
                case 2:
                    data.DHS = 2;
                    break;
                case 3:
                    data.DLS = 3;
                    break;
            }
        }


        /// <summary>
        /// Picks the token universe for the current selection, loads it through LoadTokenList and
        /// returns whether that succeeded. For a broker market, All Markets at index 0 takes the
        /// market's cash tokens, Underlying FnO Scrips the Symbols.CashInFO list, and any other
        /// name the index's mapped tokens. The watch-list entry takes the named list and sets
        /// _isMyWatchSelected. Exceptions are logged and give false.
        /// </summary>
        bool ProcessData()
        {
            try
            {
                if (_wlTokens == null) return false;
                _isMyWatchSelected = false;
                List<int> excToken;
                if (_selXch < UC.GetBrokerMktCount())
                {
                    if (_selInd == 0 && _selIndName == "All Markets")
                    {
                        List<int> tokens = Symbols.Symbols.CashTokens(_mid);
                        excToken = tokens;
                        return LoadTokenList(excToken);
                    }

                    if (_selIndName == "Underlying FnO Scrips")
                    {
                        List<int> tokens = Symbols.Symbols.CashInFO(_mid);
                        excToken = tokens;
                        return LoadTokenList(excToken);
                    }

                    List<int> excTokens = SIMap.MappedTokensList(_mid, _selIndName);
                    return LoadTokenList(excTokens);
                }
                if (_selXch >= UC.GetBrokerMktCount())
                {
                    excToken = WList.GetWLItems(_selIndName);
                    _isMyWatchSelected = true;
                    return LoadTokenList(excToken); 
                }
                return true;
            }
            catch (Exception ex) { AppLogs.Logs.Write(ex); return false; }
        }

        /// <summary>
        /// Replaces _wlTokens with the distinct tokens of t. A null list empties the universe. A
        /// list longer than FeatureMaster.TotalSymbol is refused with a message; if only the index
        /// changed within the same market, the combo steps back to the last applied index and the
        /// apply reruns with it.
        /// </summary>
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
                if (_selXch == _oldselXch && _selInd != _oldselInd)
                {
                    cboindices.SelectedIndex = _oldselInd;
                    btnApply_Click(null, null);
                }
                return false;
            }
            _wlTokens.Clear();
            if(_isMyWatchSelected)
            {
                foreach(int tk in t)
                {
                    if(!_wlTokens.Contains(tk))
                        _wlTokens.Add(tk);
                }
            }
            else
            {
                // For a market, tokens whose Series is XX are replaced by their parsed underlying
                // token, so they match the underlyings GetFilterData compares against; int.Parse
                // throws on non-numeric text, which ProcessData catches.
                foreach (int tk in t.Select(i => Symbols.Symbols.Series(i) == "XX" ? int.Parse(Symbols.Symbols.UnderLyingToken(i)) : i)
                            .Where(tk =>!_wlTokens.Contains(tk)))
                _wlTokens.Add(tk);
            }
            return true;
        }

        /// <summary>
        /// Entries starting with four underscores are the separator line Populatesectors adds;
        /// choosing one steps back to the entry above, which fires this handler again. The
        /// separator is only added after two or more items, so it never sits at index 0.
        /// </summary>
        private void cboindices_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnApply.BackColor = Color.Orange;
            _selInd = cboindices.SelectedIndex;
            _selIndName = cboindices.SelectedItem.ToString();
            _filterTokens.Clear();
            if (_selIndName.StartsWith("____"))
                cboindices.SelectedIndex = _selInd - 1;
        }

        /// <summary>
        /// Refills cboindices for the new market. A broker market lists its indices only when
        /// active and resets the period to Near; the watch-list entry lists the watch lists, forces
        /// All and disables the period box. The period handler is called directly because setting
        /// an unchanged index raises no event.
        /// </summary>
        private void cboMarket_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnApply.BackColor = Color.Orange;
            _selXch = cboMarket.SelectedIndex;
            _selXchName = cboMarket.SelectedItem.ToString();
            cboindices.Enabled = true;
            cboindices.Items.Clear();         
            _filterTokens.Clear();
            if (_selXch < UC.GetBrokerMktCount())
            {
                _mid = UC.GetBrokerMktID(_selXch);
                if (UC.IsActiveMarket(_mid))
                    Populatesectors();
                if (cboPeriod.Items.Count > 1) cboPeriod.SelectedIndex = 1;
                cboPeriod.Enabled = true;
            }
            else if (_selXch >= UC.GetBrokerMktCount())
            {
                string[] wlnames = WList.GetWL();
                if (wlnames.Length != 0) cboindices.Items.AddRange(wlnames);
                if (cboindices.Items.Count > 0) cboindices.SelectedIndex = 0;
                if (cboPeriod.Items.Count > 0)
                {
                    cboPeriod.SelectedIndex = 0;
                    cboPeriod_SelectedIndexChanged(null, null);
                }
                cboPeriod.Enabled = false;
            }
        }

        /// <summary>
        /// Lists the market's model indices and sectors, keeping only entries whose token count is
        /// within FeatureMaster.TotalSymbol so LoadTokenList will not refuse them. All Markets and
        /// Underlying FnO Scrips are offered only when model indices exist; sectors are sorted and
        /// follow a separator line.
        /// </summary>
        void Populatesectors()
        {
            cboindices.Items.Clear();            
            string[] modelindices = SIMap.Indices(_mid, "M");
            string[] sectors = SIMap.Indices(_mid, "SR");
            if (modelindices != null && modelindices.Length != 0)
            {
                List<int> tokens = Symbols.Symbols.CashTokens(_mid);
                if (tokens != null && tokens.Count <= FeatureMaster.TotalSymbol) cboindices.Items.Add("All Markets");
                foreach (string index in modelindices)
                {
                    tokens = SIMap.MappedTokensList(_mid, index);
                    if (tokens != null && tokens.Count <= FeatureMaster.TotalSymbol) cboindices.Items.Add(index);
                }
                tokens = Symbols.Symbols.CashInFO(_mid);
                if (tokens != null && tokens.Count <= FeatureMaster.TotalSymbol) cboindices.Items.Add("Underlying FnO Scrips");
            }
            if (sectors != null && sectors.Length != 0)
            {
                Array.Sort(sectors);
                if (cboindices.Items.Count > 1) cboindices.Items.Add("__________________________");
                IEnumerable<string> enumerable = from index in sectors
                                                 select new { index, idxTokens = SIMap.MappedTokensList(_mid, index) }
                    into a
                    where a.idxTokens != null && !(a.idxTokens.Count > FeatureMaster.TotalSymbol)
                     let index = a.index
                     select index;
                foreach (string str in enumerable) cboindices.Items.Add(str);
            }
            if (cboindices.Items.Count > 0)
            {
                // Default pick by market ID: market 1 prefers Underlying FnO Scrips, else NIFTY
                // 50; market 2 takes SENSEX. IndexOf gives -1 when the name is missing, which
                // leaves no item selected.
                switch (_mid)
                {
                    case 1:
                        cboindices.SelectedIndex = cboindices.Items.Contains("Underlying FnO Scrips") ? cboindices.Items.IndexOf("Underlying FnO Scrips") : cboindices.Items.IndexOf("NIFTY 50");
                        break;
                    case 2:
                        cboindices.SelectedIndex = cboindices.Items.IndexOf("SENSEX");
                        break;
                    default:
                        cboindices.SelectedIndex = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// Toggles the criteria row; the state is saved with the other settings.
        /// </summary>
        private void btnhide_Click(object sender, EventArgs e)
        {
            ishide = !ishide;
            ApplyHideState(ishide);
        }

        /// <summary>
        /// Row 0 is fixed at 60 pixels, so a 60-pixel table shows only the market row; unhiding
        /// restores an auto-sized second row and a 160-pixel table.
        /// </summary>
        private void ApplyHideState(bool hide)
        {
            if (hide)
            {
                tableLayoutPanel1.RowStyles[1].Height = 0; // In layout Logic, when set height=0, its hides(without spans)
                tableLayoutPanel1.RowStyles[1].SizeType = SizeType.Absolute;
                tableLayoutPanel1.SetRowSpan(cPanel2, 1);
                tableLayoutPanel1.Height = 60; // because of layout settings, select panel will expands to fill the total height of the Table layout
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
        /// Orange marks criteria that are changed but not yet applied; btnApply_Click sets it back
        /// to white.
        /// </summary>
        private void chkHigh_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.BackColor = Color.Orange;
        }

        private void chkHighStart_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.BackColor=Color.Orange;
        }

        private void chkLow_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.BackColor = Color.Orange;
        }

        private void chkLowStart_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.BackColor = Color.Orange;
        }

        /// <summary>
        /// Restores default criteria without applying them. The market goes first because its
        /// handler refills cboindices and sets the period to Near; the index and the All period are
        /// set afterwards so they are not overwritten.
        /// </summary>
        private void btnreset_Click(object sender, EventArgs e)
        {
            // Set default values
            cboMarket.SelectedIndex = 0;
            cboindices.SelectedItem = "Underlying FnO Scrips";
            cboPeriod.SelectedIndex = 0; // Select "ALL"
            chkHigh.Checked = true;
            chkLow.Checked = true;
            chkHighStart.Checked = false;
            chkLowStart.Checked = false;

        }
        #endregion
        /// <summary>
        /// The grid reads rows on demand through tbl_PaintCell, so setting RowCount and
        /// invalidating is enough to show new rows.
        /// </summary>
        void TableRefresh()
        {            
            Tbl.RowCount = _fData.Count;
            Tbl.InvalidateTable();
        }

        /// <summary>
        /// Drops the previous on-demand subscription before anything else. New option tokens are
        /// subscribed only with the options box checked: All, Next and Far each subscribe their
        /// list, while Near adds none.
        /// </summary>
        private void cboPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selPeriod = cboPeriod.SelectedIndex;
            btnApply.BackColor = Color.Orange;
            _filterTokens.Clear();
            BList.RemoveTradeFnOToken(_subscribedToks);
            if (!chkOpt.Checked) return;
            switch (_selPeriod)
            {
                case 0:
                    DataParseSnap.AddOnDemandFnOTokens(_optTokens);
                    _subscribedToks = _optTokens;
                    break;
                case 1:
                    break;
                case 2:
                    DataParseSnap.AddOnDemandFnOTokens(_nextOptTokens);
                    _subscribedToks = _nextOptTokens;
                    break;
                case 3:
                    DataParseSnap.AddOnDemandFnOTokens(_farOptTokens);
                    _subscribedToks = _farOptTokens;
                    break;
            }
        }


        /// <summary>
        /// UpdateLSScrips makes ShowSymList push the current tokens to the symbol list, then the
        /// symbol-list window is opened.
        /// </summary>
        private void btnSymlist_Click(object sender, EventArgs e)
        {
            EventManager.Invoke("UpdateLSScrips", null);
            Core.WorkSpace.Manager.Create("FrmLiveScanSymList", null, WindowsBound.Get("FrmScripSymList"));
        }

    }
}
