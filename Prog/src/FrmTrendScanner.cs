/*
 * Builds a trend-scanner window with four result tables (bullish, bearish, others and all), each
 * backed by its own TableManager and shown in its own panel. Construction runs
 * InitializeComponent, then InitComponents to fill the market, moving-average and
 * resistance/support combos, then InitTable to create the tables, wire their handlers and
 * subscribe to EventManager notifications. On load, TrendProcess values are copied into the filter
 * cards, input boxes and per-tab selection fields, and then a tab is chosen. Choosing an entry in
 * cboXch refills cboIndices, either from the WL.WList.GetWL() array or through PopulateIndices,
 * which keeps only lists whose token count is within FeatureMaster.TotalSymbol.
 */
using Controls;
using Core;
using Core.Table;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TDef = Core.Table.TableDefaults;
namespace Prog
{
    public partial class FrmTrendScanner : WndFrame
    {
        private bool _nonNumber;
        private bool _firstsingleevent;
        private Table _tblBullish, _tblBearish, _tblOthers, _tblAll;
        private TableManager _tmBull, _tmBear, _tmOther, _tmAll;
        /// <summary>
        /// Set from the constructor's col argument and copied into FillLastColumn on all four
        /// tables; the parameterless constructor leaves it false.
        /// </summary>
        private readonly bool _colfil;
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        private readonly SecCmenu _cMenuInd = new SecCmenu();
        /// <summary>
        /// Assigned only in FrmTrendScanner(bool); being readonly, it stays false when the other
        /// constructors run.
        /// </summary>
        private readonly bool _fireIndexChange;
        /// <summary>
        /// True only when the constructor taking a selected index ran; LoadItem then reapplies
        /// selidx instead of the tab flags stored in TrendProcess.
        /// </summary>
        private readonly bool _isSelectedindexchanged;
        /// <summary>
        /// _selXch mirrors cboXch.SelectedIndex, and _mid holds the id from UC.GetBrokerMktID for
        /// it. The bull, bear and ot variants are filled by LoadItem, and a negative stored value
        /// leaves them at 0.
        /// </summary>
        private int _mid, _bullCount, _bearCount, _allCount, _otcount, _selXch, _bullSelXch, _bearSelXch, _otSelXch, _oldbullSelXch, _oldbearSelXch;
        private const int OldotSelXch = 0;
        /// <summary>
        /// The per-tab name fields are overwritten in LoadItem only when TrendProcess holds a
        /// non-empty name, so otherwise they stay as empty strings.
        /// </summary>
        private string _selXchName = "", _selIndName = "", _bullSelIndName = "", _bearSelIndName = "", _otSelIndName = "";
        private int _selInd, _bullSelInd, _bearSelInd, _otSelInd, _oldBullSelInd, _oldBearSelInd, _oldotSelInd;
        private char _selResprd = 'D', _selSupPrd = 'D';

        private readonly List<int> _wlBullToks = [];
        private readonly List<int> _wlBearToks = [];
        private readonly List<int> _wlOtToks = [];
        private readonly Dictionary<int, List<int>> _wlAllTokDictionary = new Dictionary<int, List<int>>();

        private readonly List<int> _allitems = new List<int>();



        /// <summary>
        /// Per-tab result stores keyed by int; the bearish store holds a different value type from
        /// the other three.
        /// </summary>
        private readonly Dictionary<int, TrendScannerSingleEvent> _bullScanData = new Dictionary<int, TrendScannerSingleEvent>();
        private readonly Dictionary<int, Trendscannerbearishsingle> _bearScanData = new Dictionary<int, Trendscannerbearishsingle>();
        private readonly Dictionary<int, TrendScannerSingleEvent> _otherScanData = new Dictionary<int, TrendScannerSingleEvent>();
        private readonly Dictionary<int, TrendScannerSingleEvent> _allScanData = new Dictionary<int, TrendScannerSingleEvent>();
        private ToolTip toolTip1;
        private int _midBull, _midbear, _midOt, selidx;
        private bool _ishide;



