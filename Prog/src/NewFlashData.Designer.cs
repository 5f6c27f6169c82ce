using Core;
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Timer = System.Threading.Timer;

namespace Prog
{
    
    public class NewFlashData : WndFrame
    {
        private readonly System.Threading.CancellationTokenSource _cancellationTokenSource =
    new System.Threading.CancellationTokenSource();
        private System.Threading.CancellationToken _cancellationToken;
        private System.Threading.Timer _updateTimer;

        private Color black1 = Color.FromArgb(37, 37, 38);
        private Color black2 = Color.FromArgb(59, 59, 59);
        private Color white1 = Color.FromArgb(240, 244, 248);
        private Color white2 = Color.FromArgb(228, 231, 235);

        string dateStr = "";

        #region Constructor & Initialization

        public NewFlashData()
        {
            InitializeComponent();
            this._cancellationToken = this._cancellationTokenSource.Token;
            this.ToolBarContainer.Visible = false;
            this.pnlRBIRates.Visible = true;
            this.btnRBIRate.Visible = true;
            EventManager.Add("ThemeChanged", new EventManager.CommandEventHandler(this.ThemeChanged));

        }
        public NewFlashData(bool isdefault)
        {
            InitializeComponent();
            this._cancellationToken = this._cancellationTokenSource.Token;
            this.ToolBarContainer.Visible = true;
            CaptionText = "Flash Data";
            this.AddToolBarItems(this.MkToolBarRight());
            this.pnlRBIRates.Visible = false;
            this.btnRBIRate.Visible = false;
        }

        private System.Windows.Forms.ToolStripItem[] MkToolBarRight()
        {
            CToolButton cToolButton1 = new CToolButton("POPUP", "POPUP", (IEventSource)null);
            cToolButton1.Click += new EventHandler(this.PopupWindow);
            return new System.Windows.Forms.ToolStripItem[1] { (ToolStripItem)cToolButton1 };
        }

        #endregion

