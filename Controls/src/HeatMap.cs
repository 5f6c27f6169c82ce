/*
 * Draws a squarified treemap heat map in pnlHeatMap at three levels: sectors, subsectors, or the
 * individual symbols of one group or watchlist. Sector and subsector figures come from JSON
 * endpoints built from the selected exchange name. The loaders turn each record into a TreeMap
 * tile in HMList and sort the list largest first, then CalcMap gives every tile a rectangle and a
 * colour taken from its percentage change. Painting draws HMList and stores the rectangles in
 * _rect, which mouse moves hit-test to set _pos for tooltips, clicks and context-menu actions. A
 * left click on a group tile switches to symbol level (_isClicked = 'Y'), after which every paint
 * rebuilds the tiles from live quotes, and a background thread refreshes the current view every 30
 * seconds.
 */
using Core;
using AppLogs;
using Data;
using Strings;
using Symbols;
using WL;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using System.Data;
using System.Net.Http;
using System.Threading.Tasks;
using System.Data.SqlClient;

namespace Controls
{
    public partial class HeatMap : UserControl
    {
        /// <summary>
        /// Tiles currently shown. The loaders rebuild it, CalcMap writes the positions, and paint
        /// and the mouse handlers address it by index in step with _rect.
        /// </summary>
        private readonly List<TreeMap> HMList;
        /// <summary>
        /// _mid is the market id of the selected exchange, or of the last token in watchlist mode.
        /// _pos is the index of the tile under the mouse, or -1 over a gap.
        /// </summary>
        private int _mid, _pos;
        /// <summary>
        /// _width/_height hold the panel size. During layout, _tmpWidth/_tmpHeight are the
        /// still-free area and _offsetX/_offsetY are its top-left corner, so both offsets must be
        /// zero before each layout.
        /// </summary>
        private double _width, _height, _tmpWidth, _tmpHeight, _offsetX, _offsetY;
        /// <summary>
        /// Percentage change is clamped to plus or minus this value before picking a colour, so
        /// every move of 10% or more gets the darkest shade.
        /// </summary>
        private const float ChangeLimit = 10;
        private readonly Sorter _sr;
        private readonly ToolTip _ttp = new ToolTip();
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        private string _status = "SecView";
        /// <summary>
        /// Keeps the Run loop going. OnHandleDestroyed clears it.
        /// </summary>
        private bool _proceed = true;
        /// <summary>
        /// The {0} placeholder receives the upper-cased market name in cboXch_SelectedIndexChanged.
        /// </summary>
        private readonly string HeatmapStaticUrl = LoginManager.HttpProtocal + LoginManager.AnalyticsIP + "//api/HeatMap/{0}";
        private string heatMapUrl = "";
        /// <summary>
        /// Last sector payload, kept so that a resize can lay it out again without a new request.
        /// </summary>
        private List<HeatMapData> _sectorData = new List<HeatMapData>();
        private Thread _thm;
        private CCMenu _secMenu;
        private string _secName = "", _wlname = "";
        private List<int> _tokens;
        /// <summary>
        /// 'Y' means symbol level. ProcessData then rebuilds HMList from quotes on every paint. 'N'
        /// means the tiles are sectors or subsectors from the API.
        /// </summary>
        private char _isClicked = 'N';
        /// <summary>
        /// Set only by the watchlist constructor. It picks the token source, turns off the cap-band
        /// filter and skips filter setup.
        /// </summary>
        private readonly bool _isWl;
        private Panel _pnlSnap;
        private CToolStrip _tsSnap;
        private ToolStripLabel _tslblSnapTitle;
        private SnapQuoteDQ _snapQuate;
        /// <summary>
        /// Tokens subscribed on demand for the group last drilled into. They are released when the
        /// next group is loaded and when the handle is destroyed.
        /// </summary>
        private List<int> _oldTokens;
        /// <summary>
        /// True until Run starts. While it is set, exchange and view changes made during setup do
        /// not fetch, and resizes do not lay out again.
        /// </summary>
        private bool _isInitialLoad;
        /// <summary>
        /// True when the subsector view was opened from a sector tile's menu. Only that sector's
        /// subsectors (IsSelectedsector) are then shown.
        /// </summary>
        private bool IssectorSubsector = false;

        /// <summary>
        /// Last mouse position that hit a tile. A move event at the same spot keeps _pos and the
        /// tooltip as they are.
        /// </summary>
        private int _mX, _mY;
        /// <summary>
        /// Drawn rectangles, parallel to HMList. It is null when nothing was drawn, which turns
        /// hit-testing off.
        /// </summary>
        private Rectangle[] _rect;
        private bool _issectView = true;
        private bool _issubsectView = false;
        private readonly string SubsectorStaticUrl = LoginManager.HttpProtocal + LoginManager.AnalyticsIP + "/api/HeatMap/Subsectors/{0}";
        private string SubSectorUrl = "";
        /// <summary>
        /// _com1 is comboBox1's index: 0 sizes symbols by market cap, 1 by traded value. It also
        /// picks the tooltip layout. _com2 is comboBox2's index for the cap band: 0 all, 1 small, 2
        /// mid, 3 large.
        /// </summary>
        private int _com1, _com2;

        public HeatMap()
        {
            InitializeComponent();
            
            // HMList and _sr exist before InitData, because selecting the first exchange there
            // raises cboXch_SelectedIndexChanged, which clears HMList.
            HMList = new List<TreeMap>();
            _oldTokens = new List<int>();
            _sr = new Sorter();

            cboWL.Visible = false;
            // Set before InitData so that the exchange selection made there only builds the URLs
            // and does not fetch.
            _isInitialLoad = true;

            InitData();

            // These panel handlers are hooked after InitData, so no paint or resize logic runs
            // before the exchange and URLs are set.
            this.pnlHeatMap.Paint += pnlHeatMap_Paint;
            this.pnlHeatMap.MouseClick += pnlHeatMap_MouseClick;
            this.pnlHeatMap.MouseMove += pnlHeatMap_MouseMove;
            this.pnlHeatMap.MouseEnter += pnlHeatMap_MouseEnter;
            this.pnlHeatMap.MouseLeave += pnlHeatMap_MouseLeave;
            this.pnlHeatMap.SizeChanged += pnlHeatMap_SizeChanged;

            InitSnapQuate();
        }

        /// <summary>
        /// Lays out the cached data again for the new panel size. It is skipped until Run has
        /// started.
        /// </summary>
        private void pnlHeatMap_SizeChanged(object sender, EventArgs e)
        {
            if (_isInitialLoad) return;
            RefreshHeatMap();
            this.pnlHeatMap.Invalidate();
        }

        /// <summary>
        /// Reuses the last sector list or SubsectorResponse without a new request. Symbol level
        /// needs nothing here, since each paint lays out again through ProcessData.
        /// </summary>
        private void RefreshHeatMap()
        {
            _offsetX = _offsetY = 0;
            if (chkSectorView.Checked)
            {
                LoadSectorData(_sectorData);
            }
            else if (chksubsectorview.Checked || _issubsectView)
            {
                LoadSubSectorData(SubsectorResponse);
            }
        }