        /// <summary>
        /// Filter codes, with -1 meaning the filter is off; LoadItem sets a code only when its card
        /// is selected. Bullish codes are odd: open gap 1, previous-day high 3, close 5, moving
        /// average 7, resistance 9/15/17 for the daily, weekly and monthly cases, and LTP average
        /// 13.
        /// </summary>
        private int _oh = -1, _rch = -1, _fph = -1, _maBull = -1, _resBullD = -1, _resBullW = -1, _resBullM = -1;
        /// <summary>
        /// Bearish counterparts use the next even code: open gap 2, previous-day low 4, close 6,
        /// moving average 8, support 10/16/18 and, on the next line, LTP average 14.
        /// </summary>
        private int _ol = -1, _rcl = -1, _fpl = -1, _maBear = -1, _supBearD = -1, _supBearW = -1, _supBearM = -1;
        /// <summary>
        /// _oih and _oil take 11 and 12, matching the positions of "Change OI Above" and "Change OI
        /// Below" in _trend.
        /// </summary>
        private int _oih = -1, _oil = -1, _bualtpao = -1, _bebltpao = -1;
        /// <summary>
        /// Column layout shared by the bullish, bearish and all tables. The third argument runs 0
        /// to 6, matching each column's position in the array.
        /// </summary>
        private readonly TableColumn[] _col =
        {
            new("Exchange", 15, 0, true),
            new("Ticker", 100, 1, true),
            new("PRICE", 80, 2, true, true, TDef.PriceLight, TDef.PriceDark),
            new("SYMBOL_CHANGEPC", 50, 3, true, true),
            new("SYMBOL_TOTVOL", 90, 4, true, true, TDef.VolumeLight, TDef.VolumeDark),
            new("TREND", 260, 5, true),
            new("SYMBOL_TIME", 60, 6, true)
        };
        /// <summary>
        /// Layout for the others table only. It uses a future price column and adds an OI change
        /// column, so it has eight columns numbered 0 to 7.
        /// </summary>
        private readonly TableColumn[] _col1 =
        {
            new("Exchange", 15, 0, true),
            new("SYMBOLNAME", 170, 1, true),
            new("FUTUREPRICE", 90, 2, true, true, TDef.PriceLight, TDef.PriceDark),
            new("SYMBOL_CHANGEPC", 70, 3, true, true),
            new("SYMBOL_CHANGEPCOI", 75, 4, true, true),
            new("SYMBOL_TOTVOL", 110, 5, true, true, TDef.VolumeLight, TDef.VolumeDark),
            new("TREND", 200, 6, true),
            new("SYMBOL_TIME", 60, 7, true)
        };

        /// <summary>
        /// Only positions 1 to 4 and 9 to 12 hold text, and those positions equal the codes
        /// LoadItem gives the matching filters. For example, _oh = 1 is the position of "Open gap
        /// up" and _oil = 12 is the position of "Change OI Below".
        /// </summary>
        private readonly string[] _trend =
        [
            "",
            "Open gap up",
            "Open gap down",
            "Crossing above P.Day’s high",
            "Crossing below P.Day’s low",
            "",
            "",
            "",
            "",
            "Breached Resistance level 2",
            "Breached Support level 2",
            "Change OI Above",
            "Change OI Below",
        ];
        /// <summary>
        /// Moving-average day choices loaded as strings into both day combos, so LoadItem must
        /// select them with the ToString of the saved day.
        /// </summary>
        private readonly string[] _maRange = ["14", "50", "100", "200"];
        /// <summary>
        /// Four levels loaded into both the resistance and support level combos, with index 0 being
        /// "Level 3".
        /// </summary>
        private readonly string[] _resSupRange = ["Level 3", "Level 2", "Level 1", "Pivot Point"];
        private readonly string[] _resSupPeriods = ["Daily", "Weekly", "Monthly"];
        private readonly string[] _WMresSupRange = ["Level 2", "Level 1", "Pivot Point"];
        private int _rowselectionbull, _rowselectionbear, _rowselectionOi, _rowselectionall;

        private int _uCount;
        private bool _isbullMsg, _isbearMsg;
        private bool _isBullActiveMarket = true, _isAllActiveMarket = true, _isBearActiveMarket = true, _isallselfirst = true, _isOtActiveMarket = true;

