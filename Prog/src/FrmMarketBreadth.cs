/*
 * Shows market breadth (advancing, declining and unchanged scrips, volume and turnover,
 * advance/decline ratio and TRIN) for one broker market, picked from a row of cash tabs and a row
 * of futures tabs. Load order matters: OnLoad calls InitTab, which builds the tabs, attaches the
 * tab handlers, makes the first fetch and creates the refresh thread, and only then is the thread
 * started. Each fetch reads the shared mktBreadthUrl, which the tab-change handler rebuilds from
 * marketName. GetMarketBreadthData awaits the service, and UpdateMarkets turns the response into
 * label text. The background loop wakes each minute and runs the fetch on the UI thread through
 * Invoke.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Controls;
using Core;
using Core.Table;
using ExData;
using Prog.Properties;
using Symbols;
using X.Pack;
using System.Drawing;
using Strings;
using AppLogs;
using Newtonsoft.Json;
using Images;
using System.Net.Http;

namespace Prog
{
    /// <summary>
    /// Market breadth panel with one tab per broker market in a cash row and a futures row. It
    /// refetches the selected market every minute and on each tab change.
    /// </summary>
    public class FrmMarketBreadth : WndFrame
    {
        /// <summary>
        /// Used only in the constructors, to fill the two date fields by reference.
        /// </summary>
        private readonly FunctionsUtil _fu;
        private readonly DateTime _ltdate, _ltddate;
        /// <summary>
        /// Scrip counts, copied from the last response by UpdateMarkets and reset to zero on each
        /// tab change; their sum is shown as the total scrip count.
        /// </summary>
        private int _adv, _dec;

        /// <summary>
        /// Number of broker markets reported by UC. It is the loop bound in LoadTab and the offset
        /// that tab handlers subtract to turn a futures-row index back into a market position.
        /// </summary>
        private int _mcount;
        /// <summary>
        /// Broker market id of the selected tab; InitTab starts it at 1 and the tab-change handler
        /// overwrites it.
        /// </summary>
        private int _mid;
        private CPanel _panel;
        private TabPage _tabpage;
        /// <summary>
        /// Index of the tab most recently reported by SelectedIndexChanged.
        /// </summary>
        private int _ti;
        private List<int> _token;

        private int _unchg;
        private System.Threading.Thread _thread;
        private System.ComponentModel.IContainer components;
        private string marketName = "NSE";
        /// <summary>
        /// Loop condition for the refresh thread; OnHandleDestroyed clears it.
        /// </summary>
        private bool _threadProceed = true;
        /// <summary>
        /// Base endpoint, built once per instance from the login protocol and analytics host; a
        /// market path segment is appended to it to form mktBreadthUrl.
        /// </summary>
        private string mktBreadthStaticUrl = Core.LoginManager.HttpProtocal + Core.LoginManager.AnalyticsIP + @"/api/MarketStats/";
        /// <summary>
        /// Full request URL read by every fetch. It is empty until a constructor or tab change
        /// assigns it.
        /// </summary>
        private string mktBreadthUrl = "";
        /// <summary>
        /// Sets the caption, shows the toolbar, attaches the TRIN guideline tooltip to the TRIN
        /// label and points the first request at the NSE cash breadth.
        /// </summary>
        public FrmMarketBreadth() 
        {
            InitializeComponent();

            _fu = new FunctionsUtil();
            _fu.GetAllDate(ref _ltdate, ref _ltddate);

            CaptionText = Strings.Strings.Get("MARKETBREADTH");

            ToolBarVisible = true;

            ToolTip toolTip = new ToolTip();
            toolTip.SetToolTip(this.lbltrim,"TRIN is a short-term indicator to gauge the overall market sentiment.\nGuideline: TRIN value and its  Interpretation\n\nTRIN = 1.0 : Market in Equilibrium\nTRIN > 1.0 : Bearish\nTRIN < 1.0 : Bullish\nTRIN > 3.0 : Oversold\nTRIN < 0.5 : Overbought\n\nCaution: Use TRIN with other technical indicators");


            // The default request targets the NSE cash breadth until a tab change replaces
            // marketName.
            mktBreadthUrl = mktBreadthStaticUrl + marketName;
        }
        /// <summary>
        /// Sets the caption and toolbar but no tooltip and no URL, so mktBreadthUrl keeps its empty
        /// initial value until a tab change builds it.
        /// </summary>
        public FrmMarketBreadth(int tok) 
        {
            InitializeComponent();

            _fu = new FunctionsUtil();
            _fu.GetAllDate(ref _ltdate, ref _ltddate);
            ToolBarVisible = true;

            CaptionText = Strings.Strings.Get("MARKETBREADTH");
        }
        /// <summary>
        /// Builds the panel, then starts the minute refresh; the usage counter is written once per
        /// load.
        /// </summary>
        protected override void OnLoad(EventArgs e) 
        {
            base.OnLoad(e);

            InitTab();

            // InitTab must run before this line because the refresh thread is only created at the
            // end of InitTab; starting it earlier would dereference a null field.
            _thread.Start();
            Logs.WriteFeatureCount("MARKETBREADTH");
        }

        /// <summary>
        /// Runs once from OnLoad. It creates the cash row, then the futures row, wires the
        /// handlers, adds the help button, applies the default tab, makes the first fetch and
        /// creates the thread.
        /// </summary>
        private void InitTab() 
        {
            _mid = 1;
            _token = Symbols.Symbols.CashTokens(_mid);
            _adv = _dec = _unchg = 0;

            // Must be read before LoadTab, which loops over this count.
            _mcount = UC.GetBrokerMktCount();

            // The cash row is added first, so the index mapping in both tab handlers depends on
            // this order.
            LoadTab("CASH", "");
            LoadTab("FUTURE", " FUT");

            // The handlers are attached only after both rows of tabs exist, so they always see the
            // full tab list.
            tabControl1.SelectedIndexChanged += tabControl_SelectedIndexChanged;
            tabControl1.Selecting += tabControl_Selecting;

            tbllaypnlVol.Controls.Add(tabControl1, 0, 0);
            TableContainer.Controls.Add(tbllaypnlVol);
            // The help button sits on a borderless transparent tool strip inside pnlhelp and opens
            // the link handled by tb_Click.
            var toolStrip = new CToolStrip();
            var tb = new ToolStripButton(Images.Images.Get("HELP")) {ToolTipText = Strings.Strings.Get("HELP")};
            tb.Click += tb_Click;
            toolStrip.Items.Add(tb);
            toolStrip.BackColor = Color.Transparent;
            toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip.Cursor = Cursors.Hand;
           this.pnlhelp.Controls.Add(toolStrip);

            // The default exchange id is used as a tab index, and only when that index exists.
            if (tabControl1.TabCount > Core.LoginManager.SetDefaultExchangeID)
            {
                tabControl1.SelectedIndex = Core.LoginManager.SetDefaultExchangeID;
            }
            // Setting SelectedIndex to a different tab raises SelectedIndexChanged, and that
            // handler does the first fetch. When the selection stays at tab 0 no event fires, so
            // the first fetch is made here instead.
            if (tabControl1.SelectedIndex == 0)
            {
                GetMarketBreadthData();
            }
            // The thread is created after the first fetch, and its loop sleeps before each
            // refresh, so data is not requested twice on load.
            _thread = new Thread(ThreadStartMethod) 
            {
                IsBackground = true, 
                Name = "Market Breadth Thread"
            };
        }

        /// <summary>
        /// Stops the refresh loop before the window handle goes away, so no further Invoke targets
        /// a destroyed handle.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // The flag is cleared before Abort so the loop also stops if it wakes between checks.
            _threadProceed = false;
            if (_thread != null)
            {
                _thread.Abort();
            }
            base.OnHandleDestroyed(e);
            
        }
        /// <summary>
        /// Body of the background thread. Each pass sleeps, then fetches, until _threadProceed is
        /// false.
        /// </summary>
        private void ThreadStartMethod()
        {
            while (_threadProceed)
            {
                // The refresh runs once a minute. The first refresh comes a full minute after
                // load, because InitTab already fetched.
                System.Threading.Thread.Sleep(60000);
                if (InvokeRequired)
                {
                    // The fetch writes to labels, so it is marshalled to the UI thread. Its await
                    // then resumes on that thread as well.
                    Invoke(new MethodInvoker(() =>
                    {
                        GetMarketBreadthData();
                    }));
                }
                else
                {
                    GetMarketBreadthData();
                }
            }
        }

         private void tb_Click(object sender, EventArgs e)
        {
            // The help link is read from FeatureMaster under "MBH". A missing or empty entry does
            // nothing.
            if(FeatureMaster.MenuLinks.ContainsKey("MBH"))
            {
                string obj = FeatureMaster.MenuLinks["MBH"];
                if (obj == "")
                {
                    return;
                }

                Process.Start(obj);
            }
        }
        /// <summary>
        /// Appends one tab per broker market to tabControl1, in UC order. type chooses the row
        /// rules and cri is the suffix added to the tab text. Each tab holds an empty filling
        /// panel; the breadth labels live outside the tab pages.
        /// </summary>
        private void LoadTab(string type, string cri) 
        {
            for (var i = 0; i < _mcount; i++) 
            {
                var mid = UC.GetBrokerMktID(i);
                // This name becomes both the tab name suffix and the start of the tab text.
                var name = UC.GetMarketName(mid);
                // MCX is left out of the cash row only. The futures row lists every broker market.
                if (type == "CASH" && name.ToUpper()== "MCX")
                    continue;
                // _tabpage and _panel are overwritten on each pass, so after the loop they hold
                // only the last tab created.
                _tabpage = new TabPage();
                _panel = new CPanel {
                    Location = new Point(4, 22), 
                    Dock = DockStyle.Fill, 
                    Size = new Size(138, 588)
                };


                _tabpage.Location = new Point(4, 22);
                _tabpage.Name = "TabCtrl" + name;
                _tabpage.Padding = new Padding(3);
                _tabpage.Size = new Size(138, 588);
                // The tab text, e.g. "NSE" or "NSE FUT", is the value
                // tabControl_SelectedIndexChanged switches on, so a different suffix or market
                // name would not match any case.
                _tabpage.Text = name + cri;
                _tabpage.UseVisualStyleBackColor = true;
                _tabpage.Controls.Add(_panel);

                tabControl1.Controls.Add(_tabpage);
            }
        }

        /// <summary>
        /// Raised before the selection moves. It maps the index to a broker market and blocks
        /// markets that are not active, after telling the user.
        /// </summary>
        private void tabControl_Selecting(object sender, TabControlCancelEventArgs e) 
        {
            var ti = tabControl1.SelectedIndex;
            // Tabs are laid out as a cash row followed by a futures row. An index at or above
            // _mcount is mapped back to its market position, e.g. with _mcount 3, index 4 becomes
            // position 1.
            if (ti >= _mcount)
                ti -= _mcount;

            var mid = UC.GetBrokerMktID(ti);
            if (!UC.IsActiveMarket(mid)) 
            {
                var market = UC.GetMarketName(mid);
                ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + market + " " +Strings.Strings.Get("XCH"));
                // Cancelling keeps the current tab selected, so no fetch is made for a market
                // without a subscription.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Handles every completed tab change. It records the index and market id, picks the
        /// service path from the tab text, rebuilds the URL and fetches at once.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            _ti = tabControl1.SelectedIndex;
            // The tab text, not the index, decides marketName; the index is used only for _mid.
            var tab = tabControl1.TabPages[_ti].Text;
            var i = _ti;
            if (i >= _mcount)
                i -= _mcount;
            // Same mapping as in tabControl_Selecting: with _mcount 3, index 5 gives market
            // position 2.
            _mid = UC.GetBrokerMktID(i);

            var tabText = tab.ToUpper();
            // Tab text must match a case exactly. Any other text keeps the previous marketName and
            // URL.
            switch (tabText)
            {
                case "NSE": 
                    marketName = "NSE";
                    break;
                case "BSE": 
                    marketName = "BSE";
                    break;
                case "NSE FUT": 
                    marketName = "NSE/All Futures";
                    break;
                case "BSE FUT": 
                    marketName = "BSE/All Futures";
                    break;
                case "MCX FUT": 
                    marketName = "MCX/All Futures";
                    break;
            }
            // The URL is rebuilt even when no case matched, so it then repeats the previous market
            // path.
            mktBreadthUrl = mktBreadthStaticUrl + marketName;
            // The counts are cleared before the fetch so they never show figures from the previous
            // market.
            _adv = _dec = _unchg = 0;
            GetMarketBreadthData();
        }

        /// <summary>
        /// This method is async void, so its caller cannot observe errors. Every exception is
        /// logged here instead of being thrown.
        /// </summary>
        private async void GetMarketBreadthData()
        {
            try
            {
                // The default token means the request is never cancelled from here; a slow
                // response can arrive after a later tab change has already started another fetch.
                var response = await EndPointService.GetApiDataAsync<MarketBreadthData>(mktBreadthUrl, default(CancellationToken));
                
                // A null response replaces the figures with "NA" rather than leaving stale values
                // on screen.
                if (response != null)
                {
                        // UpdateMarkets catches and logs its own exceptions, so a malformed
                        // response does not reach the outer catch.
                        UpdateMarkets(response);
                }
                else
                {
                        // The TRIN label is not reset in this branch and keeps its last value.
                        upvol.Text = "NA";
                        dowvol.Text = "NA";
                        lblunchgvol.Text = "NA";
                        lbltotvolume.Text = "NA";
                        lblupval.Text = "NA";
                        lbldownval.Text = "NA";
                        lblnochgval.Text = "NA";
                        lbltotval.Text = "NA";
                        label1.Text = "Adv/Dec Ratio: NA" ;
                        lblnumupscrip.Text = "NA";
                        lbldownscrips.Text = "NA";
                        lblnochgscrips.Text = "NA";
                        lbltotscrips.Text = "NA";

                }
            }
            catch (Exception err)
            {
                Logs.Write(err);
            }
        }
        /// <summary>
        /// Copies counts, volumes and values from the response, derives shares of each total, and
        /// writes every breadth label and its colour. Exceptions are logged and any labels already
        /// written keep their new text.
        /// </summary>
        private void UpdateMarkets(MarketBreadthData marketBreadthResponse)
        {
            try
            {
                double upV = marketBreadthResponse.AdvancesVolume;
                double downV = marketBreadthResponse.DeclinesVolume;
                double noChgV = marketBreadthResponse.UnchangedVolume;
                _adv = marketBreadthResponse.Advances;
                _dec = marketBreadthResponse.Declines;
                _unchg = marketBreadthResponse.Unchanged;
                double upVl = marketBreadthResponse.AdvancesValue;
                double downVl = marketBreadthResponse.DeclinesValue;
                double noChgVl = marketBreadthResponse.UnchangedValue;
                // The service sends AdRatio and TRIN scaled by 100, e.g. 150 is shown as 1.50.
                float up = float.Parse(marketBreadthResponse.AdRatio.ToString()) / 100;
                double trim = float.Parse(marketBreadthResponse.TRIN.ToString()) / 100;

                // When a total is zero, the double divisions below give NaN instead of throwing,
                // and the percentage text reads "NaN".
                double TV = upV + downV + noChgV;
                double TVl = upVl + downVl + noChgVl;

                // Each share is its part over the total times 100 and is formatted to two
                // decimals, e.g. volumes 300, 100 and 100 give a total of 500 and an up share of
                // 60.00.
                double percentUp = (upV / TV) * 100;
                string UpPer = percentUp.ToString("F2");
                double percentUpl = (upVl / TVl) * 100;
                string UpPerl = percentUpl.ToString("F2");
                double percentDown = (downV / TV) * 100;
                string DownPer = percentDown.ToString("F2");
                double percentDownl = (downVl / TVl) * 100;
                string DownPerl = percentDownl.ToString("F2");
                double percentNoChg = (noChgV / TV) * 100;
                string noChgPer = percentNoChg.ToString("F2");
                double percentNoChgl = (noChgVl / TVl) * 100;
                string noChgPerl = percentNoChgl.ToString("F2");
                

                // Volume is shown in lakhs, e.g. 2,500,000 becomes 25.00.
                upvol.Text = (upV/100000).ToString("N2") + " (" + UpPer + "%)";
                dowvol.Text = (downV/100000).ToString("N2") + " (" + DownPer + "%)";
                lblunchgvol.Text = (noChgV/100000).ToString("N2") + " (" + noChgPer + "%)";
                // With a zero total the label shows "(NaN%)" instead of "(100%)", to match the NaN
                // shares on the rows above.
                if (TV == 0)
                    lbltotvolume.Text =(TV/100000).ToString("N2")+ "(NaN%)";
                else
                    lbltotvolume.Text = (TV/100000).ToString("N2") + " (100%)";


                // Value is divided by 1,000,000,000 and rounded to whole units, e.g. 5,000,000,000
                // becomes 5.
                lblupval.Text = (upVl/1000000000).ToString("N0") + " (" + UpPerl + "%)"; 
                lbldownval.Text = (downVl/1000000000).ToString("N0") + " (" + DownPerl + "%)"; 
                lblnochgval.Text = (noChgVl/1000000000).ToString("N0") + " (" + noChgPerl + "%)";
                
                if (TVl == 0)
                    lbltotval.Text = (TVl / 1000000000).ToString("N0") + " (NaN%)";
                else
                    lbltotval.Text =( TVl/1000000000).ToString("N0") + " (100%)"; 

                // The ratio is shown with two decimals, e.g. 1.5 gives "Adv/Dec Ratio: 1.50".
                label1.Text = "Adv/Dec Ratio: " + up.ToString("F2");
                lbltrim.Text = "TRIN : "+ trim.ToString("F2");
                lblnumupscrip.Text = (_adv).ToString();
                lbldownscrips.Text = (_dec).ToString();
                lblnochgscrips.Text = (_unchg).ToString();
                // The total scrips is the sum of the three counts from this response, not a
                // separate field.
                lbltotscrips.Text = (_adv + _dec + _unchg).ToString();
                // The colours are applied again on every update, not only once.
                lblupval.BackColor = upvol.BackColor = lblnumupscrip.BackColor = TableDefaults.TickUp;
                lbldownval.BackColor = dowvol.BackColor = lbldownscrips.BackColor = TableDefaults.TickDown;
                lblnochgval.BackColor = lblunchgvol.BackColor = lblnochgscrips.BackColor = TableDefaults.VolumeLight; 

            }
            catch (Exception e1)
            {
                Logs.Write(e1);
            }

        }

        /// <summary>
        /// Disposing components also disposes the objects created with it in InitializeComponent,
        /// such as updateTimer and tbllaypnlVol.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a five-column grid with the tab strip and help panel in the first row,
        /// column headers in the second, Up, Down, No Change and Total in the next four, and TRIN
        /// and the ratio in the last. Scrip counts, volumes and turnover fill columns 1, 2 and 3
        /// onward.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.updateTimer = new System.Windows.Forms.Timer(this.components);
            this.tbllaypnlVol = new Core.CTableLayoutPanel(this.components);
            this.lbltotscrips = new Core.CLabel();
            this.lblnochgscrips = new System.Windows.Forms.Label();
            this.lbldownscrips = new System.Windows.Forms.Label();
            this.lblnumupscrip = new System.Windows.Forms.Label();
            this.lblnumscrips = new Core.CLabel();
            this.lblnocg = new Core.CLabel();
            this.lbltotvolume = new Core.CLabel();
            this.lbltotvol = new Core.CLabel();
            this.lblunchgvol = new System.Windows.Forms.Label();
            this.UpVolume = new Core.CLabel();
            this.DownVolume = new Core.CLabel();
            this.lblvol = new Core.CLabel();
            this.upvol = new System.Windows.Forms.Label();
            this.dowvol = new System.Windows.Forms.Label();
            this.lblvalue = new Core.CLabel();
            this.lblupval = new System.Windows.Forms.Label();
            this.lbldownval = new System.Windows.Forms.Label();
            this.lblnochgval = new System.Windows.Forms.Label();
            this.lbltotval = new Core.CLabel();
            this.lbltrend = new Core.CLabel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.pnlhelp = new Core.CPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.lbltrim = new System.Windows.Forms.Label();
            this.TableContainer.SuspendLayout();
            this.tbllaypnlVol.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBarContainer
            // 
            this.ToolBarContainer.BackColor = System.Drawing.Color.Transparent;
            this.ToolBarContainer.Size = new System.Drawing.Size(344, 28);
            // 
            // TableContainer
            // 
            this.TableContainer.BackColor = System.Drawing.Color.Transparent;
            this.TableContainer.Controls.Add(this.tbllaypnlVol);
            this.TableContainer.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TableContainer.Location = new System.Drawing.Point(0, 28);
            this.TableContainer.Margin = new System.Windows.Forms.Padding(0);
            this.TableContainer.Padding = new System.Windows.Forms.Padding(0);
            this.TableContainer.Size = new System.Drawing.Size(344, 224);
            // 
            // tbllaypnlVol
            // 
            this.tbllaypnlVol.BackColor = System.Drawing.Color.Transparent;
            this.tbllaypnlVol.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tbllaypnlVol.ColumnCount = 5;
            this.tbllaypnlVol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tbllaypnlVol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.tbllaypnlVol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 61.84971F));
            this.tbllaypnlVol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 38.15029F));
            this.tbllaypnlVol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tbllaypnlVol.Controls.Add(this.lbltotscrips, 1, 5);
            this.tbllaypnlVol.Controls.Add(this.lblnochgscrips, 1, 4);
            this.tbllaypnlVol.Controls.Add(this.lbldownscrips, 1, 3);
            this.tbllaypnlVol.Controls.Add(this.lblnumupscrip, 1, 2);
            this.tbllaypnlVol.Controls.Add(this.lblnumscrips, 1, 1);
            this.tbllaypnlVol.Controls.Add(this.lblnocg, 0, 4);
            this.tbllaypnlVol.Controls.Add(this.lbltotvolume, 2, 5);
            this.tbllaypnlVol.Controls.Add(this.lbltotvol, 0, 5);
            this.tbllaypnlVol.Controls.Add(this.lblunchgvol, 2, 4);
            this.tbllaypnlVol.Controls.Add(this.UpVolume, 0, 2);
            this.tbllaypnlVol.Controls.Add(this.DownVolume, 0, 3);
            this.tbllaypnlVol.Controls.Add(this.lblvol, 2, 1);
            this.tbllaypnlVol.Controls.Add(this.upvol, 2, 2);
            this.tbllaypnlVol.Controls.Add(this.dowvol, 2, 3);
            this.tbllaypnlVol.Controls.Add(this.lblvalue, 3, 1);
            this.tbllaypnlVol.Controls.Add(this.lblupval, 3, 2);
            this.tbllaypnlVol.Controls.Add(this.lbldownval, 3, 3);
            this.tbllaypnlVol.Controls.Add(this.lblnochgval, 3, 4);
            this.tbllaypnlVol.Controls.Add(this.lbltotval, 3, 5);
            this.tbllaypnlVol.Controls.Add(this.lbltrend, 0, 1);
            this.tbllaypnlVol.Controls.Add(this.tabControl1, 0, 0);
            this.tbllaypnlVol.Controls.Add(this.pnlhelp, 4, 0);
            this.tbllaypnlVol.Controls.Add(this.label1, 2, 6);
            this.tbllaypnlVol.Controls.Add(this.lbltrim, 0, 6);
            this.tbllaypnlVol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbllaypnlVol.Location = new System.Drawing.Point(0, 0);
            this.tbllaypnlVol.Margin = new System.Windows.Forms.Padding(0);
            this.tbllaypnlVol.Name = "tbllaypnlVol";
            this.tbllaypnlVol.RowCount = 7;
            this.tbllaypnlVol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tbllaypnlVol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tbllaypnlVol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tbllaypnlVol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tbllaypnlVol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tbllaypnlVol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tbllaypnlVol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tbllaypnlVol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbllaypnlVol.Size = new System.Drawing.Size(344, 224);
            this.tbllaypnlVol.TabIndex = 0;
            // 
            // lbltotscrips
            // 
            this.lbltotscrips.AutoSize = true;
            this.lbltotscrips.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbltotscrips.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbltotscrips.Location = new System.Drawing.Point(70, 129);
            this.lbltotscrips.Margin = new System.Windows.Forms.Padding(0);
            this.lbltotscrips.Name = "lbltotscrips";
            this.lbltotscrips.Size = new System.Drawing.Size(65, 26);
            this.lbltotscrips.TabIndex = 29;
            this.lbltotscrips.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblnochgscrips
            // 
            this.lblnochgscrips.AutoSize = true;
            this.lblnochgscrips.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblnochgscrips.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblnochgscrips.Location = new System.Drawing.Point(70, 103);
            this.lblnochgscrips.Margin = new System.Windows.Forms.Padding(0);
            this.lblnochgscrips.Name = "lblnochgscrips";
            this.lblnochgscrips.Size = new System.Drawing.Size(65, 26);
            this.lblnochgscrips.TabIndex = 28;
            this.lblnochgscrips.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbldownscrips
            // 
            this.lbldownscrips.AutoSize = true;
            this.lbldownscrips.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbldownscrips.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbldownscrips.Location = new System.Drawing.Point(70, 77);
            this.lbldownscrips.Margin = new System.Windows.Forms.Padding(0);
            this.lbldownscrips.Name = "lbldownscrips";
            this.lbldownscrips.Size = new System.Drawing.Size(65, 26);
            this.lbldownscrips.TabIndex = 27;
            this.lbldownscrips.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblnumupscrip
            // 
            this.lblnumupscrip.AutoSize = true;
            this.lblnumupscrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblnumupscrip.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblnumupscrip.Location = new System.Drawing.Point(70, 51);
            this.lblnumupscrip.Margin = new System.Windows.Forms.Padding(0);
            this.lblnumupscrip.Name = "lblnumupscrip";
            this.lblnumupscrip.Size = new System.Drawing.Size(65, 26);
            this.lblnumupscrip.TabIndex = 26;
            this.lblnumupscrip.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblnumscrips
            // 
            this.lblnumscrips.AutoSize = true;
            this.lblnumscrips.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblnumscrips.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblnumscrips.Location = new System.Drawing.Point(70, 26);
            this.lblnumscrips.Margin = new System.Windows.Forms.Padding(0);
            this.lblnumscrips.Name = "lblnumscrips";
            this.lblnumscrips.Size = new System.Drawing.Size(65, 25);
            this.lblnumscrips.TabIndex = 24;
            this.lblnumscrips.Text = "# of Scrips";
            this.lblnumscrips.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblnocg
            // 
            this.lblnocg.AutoSize = true;
            this.lblnocg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblnocg.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblnocg.Location = new System.Drawing.Point(3, 103);
            this.lblnocg.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblnocg.Name = "lblnocg";
            this.lblnocg.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblnocg.Size = new System.Drawing.Size(67, 26);
            this.lblnocg.TabIndex = 17;
            this.lblnocg.Text = "No Change ";
            this.lblnocg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbltotvolume
            // 
            this.lbltotvolume.AutoSize = true;
            this.lbltotvolume.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbltotvolume.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbltotvolume.Location = new System.Drawing.Point(138, 129);
            this.lbltotvolume.Name = "lbltotvolume";
            this.lbltotvolume.Size = new System.Drawing.Size(96, 26);
            this.lbltotvolume.TabIndex = 16;
            this.lbltotvolume.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbltotvol
            // 
            this.lbltotvol.AutoSize = true;
            this.lbltotvol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbltotvol.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbltotvol.Location = new System.Drawing.Point(3, 129);
            this.lbltotvol.Name = "lbltotvol";
            this.lbltotvol.Size = new System.Drawing.Size(64, 26);
            this.lbltotvol.TabIndex = 6;
            this.lbltotvol.Text = "Total ";
            this.lbltotvol.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblunchgvol
            // 
            this.lblunchgvol.AutoSize = true;
            this.lblunchgvol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblunchgvol.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblunchgvol.Location = new System.Drawing.Point(135, 103);
            this.lblunchgvol.Margin = new System.Windows.Forms.Padding(0);
            this.lblunchgvol.Name = "lblunchgvol";
            this.lblunchgvol.Size = new System.Drawing.Size(102, 26);
            this.lblunchgvol.TabIndex = 7;
            this.lblunchgvol.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // UpVolume
            // 
            this.UpVolume.AutoSize = true;
            this.UpVolume.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UpVolume.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UpVolume.Location = new System.Drawing.Point(3, 51);
            this.UpVolume.Name = "UpVolume";
            this.UpVolume.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.UpVolume.Size = new System.Drawing.Size(64, 26);
            this.UpVolume.TabIndex = 1;
            this.UpVolume.Text = "Up";
            this.UpVolume.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DownVolume
            // 
            this.DownVolume.AutoSize = true;
            this.DownVolume.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DownVolume.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DownVolume.Location = new System.Drawing.Point(3, 77);
            this.DownVolume.Name = "DownVolume";
            this.DownVolume.Size = new System.Drawing.Size(64, 26);
            this.DownVolume.TabIndex = 2;
            this.DownVolume.Text = "Down";
            this.DownVolume.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblvol
            // 
            this.lblvol.AutoSize = true;
            this.lblvol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblvol.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblvol.Location = new System.Drawing.Point(138, 26);
            this.lblvol.Name = "lblvol";
            this.lblvol.Size = new System.Drawing.Size(96, 25);
            this.lblvol.TabIndex = 3;
            this.lblvol.Text = "Volume (Lakhs)";
            this.lblvol.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // upvol
            // 
            this.upvol.AutoSize = true;
            this.upvol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.upvol.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.upvol.Location = new System.Drawing.Point(135, 51);
            this.upvol.Margin = new System.Windows.Forms.Padding(0);
            this.upvol.Name = "upvol";
            this.upvol.Size = new System.Drawing.Size(102, 26);
            this.upvol.TabIndex = 4;
            this.upvol.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dowvol
            // 
            this.dowvol.AutoSize = true;
            this.dowvol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dowvol.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dowvol.Location = new System.Drawing.Point(135, 77);
            this.dowvol.Margin = new System.Windows.Forms.Padding(0);
            this.dowvol.Name = "dowvol";
            this.dowvol.Size = new System.Drawing.Size(102, 26);
            this.dowvol.TabIndex = 5;
            this.dowvol.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblvalue
            // 
            this.lblvalue.AutoSize = true;
            this.tbllaypnlVol.SetColumnSpan(this.lblvalue, 2);
            this.lblvalue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblvalue.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblvalue.Location = new System.Drawing.Point(240, 26);
            this.lblvalue.Name = "lblvalue";
            this.lblvalue.Size = new System.Drawing.Size(101, 25);
            this.lblvalue.TabIndex = 18;
            this.lblvalue.Text = "TurnOver (Cr)";
            this.lblvalue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblupval
            // 
            this.lblupval.AutoSize = true;
            this.tbllaypnlVol.SetColumnSpan(this.lblupval, 2);
            this.lblupval.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblupval.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblupval.Location = new System.Drawing.Point(237, 51);
            this.lblupval.Margin = new System.Windows.Forms.Padding(0);
            this.lblupval.Name = "lblupval";
            this.lblupval.Size = new System.Drawing.Size(107, 26);
            this.lblupval.TabIndex = 19;
            this.lblupval.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbldownval
            // 
            this.lbldownval.AutoSize = true;
            this.tbllaypnlVol.SetColumnSpan(this.lbldownval, 2);
            this.lbldownval.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbldownval.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbldownval.Location = new System.Drawing.Point(237, 77);
            this.lbldownval.Margin = new System.Windows.Forms.Padding(0);
            this.lbldownval.Name = "lbldownval";
            this.lbldownval.Size = new System.Drawing.Size(107, 26);
            this.lbldownval.TabIndex = 20;
            this.lbldownval.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblnochgval
            // 
            this.lblnochgval.AutoSize = true;
            this.tbllaypnlVol.SetColumnSpan(this.lblnochgval, 2);
            this.lblnochgval.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblnochgval.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblnochgval.Location = new System.Drawing.Point(237, 103);
            this.lblnochgval.Margin = new System.Windows.Forms.Padding(0);
            this.lblnochgval.Name = "lblnochgval";
            this.lblnochgval.Size = new System.Drawing.Size(107, 26);
            this.lblnochgval.TabIndex = 21;
            this.lblnochgval.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbltotval
            // 
            this.lbltotval.AutoSize = true;
            this.tbllaypnlVol.SetColumnSpan(this.lbltotval, 2);
            this.lbltotval.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbltotval.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbltotval.Location = new System.Drawing.Point(240, 129);
            this.lbltotval.Name = "lbltotval";
            this.lbltotval.Size = new System.Drawing.Size(101, 26);
            this.lbltotval.TabIndex = 22;
            this.lbltotval.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbltrend
            // 
            this.lbltrend.AutoSize = true;
            this.lbltrend.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbltrend.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbltrend.Location = new System.Drawing.Point(3, 26);
            this.lbltrend.Name = "lbltrend";
            this.lbltrend.Size = new System.Drawing.Size(64, 25);
            this.lbltrend.TabIndex = 23;
            this.lbltrend.Text = "Trend";
            this.lbltrend.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabControl1
            // 
            this.tbllaypnlVol.SetColumnSpan(this.tabControl1, 3);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl1.ItemSize = new System.Drawing.Size(0, 25);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Padding = new System.Drawing.Point(0, 0);
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(237, 26);
            this.tabControl1.TabIndex = 30;
            // 
            // pnlhelp
            // 
            this.pnlhelp.BorderColor = System.Drawing.Color.Transparent;
            this.pnlhelp.BorderRadius = 0;
            this.pnlhelp.BorderWidth = 1;
            this.pnlhelp.Location = new System.Drawing.Point(302, 3);
            this.pnlhelp.Name = "pnlhelp";
            this.pnlhelp.Size = new System.Drawing.Size(29, 20);
            this.pnlhelp.TabIndex = 31;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Black;
            this.tbllaypnlVol.SetColumnSpan(this.label1, 3);
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(233, 182);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(111, 14);
            this.label1.TabIndex = 8;
            this.label1.Text = "Adv/Dec Ratio: 0.0%";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbltrim
            // 
            this.lbltrim.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbltrim.AutoSize = true;
            this.lbltrim.BackColor = System.Drawing.Color.Black;
            this.tbllaypnlVol.SetColumnSpan(this.lbltrim, 2);
            this.lbltrim.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbltrim.ForeColor = System.Drawing.Color.White;
            this.lbltrim.Location = new System.Drawing.Point(3, 182);
            this.lbltrim.Name = "lbltrim";
            this.lbltrim.Size = new System.Drawing.Size(41, 14);
            this.lbltrim.TabIndex = 32;
            this.lbltrim.Text = "Trim : ";
            this.lbltrim.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmMarketBreadth
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FrmMarketBreadth";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Size = new System.Drawing.Size(344, 252);
            this.ToolBarBackcolor = System.Drawing.Color.Transparent;
            this.TableContainer.ResumeLayout(false);
            this.tbllaypnlVol.ResumeLayout(false);
            this.tbllaypnlVol.PerformLayout();
            this.ResumeLayout(false);

        }
        private System.Windows.Forms.Timer updateTimer;
        private CTableLayoutPanel tbllaypnlVol;
        private CLabel UpVolume;
        private CLabel DownVolume;
        private CLabel lblvol;
        /// <summary>
        /// Volume cells for up and down scrips; UpdateMarkets writes lakhs with a percentage share.
        /// </summary>
        private System.Windows.Forms.Label upvol;
        private System.Windows.Forms.Label dowvol;
        private CLabel lbltotvol;
        private System.Windows.Forms.Label lblunchgvol;
        /// <summary>
        /// Shows the advance/decline ratio line; its designer text is replaced on the first update.
        /// </summary>
        private System.Windows.Forms.Label label1;
        private CLabel lbltotvolume;
        private CLabel lblnocg;
        private CLabel lblvalue;
        /// <summary>
        /// Turnover cells, spanning two columns, written as whole units with a percentage share.
        /// </summary>
        private System.Windows.Forms.Label lblupval;
        private System.Windows.Forms.Label lbldownval;
        private System.Windows.Forms.Label lblnochgval;
        private CLabel lbltotval;
        private CLabel lblnumscrips;
        /// <summary>
        /// Scrip count cells, coloured with the tick colours on each update.
        /// </summary>
        private System.Windows.Forms.Label lblnumupscrip;
        private CLabel lbltotscrips;
        private System.Windows.Forms.Label lblnochgscrips;
        private System.Windows.Forms.Label lbldownscrips;
        private System.Windows.Forms.TabControl tabControl1;
        private CLabel lbltrend;
        private CPanel pnlhelp;
        /// <summary>
        /// TRIN label; the default constructor attaches the guideline tooltip to it.
        /// </summary>
        private System.Windows.Forms.Label lbltrim;
    }
}