        /// <summary>
        /// Watchlist variant: it shows the given tokens at symbol level only, hides every selector
        /// and collapses the top row to 1 pixel. _oldTokens stays null here, which the null checks
        /// in OnHandleDestroyed allow for.
        /// </summary>
        public HeatMap(List<int> t, string wl)
        {
            InitializeComponent();
            HMList = new List<TreeMap>();
            _sr = new Sorter();

            // _isWl must be set before InitData, which skips AddFilter for watchlists. cboWL is
            // made visible here and hidden again on the next line.
            _isWl = cboWL.Visible = true;
            comboBox1.Visible = comboBox2.Visible = chkSectorView.Visible = cboXch.Visible = cboWL.Visible = false;
            _isInitialLoad = true;
            _wlname = wl;
            _tokens = t;
            tableLayoutPanel1.RowStyles[0].Height = 1;
            InitData();

            this.pnlHeatMap.Paint += pnlHeatMap_Paint;
            this.pnlHeatMap.MouseClick += pnlHeatMap_MouseClick;
            this.pnlHeatMap.MouseMove += pnlHeatMap_MouseMove;
            this.pnlHeatMap.MouseEnter += pnlHeatMap_MouseEnter;
            this.pnlHeatMap.MouseLeave += pnlHeatMap_MouseLeave;
            this.pnlHeatMap.MouseHover += pnlHeatMap_MouseHover;
            this.pnlHeatMap.SizeChanged += pnlHeatMap_SizeChanged;
            InitSnapQuate();
        }
        private void pnlHeatMap_MouseHover(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Builds the group-level context menu from the checkbox state at call time, so callers
        /// update the check flags first. "Scrip list" is always present. Sector view adds "Sector
        /// Map" and "SubSector". Subsector view without sector view adds "SubSector Map".
        /// </summary>
        private ContextMenuStrip SectorMenuItem()
        {
            _secMenu = new CCMenu();

                ToolStripMenuItem scripListMenu = new ToolStripMenuItem(Strings.Strings.Get("SCRIPLIST")) { Name = "Scrip list" };
                scripListMenu.Click += OnScripList;
                _secMenu.Items.Add(scripListMenu);
           

            if (chkSectorView.Checked)
            {
                ToolStripMenuItem secMapMenu = new ToolStripMenuItem(Strings.Strings.Get("SECTORMAP")) { Name = "Sector Map" };
                secMapMenu.Click += OnSectorMap;
                _secMenu.Items.Add(secMapMenu);

                ToolStripMenuItem subsectorMenu= new ToolStripMenuItem(Strings.Strings.Get("SUBSECTOR")) { Name = "SubSector" };
                subsectorMenu.Click += OnSubSectorMap;
                _secMenu.Items.Add(subsectorMenu);
            }
            if (this.chksubsectorview.Checked || _issubsectView)
            {
                if(!chkSectorView.Checked)
                {
                    ToolStripMenuItem sectorMapMenu = new ToolStripMenuItem(Strings.Strings.Get("SUBSECTORMAP")) { Name = "SubSector Map" };
                    sectorMapMenu.Click += OnSubSectorMapView;
                    _secMenu.Items.Add(sectorMapMenu);
                }
                
            }

            return _secMenu;

        }

        /// <summary>
        /// Opens the subsector map window for the selected exchange, only when the "SECTORMAP"
        /// feature is accepted. The exchange is stored on SubSectorMap before the window is
        /// created.
        /// </summary>
        private void OnSubSectorMapView(object sender, EventArgs e)
        {
            SubSectorMap.exchange = this.cboXch.SelectedItem.ToString();
            if (FeatureMaster.Accepted("SECTORMAP"))
                WorkSpace.Manager.Create("Controls", "FrmSubSectorMap", null, WindowsBound.Get("FrmSectorMap"));
        }
        /// <summary>
        /// Drills from the hovered sector tile into its subsectors. The sector name is title-cased
        /// to match the keys of SectorWiseSubsector, e.g. "BANKING" becomes "Banking", and that key
        /// must exist in the dictionary for LoadSubsectorSectorData to index it.
        /// </summary>
        private void OnSubSectorMap(object sender, EventArgs e)
        {
            if (_pos < 0 || _pos >= HMList.Count) return;
            // Unchecking first lets chkSubsectorView_CheckedChanged run, if the box was checked,
            // and reset IssectorSubsector before it is set to true below.
            this.chksubsectorview.Checked = false;
            string SectorValue = HMList[_pos].Name;
            IsSelectedsector = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(SectorValue.ToLower());
            IssectorSubsector = true;
            this._issubsectView = true;
            SubsectorLoad();
        }

        /// <summary>
        /// Static, so every HeatMap instance shares it.
        /// </summary>
        static string IsSelectedsector = "";
        private void OnScripList(object sender, EventArgs e)
        {
            // _pos can be past the end after a reload shrinks the list, or -1 over a gap.
            if (_pos < 0 || _pos >= HMList.Count) return;
            // Opens the scrip list window with the hovered tile's TreeMap as its argument.
            WorkSpace.Manager.Create("Controls", "FrmHMScripList", HMList[_pos], WindowsBound.Get("FrmHeatmapScripList"));
        }

        

        /// <summary>
        /// Opens the sector map window for the selected exchange, gated by the "SECTORMAP" feature.
        /// </summary>
        private void OnSectorMap(object sender, EventArgs e)
        {
            SectorMap.exchange = this.cboXch.SelectedItem.ToString();
            if (FeatureMaster.Accepted("SECTORMAP"))
                WorkSpace.Manager.Create("Controls", "FrmSectorMap", null, WindowsBound.Get("FrmSectorMap"));
        }

        /// <summary>
        /// A right click runs the sector-view handler with the current check state. When sector
        /// view is checked, it rebuilds the menu, returns to sector level and fetches again.
        /// Otherwise it only enables the filters if a group has been drilled.
        /// </summary>
        private void pnlHeatMap_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                chkSectorView_CheckedChanged(null, null);
                return;
            }

            if (_pos < 0 || _pos >= HMList.Count) return;

            // At symbol level a left click goes to the symbol menu's double-click action for the
            // hovered token, not to a drill.
            if (_status == "SymView")
            {
                this._cMenuSym.DoubleClickEvent(this.HMList[_pos].token);
                return;
            }

            // Unchecking a checked box runs its CheckedChanged handler, which clears the matching
            // view flag. Because _isClicked is still 'N', the handler's EnableFiltering call
            // returns at once.
            if (_issectView)
            {
                this.chkSectorView.Checked = false;
                this.chksubsectorview.Checked = false;
            }
            if (_issubsectView)
            {
                this.chkSectorView.Checked = false;
                this.chksubsectorview.Checked = false;
            }

            // From here the hovered group's name drives LoadMCapSymData on the next paint.
            _secName = HMList[_pos].Name;
            this.Parent.Text = Strings.Strings.Get("HEATMAP") + " - " + _secName;
            _isClicked = 'Y';

            // EnableFiltering selects comboBox1 index 1 and comboBox2 index 0. Their handlers then
            // set _com1 = 1 and _com2 = 0, so a fresh drill shows all caps sized by traded value.
            EnableFiltering();
            this.pnlHeatMap.Invalidate();
           
        }