        private System.ComponentModel.IContainer components;
        private TabPage tbBullish;
        private TabPage tbBearish;
        private CPanel pnlBullResult;
        private CPanel pnlBearResult;
        private CTableLayoutPanel tblLayPnlBearCond;
        private ComboBox cboXch;
        private ComboBox cboBeardays;
        private InputPrice txtBearPrice;
        private InputPrice txtRCBelowPDClose;
        private InputPrice txtOGDown;
        private ErrorProvider epBullish;
        private ErrorProvider epBearish;
        private ComboBox cboIndices;
        private TabControl tabCtrlTS;
        private CTableLayoutPanel tblLayPnlMain;
        private CLabel label6;
        private CTableLayoutPanel tableLayoutPanel2;
        private TabPage tbOthers;
        private CPanel panel1;
        private CTableLayoutPanel tableLayoutPanel1;
        private CCheckBox checkBox1;
        private CFlowLayoutPanel flowLayoutPanel4;
        private CCheckBox checkBox2;
        private InputPrice inputPrice1;
        private CLabel label9;
        private CFlowLayoutPanel flowLayoutPanel5;
        private CCheckBox checkBox3;
        private InputPrice inputPrice2;
        private CLabel label10;
        private CFlowLayoutPanel flowLayoutPanel6;
        private CCheckBox checkBox4;
        private InputPrice inputPrice3;
        private CLabel label11;
        private ComboBox comboBox1;
        private CLabel label12;
        private CCheckBox checkBox5;
        private CPanel pnlOthersRes;
        private CTableLayoutPanel tblLayPnlOTcond;
        private CLabel label14;
        private CLabel label13;
        private TextBox txtOILow;
        private TextBox txtOIHigh;
        private ComboBox cboSuplevel;
        private ComboBox cboSupPrd;
        private TabPage tbAll;
        private CPanel pnlAllresult;
        private CPanel pnlhelp;
        private CPanel cPanel1;
        private Panel separatorLine1;
        private Button btnreset;
        private Button btnhide;
        private CLabel lblsymsource;
        private Button btnAddtoWatchlist;
        private Button btnApply;
        private CTableLayoutPanel tblLayPnlBullCond;
        private CPanel cPanel17;
        private FilterCardPanel chkBullMA;
        private CLabel cLabel6;
        private CLabel label3;
        private ComboBox cboBullDays;
        private CLabel label4;
        private InputPrice txtBullPrice;
        private FilterCardPanel chkLtpAopavg;
        private CLabel cLabel5;
        private FilterCardPanel chkPDayFPHigh;
        private CLabel cLabel3;
        private CLabel label2;
        private InputPrice txtRCAbovePDayClose;
        private FilterCardPanel chkRCPDHigh;
        private CLabel cLabel2;
        private FilterCardPanel chkResLevel;
        private CLabel cLabel8;
        private ComboBox cboResPrd;
        private ComboBox cboResLevel;
        private FilterCardPanel chkOpenHigh;
        private CLabel cLabel1;
        private CLabel cLabel9;
        private CLabel cLabel4;
        private Panel separatorLine2;
        private CPanel cPanel2;
        private FilterCardPanel chkBearMA;
        private CLabel cLabel7;
        private CLabel cLabel10;
        private CLabel cLabel11;
        private FilterCardPanel chkLtpBopavg;
        private CLabel cLabel12;
        private FilterCardPanel chkPDayFPLow;
        private CLabel cLabel13;
        private CLabel cLabel14;
        private FilterCardPanel chkRCPDLow;
        private CLabel cLabel15;
        private FilterCardPanel chkSupLevel;
        private CLabel cLabel16;
        private FilterCardPanel chkOpenLow;
        private CLabel cLabel17;
        private CLabel cLabel18;
        private CLabel cLabel19;
        private Panel panel2;
        private CPanel cPanel3;
        private FilterCardPanel chkLowper;
        private CLabel cLabel28;
        private FilterCardPanel chkGreaterper;
        private CLabel cLabel30;
        private CLabel cLabel31;
        private Panel panel3;
        private InputPrice txtOGUP;
        private Button btnSymList;

        /// <summary>
        /// InitializeComponent must run first, because InitComponents and InitTable use the
        /// controls and panels it creates.
        /// </summary>
        public FrmTrendScanner(bool col)
        {
            _colfil = col;
            _fireIndexChange = col;
            InitializeComponent();
            InitComponents();
            InitTable();
            // False here, so LoadItem picks the tab from the TrendProcess tab flags.
            _isSelectedindexchanged = false;
            InitializeToolTips();

        }
        /// <summary>
        /// Leaves _colfil, _fireIndexChange and _isSelectedindexchanged at false, so the tables do
        /// not fill their last column and the stored tab flags decide the tab.
        /// </summary>
        public FrmTrendScanner()
        {
            InitializeComponent();
            InitComponents();
            InitTable();
            InitializeToolTips();
        }
        public FrmTrendScanner(bool col, string selectedindex)
        {
            _colfil = col;
            InitializeComponent();
            InitComponents();
            InitTable();
            // int.Parse throws FormatException for a non-numeric string and OverflowException for
            // one out of int range.
            int s = int.Parse(selectedindex);
            // The index is kept in selidx because LoadItem, run from OnLoad, sets the tab again
            // from it.
            selidx = s;
            tabCtrlTS.SelectedIndex = s;
            _isSelectedindexchanged = true;
            InitializeToolTips();
        }