        #region Event Methods

        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.N)
            {
                FrmNewFlash winSept06 = new FrmNewFlash();
                winSept06.Show();
            }
        }

        private void PopupWindow(object sender, EventArgs e)
        {
            FrmNewFlash winSept06 = new FrmNewFlash();
            winSept06.Show();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            NewFlashCheck();
            this.ApplyTheme();

        }

        private void NewFlashCheck()
        {
            try
            {
                // Run heavy work on background thread
                Task.Factory.StartNew(SDManager.RefreshFlashData, _cancellationToken)
                    .ContinueWith(t =>
                    {
                        if (_cancellationToken.IsCancellationRequested) return; 
                        if (IsDisposed) return;
                        // Always switch back to UI thread
                        Invoke(new MethodInvoker(() =>
                        {
                            UpdateNewUI();
                        }));
                    }, _cancellationToken);

                // Setup auto refresh every 2 minutes (non-blocking UI)

                _updateTimer = new Timer(TimerCallback, null, TimeSpan.FromMinutes(2), TimeSpan.FromMinutes(2));
                var bm = new BoardMeetings()
                {
                    Dock = DockStyle.Fill
                };
                this.tabPageBM.Controls.Add(bm);

                var bb = new BulkBlockDeals()
                {
                    Dock = DockStyle.Fill
                };
                this.tabPageBBDeals.Controls.Add(bb);
                var ipo = new Controls.Ipo()
                {
                    Dock = DockStyle.Fill
                };
                this.tabPageIPO.Controls.Add(ipo);
                var eod = new Controls.EodReports()
                {
                    Dock = DockStyle.Fill
                };
                this.pnlEOD.Controls.Add(eod);
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write("Error occured while updating flashdata UI: " + ex.Message);
            }

        }


        private void TimerCallback(object state)
        {
            if (_cancellationToken.IsCancellationRequested) return;
            Task.Factory.StartNew(SDManager.RefreshFlashData, _cancellationToken)
           .ContinueWith(t =>
           {
               if (_cancellationToken.IsCancellationRequested) return;
               try
               {
                   // Check if the object is disposed before invoking
                   if (!this.IsDisposed && !this.Disposing)
                   {
                       this.Invoke(new MethodInvoker(() =>
                       {
                           // Double-check if disposed within the invoke
                           if (!this.IsDisposed)
                           {
                               UpdateNewUI();
                           }
                       }));
                   }
               }
               catch (ObjectDisposedException)
               {
                   // Object was disposed, just return without doing anything
                   return;
               }
               catch (InvalidOperationException)
               {
                   // Form handle was destroyed, just return without doing anything
                   return;
               }
           }, _cancellationToken, TaskContinuationOptions.None, TaskScheduler.Default);
        }
        private void UpdateNewUI()
        {
            try
            {
                this.dateStr = SDManager._lastFiiRecordDate;
                UpdateFIICards();
                UpdateMarketActivity();
                UpdateGlobalIndices();
                UpdateRBIRates();
                this.lblSummary.Text = $"FII / DII Summary ";
                this.lblfiiDate.Text = $"({dateStr})";
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Error("Error occured while updating flashdata UI: " + ex.Message);
            }
        }

        private void UpdateFIICards()
        {
            ParseFIIRow(FIIEquityValue, lblFIIEquityStatus, "FIIEquity");
            ParseFIIRow(FIIDebtValue, lblFIIDebtStatus, "FIIDebt");
            ParseFIIRow(DIIEquityValue, lblDIIEquityStatus, "DIIEquity");
        }

        private void ParseFIIRow(TextWithSuffixPanel valLbl, Control statusLbl, string name)
        {
            var value = SDManager.GetNewFlashUIFIIData(name);
            if (value == null)
            {
                return;
            }
            var cleanedNumeric = ExtractNumber(value.Value);
            valLbl.MainText = cleanedNumeric;

            if (value.BuyOrSold == "SOLD")
            {
                statusLbl.Text = value.BuyOrSold;
                statusLbl.BackColor = Color.FromArgb(201, 53, 53);
            }
            else
            {
                statusLbl.Text = value.BuyOrSold;
                statusLbl.BackColor = Color.FromArgb(52, 167, 98);
            }
        }

        private string ExtractNumber(string text)
        {
            var match = System.Text.RegularExpressions.Regex.Match(text, @"[\d,]+\.\d+");
            if (match.Success)
            {
                // Remove commas and return plain number
                return match.Value.Replace(",", "");
            }
            return text; // fallback
        }

        private void UpdateMarketActivity()
        {
            UpdateMarketValues("NSE", NSEDelivValueMain, NSETradedValueMain, NSEGrossValueMain, NSEDate);
            UpdateMarketValues("BSE", BSEDelivValueMain, BSETradedValueMain, BSEGrossValueMain, BSEDate);
        }

        private void UpdateMarketValues(string exg, TextWithSuffixPanel delivLbl, TextWithSuffixPanel tradedLbl, TextWithSuffixPanel grossLbl, Label dateLbl)
        {
            var value = SDManager.GetNewFlashUIMarketActivityData(exg);
            if (value == null)
            {
                delivLbl.MainText = "NA";
                delivLbl.SuffixText = "";
                tradedLbl.MainText = "NA";
                tradedLbl.SuffixText = "";
                grossLbl.MainText = "NA";
                grossLbl.SuffixText = "";
                dateLbl.Text = "NA";
                return;
            }

            var delPercent = value.DeliveryPercent.Replace("%", "");
            decimal trdRaw = decimal.Parse(value.TotalTradedQty.Replace(",", ""));
            trdRaw = Math.Round(trdRaw, 0, MidpointRounding.AwayFromZero);
            var totalTraded = trdRaw.ToString("#,##0");
            decimal grRaw = decimal.Parse(value.GrossDelivQty.Replace(",", ""));
            grRaw = Math.Round(grRaw, 0, MidpointRounding.AwayFromZero);
            var grossDeliv = grRaw.ToString("#,##0");
            if (delivLbl != null)
            {
                delivLbl.MainText = delPercent;
                delivLbl.SuffixText = "%";
            }
            if (tradedLbl != null)
            {
                tradedLbl.MainText = totalTraded;
                tradedLbl.SuffixText = "L";
            }
            if (grossLbl != null)
            {
                grossLbl.MainText = grossDeliv;
                grossLbl.SuffixText = "L";
            }
            if (dateLbl != null)
            {
                dateLbl.Text = dateStr;
            }
        }

        private void UpdateGlobalIndices()
        {
            Label[] names = { lblIndex1Name, lblIndex2Name, lblIndex3Name, lblIndex4Name, lblIndex5Name, lblIndex6Name };
            Label[] chgperLabels = { lblIndex1Pct, lblIndex2Pct, lblIndex3Pct, lblIndex4Pct, lblIndex5Pct, lblIndex6Pct };
            Label[] chgLtpLabels = { lblIndex1Details, lblIndex2Details, lblIndex3Details, lblIndex4Details, lblIndex5Details, lblIndex6Details };

            var indices = SDManager.GetNewFlashUIGlobalIndicesData();
            if (indices == null)
            {
                return;
            }
            var results = indices.Values;
            int count = 0;

            foreach (var idx in results)
            {
                if (count >= 6) break;
                if (idx == null) continue;

                // Change percent, and change with last traded price
                string chgper = idx.Chgper;
                string changeAndLtp = $"{idx.Chg} | {idx.Ltp}";

                // Update Name
                if (names[count] != null) names[count].Text = idx.Name;

                // Update Change Percent
                if (chgperLabels[count] != null)
                {
                    chgperLabels[count].Text = chgper;
                    chgperLabels[count].ForeColor = chgper.Contains('-')
                        ? Color.FromArgb(255, 0, 0)
                        : Color.FromArgb(0, 122, 0);
                }

                // Update Details
                if (chgLtpLabels[count] != null)
                    chgLtpLabels[count].Text = changeAndLtp;
                count++;
            }
        }

        private void UpdateRBIRates()
        {
            // Top metrics
            this.BankRateValueMain.MainText = SDManager.GetNewFlashUIRBIRatesData("Bank Rate");
            this.RepoRateValueMain.MainText = SDManager.GetNewFlashUIRBIRatesData("Repo Rate");
            this.ReverseRepoValueMain.MainText = SDManager.GetNewFlashUIRBIRatesData("Reverse Repo Rate");
            this.MSFValueMain.MainText = SDManager.GetNewFlashUIRBIRatesData("Marginal Standing Facility Rate");
        }
        #endregion

        #region Button Click Events

        private void btnFII_Click(object sender, EventArgs e)
        {
            WorkSpace.Manager.Create("FrmFIIActivities", (object)null, WindowsBound.Get("FrmFIIActivities"));
        }

        private void btnGDD_Click(object sender, EventArgs e)
        {
            WorkSpace.Manager.Create("FrmGrossDeliverydata", (object)null, WindowsBound.Get("FrmGrossDeliverydata"));
        }

        private void btnWorldMkt_Click(object sender, EventArgs e)
        {
            WorkSpace.Manager.Create("FrmWorldMarket", (object)null, WindowsBound.Get("FrmWorldMarket"));
        }

        private void btnRBIRate_Click(object sender, EventArgs e)
        {
            WorkSpace.Manager.Create("Controls", "FrmRBIRef", (IEventSource)null, WindowsBound.Get("FrmRBIRef"));
        }

        private void btnBoardmeetings_Click(object sender, EventArgs e)
        {
            if (FeatureMaster.Accepted("BOARDMEETINGS"))
                WorkSpace.Manager.Create("BoardMeetings", (object)null, WindowsBound.Get("FrmBoardMeeting"));
        }
        #endregion

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.Parent == null)
            {
                return;
            }
            Point currentLoc = this.Parent.Location;
            switch (tabControl1.SelectedIndex)
            {
                case 0: this.Parent.Size = new Size(900, 535); 
                    if (currentLoc.Y == 390)
                        this.Parent.Location = new Point(currentLoc.X, currentLoc.Y + 60);
                    break;
                case 1: this.Parent.Size = new Size(900, 535);
                    if (currentLoc.Y == 450)
                        this.Parent.Location = new Point(currentLoc.X, currentLoc.Y - 60);
                    break;
                case 2: this.Parent.Size = new Size(900, 535); 
                    if (currentLoc.Y == 450)
                        this.Parent.Location = new Point(currentLoc.X, currentLoc.Y - 60);
                    break;
                case 3: this.Parent.Size = new Size(900, 535); 
                    if (currentLoc.Y == 450)
                        this.Parent.Location = new Point(currentLoc.X, currentLoc.Y - 60);
                    break;
                case 4:this.Parent.Size = new Size(900, 535);

                    if (currentLoc.Y == 450)
                        this.Parent.Location = new Point(currentLoc.X, currentLoc.Y - 60);
                    break;
                default:break;
            }
        }

        private void ApplyThemeToPnlGlobalIndices()
        {
            var isDefaultTheme = Core.Table.Themes.CurrentThemeId() == 0;
            var textColor = isDefaultTheme ? Color.White : Color.Black;

            // Collect all relevant controls
            var controls = new[]
            {
        lblGlobalIndicesTitle,
        lblIndex1Name, lblIndex2Name, lblIndex3Name, lblIndex4Name, lblIndex5Name, lblIndex6Name,
        lblIndex1Details, lblIndex2Details, lblIndex3Details, lblIndex4Details, lblIndex5Details, lblIndex6Details
    };

            foreach (var ctrl in controls)
            {
                ctrl.ForeColor = textColor;
            }
        }

        private void ApplyTheme()
        {
            // Apply to all panels
            ApplyThemeToControl(this.pnlMarketActivity);
            ApplyThemeToPnlGlobalIndices();
            ApplyThemeToControl(this.pnlRBIRates);
            bool isDefaultTheme = Core.Table.Themes.CurrentThemeId() == 0;
            this.BackColor = Core.Table.Themes.Color1;
            var panelColor = isDefaultTheme ? this.black1 : this.white1;                    // panels
            var tableColor = isDefaultTheme ? this.black2 : this.white2;                // index cards
            var titleAndButtonTextColor = isDefaultTheme ? Color.White : Color.Black;

            // Apply header bar color
            this.tlpGlobalIndices.BackColor = panelColor;
            this.tlpRBIRates.BackColor = panelColor;
            this.tlpMarketActivity.BackColor = panelColor;

            // Apply panel background colors
            this.pnlGlobalIndices.BackColor = panelColor;
            this.pnlMarketActivity.BackColor = panelColor;
            this.pnlRBIRates.BackColor = panelColor;
            this.pnlNSE.BackColor = panelColor;
            this.pnlBSE.BackColor = panelColor;

            // Apply consistent colors to panels
            cCompositeLabelPanel1.ForeColor = titleAndButtonTextColor;
            cCompositeLabelPanel2.ForeColor = titleAndButtonTextColor;
            cCompositeLabelPanel3.ForeColor = titleAndButtonTextColor;
            this.lblSummary.ForeColor = titleAndButtonTextColor;
            this.pnlFIIEquity.ForeColor = titleAndButtonTextColor;
            this.pnlFIIDebt.ForeColor = titleAndButtonTextColor;
            this.pnlDIIEquity.ForeColor = titleAndButtonTextColor;
            this.lblfiiDate.ForeColor = titleAndButtonTextColor;
            this.bseLbl.ForeColor = Color.White;
            this.nseLbl.ForeColor = Color.White;

            // Apply transparent backgrounds for fixed design
            this.pnlFIIEquity.BackColor = System.Drawing.Color.Transparent;
            this.pnlFIIDebt.BackColor = System.Drawing.Color.Transparent;
            this.pnlDIIEquity.BackColor = System.Drawing.Color.Transparent;
            this.topSummaryPanel.BackColor = Core.Table.Themes.Color1;
            this.middleCardsPanel.BackColor = Core.Table.Themes.Color1;
           
            // Apply panel backgrounds for content panels
            foreach (Control control in this.tlpGlobalIndices.Controls)
            {
                if (control is CPanel panel)
                {
                    panel.BackColor = tableColor; // White for grey theme, Grey for dark theme
                }
            }
            foreach (Control control in this.tlpRBIRates.Controls)
            {
                if (control is CPanel panel)
                {
                    panel.BackColor = panelColor; // White for grey theme, Grey for dark theme
                }
            }
        }
        private void ApplyThemeToControl(Control control)
        {
            bool isDefaultTheme = Core.Table.Themes.CurrentThemeId() == 0;

            foreach (Control c in control.Controls)
            {
                // Apply ForeColor to all Labels
                if (c is Label label)
                {
                    label.ForeColor = isDefaultTheme ? Color.White : Color.Black;
                }
                // Apply ForeColor to CLabel too
                else if (c is CLabel cLabel)
                {
                    cLabel.ForeColor = isDefaultTheme ? Color.White : Color.Black;
                }

                // Recursively apply to child controls
                if (c.Controls.Count > 0)
                {
                    ApplyThemeToControl(c);
                }
            }
        }


        private void ThemeChanged(object obj)
        {
            this.ApplyTheme();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            _updateTimer?.Dispose();
            EventManager.Remove("ThemeChanged", new EventManager.CommandEventHandler(this.ThemeChanged));
            CancelTask();
            _cancellationTokenSource?.Dispose();
            base.OnHandleDestroyed(e);
        }
        // Call this to cancel the task
        public void CancelTask()
        {
            _cancellationTokenSource?.Cancel();
        }

        private void lblCorelation_Click(object sender, EventArgs e)
        {
            FrmFIIActivities frmFIIActivities = new FrmFIIActivities();
            frmFIIActivities.Show();
            frmFIIActivities.SelectTab(2);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainLayoutPanel = new Core.CTableLayoutPanel(this.components);
            this.topSummaryPanel = new Core.CPanel();
            this.lblCorelation = new System.Windows.Forms.Label();
            this.lblfiiDate = new System.Windows.Forms.Label();
            this.pnlDIIEquity = new Core.CPanel();
            this.cCompositeLabelPanel3 = new CCompositeLabelPanel();
            this.DIIEquityValue = new TextWithSuffixPanel();
            this.lblDIIEquityStatus = new System.Windows.Forms.Label();
            this.pnlFIIDebt = new Core.CPanel();
            this.cCompositeLabelPanel2 = new CCompositeLabelPanel();
            this.FIIDebtValue = new TextWithSuffixPanel();
            this.lblFIIDebtStatus = new System.Windows.Forms.Label();
            this.btnFII = new Core.RoundedBtn();
            this.pnlFIIEquity = new Core.CPanel();
            this.cCompositeLabelPanel1 = new CCompositeLabelPanel();
            this.FIIEquityValue = new TextWithSuffixPanel();
            this.lblFIIEquityStatus = new System.Windows.Forms.Label();
            this.lblSummary = new System.Windows.Forms.Label();
            this.middleCardsPanel = new Core.CPanel();
            this.pnlRBIRates = new Core.CPanel();
            this.tlpRBIRates = new Core.CTableLayoutPanel(this.components);
            this.pnlBankRate = new Core.CPanel();
            this.BankRateValueMain = new TextWithSuffixPanel();
            this.lblBankRateTitle = new System.Windows.Forms.Label();
            this.pnlRepoRate = new Core.CPanel();
            this.RepoRateValueMain = new TextWithSuffixPanel();
            this.lblRepoRateTitle = new System.Windows.Forms.Label();
            this.pnlReverseRepo = new Core.CPanel();
            this.ReverseRepoValueMain = new TextWithSuffixPanel();
            this.lblReverseRepoTitle = new System.Windows.Forms.Label();
            this.pnlMSF = new Core.CPanel();
            this.MSFValueMain = new TextWithSuffixPanel();
            this.lblMSFTitle = new System.Windows.Forms.Label();
            this.btnRBIRate = new Core.RoundedBtn();
            this.lblRBITitle = new System.Windows.Forms.Label();
            this.roundedBtn1 = new Core.RoundedBtn();
            this.pnlGlobalIndices = new Core.CPanel();
            this.tlpGlobalIndices = new Core.CTableLayoutPanel(this.components);
            this.cPanel2 = new Core.CPanel();
            this.lblIndex5Pct = new System.Windows.Forms.Label();
            this.lblIndex5Name = new System.Windows.Forms.Label();
            this.lblIndex5Details = new System.Windows.Forms.Label();
            this.cPanel1 = new Core.CPanel();
            this.lblIndex6Pct = new System.Windows.Forms.Label();
            this.lblIndex6Name = new System.Windows.Forms.Label();
            this.lblIndex6Details = new System.Windows.Forms.Label();
            this.pnlIndex1 = new Core.CPanel();
            this.lblIndex1Pct = new System.Windows.Forms.Label();
            this.lblIndex1Name = new System.Windows.Forms.Label();
            this.lblIndex1Details = new System.Windows.Forms.Label();
            this.pnlIndex2 = new Core.CPanel();
            this.lblIndex2Pct = new System.Windows.Forms.Label();
            this.lblIndex2Name = new System.Windows.Forms.Label();
            this.lblIndex2Details = new System.Windows.Forms.Label();
            this.pnlIndex3 = new Core.CPanel();
            this.lblIndex3Pct = new System.Windows.Forms.Label();
            this.lblIndex3Name = new System.Windows.Forms.Label();
            this.lblIndex3Details = new System.Windows.Forms.Label();
            this.pnlIndex4 = new Core.CPanel();
            this.lblIndex4Pct = new System.Windows.Forms.Label();
            this.lblIndex4Name = new System.Windows.Forms.Label();
            this.lblIndex4Details = new System.Windows.Forms.Label();
            this.btnWorldMkt = new Core.RoundedBtn();
            this.lblGlobalIndicesTitle = new System.Windows.Forms.Label();
            this.pnlMarketActivity = new Core.CPanel();
            this.tlpMarketActivity = new Core.CTableLayoutPanel(this.components);
            this.pnlNSE = new Core.CPanel();
            this.cLabel2 = new System.Windows.Forms.Label();
            this.cLabel1 = new System.Windows.Forms.Label();
            this.nseLbl = new System.Windows.Forms.Label();
            this.NSEGrossValueMain = new TextWithSuffixPanel();
            this.NSETradedValueMain = new TextWithSuffixPanel();
            this.NSEDelivValueMain = new TextWithSuffixPanel();
            this.lblNSETradedTitle = new System.Windows.Forms.Label();
            this.lblNSEGrossTitle = new System.Windows.Forms.Label();
            this.NSEDate = new System.Windows.Forms.Label();
            this.pnlBSE = new Core.CPanel();
            this.cLabel3 = new System.Windows.Forms.Label();
            this.cLabel4 = new System.Windows.Forms.Label();
            this.bseLbl = new System.Windows.Forms.Label();
            this.BSEGrossValueMain = new TextWithSuffixPanel();
            this.BSETradedValueMain = new TextWithSuffixPanel();
            this.BSEDelivValueMain = new TextWithSuffixPanel();
            this.lblBSETradedTitle = new System.Windows.Forms.Label();
            this.lblBSEGrossTitle = new System.Windows.Forms.Label();
            this.BSEDate = new System.Windows.Forms.Label();
            this.btnGDD = new Core.RoundedBtn();
            this.lblMarketActivityTitle = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageFlash = new System.Windows.Forms.TabPage();
            this.tabPageBM = new System.Windows.Forms.TabPage();
            this.tabPageBBDeals = new System.Windows.Forms.TabPage();
            this.tabPageIPO = new System.Windows.Forms.TabPage();
            this.tabPageEODRep = new System.Windows.Forms.TabPage();
            this.pnlEOD = new Core.CPanel();
            this.mainLayoutPanel.SuspendLayout();
            this.topSummaryPanel.SuspendLayout();
            this.pnlDIIEquity.SuspendLayout();
            this.pnlFIIDebt.SuspendLayout();
            this.pnlFIIEquity.SuspendLayout();
            this.middleCardsPanel.SuspendLayout();
            this.pnlRBIRates.SuspendLayout();
            this.tlpRBIRates.SuspendLayout();
            this.pnlBankRate.SuspendLayout();
            this.pnlRepoRate.SuspendLayout();
            this.pnlReverseRepo.SuspendLayout();
            this.pnlMSF.SuspendLayout();
            this.pnlGlobalIndices.SuspendLayout();
            this.tlpGlobalIndices.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.pnlIndex1.SuspendLayout();
            this.pnlIndex2.SuspendLayout();
            this.pnlIndex3.SuspendLayout();
            this.pnlIndex4.SuspendLayout();
            this.pnlMarketActivity.SuspendLayout();
            this.tlpMarketActivity.SuspendLayout();
            this.pnlNSE.SuspendLayout();
            this.pnlBSE.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageFlash.SuspendLayout();
            this.tabPageEODRep.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBarContainer
            // 
            this.ToolBarContainer.Size = new System.Drawing.Size(900, 24);
            // 
            // TableContainer
            // 
            this.TableContainer.Location = new System.Drawing.Point(0, 24);
            this.TableContainer.Size = new System.Drawing.Size(900, 501);
            // 
            // mainLayoutPanel
            // 
            this.mainLayoutPanel.ColumnCount = 1;
            this.mainLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainLayoutPanel.Controls.Add(this.topSummaryPanel, 0, 0);
            this.mainLayoutPanel.Controls.Add(this.middleCardsPanel, 0, 1);
            this.mainLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutPanel.Name = "mainLayoutPanel";
            this.mainLayoutPanel.RowCount = 2;
            this.mainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.mainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainLayoutPanel.Size = new System.Drawing.Size(892, 475);
            this.mainLayoutPanel.TabIndex = 0;
            // 
            // topSummaryPanel
            // 
            this.topSummaryPanel.BorderColor = System.Drawing.Color.Transparent;
            this.topSummaryPanel.BorderRadius = 0;
            this.topSummaryPanel.BorderWidth = 1;
            this.topSummaryPanel.Controls.Add(this.lblCorelation);
            this.topSummaryPanel.Controls.Add(this.lblfiiDate);
            this.topSummaryPanel.Controls.Add(this.pnlDIIEquity);
            this.topSummaryPanel.Controls.Add(this.pnlFIIDebt);
            this.topSummaryPanel.Controls.Add(this.btnFII);
            this.topSummaryPanel.Controls.Add(this.pnlFIIEquity);
            this.topSummaryPanel.Controls.Add(this.lblSummary);
            this.topSummaryPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topSummaryPanel.Location = new System.Drawing.Point(0, 0);
            this.topSummaryPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.topSummaryPanel.Name = "topSummaryPanel";
            this.topSummaryPanel.Size = new System.Drawing.Size(892, 136);
            this.topSummaryPanel.TabIndex = 0;
            // 
            // lblCorelation
            // 
            this.lblCorelation.AutoSize = true;
            this.lblCorelation.BackColor = System.Drawing.Color.Transparent;
            this.lblCorelation.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCorelation.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblCorelation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(69)))), ((int)(((byte)(156)))));
            this.lblCorelation.Location = new System.Drawing.Point(205, 7);
            this.lblCorelation.Name = "lblCorelation";
            this.lblCorelation.Size = new System.Drawing.Size(69, 15);
            this.lblCorelation.TabIndex = 5;
            this.lblCorelation.Text = "Correlation";
            this.lblCorelation.Click += new System.EventHandler(this.lblCorelation_Click);
            // 
            // lblfiiDate
            // 
            this.lblfiiDate.AutoSize = true;
            this.lblfiiDate.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblfiiDate.ForeColor = System.Drawing.Color.DimGray;
            this.lblfiiDate.Location = new System.Drawing.Point(118, 7);
            this.lblfiiDate.Margin = new System.Windows.Forms.Padding(0);
            this.lblfiiDate.Name = "lblfiiDate";
            this.lblfiiDate.Size = new System.Drawing.Size(88, 15);
            this.lblfiiDate.TabIndex = 4;
            this.lblfiiDate.Text = " (dd/mm/yyyy)";
            // 
            // pnlDIIEquity
            // 
            this.pnlDIIEquity.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlDIIEquity.BackColor = System.Drawing.SystemColors.Control;
            this.pnlDIIEquity.BorderColor = System.Drawing.Color.Transparent;
            this.pnlDIIEquity.BorderRadius = 0;
            this.pnlDIIEquity.BorderWidth = 1;
            this.pnlDIIEquity.Controls.Add(this.cCompositeLabelPanel3);
            this.pnlDIIEquity.Controls.Add(this.DIIEquityValue);
            this.pnlDIIEquity.Controls.Add(this.lblDIIEquityStatus);
            this.pnlDIIEquity.Font = new System.Drawing.Font("Segoe UI", 9.55F, System.Drawing.FontStyle.Bold);
            this.pnlDIIEquity.Location = new System.Drawing.Point(608, 27);
            this.pnlDIIEquity.Margin = new System.Windows.Forms.Padding(0);
            this.pnlDIIEquity.Name = "pnlDIIEquity";
            this.pnlDIIEquity.Padding = new System.Windows.Forms.Padding(9, 6, 6, 6);
            this.pnlDIIEquity.Size = new System.Drawing.Size(268, 104);
            this.pnlDIIEquity.TabIndex = 3;
            // 
            // cCompositeLabelPanel3
            // 
            this.cCompositeLabelPanel3.BackColor = System.Drawing.Color.Transparent;
            this.cCompositeLabelPanel3.BackgroundColor = System.Drawing.Color.Transparent;
            this.cCompositeLabelPanel3.BorderColor = System.Drawing.Color.Transparent;
            this.cCompositeLabelPanel3.BorderRadius = 0;
            this.cCompositeLabelPanel3.BorderWidth = 0;
            this.cCompositeLabelPanel3.Location = new System.Drawing.Point(12, 5);
            this.cCompositeLabelPanel3.MainText = "DII";
            this.cCompositeLabelPanel3.MainTextFont = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.cCompositeLabelPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.cCompositeLabelPanel3.Name = "cCompositeLabelPanel3";
            this.cCompositeLabelPanel3.Separator = "|";
            this.cCompositeLabelPanel3.Size = new System.Drawing.Size(68, 17);
            this.cCompositeLabelPanel3.SubText = "Equity";
            this.cCompositeLabelPanel3.SubTextFont = new System.Drawing.Font("Segoe UI", 9F);
            this.cCompositeLabelPanel3.TabIndex = 6;
            this.cCompositeLabelPanel3.TextSpacing = 0;
            // 
            // DIIEquityValue
            // 
            this.DIIEquityValue.AutoSize = true;
            this.DIIEquityValue.Location = new System.Drawing.Point(2, 26);
            this.DIIEquityValue.MainFont = new System.Drawing.Font("Segoe UI", 32.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DIIEquityValue.MainText = "0.00";
            this.DIIEquityValue.Margin = new System.Windows.Forms.Padding(0);
            this.DIIEquityValue.Name = "DIIEquityValue";
            this.DIIEquityValue.Size = new System.Drawing.Size(147, 59);
            this.DIIEquityValue.SuffixFont = new System.Drawing.Font("Segoe UI", 16F);
            this.DIIEquityValue.SuffixText = "Cr";
            this.DIIEquityValue.TabIndex = 5;
            this.DIIEquityValue.WidthPoint = 14;
            // 
            // lblDIIEquityStatus
            // 
            this.lblDIIEquityStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblDIIEquityStatus.AutoSize = true;
            this.lblDIIEquityStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(167)))), ((int)(((byte)(98)))));
            this.lblDIIEquityStatus.Font = new System.Drawing.Font("Segoe UI Semibold", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDIIEquityStatus.ForeColor = System.Drawing.Color.White;
            this.lblDIIEquityStatus.Location = new System.Drawing.Point(18, 86);
            this.lblDIIEquityStatus.Name = "lblDIIEquityStatus";
            this.lblDIIEquityStatus.Padding = new System.Windows.Forms.Padding(3);
            this.lblDIIEquityStatus.Size = new System.Drawing.Size(44, 17);
            this.lblDIIEquityStatus.TabIndex = 2;
            this.lblDIIEquityStatus.Text = "BOUGHT";
            // 
            // pnlFIIDebt
            // 
            this.pnlFIIDebt.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlFIIDebt.BackColor = System.Drawing.SystemColors.Control;
            this.pnlFIIDebt.BorderColor = System.Drawing.Color.Transparent;
            this.pnlFIIDebt.BorderRadius = 0;
            this.pnlFIIDebt.BorderWidth = 1;
            this.pnlFIIDebt.Controls.Add(this.cCompositeLabelPanel2);
            this.pnlFIIDebt.Controls.Add(this.FIIDebtValue);
            this.pnlFIIDebt.Controls.Add(this.lblFIIDebtStatus);
            this.pnlFIIDebt.Font = new System.Drawing.Font("Segoe UI", 9.55F, System.Drawing.FontStyle.Bold);
            this.pnlFIIDebt.Location = new System.Drawing.Point(301, 27);
            this.pnlFIIDebt.Margin = new System.Windows.Forms.Padding(0);
            this.pnlFIIDebt.Name = "pnlFIIDebt";
            this.pnlFIIDebt.Padding = new System.Windows.Forms.Padding(9, 6, 6, 6);
            this.pnlFIIDebt.Size = new System.Drawing.Size(291, 104);
            this.pnlFIIDebt.TabIndex = 2;
            // 
            // cCompositeLabelPanel2
            // 
            this.cCompositeLabelPanel2.BackColor = System.Drawing.Color.Transparent;
            this.cCompositeLabelPanel2.BackgroundColor = System.Drawing.Color.Transparent;
            this.cCompositeLabelPanel2.BorderColor = System.Drawing.Color.Transparent;
            this.cCompositeLabelPanel2.BorderRadius = 0;
            this.cCompositeLabelPanel2.BorderWidth = 0;
            this.cCompositeLabelPanel2.Location = new System.Drawing.Point(14, 7);
            this.cCompositeLabelPanel2.MainText = "FII";
            this.cCompositeLabelPanel2.MainTextFont = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.cCompositeLabelPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.cCompositeLabelPanel2.Name = "cCompositeLabelPanel2";
            this.cCompositeLabelPanel2.Separator = "|";
            this.cCompositeLabelPanel2.Size = new System.Drawing.Size(68, 17);
            this.cCompositeLabelPanel2.SubText = "Debt";
            this.cCompositeLabelPanel2.SubTextFont = new System.Drawing.Font("Segoe UI", 9F);
            this.cCompositeLabelPanel2.TabIndex = 5;
            this.cCompositeLabelPanel2.TextSpacing = 0;
            // 
            // FIIDebtValue
            // 
            this.FIIDebtValue.AutoSize = true;
            this.FIIDebtValue.Location = new System.Drawing.Point(5, 26);
            this.FIIDebtValue.MainFont = new System.Drawing.Font("Segoe UI", 32.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FIIDebtValue.MainText = "0.00";
            this.FIIDebtValue.Margin = new System.Windows.Forms.Padding(0);
            this.FIIDebtValue.Name = "FIIDebtValue";
            this.FIIDebtValue.Size = new System.Drawing.Size(147, 59);
            this.FIIDebtValue.SuffixFont = new System.Drawing.Font("Segoe UI", 16F);
            this.FIIDebtValue.SuffixText = "Cr";
            this.FIIDebtValue.TabIndex = 4;
            this.FIIDebtValue.WidthPoint = 14;
            // 
            // lblFIIDebtStatus
            // 
            this.lblFIIDebtStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblFIIDebtStatus.AutoSize = true;
            this.lblFIIDebtStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(53)))), ((int)(((byte)(53)))));
            this.lblFIIDebtStatus.Font = new System.Drawing.Font("Segoe UI Semibold", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFIIDebtStatus.ForeColor = System.Drawing.Color.White;
            this.lblFIIDebtStatus.Location = new System.Drawing.Point(18, 85);
            this.lblFIIDebtStatus.Name = "lblFIIDebtStatus";
            this.lblFIIDebtStatus.Padding = new System.Windows.Forms.Padding(3);
            this.lblFIIDebtStatus.Size = new System.Drawing.Size(31, 17);
            this.lblFIIDebtStatus.TabIndex = 2;
            this.lblFIIDebtStatus.Text = "SOLD";
            // 
            // btnFII
            // 
            this.btnFII.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnFII.BackColor = System.Drawing.Color.LightGray;
            this.btnFII.BorderColor = System.Drawing.Color.White;
            this.btnFII.BorderRadius = 6;
            this.btnFII.BorderWidth = 0;
            this.btnFII.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFII.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFII.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Bold);
            this.btnFII.ForeColor = System.Drawing.Color.Black;
            this.btnFII.Location = new System.Drawing.Point(818, 2);
            this.btnFII.Margin = new System.Windows.Forms.Padding(0);
            this.btnFII.Name = "btnFII";
            this.btnFII.Size = new System.Drawing.Size(34, 20);
            this.btnFII.TabIndex = 3;
            this.btnFII.Text = "•\u2009•\u2009•";
            this.btnFII.UseVisualStyleBackColor = false;
            this.btnFII.Click += new System.EventHandler(this.btnFII_Click);
            // 
            // pnlFIIEquity
            // 
            this.pnlFIIEquity.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pnlFIIEquity.BackColor = System.Drawing.SystemColors.Control;
            this.pnlFIIEquity.BorderColor = System.Drawing.Color.Transparent;
            this.pnlFIIEquity.BorderRadius = 0;
            this.pnlFIIEquity.BorderWidth = 1;
            this.pnlFIIEquity.Controls.Add(this.cCompositeLabelPanel1);
            this.pnlFIIEquity.Controls.Add(this.FIIEquityValue);
            this.pnlFIIEquity.Controls.Add(this.lblFIIEquityStatus);
            this.pnlFIIEquity.Font = new System.Drawing.Font("Segoe UI", 9.55F, System.Drawing.FontStyle.Bold);
            this.pnlFIIEquity.Location = new System.Drawing.Point(8, 27);
            this.pnlFIIEquity.Margin = new System.Windows.Forms.Padding(0);
            this.pnlFIIEquity.Name = "pnlFIIEquity";
            this.pnlFIIEquity.Padding = new System.Windows.Forms.Padding(9, 6, 6, 6);
            this.pnlFIIEquity.Size = new System.Drawing.Size(280, 104);
            this.pnlFIIEquity.TabIndex = 1;
            // 
            // cCompositeLabelPanel1
            // 
            this.cCompositeLabelPanel1.BackColor = System.Drawing.Color.Transparent;
            this.cCompositeLabelPanel1.BackgroundColor = System.Drawing.Color.Transparent;
            this.cCompositeLabelPanel1.BorderColor = System.Drawing.Color.Transparent;
            this.cCompositeLabelPanel1.BorderRadius = 0;
            this.cCompositeLabelPanel1.BorderWidth = 0;
            this.cCompositeLabelPanel1.Location = new System.Drawing.Point(12, 6);
            this.cCompositeLabelPanel1.MainText = "FII";
            this.cCompositeLabelPanel1.MainTextFont = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.cCompositeLabelPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.cCompositeLabelPanel1.Name = "cCompositeLabelPanel1";
            this.cCompositeLabelPanel1.Separator = "|";
            this.cCompositeLabelPanel1.Size = new System.Drawing.Size(68, 17);
            this.cCompositeLabelPanel1.SubText = "Equity";
            this.cCompositeLabelPanel1.SubTextFont = new System.Drawing.Font("Segoe UI", 9F);
            this.cCompositeLabelPanel1.TabIndex = 4;
            this.cCompositeLabelPanel1.TextSpacing = 0;
            // 
            // FIIEquityValue
            // 
            this.FIIEquityValue.AutoSize = true;
            this.FIIEquityValue.Location = new System.Drawing.Point(5, 26);
            this.FIIEquityValue.MainFont = new System.Drawing.Font("Segoe UI", 32.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FIIEquityValue.MainText = "0.00";
            this.FIIEquityValue.Margin = new System.Windows.Forms.Padding(0);
            this.FIIEquityValue.Name = "FIIEquityValue";
            this.FIIEquityValue.Size = new System.Drawing.Size(147, 59);
            this.FIIEquityValue.SuffixFont = new System.Drawing.Font("Segoe UI", 16F);
            this.FIIEquityValue.SuffixText = "Cr";
            this.FIIEquityValue.TabIndex = 3;
            this.FIIEquityValue.WidthPoint = 14;
            // 
            // lblFIIEquityStatus
            // 
            this.lblFIIEquityStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblFIIEquityStatus.AutoSize = true;
            this.lblFIIEquityStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(53)))), ((int)(((byte)(53)))));
            this.lblFIIEquityStatus.Font = new System.Drawing.Font("Segoe UI Semibold", 6F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFIIEquityStatus.ForeColor = System.Drawing.Color.White;
            this.lblFIIEquityStatus.Location = new System.Drawing.Point(18, 85);
            this.lblFIIEquityStatus.Name = "lblFIIEquityStatus";
            this.lblFIIEquityStatus.Padding = new System.Windows.Forms.Padding(3);
            this.lblFIIEquityStatus.Size = new System.Drawing.Size(31, 17);
            this.lblFIIEquityStatus.TabIndex = 2;
            this.lblFIIEquityStatus.Text = "SOLD";
            // 
            // lblSummary
            // 
            this.lblSummary.AutoSize = true;
            this.lblSummary.BackColor = System.Drawing.Color.Transparent;
            this.lblSummary.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblSummary.Location = new System.Drawing.Point(17, 6);
            this.lblSummary.Name = "lblSummary";
            this.lblSummary.Size = new System.Drawing.Size(105, 15);
            this.lblSummary.TabIndex = 0;
            this.lblSummary.Text = "FII / DII Summary";
            // 
            // middleCardsPanel
            // 
            this.middleCardsPanel.BackColor = System.Drawing.Color.Transparent;
            this.middleCardsPanel.BorderColor = System.Drawing.Color.Transparent;
            this.middleCardsPanel.BorderRadius = 0;
            this.middleCardsPanel.BorderWidth = 1;
            this.middleCardsPanel.Controls.Add(this.pnlRBIRates);
            this.middleCardsPanel.Controls.Add(this.pnlGlobalIndices);
            this.middleCardsPanel.Controls.Add(this.pnlMarketActivity);
            this.middleCardsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.middleCardsPanel.Location = new System.Drawing.Point(0, 140);
            this.middleCardsPanel.Margin = new System.Windows.Forms.Padding(0);
            this.middleCardsPanel.Name = "middleCardsPanel";
            this.middleCardsPanel.Size = new System.Drawing.Size(892, 335);
            this.middleCardsPanel.TabIndex = 1;
            // 
            // pnlRBIRates
            // 
            this.pnlRBIRates.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(244)))), ((int)(((byte)(248)))));
            this.pnlRBIRates.BorderColor = System.Drawing.Color.Transparent;
            this.pnlRBIRates.BorderRadius = 8;
            this.pnlRBIRates.BorderWidth = 1;
            this.pnlRBIRates.Controls.Add(this.tlpRBIRates);
            this.pnlRBIRates.Controls.Add(this.btnRBIRate);
            this.pnlRBIRates.Controls.Add(this.lblRBITitle);
            this.pnlRBIRates.Controls.Add(this.roundedBtn1);
            this.pnlRBIRates.Location = new System.Drawing.Point(694, 0);
            this.pnlRBIRates.Name = "pnlRBIRates";
            this.pnlRBIRates.Padding = new System.Windows.Forms.Padding(10);
            this.pnlRBIRates.Size = new System.Drawing.Size(180, 318);
            this.pnlRBIRates.TabIndex = 2;
            // 
            // tlpRBIRates
            // 
            this.tlpRBIRates.BackColor = System.Drawing.Color.Transparent;
            this.tlpRBIRates.ColumnCount = 1;
            this.tlpRBIRates.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpRBIRates.Controls.Add(this.pnlBankRate, 0, 0);
            this.tlpRBIRates.Controls.Add(this.pnlRepoRate, 0, 1);
            this.tlpRBIRates.Controls.Add(this.pnlReverseRepo, 0, 2);
            this.tlpRBIRates.Controls.Add(this.pnlMSF, 0, 3);
            this.tlpRBIRates.Location = new System.Drawing.Point(16, 50);
            this.tlpRBIRates.Margin = new System.Windows.Forms.Padding(12);
            this.tlpRBIRates.Name = "tlpRBIRates";
            this.tlpRBIRates.RowCount = 4;
            this.tlpRBIRates.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpRBIRates.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpRBIRates.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpRBIRates.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpRBIRates.Size = new System.Drawing.Size(148, 250);
            this.tlpRBIRates.TabIndex = 3;
            // 
            // pnlBankRate
            // 
            this.pnlBankRate.BackColor = System.Drawing.Color.Transparent;
            this.pnlBankRate.BorderColor = System.Drawing.Color.Transparent;
            this.pnlBankRate.BorderRadius = 0;
            this.pnlBankRate.BorderWidth = 0;
            this.pnlBankRate.Controls.Add(this.BankRateValueMain);
            this.pnlBankRate.Controls.Add(this.lblBankRateTitle);
            this.pnlBankRate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBankRate.Location = new System.Drawing.Point(1, 1);
            this.pnlBankRate.Margin = new System.Windows.Forms.Padding(1);
            this.pnlBankRate.Name = "pnlBankRate";
            this.pnlBankRate.Size = new System.Drawing.Size(146, 60);
            this.pnlBankRate.TabIndex = 0;
            // 
            // BankRateValueMain
            // 
            this.BankRateValueMain.AutoSize = true;
            this.BankRateValueMain.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BankRateValueMain.Location = new System.Drawing.Point(10, 18);
            this.BankRateValueMain.MainFont = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            this.BankRateValueMain.MainText = "0.00";
            this.BankRateValueMain.Margin = new System.Windows.Forms.Padding(0);
            this.BankRateValueMain.Name = "BankRateValueMain";
            this.BankRateValueMain.Size = new System.Drawing.Size(75, 30);
            this.BankRateValueMain.SuffixFont = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BankRateValueMain.SuffixText = "%";
            this.BankRateValueMain.TabIndex = 1;
            this.BankRateValueMain.WidthPoint = 8;
            // 
            // lblBankRateTitle
            // 
            this.lblBankRateTitle.AutoSize = true;
            this.lblBankRateTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBankRateTitle.ForeColor = System.Drawing.Color.Black;
            this.lblBankRateTitle.Location = new System.Drawing.Point(11, 0);
            this.lblBankRateTitle.Name = "lblBankRateTitle";
            this.lblBankRateTitle.Size = new System.Drawing.Size(69, 17);
            this.lblBankRateTitle.TabIndex = 0;
            this.lblBankRateTitle.Text = "Bank Rate";
            // 
            // pnlRepoRate
            // 
            this.pnlRepoRate.BackColor = System.Drawing.Color.Transparent;
            this.pnlRepoRate.BorderColor = System.Drawing.Color.Transparent;
            this.pnlRepoRate.BorderRadius = 0;
            this.pnlRepoRate.BorderWidth = 0;
            this.pnlRepoRate.Controls.Add(this.RepoRateValueMain);
            this.pnlRepoRate.Controls.Add(this.lblRepoRateTitle);
            this.pnlRepoRate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRepoRate.Location = new System.Drawing.Point(1, 63);
            this.pnlRepoRate.Margin = new System.Windows.Forms.Padding(1);
            this.pnlRepoRate.Name = "pnlRepoRate";
            this.pnlRepoRate.Size = new System.Drawing.Size(146, 60);
            this.pnlRepoRate.TabIndex = 1;
            // 
            // RepoRateValueMain
            // 
            this.RepoRateValueMain.AutoSize = true;
            this.RepoRateValueMain.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RepoRateValueMain.Location = new System.Drawing.Point(8, 16);
            this.RepoRateValueMain.MainFont = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            this.RepoRateValueMain.MainText = "0.00";
            this.RepoRateValueMain.Margin = new System.Windows.Forms.Padding(0);
            this.RepoRateValueMain.Name = "RepoRateValueMain";
            this.RepoRateValueMain.Size = new System.Drawing.Size(75, 30);
            this.RepoRateValueMain.SuffixFont = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RepoRateValueMain.SuffixText = "%";
            this.RepoRateValueMain.TabIndex = 2;
            this.RepoRateValueMain.WidthPoint = 8;
            // 
            // lblRepoRateTitle
            // 
            this.lblRepoRateTitle.AutoSize = true;
            this.lblRepoRateTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRepoRateTitle.ForeColor = System.Drawing.Color.Black;
            this.lblRepoRateTitle.Location = new System.Drawing.Point(11, 0);
            this.lblRepoRateTitle.Name = "lblRepoRateTitle";
            this.lblRepoRateTitle.Size = new System.Drawing.Size(70, 17);
            this.lblRepoRateTitle.TabIndex = 0;
            this.lblRepoRateTitle.Text = "Repo Rate";
            // 
            // pnlReverseRepo
            // 
            this.pnlReverseRepo.BackColor = System.Drawing.Color.Transparent;
            this.pnlReverseRepo.BorderColor = System.Drawing.Color.Transparent;
            this.pnlReverseRepo.BorderRadius = 0;
            this.pnlReverseRepo.BorderWidth = 0;
            this.pnlReverseRepo.Controls.Add(this.ReverseRepoValueMain);
            this.pnlReverseRepo.Controls.Add(this.lblReverseRepoTitle);
            this.pnlReverseRepo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlReverseRepo.Location = new System.Drawing.Point(1, 125);
            this.pnlReverseRepo.Margin = new System.Windows.Forms.Padding(1);
            this.pnlReverseRepo.Name = "pnlReverseRepo";
            this.pnlReverseRepo.Size = new System.Drawing.Size(146, 60);
            this.pnlReverseRepo.TabIndex = 2;
            // 
            // ReverseRepoValueMain
            // 
            this.ReverseRepoValueMain.AutoSize = true;
            this.ReverseRepoValueMain.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ReverseRepoValueMain.Location = new System.Drawing.Point(8, 16);
            this.ReverseRepoValueMain.MainFont = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            this.ReverseRepoValueMain.MainText = "0.00";
            this.ReverseRepoValueMain.Margin = new System.Windows.Forms.Padding(0);
            this.ReverseRepoValueMain.Name = "ReverseRepoValueMain";
            this.ReverseRepoValueMain.Size = new System.Drawing.Size(75, 30);
            this.ReverseRepoValueMain.SuffixFont = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ReverseRepoValueMain.SuffixText = "%";
            this.ReverseRepoValueMain.TabIndex = 2;
            this.ReverseRepoValueMain.WidthPoint = 8;
            // 
            // lblReverseRepoTitle
            // 
            this.lblReverseRepoTitle.AutoSize = true;
            this.lblReverseRepoTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))); this.lblReverseRepoTitle.ForeColor = System.Drawing.Color.Black;
            this.lblReverseRepoTitle.Location = new System.Drawing.Point(11, 0);
            this.lblReverseRepoTitle.Name = "lblReverseRepoTitle";
            this.lblReverseRepoTitle.Size = new System.Drawing.Size(121, 17);
            this.lblReverseRepoTitle.TabIndex = 0;
            this.lblReverseRepoTitle.Text = "Reverse Repo Rate";
            // 
            // pnlMSF
            // 
            this.pnlMSF.BackColor = System.Drawing.Color.Transparent;
            this.pnlMSF.BorderColor = System.Drawing.Color.Transparent;
            this.pnlMSF.BorderRadius = 0;
            this.pnlMSF.BorderWidth = 0;
            this.pnlMSF.Controls.Add(this.MSFValueMain);
            this.pnlMSF.Controls.Add(this.lblMSFTitle);
            this.pnlMSF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMSF.Location = new System.Drawing.Point(1, 187);
            this.pnlMSF.Margin = new System.Windows.Forms.Padding(1);
            this.pnlMSF.Name = "pnlMSF";
            this.pnlMSF.Size = new System.Drawing.Size(146, 62);
            this.pnlMSF.TabIndex = 3;
            // 
            // MSFValueMain
            // 
            this.MSFValueMain.AutoSize = true;
            this.MSFValueMain.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MSFValueMain.Location = new System.Drawing.Point(8, 17);
            this.MSFValueMain.MainFont = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            this.MSFValueMain.MainText = "0.00";
            this.MSFValueMain.Margin = new System.Windows.Forms.Padding(0);
            this.MSFValueMain.Name = "MSFValueMain";
            this.MSFValueMain.Size = new System.Drawing.Size(75, 30);
            this.MSFValueMain.SuffixFont = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MSFValueMain.SuffixText = "%";
            this.MSFValueMain.TabIndex = 2;
            this.MSFValueMain.WidthPoint = 8;
            // 
            // lblMSFTitle
            // 
            this.lblMSFTitle.AutoSize = true;
            this.lblMSFTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMSFTitle.ForeColor = System.Drawing.Color.Black;
            this.lblMSFTitle.Location = new System.Drawing.Point(11, 0);
            this.lblMSFTitle.Name = "lblMSFTitle";
            this.lblMSFTitle.Size = new System.Drawing.Size(65, 17);
            this.lblMSFTitle.TabIndex = 0;
            this.lblMSFTitle.Text = "MSF Rate";
            // 
            // btnRBIRate
            // 
            this.btnRBIRate.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRBIRate.BackColor = System.Drawing.Color.LightGray;
            this.btnRBIRate.BorderColor = System.Drawing.Color.White;
            this.btnRBIRate.BorderRadius = 6;
            this.btnRBIRate.BorderWidth = 0;
            this.btnRBIRate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRBIRate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRBIRate.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Bold);
            this.btnRBIRate.ForeColor = System.Drawing.Color.Black;
            this.btnRBIRate.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnRBIRate.Location = new System.Drawing.Point(122, 13);
            this.btnRBIRate.Margin = new System.Windows.Forms.Padding(0);
            this.btnRBIRate.Name = "btnRBIRate";
            this.btnRBIRate.Size = new System.Drawing.Size(34, 20);
            this.btnRBIRate.TabIndex = 2;
            this.btnRBIRate.Text = "•\u2009•\u2009•";
            this.btnRBIRate.UseVisualStyleBackColor = false;
            this.btnRBIRate.Click += new System.EventHandler(this.btnRBIRate_Click);
            // 
            // lblRBITitle
            // 
            this.lblRBITitle.AutoSize = true;
            this.lblRBITitle.BackColor = System.Drawing.Color.Transparent;
            this.lblRBITitle.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold);
            this.lblRBITitle.Location = new System.Drawing.Point(28, 16);
            this.lblRBITitle.Name = "lblRBITitle";
            this.lblRBITitle.Size = new System.Drawing.Size(79, 18);
            this.lblRBITitle.TabIndex = 0;
            this.lblRBITitle.Text = "RBI Rates";
            // 
            // roundedBtn1
            // 
            this.roundedBtn1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.roundedBtn1.BackColor = System.Drawing.Color.LightGray;
            this.roundedBtn1.BorderColor = System.Drawing.Color.White;
            this.roundedBtn1.BorderRadius = 6;
            this.roundedBtn1.BorderWidth = 0;
            this.roundedBtn1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.roundedBtn1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.roundedBtn1.Font = new System.Drawing.Font("Segoe UI", 9.25F, System.Drawing.FontStyle.Bold);
            this.roundedBtn1.ForeColor = System.Drawing.Color.Black;
            this.roundedBtn1.Location = new System.Drawing.Point(132, -139);
            this.roundedBtn1.Margin = new System.Windows.Forms.Padding(1);
            this.roundedBtn1.Name = "roundedBtn1";
            this.roundedBtn1.Size = new System.Drawing.Size(37, 24);
            this.roundedBtn1.TabIndex = 3;
            this.roundedBtn1.Text = "•\u2009•\u2009•";
            this.roundedBtn1.UseVisualStyleBackColor = false;
            this.roundedBtn1.Click += new System.EventHandler(this.btnFII_Click);
            // 
            // pnlGlobalIndices
            // 
            this.pnlGlobalIndices.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(244)))), ((int)(((byte)(248)))));
            this.pnlGlobalIndices.BorderColor = System.Drawing.Color.Transparent;
            this.pnlGlobalIndices.BorderRadius = 8;
            this.pnlGlobalIndices.BorderWidth = 1;
            this.pnlGlobalIndices.Controls.Add(this.tlpGlobalIndices);
            this.pnlGlobalIndices.Controls.Add(this.btnWorldMkt);
            this.pnlGlobalIndices.Controls.Add(this.lblGlobalIndicesTitle);
            this.pnlGlobalIndices.Location = new System.Drawing.Point(382, 0);
            this.pnlGlobalIndices.Name = "pnlGlobalIndices";
            this.pnlGlobalIndices.Padding = new System.Windows.Forms.Padding(16);
            this.pnlGlobalIndices.Size = new System.Drawing.Size(302, 318);
            this.pnlGlobalIndices.TabIndex = 1;
            // 
            // tlpGlobalIndices
            // 
            this.tlpGlobalIndices.BackColor = System.Drawing.Color.Transparent;
            this.tlpGlobalIndices.ColumnCount = 2;
            this.tlpGlobalIndices.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpGlobalIndices.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpGlobalIndices.Controls.Add(this.cPanel2, 0, 2);
            this.tlpGlobalIndices.Controls.Add(this.cPanel1, 0, 2);
            this.tlpGlobalIndices.Controls.Add(this.pnlIndex1, 0, 0);
            this.tlpGlobalIndices.Controls.Add(this.pnlIndex2, 1, 0);
            this.tlpGlobalIndices.Controls.Add(this.pnlIndex3, 0, 1);
            this.tlpGlobalIndices.Controls.Add(this.pnlIndex4, 1, 1);
            this.tlpGlobalIndices.Location = new System.Drawing.Point(12, 50);
            this.tlpGlobalIndices.Name = "tlpGlobalIndices";
            this.tlpGlobalIndices.RowCount = 3;
            this.tlpGlobalIndices.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpGlobalIndices.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpGlobalIndices.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpGlobalIndices.Size = new System.Drawing.Size(275, 250);
            this.tlpGlobalIndices.TabIndex = 3;
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(231)))), ((int)(((byte)(235)))));
            this.cPanel2.BorderColor = System.Drawing.Color.Transparent;
            this.cPanel2.BorderRadius = 6;
            this.cPanel2.BorderWidth = 0;
            this.cPanel2.Controls.Add(this.lblIndex5Pct);
            this.cPanel2.Controls.Add(this.lblIndex5Name);
            this.cPanel2.Controls.Add(this.lblIndex5Details);
            this.cPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel2.Location = new System.Drawing.Point(4, 170);
            this.cPanel2.Margin = new System.Windows.Forms.Padding(4);
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.Size = new System.Drawing.Size(129, 76);
            this.cPanel2.TabIndex = 5;
            // 
            // lblIndex5Pct
            // 
            this.lblIndex5Pct.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
            this.lblIndex5Pct.Location = new System.Drawing.Point(5, 26);
            this.lblIndex5Pct.Name = "lblIndex5Pct";
            this.lblIndex5Pct.Size = new System.Drawing.Size(76, 25);
            this.lblIndex5Pct.TabIndex = 7;
            this.lblIndex5Pct.Text = "0.00%";
            // 
            // lblIndex5Name
            // 
            this.lblIndex5Name.AutoSize = true;
            this.lblIndex5Name.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            this.lblIndex5Name.ForeColor = System.Drawing.Color.Black;
            this.lblIndex5Name.Location = new System.Drawing.Point(8, 8);
            this.lblIndex5Name.Name = "lblIndex5Name";
            this.lblIndex5Name.Size = new System.Drawing.Size(42, 13);
            this.lblIndex5Name.TabIndex = 0;
            this.lblIndex5Name.Text = "Index3";
            // 
            // lblIndex5Details
            // 
            this.lblIndex5Details.AutoSize = true;
            this.lblIndex5Details.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblIndex5Details.ForeColor = System.Drawing.Color.Black;
            this.lblIndex5Details.Location = new System.Drawing.Point(8, 53);
            this.lblIndex5Details.Name = "lblIndex5Details";
            this.lblIndex5Details.Size = new System.Drawing.Size(46, 15);
            this.lblIndex5Details.TabIndex = 2;
            this.lblIndex5Details.Text = "0.0 | 0.0";
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(231)))), ((int)(((byte)(235)))));
            this.cPanel1.BorderColor = System.Drawing.Color.Transparent;
            this.cPanel1.BorderRadius = 6;
            this.cPanel1.BorderWidth = 0;
            this.cPanel1.Controls.Add(this.lblIndex6Pct);
            this.cPanel1.Controls.Add(this.lblIndex6Name);
            this.cPanel1.Controls.Add(this.lblIndex6Details);
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel1.Location = new System.Drawing.Point(141, 170);
            this.cPanel1.Margin = new System.Windows.Forms.Padding(4);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(130, 76);
            this.cPanel1.TabIndex = 4;
            // 
            // lblIndex6Pct
            // 
            this.lblIndex6Pct.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
            this.lblIndex6Pct.Location = new System.Drawing.Point(6, 26);
            this.lblIndex6Pct.Name = "lblIndex6Pct";
            this.lblIndex6Pct.Size = new System.Drawing.Size(76, 25);
            this.lblIndex6Pct.TabIndex = 8;
            this.lblIndex6Pct.Text = "0.00%";
            // 
            // lblIndex6Name
            // 
            this.lblIndex6Name.AutoSize = true;
            this.lblIndex6Name.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            this.lblIndex6Name.ForeColor = System.Drawing.Color.Black;
            this.lblIndex6Name.Location = new System.Drawing.Point(8, 8);
            this.lblIndex6Name.Name = "lblIndex6Name";
            this.lblIndex6Name.Size = new System.Drawing.Size(42, 13);
            this.lblIndex6Name.TabIndex = 0;
            this.lblIndex6Name.Text = "Index3";
            // 
            // lblIndex6Details
            // 
            this.lblIndex6Details.AutoSize = true;
            this.lblIndex6Details.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblIndex6Details.ForeColor = System.Drawing.Color.Black;
            this.lblIndex6Details.Location = new System.Drawing.Point(8, 53);
            this.lblIndex6Details.Name = "lblIndex6Details";
            this.lblIndex6Details.Size = new System.Drawing.Size(46, 15);
            this.lblIndex6Details.TabIndex = 2;
            this.lblIndex6Details.Text = "0.0 | 0.0";
            // 
            // pnlIndex1
            // 
            this.pnlIndex1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(231)))), ((int)(((byte)(235)))));
            this.pnlIndex1.BorderColor = System.Drawing.Color.Transparent;
            this.pnlIndex1.BorderRadius = 6;
            this.pnlIndex1.BorderWidth = 1;
            this.pnlIndex1.Controls.Add(this.lblIndex1Pct);
            this.pnlIndex1.Controls.Add(this.lblIndex1Name);
            this.pnlIndex1.Controls.Add(this.lblIndex1Details);
            this.pnlIndex1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlIndex1.Location = new System.Drawing.Point(4, 4);
            this.pnlIndex1.Margin = new System.Windows.Forms.Padding(4);
            this.pnlIndex1.Name = "pnlIndex1";
            this.pnlIndex1.Size = new System.Drawing.Size(129, 75);
            this.pnlIndex1.TabIndex = 0;
            // 
            // lblIndex1Pct
            // 
            this.lblIndex1Pct.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
            this.lblIndex1Pct.Location = new System.Drawing.Point(5, 24);
            this.lblIndex1Pct.Name = "lblIndex1Pct";
            this.lblIndex1Pct.Size = new System.Drawing.Size(76, 25);
            this.lblIndex1Pct.TabIndex = 3;
            this.lblIndex1Pct.Text = "0.00%";
            // 
            // lblIndex1Name
            // 
            this.lblIndex1Name.AutoSize = true;
            this.lblIndex1Name.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            this.lblIndex1Name.ForeColor = System.Drawing.Color.Black;
            this.lblIndex1Name.Location = new System.Drawing.Point(8, 8);
            this.lblIndex1Name.Name = "lblIndex1Name";
            this.lblIndex1Name.Size = new System.Drawing.Size(42, 13);
            this.lblIndex1Name.TabIndex = 0;
            this.lblIndex1Name.Text = "Index1";
            // 
            // lblIndex1Details
            // 
            this.lblIndex1Details.AutoSize = true;
            this.lblIndex1Details.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblIndex1Details.ForeColor = System.Drawing.Color.Black;
            this.lblIndex1Details.Location = new System.Drawing.Point(8, 53);
            this.lblIndex1Details.Name = "lblIndex1Details";
            this.lblIndex1Details.Size = new System.Drawing.Size(46, 15);
            this.lblIndex1Details.TabIndex = 2;
            this.lblIndex1Details.Text = "0.0 | 0.0";
            // 
            // pnlIndex2
            // 
            this.pnlIndex2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(231)))), ((int)(((byte)(235)))));
            this.pnlIndex2.BorderColor = System.Drawing.Color.Transparent;
            this.pnlIndex2.BorderRadius = 6;
            this.pnlIndex2.BorderWidth = 0;
            this.pnlIndex2.Controls.Add(this.lblIndex2Pct);
            this.pnlIndex2.Controls.Add(this.lblIndex2Name);
            this.pnlIndex2.Controls.Add(this.lblIndex2Details);
            this.pnlIndex2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlIndex2.Location = new System.Drawing.Point(141, 4);
            this.pnlIndex2.Margin = new System.Windows.Forms.Padding(4);
            this.pnlIndex2.Name = "pnlIndex2";
            this.pnlIndex2.Size = new System.Drawing.Size(130, 75);
            this.pnlIndex2.TabIndex = 1;
            // 
            // lblIndex2Pct
            // 
            this.lblIndex2Pct.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
            this.lblIndex2Pct.Location = new System.Drawing.Point(6, 25);
            this.lblIndex2Pct.Name = "lblIndex2Pct";
            this.lblIndex2Pct.Size = new System.Drawing.Size(76, 25);
            this.lblIndex2Pct.TabIndex = 4;
            this.lblIndex2Pct.Text = "0.00%";
            // 
            // lblIndex2Name
            // 
            this.lblIndex2Name.AutoSize = true;
            this.lblIndex2Name.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            this.lblIndex2Name.ForeColor = System.Drawing.Color.Black;
            this.lblIndex2Name.Location = new System.Drawing.Point(8, 8);
            this.lblIndex2Name.Name = "lblIndex2Name";
            this.lblIndex2Name.Size = new System.Drawing.Size(42, 13);
            this.lblIndex2Name.TabIndex = 0;
            this.lblIndex2Name.Text = "Index2";
            // 
            // lblIndex2Details
            // 
            this.lblIndex2Details.AutoSize = true;
            this.lblIndex2Details.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblIndex2Details.ForeColor = System.Drawing.Color.Black;
            this.lblIndex2Details.Location = new System.Drawing.Point(8, 53);
            this.lblIndex2Details.Name = "lblIndex2Details";
            this.lblIndex2Details.Size = new System.Drawing.Size(46, 15);
            this.lblIndex2Details.TabIndex = 2;
            this.lblIndex2Details.Text = "0.0 | 0.0";
            // 
            // pnlIndex3
            // 
            this.pnlIndex3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(231)))), ((int)(((byte)(235)))));
            this.pnlIndex3.BorderColor = System.Drawing.Color.Transparent;
            this.pnlIndex3.BorderRadius = 6;
            this.pnlIndex3.BorderWidth = 0;
            this.pnlIndex3.Controls.Add(this.lblIndex3Pct);
            this.pnlIndex3.Controls.Add(this.lblIndex3Name);
            this.pnlIndex3.Controls.Add(this.lblIndex3Details);
            this.pnlIndex3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlIndex3.Location = new System.Drawing.Point(4, 87);
            this.pnlIndex3.Margin = new System.Windows.Forms.Padding(4);
            this.pnlIndex3.Name = "pnlIndex3";
            this.pnlIndex3.Size = new System.Drawing.Size(129, 75);
            this.pnlIndex3.TabIndex = 2;
            // 
            // lblIndex3Pct
            // 
            this.lblIndex3Pct.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
            this.lblIndex3Pct.Location = new System.Drawing.Point(5, 25);
            this.lblIndex3Pct.Name = "lblIndex3Pct";
            this.lblIndex3Pct.Size = new System.Drawing.Size(76, 25);
            this.lblIndex3Pct.TabIndex = 5;
            this.lblIndex3Pct.Text = "0.00%";
            // 
            // lblIndex3Name
            // 
            this.lblIndex3Name.AutoSize = true;
            this.lblIndex3Name.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            this.lblIndex3Name.ForeColor = System.Drawing.Color.Black;
            this.lblIndex3Name.Location = new System.Drawing.Point(8, 8);
            this.lblIndex3Name.Name = "lblIndex3Name";
            this.lblIndex3Name.Size = new System.Drawing.Size(42, 13);
            this.lblIndex3Name.TabIndex = 0;
            this.lblIndex3Name.Text = "Index3";
            // 
            // lblIndex3Details
            // 
            this.lblIndex3Details.AutoSize = true;
            this.lblIndex3Details.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblIndex3Details.ForeColor = System.Drawing.Color.Black;
            this.lblIndex3Details.Location = new System.Drawing.Point(8, 53);
            this.lblIndex3Details.Name = "lblIndex3Details";
            this.lblIndex3Details.Size = new System.Drawing.Size(46, 15);
            this.lblIndex3Details.TabIndex = 2;
            this.lblIndex3Details.Text = "0.0 | 0.0";
            // 
            // pnlIndex4
            // 
            this.pnlIndex4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(231)))), ((int)(((byte)(235)))));
            this.pnlIndex4.BorderColor = System.Drawing.Color.Transparent;
            this.pnlIndex4.BorderRadius = 6;
            this.pnlIndex4.BorderWidth = 0;
            this.pnlIndex4.Controls.Add(this.lblIndex4Pct);
            this.pnlIndex4.Controls.Add(this.lblIndex4Name);
            this.pnlIndex4.Controls.Add(this.lblIndex4Details);
            this.pnlIndex4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlIndex4.Location = new System.Drawing.Point(141, 87);
            this.pnlIndex4.Margin = new System.Windows.Forms.Padding(4);
            this.pnlIndex4.Name = "pnlIndex4";
            this.pnlIndex4.Size = new System.Drawing.Size(130, 75);
            this.pnlIndex4.TabIndex = 3;
            // 
            // lblIndex4Pct
            // 
            this.lblIndex4Pct.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
            this.lblIndex4Pct.Location = new System.Drawing.Point(6, 25);
            this.lblIndex4Pct.Name = "lblIndex4Pct";
            this.lblIndex4Pct.Size = new System.Drawing.Size(76, 25);
            this.lblIndex4Pct.TabIndex = 6;
            this.lblIndex4Pct.Text = "0.00%";
            // 
            // lblIndex4Name
            // 
            this.lblIndex4Name.AutoSize = true;
            this.lblIndex4Name.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            this.lblIndex4Name.ForeColor = System.Drawing.Color.Black;
            this.lblIndex4Name.Location = new System.Drawing.Point(8, 8);
            this.lblIndex4Name.Name = "lblIndex4Name";
            this.lblIndex4Name.Size = new System.Drawing.Size(42, 13);
            this.lblIndex4Name.TabIndex = 0;
            this.lblIndex4Name.Text = "Index4";
            // 
            // lblIndex4Details
            // 
            this.lblIndex4Details.AutoSize = true;
            this.lblIndex4Details.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblIndex4Details.ForeColor = System.Drawing.Color.Black;
            this.lblIndex4Details.Location = new System.Drawing.Point(8, 53);
            this.lblIndex4Details.Name = "lblIndex4Details";
            this.lblIndex4Details.Size = new System.Drawing.Size(46, 15);
            this.lblIndex4Details.TabIndex = 2;
            this.lblIndex4Details.Text = "0.0 | 0.0";
            // 
            // btnWorldMkt
            // 
            this.btnWorldMkt.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWorldMkt.BackColor = System.Drawing.Color.LightGray;
            this.btnWorldMkt.BorderColor = System.Drawing.Color.White;
            this.btnWorldMkt.BorderRadius = 6;
            this.btnWorldMkt.BorderWidth = 0;
            this.btnWorldMkt.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnWorldMkt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnWorldMkt.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Bold);
            this.btnWorldMkt.ForeColor = System.Drawing.Color.Black;
            this.btnWorldMkt.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnWorldMkt.Location = new System.Drawing.Point(241, 11);
            this.btnWorldMkt.Margin = new System.Windows.Forms.Padding(0);
            this.btnWorldMkt.Name = "btnWorldMkt";
            this.btnWorldMkt.Size = new System.Drawing.Size(34, 20);
            this.btnWorldMkt.TabIndex = 2;
            this.btnWorldMkt.Text = "•\u2009•\u2009•";
            this.btnWorldMkt.UseVisualStyleBackColor = false;
            this.btnWorldMkt.Click += new System.EventHandler(this.btnWorldMkt_Click);
            // 
            // lblGlobalIndicesTitle
            // 
            this.lblGlobalIndicesTitle.AutoSize = true;
            this.lblGlobalIndicesTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblGlobalIndicesTitle.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold);
            this.lblGlobalIndicesTitle.Location = new System.Drawing.Point(14, 16);
            this.lblGlobalIndicesTitle.Name = "lblGlobalIndicesTitle";
            this.lblGlobalIndicesTitle.Size = new System.Drawing.Size(180, 18);
            this.lblGlobalIndicesTitle.TabIndex = 0;
            this.lblGlobalIndicesTitle.Text = "Global Indices (Delayed)";
            // 
            // pnlMarketActivity
            // 
            this.pnlMarketActivity.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(244)))), ((int)(((byte)(248)))));
            this.pnlMarketActivity.BorderColor = System.Drawing.Color.Transparent;
            this.pnlMarketActivity.BorderRadius = 8;
            this.pnlMarketActivity.BorderWidth = 1;
            this.pnlMarketActivity.Controls.Add(this.tlpMarketActivity);
            this.pnlMarketActivity.Controls.Add(this.btnGDD);
            this.pnlMarketActivity.Controls.Add(this.lblMarketActivityTitle);
            this.pnlMarketActivity.Location = new System.Drawing.Point(11, 0);
            this.pnlMarketActivity.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMarketActivity.Name = "pnlMarketActivity";
            this.pnlMarketActivity.Padding = new System.Windows.Forms.Padding(16);
            this.pnlMarketActivity.Size = new System.Drawing.Size(360, 318);
            this.pnlMarketActivity.TabIndex = 0;
            // 
            // tlpMarketActivity
            // 
            this.tlpMarketActivity.BackColor = System.Drawing.Color.Transparent;
            this.tlpMarketActivity.ColumnCount = 2;
            this.tlpMarketActivity.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMarketActivity.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMarketActivity.Controls.Add(this.pnlNSE, 0, 0);
            this.tlpMarketActivity.Controls.Add(this.pnlBSE, 1, 0);
            this.tlpMarketActivity.Location = new System.Drawing.Point(5, 47);
            this.tlpMarketActivity.Name = "tlpMarketActivity";
            this.tlpMarketActivity.RowCount = 1;
            this.tlpMarketActivity.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMarketActivity.Size = new System.Drawing.Size(348, 264);
            this.tlpMarketActivity.TabIndex = 5;
            // 
            // pnlNSE
            // 
            this.pnlNSE.BackColor = System.Drawing.Color.Transparent;
            this.pnlNSE.BorderColor = System.Drawing.Color.Transparent;
            this.pnlNSE.BorderRadius = 0;
            this.pnlNSE.BorderWidth = 1;
            this.pnlNSE.Controls.Add(this.cLabel2);
            this.pnlNSE.Controls.Add(this.cLabel1);
            this.pnlNSE.Controls.Add(this.nseLbl);
            this.pnlNSE.Controls.Add(this.NSEGrossValueMain);
            this.pnlNSE.Controls.Add(this.NSETradedValueMain);
            this.pnlNSE.Controls.Add(this.NSEDelivValueMain);
            this.pnlNSE.Controls.Add(this.lblNSETradedTitle);
            this.pnlNSE.Controls.Add(this.lblNSEGrossTitle);
            this.pnlNSE.Controls.Add(this.NSEDate);
            this.pnlNSE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNSE.Location = new System.Drawing.Point(4, 4);
            this.pnlNSE.Margin = new System.Windows.Forms.Padding(4);
            this.pnlNSE.Name = "pnlNSE";
            this.pnlNSE.Size = new System.Drawing.Size(166, 256);
            this.pnlNSE.TabIndex = 0;
            // 
            // cLabel2
            // 
            this.cLabel2.AutoSize = true;
            this.cLabel2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cLabel2.ForeColor = System.Drawing.Color.Black;
            this.cLabel2.Location = new System.Drawing.Point(54, 20);
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.Size = new System.Drawing.Size(65, 13);
            this.cLabel2.TabIndex = 13;
            this.cLabel2.Text = "Percentage";
            // 
            // cLabel1
            // 
            this.cLabel1.AutoSize = true;
            this.cLabel1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cLabel1.ForeColor = System.Drawing.Color.Black;
            this.cLabel1.Location = new System.Drawing.Point(54, 7);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(49, 13);
            this.cLabel1.TabIndex = 12;
            this.cLabel1.Text = "Delivery";
            // 
            // nseLbl
            // 
            this.nseLbl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(22)))), ((int)(((byte)(101)))));
            this.nseLbl.ForeColor = System.Drawing.Color.White;
            this.nseLbl.Location = new System.Drawing.Point(14, 6);
            this.nseLbl.Margin = new System.Windows.Forms.Padding(0);
            this.nseLbl.Name = "nseLbl";
            this.nseLbl.Size = new System.Drawing.Size(35, 25);
            this.nseLbl.TabIndex = 11;
            this.nseLbl.Text = "NSE";
            this.nseLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // NSEGrossValueMain
            // 
            this.NSEGrossValueMain.AutoSize = true;
            this.NSEGrossValueMain.Location = new System.Drawing.Point(9, 171);
            this.NSEGrossValueMain.MainFont = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NSEGrossValueMain.MainText = "0.00";
            this.NSEGrossValueMain.Name = "NSEGrossValueMain";
            this.NSEGrossValueMain.Size = new System.Drawing.Size(67, 37);
            this.NSEGrossValueMain.SuffixFont = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NSEGrossValueMain.TabIndex = 10;
            this.NSEGrossValueMain.WidthPoint = 9;
            // 
            // NSETradedValueMain
            // 
            this.NSETradedValueMain.AutoSize = true;
            this.NSETradedValueMain.Location = new System.Drawing.Point(9, 111);
            this.NSETradedValueMain.MainFont = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NSETradedValueMain.MainText = "0.00";
            this.NSETradedValueMain.Name = "NSETradedValueMain";
            this.NSETradedValueMain.Size = new System.Drawing.Size(67, 37);
            this.NSETradedValueMain.SuffixFont = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NSETradedValueMain.TabIndex = 9;
            this.NSETradedValueMain.WidthPoint = 9;
            // 
            // NSEDelivValueMain
            // 
            this.NSEDelivValueMain.AutoSize = true;
            this.NSEDelivValueMain.Location = new System.Drawing.Point(5, 39);
            this.NSEDelivValueMain.MainFont = new System.Drawing.Font("Segoe UI", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NSEDelivValueMain.MainText = "0.00";
            this.NSEDelivValueMain.Name = "NSEDelivValueMain";
            this.NSEDelivValueMain.Size = new System.Drawing.Size(86, 48);
            this.NSEDelivValueMain.SuffixFont = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NSEDelivValueMain.TabIndex = 8;
            // 
            // lblNSETradedTitle
            // 
            this.lblNSETradedTitle.AutoSize = true;
            this.lblNSETradedTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNSETradedTitle.ForeColor = System.Drawing.Color.Black;
            this.lblNSETradedTitle.Location = new System.Drawing.Point(12, 96);
            this.lblNSETradedTitle.Name = "lblNSETradedTitle";
            this.lblNSETradedTitle.Size = new System.Drawing.Size(116, 13);
            this.lblNSETradedTitle.TabIndex = 3;
            this.lblNSETradedTitle.Text = "Total Traded Quantity";
            // 
            // lblNSEGrossTitle
            // 
            this.lblNSEGrossTitle.AutoSize = true;
            this.lblNSEGrossTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNSEGrossTitle.ForeColor = System.Drawing.Color.Black;
            this.lblNSEGrossTitle.Location = new System.Drawing.Point(12, 155);
            this.lblNSEGrossTitle.Name = "lblNSEGrossTitle";
            this.lblNSEGrossTitle.Size = new System.Drawing.Size(127, 13);
            this.lblNSEGrossTitle.TabIndex = 5;
            this.lblNSEGrossTitle.Text = "Gross Delivery Quantity";
            // 
            // NSEDate
            // 
            this.NSEDate.AutoSize = true;
            this.NSEDate.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NSEDate.ForeColor = System.Drawing.Color.Black;
            this.NSEDate.Location = new System.Drawing.Point(13, 227);
            this.NSEDate.Name = "NSEDate";
            this.NSEDate.Size = new System.Drawing.Size(67, 13);
            this.NSEDate.TabIndex = 7;
            this.NSEDate.Text = "dd/mm/yyyy";
            // 
            // pnlBSE
            // 
            this.pnlBSE.BackColor = System.Drawing.Color.Transparent;
            this.pnlBSE.BorderColor = System.Drawing.Color.Transparent;
            this.pnlBSE.BorderRadius = 0;
            this.pnlBSE.BorderWidth = 1;
            this.pnlBSE.Controls.Add(this.cLabel3);
            this.pnlBSE.Controls.Add(this.cLabel4);
            this.pnlBSE.Controls.Add(this.bseLbl);
            this.pnlBSE.Controls.Add(this.BSEGrossValueMain);
            this.pnlBSE.Controls.Add(this.BSETradedValueMain);
            this.pnlBSE.Controls.Add(this.BSEDelivValueMain);
            this.pnlBSE.Controls.Add(this.lblBSETradedTitle);
            this.pnlBSE.Controls.Add(this.lblBSEGrossTitle);
            this.pnlBSE.Controls.Add(this.BSEDate);
            this.pnlBSE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBSE.Location = new System.Drawing.Point(178, 4);
            this.pnlBSE.Margin = new System.Windows.Forms.Padding(4);
            this.pnlBSE.Name = "pnlBSE";
            this.pnlBSE.Size = new System.Drawing.Size(166, 256);
            this.pnlBSE.TabIndex = 1;
            // 
            // cLabel3
            // 
            this.cLabel3.AutoSize = true;
            this.cLabel3.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cLabel3.ForeColor = System.Drawing.Color.Black;
            this.cLabel3.Location = new System.Drawing.Point(51, 20);
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.Size = new System.Drawing.Size(65, 13);
            this.cLabel3.TabIndex = 15;
            this.cLabel3.Text = "Percentage";
            // 
            // cLabel4
            // 
            this.cLabel4.AutoSize = true;
            this.cLabel4.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cLabel4.ForeColor = System.Drawing.Color.Black;
            this.cLabel4.Location = new System.Drawing.Point(51, 7);
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.Size = new System.Drawing.Size(49, 13);
            this.cLabel4.TabIndex = 14;
            this.cLabel4.Text = "Delivery";
            // 
            // bseLbl
            // 
            this.bseLbl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(69)))), ((int)(((byte)(156)))));
            this.bseLbl.ForeColor = System.Drawing.Color.White;
            this.bseLbl.Location = new System.Drawing.Point(10, 6);
            this.bseLbl.Margin = new System.Windows.Forms.Padding(0);
            this.bseLbl.Name = "bseLbl";
            this.bseLbl.Size = new System.Drawing.Size(35, 25);
            this.bseLbl.TabIndex = 12;
            this.bseLbl.Text = "BSE";
            this.bseLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BSEGrossValueMain
            // 
            this.BSEGrossValueMain.AutoSize = true;
            this.BSEGrossValueMain.Location = new System.Drawing.Point(5, 171);
            this.BSEGrossValueMain.MainFont = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BSEGrossValueMain.MainText = "0.00";
            this.BSEGrossValueMain.Name = "BSEGrossValueMain";
            this.BSEGrossValueMain.Size = new System.Drawing.Size(67, 37);
            this.BSEGrossValueMain.SuffixFont = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BSEGrossValueMain.TabIndex = 11;
            this.BSEGrossValueMain.WidthPoint = 9;
            // 
            // BSETradedValueMain
            // 
            this.BSETradedValueMain.AutoSize = true;
            this.BSETradedValueMain.Location = new System.Drawing.Point(6, 110);
            this.BSETradedValueMain.MainFont = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BSETradedValueMain.MainText = "0.00";
            this.BSETradedValueMain.Name = "BSETradedValueMain";
            this.BSETradedValueMain.Size = new System.Drawing.Size(67, 37);
            this.BSETradedValueMain.SuffixFont = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BSETradedValueMain.TabIndex = 10;
            this.BSETradedValueMain.WidthPoint = 9;
            // 
            // BSEDelivValueMain
            // 
            this.BSEDelivValueMain.AutoSize = true;
            this.BSEDelivValueMain.Location = new System.Drawing.Point(2, 39);
            this.BSEDelivValueMain.MainFont = new System.Drawing.Font("Segoe UI", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BSEDelivValueMain.MainText = "0.00";
            this.BSEDelivValueMain.Name = "BSEDelivValueMain";
            this.BSEDelivValueMain.Size = new System.Drawing.Size(86, 48);
            this.BSEDelivValueMain.SuffixFont = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BSEDelivValueMain.TabIndex = 9;
            // 
            // lblBSETradedTitle
            // 
            this.lblBSETradedTitle.AutoSize = true;
            this.lblBSETradedTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBSETradedTitle.ForeColor = System.Drawing.Color.Black;
            this.lblBSETradedTitle.Location = new System.Drawing.Point(9, 96);
            this.lblBSETradedTitle.Name = "lblBSETradedTitle";
            this.lblBSETradedTitle.Size = new System.Drawing.Size(116, 13);
            this.lblBSETradedTitle.TabIndex = 3;
            this.lblBSETradedTitle.Text = "Total Traded Quantity";
            // 
            // lblBSEGrossTitle
            // 
            this.lblBSEGrossTitle.AutoSize = true;
            this.lblBSEGrossTitle.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBSEGrossTitle.ForeColor = System.Drawing.Color.Black;
            this.lblBSEGrossTitle.Location = new System.Drawing.Point(8, 156);
            this.lblBSEGrossTitle.Name = "lblBSEGrossTitle";
            this.lblBSEGrossTitle.Size = new System.Drawing.Size(127, 13);
            this.lblBSEGrossTitle.TabIndex = 5;
            this.lblBSEGrossTitle.Text = "Gross Delivery Quantity";
            // 
            // BSEDate
            // 
            this.BSEDate.AutoSize = true;
            this.BSEDate.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BSEDate.ForeColor = System.Drawing.Color.Black;
            this.BSEDate.Location = new System.Drawing.Point(11, 228);
            this.BSEDate.Name = "BSEDate";
            this.BSEDate.Size = new System.Drawing.Size(67, 13);
            this.BSEDate.TabIndex = 7;
            this.BSEDate.Text = "dd/mm/yyyy";
            // 
            // btnGDD
            // 
            this.btnGDD.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGDD.BackColor = System.Drawing.Color.LightGray;
            this.btnGDD.BorderColor = System.Drawing.Color.White;
            this.btnGDD.BorderRadius = 6;
            this.btnGDD.BorderWidth = 0;
            this.btnGDD.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGDD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGDD.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Bold);
            this.btnGDD.ForeColor = System.Drawing.Color.Black;
            this.btnGDD.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnGDD.Location = new System.Drawing.Point(298, 12);
            this.btnGDD.Margin = new System.Windows.Forms.Padding(0);
            this.btnGDD.Name = "btnGDD";
            this.btnGDD.Size = new System.Drawing.Size(34, 20);
            this.btnGDD.TabIndex = 4;
            this.btnGDD.Text = "•\u2009•\u2009•";
            this.btnGDD.UseVisualStyleBackColor = false;
            this.btnGDD.Click += new System.EventHandler(this.btnGDD_Click);
            // 
            // lblMarketActivityTitle
            // 
            this.lblMarketActivityTitle.AutoSize = true;
            this.lblMarketActivityTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblMarketActivityTitle.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold);
            this.lblMarketActivityTitle.Location = new System.Drawing.Point(20, 16);
            this.lblMarketActivityTitle.Name = "lblMarketActivityTitle";
            this.lblMarketActivityTitle.Size = new System.Drawing.Size(111, 18);
            this.lblMarketActivityTitle.TabIndex = 0;
            this.lblMarketActivityTitle.Text = "Market Activity";
            // 
            // tabControl1
            // 
            this.tabControl1.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControl1.Controls.Add(this.tabPageFlash);
            this.tabControl1.Controls.Add(this.tabPageBM);
            this.tabControl1.Controls.Add(this.tabPageBBDeals);
            this.tabControl1.Controls.Add(this.tabPageIPO);
            this.tabControl1.Controls.Add(this.tabPageEODRep);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            this.tabControl1.Location = new System.Drawing.Point(0, 24);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Padding = new System.Drawing.Point(0, 0);
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(900, 501);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPageFlash
            // 
            this.tabPageFlash.Controls.Add(this.mainLayoutPanel);
            this.tabPageFlash.Location = new System.Drawing.Point(4, 4);
            this.tabPageFlash.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageFlash.Name = "tabPageFlash";
            this.tabPageFlash.Size = new System.Drawing.Size(892, 475);
            this.tabPageFlash.TabIndex = 0;
            this.tabPageFlash.Text = "Flash Data";
            // 
            // tabPageBM
            // 
            this.tabPageBM.Location = new System.Drawing.Point(4, 4);
            this.tabPageBM.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageBM.Name = "tabPageBM";
            this.tabPageBM.Size = new System.Drawing.Size(892, 475);
            this.tabPageBM.TabIndex = 1;
            this.tabPageBM.Text = "Board Meetings";
            this.tabPageBM.UseVisualStyleBackColor = true;
            // 
            // tabPageBBDeals
            // 
            this.tabPageBBDeals.Location = new System.Drawing.Point(4, 4);
            this.tabPageBBDeals.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageBBDeals.Name = "tabPageBBDeals";
            this.tabPageBBDeals.Size = new System.Drawing.Size(892, 475);
            this.tabPageBBDeals.TabIndex = 2;
            this.tabPageBBDeals.Text = "Bulk/Block Deals";
            this.tabPageBBDeals.UseVisualStyleBackColor = true;
            // 
            // tabPageIPO
            // 
            this.tabPageIPO.Location = new System.Drawing.Point(4, 4);
            this.tabPageIPO.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageIPO.Name = "tabPageIPO";
            this.tabPageIPO.Size = new System.Drawing.Size(892, 475);
            this.tabPageIPO.TabIndex = 3;
            this.tabPageIPO.Text = "Recent IPO\'s";
            this.tabPageIPO.UseVisualStyleBackColor = true;
            // 
            // tabPageEODRep
            // 
            this.tabPageEODRep.Controls.Add(this.pnlEOD);
            this.tabPageEODRep.Location = new System.Drawing.Point(4, 4);
            this.tabPageEODRep.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageEODRep.Name = "tabPageEODRep";
            this.tabPageEODRep.Size = new System.Drawing.Size(892, 475);
            this.tabPageEODRep.TabIndex = 4;
            this.tabPageEODRep.Text = "EOD Reports";
            this.tabPageEODRep.UseVisualStyleBackColor = true;
            // 
            // pnlEOD
            // 
            this.pnlEOD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.pnlEOD.BorderColor = System.Drawing.Color.Transparent;
            this.pnlEOD.BorderRadius = 0;
            this.pnlEOD.BorderWidth = 1;
            this.pnlEOD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlEOD.Location = new System.Drawing.Point(0, 0);
            this.pnlEOD.Margin = new System.Windows.Forms.Padding(0);
            this.pnlEOD.Name = "pnlEOD";
            this.pnlEOD.Size = new System.Drawing.Size(892, 475);
            this.pnlEOD.TabIndex = 0;
            // 
            // NewFlashData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "NewFlashData";
            this.Size = new System.Drawing.Size(900, 525);
            this.Controls.SetChildIndex(this.ToolBarContainer, 0);
            this.Controls.SetChildIndex(this.TableContainer, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.mainLayoutPanel.ResumeLayout(false);
            this.topSummaryPanel.ResumeLayout(false);
            this.topSummaryPanel.PerformLayout();
            this.pnlDIIEquity.ResumeLayout(false);
            this.pnlDIIEquity.PerformLayout();
            this.pnlFIIDebt.ResumeLayout(false);
            this.pnlFIIDebt.PerformLayout();
            this.pnlFIIEquity.ResumeLayout(false);
            this.pnlFIIEquity.PerformLayout();
            this.middleCardsPanel.ResumeLayout(false);
            this.pnlRBIRates.ResumeLayout(false);
            this.pnlRBIRates.PerformLayout();
            this.tlpRBIRates.ResumeLayout(false);
            this.pnlBankRate.ResumeLayout(false);
            this.pnlBankRate.PerformLayout();
            this.pnlRepoRate.ResumeLayout(false);
            this.pnlRepoRate.PerformLayout();
            this.pnlReverseRepo.ResumeLayout(false);
            this.pnlReverseRepo.PerformLayout();
            this.pnlMSF.ResumeLayout(false);
            this.pnlMSF.PerformLayout();
            this.pnlGlobalIndices.ResumeLayout(false);
            this.pnlGlobalIndices.PerformLayout();
            this.tlpGlobalIndices.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.cPanel2.PerformLayout();
            this.cPanel1.ResumeLayout(false);
            this.cPanel1.PerformLayout();
            this.pnlIndex1.ResumeLayout(false);
            this.pnlIndex1.PerformLayout();
            this.pnlIndex2.ResumeLayout(false);
            this.pnlIndex2.PerformLayout();
            this.pnlIndex3.ResumeLayout(false);
            this.pnlIndex3.PerformLayout();
            this.pnlIndex4.ResumeLayout(false);
            this.pnlIndex4.PerformLayout();
            this.pnlMarketActivity.ResumeLayout(false);
            this.pnlMarketActivity.PerformLayout();
            this.tlpMarketActivity.ResumeLayout(false);
            this.pnlNSE.ResumeLayout(false);
            this.pnlNSE.PerformLayout();
            this.pnlBSE.ResumeLayout(false);
            this.pnlBSE.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPageFlash.ResumeLayout(false);
            this.tabPageEODRep.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region Main Container Controls
        private System.ComponentModel.IContainer components;
        private CTableLayoutPanel mainLayoutPanel;
        // Top Summary Panel (FII/DII)
        private CPanel topSummaryPanel;
        private Label lblSummary;
        private CPanel pnlFIIEquity;
        private CPanel pnlFIIDebt;
        private CPanel pnlDIIEquity;

        // Mid Panel Cards
        private CPanel middleCardsPanel;
        private CPanel pnlMarketActivity;
        private CTableLayoutPanel tlpMarketActivity;
        private Label lblMarketActivityTitle;
        private RoundedBtn btnFII, btnGDD;
        private CPanel pnlGlobalIndices;
        private CTableLayoutPanel tlpGlobalIndices;
        private RoundedBtn btnWorldMkt;
        private Label lblGlobalIndicesTitle;
        private CPanel pnlRBIRates;
        private CTableLayoutPanel tlpRBIRates;
        private RoundedBtn btnRBIRate;
        private Label lblRBITitle;

        // Tabs
        private TabControl tabControl1;
        private TabPage tabPageFlash;
        private TabPage tabPageBM;
        private TabPage tabPageBBDeals;
        private TabPage tabPageIPO;
        private TabPage tabPageEODRep;
        private CPanel pnlEOD;
        private Label lblfiiDate;
        private RoundedBtn roundedBtn1;
        private Label lblFIIEquityStatus;
        private Label lblFIIDebtStatus;
        private Label lblDIIEquityStatus;

        // Market Activity
        private CPanel pnlNSE;
        private Label lblNSETradedTitle;
        private Label lblNSEGrossTitle, NSEDate;
        private CPanel pnlBSE;
        private Label lblBSETradedTitle;
        private Label lblBSEGrossTitle, BSEDate;
        private CPanel pnlIndex1;
        private Label lblIndex1Name;
        private Label lblIndex1Details;

        // Index Panel 2 (right top)
        private CPanel pnlIndex2;
        private Label lblIndex2Name;
        private Label lblIndex2Details;

        // Index Panel 3 (left middle)
        private CPanel pnlIndex3;
        private Label lblIndex3Name;
        private Label lblIndex3Details;

        // Index Panel 4 (right middle)
        private CPanel pnlIndex4;
        private Label lblIndex4Name;
        private Label lblIndex4Details;

        // Panel Free Section
        private CPanel pnlBankRate;
        private Label lblBankRateTitle;
        private CPanel pnlRepoRate;
        private Label lblRepoRateTitle;
        private CPanel pnlReverseRepo;
        private Label lblReverseRepoTitle;
        private CPanel pnlMSF;
        private Label lblMSFTitle;
        private TextWithSuffixPanel FIIEquityValue;
        private TextWithSuffixPanel BankRateValueMain;
        private TextWithSuffixPanel DIIEquityValue;
        private TextWithSuffixPanel FIIDebtValue;
        private TextWithSuffixPanel RepoRateValueMain, ReverseRepoValueMain;
        private TextWithSuffixPanel MSFValueMain;
        private TextWithSuffixPanel NSEGrossValueMain;
        private TextWithSuffixPanel NSETradedValueMain, NSEDelivValueMain;
        private TextWithSuffixPanel BSEGrossValueMain;
        private TextWithSuffixPanel BSETradedValueMain, BSEDelivValueMain;
        private Label cLabel2, cLabel1, cLabel3, cLabel4, nseLbl, bseLbl;
        private CCompositeLabelPanel cCompositeLabelPanel3, cCompositeLabelPanel2, cCompositeLabelPanel1;
        private Label lblIndex5Name;
        private Label lblIndex5Details;
        private CPanel cPanel2;
        private CPanel cPanel1;
        private Label lblIndex6Name;
        private Label lblIndex6Details;
        private Label lblIndex5Pct;
        private Label lblIndex6Pct;
        private Label lblIndex1Pct;
        private Label lblIndex2Pct;
        private Label lblIndex3Pct;
        private Label lblIndex4Pct;
        private Label lblCorelation;
        #endregion
    }
}