        private void pnlHeatMap_MouseEnter(object sender, EventArgs e)
        {
          this.pnlHeatMap.Cursor = Cursors.Hand;
        }
        /// <summary>
        /// Hit-tests the mouse against _rect and builds the tooltip for the tile found. _pos is
        /// reset to -1 on every new position, so menu actions over a gap do nothing.
        /// </summary>
        private void pnlHeatMap_MouseMove(object sender, MouseEventArgs e)
        {
            if (_rect == null) return;
            if (_mX == e.X && _mY == e.Y) return;
            Point ePoint = e.Location;
            _pos = -1;

            // There is no break, so if rectangles overlap the last one that matches wins.
            for (int i = 0; i < _rect.Length; i++)
            {
                if (_rect[i].Contains(ePoint))
                {
                    _pos = i;
                    _mX = e.X;
                    _mY = e.Y;
                }
            }

            if (_pos <= -1) return;
            if (_pos >= HMList.Count) return;
           string MarketCapital1 = "";
            string TooltipMarketCapital = "";
            // With _com1 == 1 at symbol level, the tooltip shows the live quote fields of the
            // hovered token. The token is also stored on the symbol menu, so its actions apply to
            // that tile.
            if (_com1 == 1)
            {
                if (_status == "SymView")
                {
                    int token = _cMenuSym.selectedToken = this.HMList[_pos].token;
                    TooltipMarketCapital += "Time : " + Symbol.Value(token, "SYMBOL_TIME") + "\r\n";
                    TooltipMarketCapital += "LTP @ Qty : " + Symbol.Value(token, "SYMBOL_TPRICE") + " @ " + Symbol.Value(token, "SYMBOL_VOLUME") + "\r\n";
                    TooltipMarketCapital += "Chg : " + Symbol.Value(token, "SYMBOL_CHANGE") + " ( " + Symbol.Value(token, "SYMBOL_CHANGEPC") + "% )\r\n";
                    TooltipMarketCapital += "T.Volume @ Avg Price : " + Symbol.Value(token, "SYMBOL_TOTVOL") + " @ " + Symbol.Value(token, "SYMBOL_AVG") + "\r\n";
                    double tot = 0.0;
                    // TryParse leaves tot at 0 when the value is not numeric, so the line shows
                    // "0".
                    double.TryParse(Symbol.Value(token, "SYMBOL_TOTVAL"), out tot);
                    TooltipMarketCapital += "T.Value : " + tot.ToString("N0") + "\r\n";

                    _ttp.ToolTipTitle = "Name : " + Symbols.Symbols.Name(token);
                    _ttp.SetToolTip(pnlHeatMap, TooltipMarketCapital);
                    _ttp.Active = true;
                    _ttp.AutoPopDelay = 10000;
                }
                else
                {
                    MarketCapital1 += "\r\n";
                    int total = HMList[_pos].adv + HMList[_pos].dec + HMList[_pos].unchg;
                    MarketCapital1 += "Scrips: " + total.ToString() + "\r\n";
                    MarketCapital1 += "Adv: " + HMList[_pos].adv.ToString() + "\r\n";
                    MarketCapital1 += "Dec: " + HMList[_pos].dec.ToString() + "\r\n";
                    MarketCapital1 += "UnChg: " + HMList[_pos].unchg.ToString();
                }
            }          
            string TotalMarketCapital = "";
            // With _com1 == 0 the tooltip shows the tile's size, labelled in crore, and its change
            // to two decimals.
            if (_com1 == 0)
            {
                TotalMarketCapital += "M.Cap(in Cr): ";
                TotalMarketCapital += HMList[_pos].Size.ToString("N0") + "\r\n";
                TotalMarketCapital += "%Chg: " + HMList[_pos].change.ToString("N2") + "%";
                TotalMarketCapital += MarketCapital1;

                _ttp.ToolTipTitle = HMList[_pos].Name;
                _ttp.SetToolTip(pnlHeatMap, TotalMarketCapital);
                _ttp.Active = true;
                _ttp.AutoPopDelay = 10000;
            }
        }

        /// <summary>
        /// Also hides the snap-quote panel whenever the pointer leaves the map.
        /// </summary>
        private void pnlHeatMap_MouseLeave(object sender, EventArgs e)
        {
            this.pnlHeatMap.Cursor = Cursors.Default;
            this._pnlSnap.Visible = false;
        }

        /// <summary>
        /// Builds the hidden snap-quote panel and places a help button in pnlhelp. The panel first
        /// gets a fixed size, which is then replaced by the quote control's own size.
        /// </summary>
        private void InitSnapQuate()
        {
            this._pnlSnap = new Panel { BorderStyle = BorderStyle.FixedSingle, Size = new Size(850, 321) };
            _tsSnap = new CToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top };
            this._tslblSnapTitle = new ToolStripLabel();

            this._tsSnap.Items.Add(this._tslblSnapTitle);

            this._snapQuate = new SnapQuoteDQ { Dock = DockStyle.Fill };
            this._pnlSnap.Controls.Add(_snapQuate);
            // The top-docked strip is added after the fill-docked quote. WinForms docks the
            // later-added control first, so the strip takes its band and the quote fills the rest.
            this._pnlSnap.Controls.Add(_tsSnap);
            this._pnlSnap.Width = _snapQuate.Width;
            this._pnlSnap.Height = _snapQuate.Height;
            this._pnlSnap.Visible = false;

            this.Controls.Add(_pnlSnap);

            CToolStrip tssHelp = new CToolStrip();
            ToolStripButton tbHelp = new ToolStripButton(Images.Images.Get("HELP"));
            tbHelp.ToolTipText = Strings.Strings.Get("HELP");
            tbHelp.Click += tb_Click;