        /// <summary>
        /// Fills the selection combos and sets the caption. The combos are cleared first so that
        /// the Add calls start from empty lists.
        /// </summary>
        private void InitComponents()
        {
            LoginManager.ScannerEvent();
            CaptionText = Strings.Strings.Get("TRENDSCANNER");
            cboXch.Items.Clear();
            cboBeardays.Items.Clear();
            cboBullDays.Items.Clear();
            // Market names are added only above the UserDiamond entitlement. The watchlist entry
            // added next therefore always sits at index UC.GetBrokerMktCount() for those users and
            // at index 0 otherwise, which cboXch_SelectedIndexChanged relies on.
            if (LoginManager.Entitlement > FeatureMaster.UserDiamond)
            {
                for (int i = 0; i < UC.GetBrokerMktCount(); i++)
                    cboXch.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            }
            cboXch.Items.Add(Strings.Strings.Get("WATCHLIST"));
            // Both day combos receive the same four strings in the same order.
            foreach (var range in _maRange)
            {
                cboBullDays.Items.Add(range);
                cboBeardays.Items.Add(range);
            }
            cboResLevel.Items.AddRange(_resSupRange);
            cboSuplevel.Items.AddRange(_resSupRange);
            cboResPrd.Items.AddRange(_resSupPeriods);
            cboSupPrd.Items.AddRange(_resSupPeriods);
            // Index 0 selects "Daily" for both period combos and "Level 3" for both level combos
            // until LoadItem applies the saved values.
            cboResPrd.SelectedIndex = 0;
            cboSupPrd.SelectedIndex = 0;
            cboResLevel.SelectedIndex = 0;
            cboSuplevel.SelectedIndex = 0;
        }
        /// <summary>
        /// Creates the four tables, hooks the same kinds of handlers on each, places their grids in
        /// the result panels and subscribes to application events.
        /// </summary>
        private void InitTable()
        {
            _tmBull = TableManagers.Get("TrendBullish");
            _tmBear = TableManagers.Get("TrendBear");
            _tmOther = TableManagers.Get("TrendOther");
            _tmAll = TableManagers.Get("TrendAll");

            // Drag and drop is switched on for every table, and the others table is the only one
            // built from _col1.
            _tblBullish = new Table(_tmBull, _col) { IsDragDropEnable = true };
            _tblBearish = new Table(_tmBear, _col) { IsDragDropEnable = true };
            _tblOthers = new Table(_tmOther, _col1) { IsDragDropEnable = true };
            _tblAll = new Table(_tmAll, _col) { IsDragDropEnable = true };

            _tblBullish.PaintCell += tblBullish_PaintCell;
            _tblBearish.PaintCell += tblBearish_PaintCell;
            _tblOthers.PaintCell += tblOthers_PaintCell;
            _tblAll.PaintCell += tblAll_PaintCell;

            _tblBullish.DoubleClick += tblBullish_DoubleClick;
            _tblBearish.DoubleClick += tblBearish_DoubleClick;
            _tblOthers.DoubleClick += tblOthers_DoubleClick;
            _tblAll.DoubleClick += tblAll_DoubleClick;

            _tblBullish.RowSelectionChanged += tblBullish_RowSelectionChanged;
            _tblBearish.RowSelectionChanged += tblBearish_RowSelectionChanged;
            _tblOthers.RowSelectionChanged += tblOthers_RowSelectionChanged;
            _tblAll.RowSelectionChanged += tblAll_RowSelectionChanged;

            // Each table receives the menu from a separate MkMenu(true) call.
            _tblBullish.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            _tblBearish.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            _tblOthers.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            _tblAll.ContextMenuStripRow = _cMenuSym.MkMenu(true);

            // FillLastColumn follows the constructor flag kept in _colfil.
            _tblBullish.FillLastColumn = _colfil;
            _tblBearish.FillLastColumn = _colfil;
            _tblOthers.FillLastColumn = _colfil;
            _tblAll.FillLastColumn = _colfil;

            pnlBullResult.Controls.Add(_tblBullish.Grid);
            pnlBearResult.Controls.Add(_tblBearish.Grid);
            pnlOthersRes.Controls.Add(_tblOthers.Grid);
            pnlAllresult.Controls.Add(_tblAll.Grid);

            // Three separate events, one each for the bullish, bearish and OI lists, all route to
            // the same ShowSymList handler.
            EventManager.Add("UpdateLTDateTime", UpdateLtDateTime);
            EventManager.Add("MarketOpenclr", MarketOpen);
            EventManager.Add("UpdateOI", UpdateOi);
            EventManager.Add("GlobalFontChanged", CustFontChanged);
            EventManager.Add("UpdateTSBUScrips", ShowSymList);
            EventManager.Add("UpdateTSBEScrips", ShowSymList);
            EventManager.Add("UpdateTSOIScrips", ShowSymList);
            EventManager.Add("ThemeChanged", OnThemeChanged);

            // A transparent, gripless tool strip with one help button is added to pnlhelp; the
            // button's click runs tb_Click.
            var cToolStrip = new CToolStrip();
            var helpButton = new ToolStripButton(Images.Images.Get("HELP")) { ToolTipText = Strings.Strings.Get("HELP") };
            helpButton.Click += tb_Click;
            cToolStrip.Items.Add(helpButton);
            cToolStrip.BackColor = System.Drawing.Color.Transparent;
            cToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            cToolStrip.Cursor = System.Windows.Forms.Cursors.Hand;
            pnlhelp.Controls.Add(cToolStrip);

            // Called once directly, so the theme colours apply before any ThemeChanged event
            // arrives.
            OnThemeChanged(null);
        }
        /// <summary>
        /// Checked at the top of OnLoad and of the theme and font handlers, so those return early
        /// while it is true.
        /// </summary>
        private bool _isDisposing = false;