            tssHelp.Items.Add(tbHelp);
            tssHelp.BackColor = System.Drawing.Color.Transparent;
            tssHelp.GripStyle = ToolStripGripStyle.Hidden;
            tssHelp.Cursor = Cursors.Hand;
            this.pnlhelp.Controls.Add(tssHelp);
        }

        /// <summary>
        /// Opens the link configured under "HMP", if there is one. An empty link is ignored.
        /// </summary>
        private void tb_Click(object sender, EventArgs e)
        {
            if (FeatureMaster.MenuLinks.ContainsKey("HMP"))
            {
                string strUrl = FeatureMaster.MenuLinks["HMP"];
                if (strUrl == "")
                    return;

                Process.Start(strUrl);
            }
        }

        /// <summary>
        /// Fills the exchange list from the broker's markets, with "MCX" entries removed. Selecting
        /// index 0 raises cboXch_SelectedIndexChanged, which sets _mid and builds both URLs.
        /// </summary>
        private void InitData()
        {
            this.cboXch.Items.Clear();
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
            {
                cboXch.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            }
            if (cboXch.Items.Contains("MCX") || cboXch.Items.Contains("mcx"))
            {
                this.cboXch.Items.Remove("MCX");
                this.cboXch.Items.Remove("mcx");
            }
            this.cboXch.SelectedIndex = 0;
            if (!_isWl) AddFilter();
        }

        /// <summary>
        /// The order of the items matters. comboBox1 index 0 means market cap and 1 means traded
        /// value. comboBox2 indexes 1, 2 and 3 are the bands filtered in LoadMCapSymData: below
        /// 5000 crore, 5000 up to 20000, and 20000 or more.
        /// </summary>
        private void AddFilter()
        {
            if (this.comboBox1 != null)
            {
                this.comboBox1.Items.Clear();
                this.comboBox1.Items.Add("M.Cap in Cr");
                this.comboBox1.Items.Add("Turnover in Cr");
            }

            if (this.comboBox2 != null)
            {
                this.comboBox2.Items.Clear();
                this.comboBox2.Items.Add("All Cap");
                this.comboBox2.Items.Add("Small Cap");
                this.comboBox2.Items.Add("Mid Cap");
                this.comboBox2.Items.Add("Large Cap");
            }
        }

        /// <summary>
        /// Waits 100 ms, then clears _isInitialLoad so that handlers may fetch from then on. After
        /// that it refreshes at once and then every 30 seconds until _proceed is false.
        /// </summary>
        private void Run()
        {
            Thread.Sleep(100);
            _isInitialLoad = false;

            while (_proceed)
            {
                RefershData();
                Thread.Sleep(30000);
            }
        }

        /// <summary>
        /// Marshals the refresh onto the UI thread with a blocking Invoke. The fetch methods are
        /// async and not awaited, so the Invalidate that follows repaints the current tiles before
        /// new data arrives. At symbol level neither flag is set, and the repaint alone reloads
        /// quotes through ProcessData.
        /// </summary>
        private void RefershData()
        {

            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    if (_issectView)
                    {
                        getDataFromAPI();
                    }
                    else if (_issubsectView)
                    {
                        GetSubsectorApiResponseAsync();

                    }

                    this.pnlHeatMap.Invalidate();
                }));
            }

            else
            {
                if (_issectView)
                {
                    getDataFromAPI();
                }
                else if (_issubsectView)
                {
                    GetSubsectorApiResponseAsync();

                }
                this.pnlHeatMap.Invalidate();
            }
        }

        private void pnlHeatMap_Paint(object sender, PaintEventArgs e)
        {
            MakeMap(e.Graphics);
        }
        /// <summary>
        /// Rebuilds symbol-level data, then draws every tile and stores its rectangle for
        /// hit-testing. The outer try covers ProcessData and the inner one the drawing. Both log
        /// errors and do not rethrow.
        /// </summary>
        private void MakeMap(Graphics g)
        {
            try
            {
                if (g == null) return;
                _width = this.pnlHeatMap.Width;
                _height = this.pnlHeatMap.Height;

                ProcessData();

                // With nothing to show, clearing _rect and the tooltip stops hover and click from
                // using stale tiles.
                if (HMList == null || HMList.Count <= 0)
                {
                    _rect = null;
                    this._ttp.SetToolTip(this.pnlHeatMap, "");
                    return;
                }

                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                Pen whitePen = new Pen(Color.White, 1);
                StringFormat stringFormat = new StringFormat()
                {
                    LineAlignment = StringAlignment.Center,
                    Alignment = StringAlignment.Center,

                };
                StringFormat stringFormat1 = new StringFormat();
                stringFormat1.LineAlignment = StringAlignment.Near;
                stringFormat1.Alignment = StringAlignment.Center;


                try
                {
                    // Reallocated on every paint with the same length as HMList. X and Y are
                    // truncated and the sizes rounded.
                    _rect = new Rectangle[HMList.Count];
                    for (int x = 0; x < HMList.Count; x++)
                    {
                        Rectangle r = new Rectangle((int)HMList[x].X,
                            (int)HMList[x].Y,
                            (int)Math.Round(HMList[x].Width),
                            (int)Math.Round(HMList[x].Height));
                        _rect[x] = r;

                        using (System.Drawing.Brush btu = new SolidBrush(Color.FromArgb(HMList[x].r, HMList[x].g, HMList[x].b)))
                        {
                            g.FillRectangle(btu, r);
                        }
                        g.DrawRectangle(whitePen, r);

                        float height = (float)HMList[x].Height;
                        float width = (float)HMList[x].Width;

                        // Tiles under 18 pixels high or 28 wide are filled but get no text.
                        if (height < 18 || width < 28)
                            continue;

                        /* 
                         * ===== Text drawing for heatmap tiles =====
                         *
                         * This section calculates how much room is available inside the tile,
                         * chooses the largest font size that still fits, wraps long symbol
                         * names into multiple text lines when needed, and draws the symbol
                         * name with the % change immediately below it as one compact block.
                         */
                        // Calculate the available tile height and width first because all
                        // text-fitting decisions below depend on the space inside this rectangle.
                        float tileSide = Math.Min(height, width);
                        // The font starts at 13% of the shorter side, kept between 5 and 11
                        // points. A 60x120 tile starts at 7.8 pt, and a 200x300 tile is capped at
                        // 11 pt.
                        float startingFontSize = Math.Max(5, Math.Min(tileSide * 0.13f, 11));
                        // The format always shows the sign: 1.234 gives "+1.23%", -0.5 gives
                        // "-0.50%" and 0 gives "0.00%".
                        string changeText = HMList[x].change.ToString("+0.00;-0.00;0.00") + "%";
                        /* wrappedTextFormat is used for the company or symbol name.
                         * Alignment = Center keeps each wrapped line horizontally centered.
                         * LineAlignment = Near draws the first wrapped line near the top.
                         * Trimming = Word allows long words/names to break naturally.
                         * FormatFlags = 0 allows MeasureString() to calculate multiple text lines.
                         */
                        StringFormat wrappedTextFormat = new StringFormat
                        {
                            Alignment = StringAlignment.Center,
                            LineAlignment = StringAlignment.Near,
                            Trimming = StringTrimming.Word,
                            FormatFlags = 0
                        };

                        if (height >= 36)
                        {
                            // Start with the largest preferred font and reduce only when the
                            // name and % change together do not fit in the rectangle.
                            float bestNameHeight = 0;
                            float bestChangeHeight = 0;
                            float bestBlockY = 0;
                            Font bestNameFont = null;
                            Font bestChangeFont = null;

                            // Tries sizes in 0.5-point steps and keeps the first pair that fits.
                            // At 5 points the pair is accepted even if it does not fit. Fonts from
                            // rejected sizes are disposed inside the loop, and the accepted pair
                            // after drawing.
                            for (float fontSize = startingFontSize; fontSize >= 5; fontSize -= 0.5f)
                            {
                                // The change text uses 85% of the name size, but never less than 5
                                // points.
                                float currentChangeFontSize = Math.Max(5, fontSize * 0.85f);
                                Font candidateNameFont = new Font("Segoe UI", fontSize, FontStyle.Regular, GraphicsUnit.Point);
                                Font candidateChangeFont = new Font("Segoe UI", currentChangeFontSize, FontStyle.Regular, GraphicsUnit.Point);
                                float oneLineHeight = g.MeasureString("Wj", candidateNameFont).Height;

                                // MeasureString() checks how tall the full name becomes when it is
                                // wrapped to the tile width, so the whole block can be centered later.
                                SizeF nameSize = g.MeasureString(HMList[x].Name, candidateNameFont, (int)(width - 6), wrappedTextFormat);
                                SizeF changeSize = g.MeasureString(changeText, candidateChangeFont);
                                // Limit the name to two lines before testing the heights. Extremely
                                // long names are word-trimmed, which keeps the text inside the tile.
                                float maxNameHeight = Math.Min(nameSize.Height, oneLineHeight * 2 + 2);
                                float gap = 3;
                                float blockHeight = maxNameHeight + changeSize.Height + gap;

                                // The block must fit in the height minus 6 pixels of padding. For
                                // a 40-pixel tile, name, change and the 3-pixel gap must come to
                                // 34 pixels or less.
                                if (blockHeight <= height - 6 || fontSize <= 5)
                                {
                                    // Calculate exactly where the name starts so the name + gap +
                                    // % change block is centered vertically inside the tile.
                                    float nameHeight = maxNameHeight;
                                    float percentageHeight = changeSize.Height;
                                    // Example: with height 60, name 15, change 13 and gap 3, the
                                    // block is 31 high and starts at r.Y + 14.5.
                                    float blockY = r.Y + (height - (nameHeight + percentageHeight + gap)) / 2f;

                                    bestNameHeight = nameHeight;
                                    bestChangeHeight = percentageHeight;
                                    bestBlockY = blockY;
                                    bestNameFont = candidateNameFont;
                                    bestChangeFont = candidateChangeFont;
                                    break;
                                }

                                candidateNameFont.Dispose();
                                candidateChangeFont.Dispose();
                            }

                            if (bestNameFont != null)
                            {
                                // Company name is drawn first using its own rectangle and font.
                                RectangleF namePos = new RectangleF(r.X + 3, bestBlockY, width - 6, bestNameHeight + 2);
                                // % change is drawn below it with a small fixed gap between them.
                                RectangleF percentagePos = new RectangleF(r.X, bestBlockY + bestNameHeight + 2, width, bestChangeHeight + 2);

                                g.DrawString(HMList[x].Name, bestNameFont, Brushes.White, namePos, wrappedTextFormat);
                                g.DrawString(changeText, bestChangeFont, Brushes.White, percentagePos, stringFormat);

                                bestNameFont.Dispose();
                                bestChangeFont.Dispose();
                            }
                        }
                        else
                        {
                            // Short tiles do not have enough height for a two-line name block, so
                            // the text is drawn on a single line.
                            using (Font fontMarlett = new Font("Segoe UI", startingFontSize, FontStyle.Regular, GraphicsUnit.Point))
                            {
                                // Tiles 18 to 35 pixels high show name and change on one centred
                                // line when at least 70 pixels wide, and only the name when
                                // narrower.
                                if (width >= 70)
                                    g.DrawString(HMList[x].Name + " " + changeText, fontMarlett, Brushes.White, r, stringFormat);
                                else
                                    g.DrawString(HMList[x].Name, fontMarlett, Brushes.White, r, stringFormat);
                            }
                        }

                        wrappedTextFormat.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    Logs.Write(ex, "HeatMap Paint");
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "HeatMap Paint");
            }
        }
        /// <summary>
        /// Filters stay disabled until a group is drilled. In normal mode, checking sector view
        /// raises its handler, which builds the menu and resets to sector level. It does not fetch
        /// while _isInitialLoad is set, so the first request comes from Run's first refresh.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.comboBox1.Enabled = this.comboBox2.Enabled = false;

            if (!_isWl)
            {
                if (this.cboXch.Items.Count > LoginManager.SetDefaultExchangeID)
                    this.cboXch.SelectedIndex = LoginManager.SetDefaultExchangeID;
                this.chkSectorView.Checked = true;
            }
            else
            {
                // Watchlist mode starts straight at symbol level, sized by traded value, so every
                // paint builds tiles from _tokens.
                _com1 = 1;
                _isClicked = 'Y';
                _status = "SymView";

                if (this.cboWL.Items.Count > 0)
                {
                    if (cboWL.Items.Contains(_wlname))
                    {
                        this.cboWL.SelectedItem = _wlname;
                    }
                    else
                        this.cboWL.SelectedIndex = 0;
                }
            }

            _thm = new Thread(Run) { IsBackground = true, Name = "Heat Map Thread" };
            _thm.Start();

            // Restores the saved exchange. If this runs before Run clears _isInitialLoad, the
            // exchange handler only rebuilds the URLs, which the first refresh then uses.
            SetControls();
            Logs.WriteFeatureCount("HEATMAP");

        }

        /// <summary>
        /// Reads the "&lt;exchange&gt;,&lt;True|False&gt;" string written by SaveControls. It needs
        /// at least two parts but only applies the exchange.
        /// </summary>
        private void SetControls()
        {
            string lastStatus = Store.Get("HEATMAP");

            if (string.IsNullOrEmpty(lastStatus)) return;
            string[] stss = lastStatus.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

            if (stss.Length < 2) return;

            this.cboXch.SelectedItem = stss[0];
        }

        /// <summary>
        /// Reloads the chosen watchlist's tokens. After start-up it repaints, and ProcessData then
        /// rebuilds the tiles.
        /// </summary>
        private void cboWL_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboWL.SelectedIndex < 0) return;

            _wlname = cboWL.SelectedItem.ToString().Trim();
            GetToken();

            if (!_isInitialLoad) this.pnlHeatMap.Invalidate();
        }

        private void GetToken()
        {
            _tokens = WList.GetWLItems(_wlname);
        }

        /// <summary>
        /// Stops the refresh loop and releases on-demand tokens. It then saves the exchange and
        /// view before ending the thread.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            _proceed = false;

            if (_oldTokens != null && _oldTokens.Count > 0)
                BList.RemoveTradeFnOToken(_oldTokens);

            SaveControls();
            _thm.Abort();
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Stores "&lt;exchange&gt;,&lt;sector view checked&gt;" under "HEATMAP". A null selection
        /// gives an empty exchange part.
        /// </summary>
        private void SaveControls()
        {
            if (this.cboXch != null && this.chkSectorView != null)
            {
                string newString = this.cboXch.SelectedItem?.ToString() + "," + this.chkSectorView.Checked.ToString();

                Store.Insert("HEATMAP", newString);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }

        /// <summary>
        /// Switches market: sets _mid from the list index, clears the tiles, warns when the market
        /// is not subscribed, and rebuilds both URLs from the upper-cased market name. After
        /// start-up it fetches again for whichever checkbox is checked.
        /// </summary>
        private void cboXch_SelectedIndexChanged(object sender, EventArgs e)
        {
            _mid = UC.GetBrokerMktID(cboXch.SelectedIndex);
            string MarketName = UC.GetMarketName(_mid);

            if (HMList!= null)
            {
                this.pnlHeatMap.Invalidate();
                HMList.Clear();
            }
            if (!UC.IsActiveMarket(_mid))
            {
                ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + MarketName + " " + Strings.Strings.Get("XCH"));
            }
            heatMapUrl = string.Format(HeatmapStaticUrl, MarketName.ToUpper());
            SubSectorUrl = string.Format(SubsectorStaticUrl, MarketName.ToUpper());
            if (!_isInitialLoad)
            {
                if (this.chkSectorView.Checked)
                    getDataFromAPI();
                else if (this.chksubsectorview.Checked)
                    GetSubsectorApiResponseAsync();
            }
        }

        /// <summary>
        /// Starts the sector request without waiting for it, so _status is set before the response
        /// arrives.
        /// </summary>
        private void getDataFromAPI()
        {
            _offsetX = _offsetY = 0;
             GetHeatMapDatafromServer();
            _status = "SecView";
        }

        /// <summary>
        /// Only at symbol level: rebuilds the tiles from quotes, re-sizes them by traded value when
        /// _com1 is 1, lays them out, and installs the symbol context menu. It runs on every paint,
        /// so the tiles follow live quotes.
        /// </summary>
        private void ProcessData()
        {
            _offsetX = _offsetY = 0;

            if (_isClicked == 'Y')
            {
                LoadMCapSymData();

                if (_com1 == 1)
                    LoadToSymData();

                CalcMap();
                _status = "SymView";
                pnlHeatMap.ContextMenuStrip = _cMenuSym.MkMenu(true);
            }
        }

        /// <summary>
        /// Keeps the tokens already chosen by LoadMCapSymData, cap band included, and re-sizes each
        /// by traded value. Tokens with no volume or no name are dropped.
        /// </summary>
        private void LoadToSymData()
        {
            if (HMList == null || HMList.Count <= 0) return;

            List<TreeMap> _datacache = HMList.ToList();
            if (_datacache.Count <= 0) return;
            HMList.Clear();

            foreach (int token in _datacache.Select(tt => tt.token))
            {
                int vol;
                int.TryParse(Symbol.Value(token, "SYMBOL_TOTVOL"), out vol);
                if (vol <= 0) continue;

                // Series "XX" uses the full name, and every other series uses the ticker.
                string name = Symbols.Symbols.Series(token) == "XX" ? Symbols.Symbols.Name(token) : Symbols.Symbols.Ticker(token);
                if (name == "") continue;

                double cp;
                double.TryParse(Symbol.Value(token, "SYMBOL_CHANGEPC"), out cp);

                string opType = Symbols.Symbols.OPType(token);
                double tvalue = 0;
                // For these option types the value is (average price + strike) x volume. Example:
                // 12.5 + 100 with volume 1000 gives 112,500. Other tokens use the total traded
                // value.
                if (opType == "CA" || opType == "CE" || opType == "PA" || opType == "PE")
                {
                    double tp;
                    double.TryParse(Symbol.Value(token, "SYMBOL_AVG"), out tp);

                    double dStrikePrice;
                    double.TryParse(Symbols.Symbols.StrikePrice(token), out dStrikePrice);

                    tvalue = (tp + dStrikePrice) * vol;
                }
                else
                    double.TryParse(Symbol.Value(token, "SYMBOL_TOTVAL"), out tvalue);

                // Dividing by ten million gives crore, the unit in the tooltip and filter labels,
                // so 112,500 becomes 0.01125.
                double cap = tvalue / (10 * 1000 * 1000);
                HMList.Add(new TreeMap(_mid, token, name, cap, cp, new List<int>(), 0, 0, 0));
            }
            if (HMList == null) return;
            _sr.InsertionSort(HMList, Compare);
        }

        /// <summary>
        /// Builds symbol tiles for the drilled group, or for the watchlist, sized by market cap in
        /// crore. Tokens with no volume, no name, or no positive cap are skipped, and then the band
        /// filter applies.
        /// </summary>
        private void LoadMCapSymData()
        {
            try
            {
                if (HMList == null) return;
                HMList.Clear();

                int[] tokens = null;
                if (_isWl == false)
                {
                    if (!UC.IsActiveMarket(_mid)) return;
                    if (_secName == "") return;
                    // The sector index map is tried first. When it has no list, the group is
                    // looked up by case-insensitive name among the peer groups.
                    List<int> symlist = SIMap.MappedTokensList(_mid, _secName);
                    if (symlist == null)
                    {
                        var sectorList = Groups.Peergroups(_mid).ToList();
                        int pos = sectorList.FindIndex(f => string.Equals(f, _secName, StringComparison.OrdinalIgnoreCase));
                        symlist = Groups.PeerGroupList(_mid, pos);
                    }
                    if (symlist != null)
                        tokens = symlist.ToArray();

                    // With on-demand subscription, it requests quotes for the group's tokens and
                    // pauses 500 ms on the calling thread, which is the UI thread when reached
                    // from paint. It then releases the previously recorded list and records this
                    // one.
                    if (LoginManager.IsOnDemandSubscribe)
                    {
                        DataParseSnap.AddOnDemandFnOTokens(symlist);
                        System.Threading.Thread.Sleep(500);

                        if (_oldTokens != null && _oldTokens.Count > 0)
                            BList.RemoveTradeFnOToken(_oldTokens);

                        _oldTokens = symlist;
                    }
                }
                else if (_tokens != null)
                    tokens = _tokens.ToArray();
                if (tokens == null || tokens.Length == 0) return;

                foreach (var token in tokens)
                {
                    int vol;
                    int.TryParse(Symbol.Value(token, "SYMBOL_TOTVOL"), out vol);
                    if (vol <= 0) continue;

                    string name = Symbols.Symbols.Ticker(token);
                    if (name == "") continue;

                    // In watchlist mode each token carries its own market, so _mid follows the
                    // current token.
                    if (_isWl == true)
                        this._mid = Symbols.Symbols.MarketID(token);
                    double ltp;
                    double.TryParse(Symbol.Value(token, "SYMBOL_TPRICE"), out ltp);
                    double cp;
                    double.TryParse(Symbol.Value(token, "SYMBOL_CHANGEPC"), out cp);
                    double cap = 0;

                    // Cap is share count x last price / 10^7. For market id 3 the share count is
                    // the day's volume. A zero count gives cap 0, and the token is skipped below.
                    long totShares = (_mid == 3) ? vol : Groups.GetTotalShares(_mid, name);
                    if (totShares == 0)
                        cap += 0;
                    else
                    {
                        double cap1 = totShares * ltp;
                        cap += cap1 / (10 * 1000 * 1000);
                    }

                    if (cap <= 0) continue;

                    if (_isWl == false)
                    {
                        // Bands in crore: a cap of 7500 is kept for band 2 and skipped for bands 1
                        // and 3. Band 0 keeps everything.
                        switch (_com2)
                        {
                            case 1:
                                if (cap >= 5000) continue;
                                break;
                            case 2:
                                if (cap < 5000) continue;
                                if (cap >= 20000) continue;
                                break;
                            case 3:
                                if (cap < 20000) continue;
                                break;
                        }
                    }

                    HMList.Add(new TreeMap(_mid, token, name, cap, cp, new List<int>(), 0, 0, 0));
                }

                if (HMList == null) return;
                _sr.InsertionSort(HMList, Compare);
            }
            catch (Exception ex)
            {
                Logs.Write("Load sector symbol data loading issue:\t" + ex.ToString());
            }
        }

        /// <summary>
        /// Makes one tile per API sector. The size is MarketCapital / 1e9, the colour comes from
        /// the cap-weighted average change, and the tokens come from the sector index map. Sorted
        /// and laid out, the tiles are painted at once with Refresh.
        /// </summary>
        private void LoadSectorData(List<HeatMapData> data)
        {
            try
            {
                HMList.Clear();
                List<int> tokens = new List<int>();
                double cap = 0;
                double cp = 0;
                int adv = 0;
                int dec = 0;
                int unchg = 0;
                var sectorList = SIMap.Indices(_mid, "SR");
                // If the market has no "SR" indices, HMList is left empty and nothing is laid out.
                if (sectorList == null || sectorList.Length == 0) return;

                foreach (var item in data)
                {
                    string name = item.SectorName;
                    tokens = SIMap.MappedTokensList(_mid, name);
                    cap = (item.MarketCapital) / 1000000000;
                    double atg = item.AvgChange;
                    adv = item.Advances;
                    dec = item.Declines;
                    unchg = item.Unchanged; ;
                    cp = item.MktCapWtdAvgChgPer;

                    HMList.Add(new TreeMap(_mid, 0, name, cap, cp, tokens, adv, dec, unchg));
                }

                if (HMList == null) return;
                _sr.InsertionSort(HMList, Compare);
                CalcMap();
                this.pnlHeatMap.Refresh();
            }
            catch (Exception ex)
            {
                Logs.Write("HeapMap Loading Data:\t" + ex);
            }
        }

        /// <summary>
        /// Same as LoadSectorData, but each subsector's tokens come from the peer group whose name
        /// matches it, ignoring case.
        /// </summary>
        private void LoadSubSectorData(List<SubSectorData> data)
        {
            
            try
            {
                HMList.Clear();
                List<int> tokens = new List<int>();
                double cap = 0;
                double cp = 0;
                int adv = 0;
                int dec = 0;
                int unchg = 0;
                
                var sectorList = Groups.Peergroups(_mid).Where(s => s != null).ToArray();
                if (sectorList == null || sectorList.Length == 0) return;

              
                foreach (var item in data)
                {
                    string name = item.SubSectorName;
                    var list = Groups.Peergroups(_mid).ToList();
                    int pos = list.FindIndex(f => string.Equals(f, name, StringComparison.OrdinalIgnoreCase));
                    tokens = Groups.PeerGroupList(_mid, pos);
                    
                    cap = (item.MarketCapital) / 1000000000;
                    double atg = item.AvgChange;
                    adv = item.Advances;
                    dec = item.Declines;
                    unchg = item.Unchanged; ;
                    cp = item.MktCapWtdAvgChgPer;

                    HMList.Add(new TreeMap(_mid, 0, name, cap, cp, tokens, adv, dec, unchg));
                }

                if (HMList == null) return;
                _sr.InsertionSort(HMList, Compare);
                CalcMap();
                this.pnlHeatMap.Refresh();
            }
            catch (Exception ex)
            {
                Logs.Write("HeapMap Loading Data:\t" + ex);
            }
        }
        /// <summary>
        /// async void, so callers cannot await it and errors only reach the log. Started from the
        /// UI thread, the code after the await resumes there under the WinForms synchronization
        /// context.
        /// </summary>
        private async void GetHeatMapDatafromServer()
        {
            try
            {
                var response = await EndPointService.GetApiDataAsync<HeatMapResponse>(heatMapUrl);
                if (response != null)
                {
                    _sectorData = response.data;
                    LoadSectorData(_sectorData);
                }
                else
                {
                    // A null response invalidates and then clears. The paint runs later, so it
                    // sees the empty list.
                    pnlHeatMap.Invalidate();
                    HMList.Clear();
                    return;
                }
                _status = "SecView";
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }
        /// <summary>
        /// Largest size first. It never returns 0, so equal sizes compare as 1.
        /// </summary>
        private static int Compare(TreeMap t1, TreeMap t2)
        {
            return (t1.Size > t2.Size) ? -1 : 1;
        }

        /// <summary>
        /// Squarified layout. Sizes are compressed by a square root and scaled to the panel area,
        /// and colours are set from the change. Tiles are then packed in strips along the shorter
        /// side of the free area. A strip is closed as soon as adding the next tile makes the
        /// aspect ratio worse.
        /// </summary>
        private void CalcMap()
        {
            try
            {
                _width = _tmpWidth = this.pnlHeatMap.Width;
                _height = _tmpHeight = this.pnlHeatMap.Height;

                // A square root narrows the spread: sizes 400 and 100 become 20 and 10, an area
                // ratio of 2:1 instead of 4:1. Negative sizes count as 0.
                foreach (TreeMap tm in HMList)
                    tm.tmp_Size = Math.Sqrt((tm.tmp_Size > 0) ? tm.tmp_Size : 0);

                double tmp1_temp = 0;
                double tmp1 = 0;

                tmp1 = tmp1 + HMList.Sum(tr => tr.tmp_Size);
                if (tmp1 > 0)
                {
                    // Scaled sizes add up to a hundredth of the panel area, and Try multiplies by
                    // 100 again. A 600x300 panel with roots 20 and 10 gives a factor of 60, so the
                    // sizes become 1200 and 600.
                    tmp1_temp = (_width * _height) / tmp1 / 100;
                }

                foreach (TreeMap tm in HMList)
                {
                    tm.tmp_Size = tmp1_temp * tm.tmp_Size;
                    double area = tm.tmp_change;

                    if (area > ChangeLimit) area = ChangeLimit;
                    if (area < -ChangeLimit) area = -ChangeLimit;

                    // Example: +5.5% gives t = 0.5 and the colour (29, 137, 75).
                    if (area >= 1) // Strong Positive: 1% to 10%+ (Green → dark green)
                    {
                        // Smooth gradient from #27AE60 to #146437
                        double t = Math.Min((area - 1) / 9.0, 1.0); // 1 → 10
                        tm.r = (int)(0x27 + t * (0x14 - 0x27)); // 39 → 20
                        tm.g = (int)(0xAE + t * (0x64 - 0xAE)); // 174 → 100
                        tm.b = (int)(0x60 + t * (0x37 - 0x60)); // 96 → 55
                    }
                    else if (area >= 0.5) // Mild Positive: 0.5% to <1% (Light green → green)
                    {
                        // Gradient from #52BE80 to #27AE60
                        double t = (area - 0.5) / 0.5; // 0.5 → 1
                        tm.r = (int)(0x52 + t * (0x27 - 0x52)); // 82 → 39
                        tm.g = (int)(0xBE + t * (0xAE - 0xBE)); // 190 → 174
                        tm.b = (int)(0x80 + t * (0x60 - 0x80)); // 128 → 96
                    }
                    else if (area >= 0) // Marginal Positive: 0% to <0.5% (Lighter → light green)
                    {
                        // Gradient from #58C484 to #52BE80
                        double t = (area / 0.5); // 0 → 1
                        tm.r = (int)(0x58 + t * (0x52 - 0x58)); // 88 → 82
                        tm.g = (int)(0xC4 + t * (0xBE - 0xC4)); // 196 → 190
                        tm.b = (int)(0x84 + t * (0x80 - 0x84)); // 132 → 128
                    }
                    else if (area > -0.5) // Marginal Negative: -0.5% to <0% (Red → slightly deeper red)
                    {
                        // Gradient from #E74C3C to #E74637
                        double t = (Math.Abs(area) / 0.5); // 0 → 1
                        tm.r = (int)(0xE7 + t * 0); // 231 → 231
                        tm.g = (int)(0x4C + t * (0x46 - 0x4C)); // 76 → 70
                        tm.b = (int)(0x3C + t * (0x37 - 0x3C)); // 60 → 55
                    }
                    else if (area > -1) // Mild Negative: -1% to <-0.5% (Red → crimson)
                    {
                        // Gradient from #E74637 to #C0392B
                        double t = (Math.Abs(area) - 0.5) / 0.5; // 0 → 1
                        tm.r = (int)(0xE7 + t * (0xC0 - 0xE7)); // 231 → 192
                        tm.g = (int)(0x46 + t * (0x39 - 0x46)); // 70 → 57
                        tm.b = (int)(0x37 + t * (0x2B - 0x37)); // 55 → 43
                    }
                    else // Strong Negative: -1% to -10%+ (Crimson → dark red)
                    {
                        // Gradient from #C0392B to #64140F
                        double t = Math.Min((Math.Abs(area) - 1) / 9.0, 1.0); // 1 → 10
                        tm.r = (int)(0xC0 + t * (0x64 - 0xC0)); // 192 → 100
                        tm.g = (int)(0x39 + t * (0x14 - 0x39)); // 57 → 20
                        tm.b = (int)(0x2B + t * (0x0F - 0x2B)); // 43 → 15
                    }

                    // The clamped change is stored back, so tmp_change stays within plus or minus
                    // 10 after layout.
                    tm.tmp_change = area;
                }

                int c = 0, d = 0;
                double tmp = 1e7;
                bool vert = DrawVert(_tmpWidth, _tmpHeight);
                while (d != HMList.Count)
                {
                    // The first trial of a strip is always accepted, since tmp starts at 1e7. Try
                    // returns 0 after an exception, which the "worst < 1" test treats as closing
                    // the strip.
                    double worst = Try(c, d, vert);

                    // Closing places tiles c to d-1, leaving out d, which made the ratio worse.
                    // Example on 600x300: tile 0 alone is a 400x300 column (ratio 1.33). With tile
                    // 1 the column becomes 600 wide and tile 1 gets ratio 6, so the column closes
                    // with tile 0 only.
                    if (worst > tmp || worst < 1)
                    {
                        double cur_wi = 0, cur_hei = 0;
                        for (int k = c; k < d; k++)
                        {
                            HMList[k].X = _offsetX + cur_wi;
                            HMList[k].Y = _offsetY + cur_hei;
                            if (vert) cur_hei += HMList[k].Height;
                            else cur_wi += HMList[k].Width;
                        }

                        // The strip's last tile is stretched to the far edge of the free area, so
                        // rounding leaves no gap.
                        if (d > c)
                        {
                            int l = d - 1;
                            if (vert) HMList[l].Height = Math.Max(1, (double)_height - HMList[l].Y);
                            else HMList[l].Width = Math.Max(1, (double)_width - ((double)_offsetX + cur_wi - HMList[l].Width));
                        }

                        // The free area shrinks by the strip's thickness. In the example, offsetX
                        // becomes 400, leaving 200x300 for tile 1, which fills it exactly.
                        if (vert)
                            _offsetX += HMList[c].Width;
                        else
                            _offsetY += HMList[c].Height;

                        _tmpWidth = _width - (double)_offsetX;
                        _tmpHeight = _height - (double)_offsetY;
                        vert = DrawVert(_tmpWidth, _tmpHeight);
                        c = d;
                        tmp = 1e+7;
                    }
                    else
                    {
                        // Tile d joins the strip: the trial sizes for c to d are kept as the real
                        // ones.
                        for (int k = c; k <= d; k++)
                        {
                            HMList[k].Width = HMList[k].tmp_wi;
                            HMList[k].Height = HMList[k].tmp_hei;
                        }
                        tmp = worst;
                        ++d;
                    }
                }

                // The last open strip is never closed in the loop, so its tiles are placed here
                // with the sizes they already have.
                double cur_wit = 0, cur_heit = 0;
                for (int d1 = c; d1 < d; d1++)
                {
                    HMList[d1].X = (double)_offsetX + cur_wit;
                    HMList[d1].Y = _offsetY + cur_heit;
                    if (vert) cur_heit += HMList[d1].Height;
                    else cur_wit += HMList[d1].Width;
                }

                // Tiles are clipped to the panel, with at least 1 pixel each way, and negative
                // coordinates are moved to 0.
                for (int right = 0; right < HMList.Count; right++)
                {
                    if (HMList[right].X + HMList[right].Width > _width)
                        HMList[right].Width = Math.Max(1, _width - HMList[right].X);
                    if (HMList[right].Y + HMList[right].Height > _height)
                        HMList[right].Height = Math.Max(1, _height - HMList[right].Y);

                    if (HMList[right].X < 0)
                    {
                        HMList[right].Width += HMList[right].X;
                        HMList[right].X = 0;
                    }
                    if (HMList[right].Y < 0)
                    {
                        HMList[right].Height += HMList[right].Y;
                        HMList[right].Y = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex, "heatMap CalcMap");
            }
        }

        /// <summary>
        /// Gives tiles start to end trial sizes as one strip across the free area. The strip's
        /// thickness is the total scaled size x 100 divided by the free side. It returns the aspect
        /// ratio, 1 or more, of the tile at end.
        /// </summary>
        private double Try(int start, int end, bool vert)
        {
            double total = 0;
            double worst = 0;
            try
            {
                for (int node = start; node <= end; node++)
                {
                    total += HMList[node].tmp_Size;
                }
                double tileside, tilewidth;

                if (vert)
                {
                    // Vertical strip: a column whose width comes from the total and whose height
                    // is the full free height, shared among tiles by size. Example: 1200 / 300 x
                    // 100 = 400 wide.
                    tileside = (total / _tmpHeight) * 100;
                    tilewidth = _tmpHeight;
                }
                else
                {
                    tilewidth = (total / _tmpWidth) * 100;
                    tileside = _tmpWidth;
                }

                for (int node = start; node <= end; node++)
                {
                    if (vert)
                    {
                        HMList[node].tmp_wi = tileside;
                        HMList[node].tmp_hei = tilewidth * (HMList[node].tmp_Size / total);
                    }
                    else
                    {
                        HMList[node].tmp_wi = tileside * (HMList[node].tmp_Size / total);
                        HMList[node].tmp_hei = tilewidth;
                    }
                    worst = Math.Max(HMList[node].tmp_hei / HMList[node].tmp_wi,
                        HMList[node].tmp_wi / HMList[node].tmp_hei);
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "HeatMap Aspect Ratio Calc");
                return 0;
            }
            return worst;
        }
        /// <summary>
        /// Checking the box shows all subsectors, which is why IssectorSubsector is cleared.
        /// Checking it also unchecks sector view, whose handler then runs.
        /// </summary>
        private void chkSubsectorView_CheckedChanged(object sender, EventArgs e)
        {
            if (chksubsectorview == null) return;
            this._issubsectView = chksubsectorview.Checked;
            IssectorSubsector = false;
            if (this._issubsectView)
            {
                this.chkSectorView.Checked = false;
            }
            SubsectorLoad();
        }

        /// <summary>
        /// Resets to subsector level. After start-up, it fetches when nothing is cached. Otherwise,
        /// or during setup, it lays out the cached dictionary, and a null cache clears the tiles.
        /// When the view is off it only re-enables filters if a group was drilled.
        /// </summary>
        private void SubsectorLoad()
        {
            if (_issubsectView)
            {
                this.chkSectorView.Checked = false;
                this.pnlHeatMap.ContextMenuStrip = SectorMenuItem();
                _secName = "";
                _isClicked = 'N';
                this._com1 = 0;
                if (this.Parent != null) this.Parent.Text = Strings.Strings.Get("HEATMAP");
                if (this.comboBox1 != null)
                {
                    this.comboBox1.Items.Clear();
                    this.comboBox1.Enabled = false;
                }
                if (this.comboBox2 != null)
                {
                    this.comboBox2.Items.Clear();
                    this.comboBox2.Enabled = false;
                }
                if (!_isInitialLoad && SubsectorResponse.Count<1)
                {
                    this.GetSubsectorApiResponseAsync();
                }
                else
                {
                    _offsetX = _offsetY = 0;
                    LoadSubsectorSectorData(SectorWiseSubsector);
                }

                _status = "SecView";
            }
            else
            {
                EnableFiltering();
            }
        }

        /// <summary>
        /// Static, so every HeatMap instance shares the subsector cache. The dictionary is keyed by
        /// sector name.
        /// </summary>
        private static Dictionary<string, List<SubSectorData>> SectorWiseSubsector { get; set; }
        static List<SubSectorData> SubsectorResponse = new List<SubSectorData>();
        /// <summary>
        /// Returns a Task, but no caller here awaits it. A null response clears the tiles.
        /// </summary>
        private async System.Threading.Tasks.Task GetSubsectorApiResponseAsync()
        {
            try
            {
                var response = await EndPointService.GetApiDataAsync<SubSectorApiResponse>(SubSectorUrl);
                if (response != null)
                {
                    SectorWiseSubsector = response.Data;
                    LoadSubsectorSectorData(response.Data);
                }
                else
                {
                    pnlHeatMap.Invalidate();
                    HMList.Clear();
                    return;
                }
                _status = "SecView";
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }


        }
        /// <summary>
        /// Flattens every sector's subsectors into one list. When drilled from a sector, it keeps
        /// only that sector's list, found by IsSelectedsector.
        /// </summary>
        private void LoadSubsectorSectorData(Dictionary<string, List<SubSectorData>> data)
        {
            if (data == null)
            {
                HMList.Clear();
                this.pnlHeatMap.Refresh();
                return;
            }
            SubsectorResponse = data.Values.SelectMany(subsector => subsector).ToList();
            if(IssectorSubsector == true)
            {
                SubsectorResponse = data[IsSelectedsector].ToList();
                LoadSubSectorData(SubsectorResponse);
            }
            else
                LoadSubSectorData(SubsectorResponse);
        }

        /// <summary>
        /// When the free area is wider than tall, the next strip is a column at its left. Otherwise
        /// it is a row at its top.
        /// </summary>
        private bool DrawVert(double wi, double hei)
        {
            return (wi > hei);
        }

        /// <summary>
        /// Turning sector view on unchecks subsector view and returns to sector level. It rebuilds
        /// the menu and fetches unless start-up is still running. Turning it off only enables the
        /// filters when a group has been drilled.
        /// </summary>
        private void chkSectorView_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSectorView == null) return;
            this._issectView = chkSectorView.Checked;
            if (this._issectView)
            {
                this.chksubsectorview.Checked = false;
            }
            if (_issectView)
            {
                this.pnlHeatMap.ContextMenuStrip = SectorMenuItem();
                _secName = "";
                _isClicked = 'N';
                this._com1 = 0;
                if (this.Parent != null) this.Parent.Text = Strings.Strings.Get("HEATMAP");
                if (this.comboBox1 != null)
                {
                    this.comboBox1.Items.Clear();
                    this.comboBox1.Enabled = false;
                }
                if (this.comboBox2 != null)
                {
                    this.comboBox2.Items.Clear();
                    this.comboBox2.Enabled = false;
                }
                if (!_isInitialLoad)
                    getDataFromAPI();
            }
            else
                EnableFiltering();
        }

        /// <summary>
        /// Stores the sizing mode and forces symbol level. EnableFiltering's programmatic selection
        /// also comes through here.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this._com1 = comboBox1.SelectedIndex;
            this._isClicked = 'Y';
            this.pnlHeatMap.Invalidate();
        }

        /// <summary>
        /// Stores the cap band and forces symbol level. The next paint filters through
        /// LoadMCapSymData.
        /// </summary>
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            this._com2 = comboBox2.SelectedIndex;
            this._isClicked = 'Y';
            this.pnlHeatMap.Invalidate();
        }

        /// <summary>
        /// Does nothing until a group is drilled. Otherwise it refills both lists and selects
        /// traded value and all caps, which the selection handlers turn into _com1 = 1, _com2 = 0
        /// and a repaint.
        /// </summary>
        private void EnableFiltering()
        {
            if (_isClicked == 'N') return;

            AddFilter();
            if (this.comboBox1 != null && this.comboBox1.Items.Count > 1)
            {
                this.comboBox1.Enabled = true;
                this.comboBox1.SelectedIndex = 1;
            }
            if (this.comboBox2 != null && this.comboBox2.Items.Count > 3)
            {
                this.comboBox2.Enabled = true;
                this.comboBox2.SelectedIndex = 0;
            }
        }


    }
}