        /// <summary>
        /// Theme handler: returns early once the form is disposing or disposed, so a late event
        /// does not touch released controls.
        /// </summary>
        private void OnThemeChanged(object? obj)
        {
            if (_isDisposing || IsDisposed) return;
            // Theme id 1 gives cLabel4 the system control background with TDef.ItemsColor text;
            // any other id gives a black background with white text.
            cLabel4.BackColor = Core.Table.Themes.CurrentThemeId() == 1 ? System.Drawing.SystemColors.Control : System.Drawing.Color.Black;
            cLabel4.ForeColor = Core.Table.Themes.CurrentThemeId() == 1 ? TDef.ItemsColor : System.Drawing.Color.White;
        }

        /// <summary>
        /// Help button handler: opens the "TSC" entry of FeatureMaster.MenuLinks and does nothing
        /// when the key is absent.
        /// </summary>
        private void tb_Click(object? sender, EventArgs e)
        {
            if (FeatureMaster.MenuLinks.ContainsKey("TSC"))
            {
                string tscurl = FeatureMaster.MenuLinks["TSC"];
                // An empty link is skipped, so no process is started for it.
                if (tscurl == "") return;
                // UseShellExecute passes the string to the operating system's default handler
                // rather than running it as an executable.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(tscurl) { UseShellExecute = true });
            }
        }

        /// <summary>
        /// Reapplies each table's own TableManager settings when the global font changes, unless
        /// the form is disposing or disposed.
        /// </summary>
        private void CustFontChanged(object? obj)
        {
            if (_isDisposing || IsDisposed) return;
            _tblBullish.Customize(_tmBull);
            _tblBearish.Customize(_tmBear);
            _tblOthers.Customize(_tmOther);
            _tblAll.Customize(_tmAll);
        }

        /// <summary>
        /// Returning before base.OnLoad means the Load event is not raised while disposing.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (_isDisposing) return;
            base.OnLoad(e);

            // Runs before LoadItem, which reads the TrendProcess properties into the controls.
            TrendProcess.Getvalues();
            LoadItem();
            AppLogs.Logs.WriteFeatureCount("TRENDSCANNER");
        }

        /// <summary>
        /// Copies the TDef item font, header font and fore colour into each manager before calling
        /// Customize, so each table redraws with them.
        /// </summary>
        private void UpdateFontStyle(object? obj)
        {
            _tmBull.ItemsFont = TDef.ItemsFont;
            _tmBull.HeaderFont = TDef.HeaderFont;
            _tmBull.ItemsColor = TDef.ForeColor;
            _tblBullish.Customize(_tmBull);

            _tmBear.ItemsFont = TDef.ItemsFont;
            _tmBear.HeaderFont = TDef.HeaderFont;
            _tmBear.ItemsColor = TDef.ForeColor;
            _tblBearish.Customize(_tmBear);

            _tmOther.ItemsFont = TDef.ItemsFont;
            _tmOther.HeaderFont = TDef.HeaderFont;
            _tmOther.ItemsColor = TDef.ForeColor;
            _tblOthers.Customize(_tmOther);

            _tmAll.ItemsFont = TDef.ItemsFont;
            _tmAll.HeaderFont = TDef.HeaderFont;
            _tmAll.ItemsColor = TDef.ForeColor;
            _tblAll.Customize(_tmAll);
        }
        /// <summary>
        /// Restores the saved filter state. Each card's Selected value also enables or disables its
        /// related inputs through chained assignment, and a selected card sets its filter code
        /// field.
        /// </summary>
        private void LoadItem()
        {
            _ishide = TrendProcess.Hide;
            ApplyHideState(_ishide);
            // Chained assignment: the saved flag is stored in txtOGUP.Enabled and then in
            // chkOpenHigh.Selected, so the gap box is editable only when the card is on.
            chkOpenHigh.Selected = txtOGUP.Enabled = TrendProcess.BUOPGAP;
            if (chkOpenHigh.Selected)
            {
                _oh = 1;
            }

            // Text is restored even when the card is off, so the box keeps the saved value while
            // disabled.
            txtOGUP.Text = TrendProcess.BUGapUp.ToString();

            chkRCPDHigh.Selected = TrendProcess.BURCPDAYHIGH;
            if (chkRCPDHigh.Selected)
            {
                _rch = 3;
            }

            chkPDayFPHigh.Selected = txtRCAbovePDayClose.Enabled = TrendProcess.BURCPDAYCLOSE;
            if (chkPDayFPHigh.Selected)
            {
                _fph = 5;
            }

            txtRCAbovePDayClose.Text = TrendProcess.BURCPClose.ToString();

            chkBullMA.Selected = txtBullPrice.Enabled = cboBullDays.Enabled = TrendProcess.BUMA;
            if (chkBullMA.Selected)
            {
                _maBull = 7;
            }

            txtBullPrice.Text = TrendProcess.BUMAPrice.ToString();
            // Uses the ToString form because the combo items are the strings of _maRange; for
            // example, a saved 50 matches the item "50".
            cboBullDays.SelectedItem = TrendProcess.BUMADay.ToString();

            chkResLevel.Selected = cboResLevel.Enabled = cboResPrd.Enabled = TrendProcess.BURES;
            if (chkResLevel.Selected)
            {
                // One selected card turns on all three period codes, 9, 15 and 17, whichever
                // period combo value is restored below.
                _resBullD = 9;
                _resBullW = 15;
                _resBullM = 17;
            }
            cboResLevel.SelectedItem = TrendProcess.BURESLevel;
            // Maps the saved period letter to a combo index: 'D' gives 0 (Daily), 'W' gives 1
            // (Weekly) and any other character gives 2 (Monthly).
            cboResPrd.SelectedIndex = TrendProcess.BURESPeriod == 'D' ? 0 : TrendProcess.BURESPeriod == 'W' ? 1 : 2;

            chkLtpAopavg.Selected = TrendProcess.BUALOAVG;
            if (chkLtpAopavg.Selected)
            {
                _bualtpao = 13;
            }

            chkOpenLow.Selected = txtOGDown.Enabled = TrendProcess.BEOPGAP;
            if (chkOpenLow.Selected)
            {
                _ol = 2;
            }

            txtOGDown.Text = TrendProcess.BEGapDown.ToString();

            chkRCPDLow.Selected = TrendProcess.BERCPDAYLOW;
            if (chkRCPDLow.Selected)
            {
                _rcl = 4;
            }

            chkPDayFPLow.Selected = txtRCBelowPDClose.Enabled = TrendProcess.BERCPDAYCLOSE;
            if (chkPDayFPLow.Selected)
            {
                _fpl = 6;
            }

            txtRCBelowPDClose.Text = TrendProcess.BERCPClose.ToString();

            chkBearMA.Selected = txtBearPrice.Enabled = cboBeardays.Enabled = TrendProcess.BEMA;
            if (chkBearMA.Selected)
            {
                _maBear = 8;
            }

            txtBearPrice.Text = TrendProcess.BEMAPrice.ToString();
            cboBeardays.SelectedItem = TrendProcess.BEMADay.ToString();

            chkSupLevel.Selected = cboSuplevel.Enabled = cboSupPrd.Enabled = TrendProcess.BESUP;
            if (chkSupLevel.Selected)
            {
                _supBearD = 10;
                _supBearW = 16;
                _supBearM = 18;
            }
            cboSuplevel.SelectedItem = TrendProcess.BESUPLevel;
            // Same mapping as the resistance period: 'D' gives 0, 'W' gives 1 and anything else
            // gives 2.
            cboSupPrd.SelectedIndex = TrendProcess.BESUPPeriod == 'D' ? 0 : TrendProcess.BESUPPeriod == 'W' ? 1 : 2;

            chkLtpBopavg.Selected = TrendProcess.BEBLOAVG;
            if (chkLtpBopavg.Selected)
            {
                _bebltpao = 14;
            }

            chkGreaterper.Selected = txtOIHigh.Enabled = TrendProcess.OTOIHigh;
            if (chkGreaterper.Selected)
            {
                _oih = 11;
            }

            txtOIHigh.Text = TrendProcess.OTOIUp.ToString();

            chkLowper.Selected = txtOILow.Enabled = TrendProcess.OTOILow;
            if (chkLowper.Selected)
            {
                _oil = 12;
            }

            txtOILow.Text = TrendProcess.OTOIDown.ToString();

            // Negative stored selections are ignored, so the per-tab fields stay at their defaults
            // of 0.
            if (TrendProcess.BUSelWL >= 0)
                _bullSelXch = TrendProcess.BUSelWL;
            if (TrendProcess.BUSelInd >= 0)
                _bullSelInd = TrendProcess.BUSelInd;
            if (!string.IsNullOrEmpty(TrendProcess.BUSelIndname))
                _bullSelIndName = TrendProcess.BUSelIndname;

            if (TrendProcess.BESelWL >= 0)
                _bearSelXch = TrendProcess.BESelWL;
            if (TrendProcess.BESelInd >= 0)
                _bearSelInd = TrendProcess.BESelInd;
            if (!string.IsNullOrEmpty(TrendProcess.BESelIndName))
                _bearSelIndName = TrendProcess.BESelIndName;


            if (TrendProcess.OTSelWL >= 0)
                _otSelXch = TrendProcess.OTSelWL;
            if (TrendProcess.OTSelInd >= 0)
                _otSelInd = TrendProcess.OTSelInd;
            if (!string.IsNullOrEmpty(TrendProcess.OTSelIndName))
                _otSelIndName = TrendProcess.OTSelIndName;

            // When the form was opened for a given tab, that index wins. Otherwise the first true
            // flag in the order bullish, bearish, others picks the tab, and with none set, index 0
            // is used.
            if (!_isSelectedindexchanged)
            {
                if (TrendProcess.TabBullish)
                {
                    tabCtrlTS.SelectedIndex = 0;
                    SelectTab();
                }
                else if (TrendProcess.TabBearish)
                {
                    tabCtrlTS.SelectedIndex = 1;
                    SelectTab();
                }
                else if (TrendProcess.TabOthers)
                {
                    tabCtrlTS.SelectedIndex = 2;
                    SelectTab();
                }
                else
                {
                    tabCtrlTS.SelectedIndex = 0;
                    SelectTab();
                }
            }
            else
            {
                // Reapplies the index that the constructor already set from selidx.
                tabCtrlTS.SelectedIndex = selidx;
                SelectTab();
            }
        }


        /// <summary>
        /// Refills cboIndices for the chosen entry and turns btnApply orange before any other step.
        /// It calls ToString directly on SelectedItem, so it expects a selected item.
        /// </summary>
        private void cboXch_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnApply.BackColor = System.Drawing.Color.Orange;
            _selXch = cboXch.SelectedIndex;
            _selXchName = cboXch.SelectedItem.ToString();
            cboIndices.Items.Clear();
            // For UserDiamond users cboXch holds only the watchlist entry. It is disabled here,
            // and cboIndices gets the WL.WList.GetWL() array, with the first item selected when
            // the array is not empty.
            if (LoginManager.Entitlement == FeatureMaster.UserDiamond)
            {
                cboXch.Enabled = false;
                cboIndices.Enabled = true;
                var wl = WL.WList.GetWL();
                if (wl.Length > 0)
                {
                    cboIndices.Items.AddRange(wl);
                    cboIndices.SelectedIndex = 0;
                }
            }
            else
            {
                // An index below UC.GetBrokerMktCount() is a market entry, because the market
                // names were added first in InitComponents.
                if (_selXch < UC.GetBrokerMktCount())
                {
                    _mid = UC.GetBrokerMktID(_selXch);
                    // PopulateIndices runs only when UC.IsActiveMarket(_mid) is true; otherwise
                    // cboIndices stays empty after the Clear above.
                    if (UC.IsActiveMarket(_mid))
                        PopulateIndices();
                }
                // The entry at or past the market count is the watchlist entry added last, so
                // cboIndices is filled from the WL.WList.GetWL() array instead.
                if (_selXch >= UC.GetBrokerMktCount())
                {
                    cboIndices.Items.AddRange(WL.WList.GetWL());
                    if (cboIndices.Items.Count > 0)
                        cboIndices.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Builds the index list for _mid. Every candidate list is kept only if it is non-null and
        /// holds no more than FeatureMaster.TotalSymbol tokens. For example, with a limit of 500,
        /// an index mapping 50 tokens is listed and one mapping 1800 is not.
        /// </summary>
        private void PopulateIndices()
        {
            // Clears again here, so the method can be called without relying on the caller's
            // Clear.
            if (cboIndices == null) return;
            cboIndices.Items.Clear();
            // Two lists are fetched: the "M" list feeds the main entries and the "SR" list feeds
            // the sorted section after the separator. Either may be null.
            string[]? indices = Symbols.SIMap.Indices(_mid, "M");
            string[]? sets = Symbols.SIMap.Indices(_mid, "SR");
            if (indices is { Length: > 0 })
            {
                var all = Symbols.Symbols.CashTokens(_mid);
                // "All Markets" is offered only when the whole cash token list fits within the
                // symbol limit.
                if (all != null && all.Count <= FeatureMaster.TotalSymbol) cboIndices.Items.Add("All Markets");

                foreach (var index in indices)
                {
                    all = Symbols.SIMap.MappedTokensList(_mid, index);
                    if (all != null && all.Count <= FeatureMaster.TotalSymbol) cboIndices.Items.Add(index);
                }

                // "Underlying FnO Scrips" comes last in this group and is added under the same
                // limit.
                all = Symbols.Symbols.CashInFO(_mid);
                if (all != null && all.Count <= FeatureMaster.TotalSymbol) cboIndices.Items.Add("Underlying FnO Scrips");
            }
            // For _mid 3, "All Markets" is appended when FODerivative returns a list, and the
            // Contains check stops a second copy when the cash list already added it.
            if (_mid == 3 && Symbols.Symbols.FODerivative(_mid) != null && !cboIndices.Items.Contains("All Markets"))
            {
                cboIndices.Items.Add("All Markets");
            }
            if (sets != null && sets.Length > 0)
            {
                // Sorted in place before filtering, so the kept entries appear in order.
                Array.Sort(sets);
                // The separator is added only when more than one item already exists, so a list of
                // zero or one item goes straight into the sorted entries.
                if (cboIndices.Items.Count > 1)
                {
                    cboIndices.Items.Add("__________________________");
                }
                // Applies the same non-null and TotalSymbol checks to each entry of the second
                // list.
                string[] set = [.. (from index in sets
                                    let idxtokens = Symbols.SIMap.MappedTokensList(_mid, index)
                                    where idxtokens != null && idxtokens.Count <= FeatureMaster.TotalSymbol
                                    select index)];
                cboIndices.Items.AddRange(set);
            }
            // With nothing listed, the method returns without setting any selection.
            if (cboIndices.Items.Count <= 0) return;
            switch (_mid)
            {
                case 1:
                    // For _mid 1, "Underlying FnO Scrips" is preferred when present; otherwise the
                    // first item is selected.
                    cboIndices.SelectedIndex = cboIndices.Items.Contains("Underlying FnO Scrips") ? cboIndices.Items.IndexOf("Underlying FnO Scrips") : 0;
                    break;
                case 2:
                    // IndexOf returns -1 when "SENSEX" is not listed, and a SelectedIndex of -1
                    // leaves the combo with no selection.
                    cboIndices.SelectedIndex = cboIndices.Items.IndexOf("SENSEX");
                    break;
                default:
                    cboIndices.SelectedIndex = 0;
                    break;
            }
        }


    }
}
