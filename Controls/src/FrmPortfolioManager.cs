/*
 * Hosts the portfolio manager window: five grids show net worth per portfolio, consolidated
 * holdings, transactions, holdings per transaction, and realised profit or loss, all read from the
 * shared PortfolioManagement store. The constructor builds the grids, fills symbol autocomplete
 * and subscribes to theme changes, and the handle-destroyed override removes that subscription. On
 * load the form refreshes transactions, profit and loss, holdings and net worth in a fixed order,
 * then writes the summary labels. Double-clicking a row maps the grid row to its list entry
 * through a paired vector and opens a detailed quote for that symbol's token.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Core.Table;
using Symbols;

namespace Controls
{
    public partial class FrmPortfolioManager : Core.WSForm
    {
        /// <summary>
        /// Columns of the consolidated holdings grid, in display order; MARKETPRICE is the only
        /// column here given the light and dark price colours.
        /// </summary>
        readonly Core.Table.TableColumn[] ConsHoldingsCol = {new Core.Table.TableColumn("PORTFOLIO", 90, 0, true, false),
            new Core.Table.TableColumn("SYMBOL_LDESC",120,1,true,false),
            new Core.Table.TableColumn("Series",15,2,true,false),
            new Core.Table.TableColumn("Exchange",15,3,true,false),
            new Core.Table.TableColumn("BUYPRICE",75,4,true,true),
            new Core.Table.TableColumn("MARKETPRICE",75,5,true,true,Core.Table.TableDefaults.PriceLight,Core.Table.TableDefaults.PriceDark),
            new Core.Table.TableColumn("QTY",60,6,true,true),
            new Core.Table.TableColumn("BUYVAL",90,7,true,true),
            new Core.Table.TableColumn("MARKETVAL",90,8,true,true),
            new Core.Table.TableColumn("GAINLOSS",75,9,true,true),
            new Core.Table.TableColumn("GAINLOSSPERC",75,10,true,true),
            new Core.Table.TableColumn("TODAYSGAIN",75,11,true,true),
            new Core.Table.TableColumn("PERCHOLDING",75,12,true,true)};
        /// <summary>
        /// Columns of the profit-and-loss grid, with sell-side values before buy-side ones and the
        /// result last.
        /// </summary>
        readonly Core.Table.TableColumn[] PLCol = {new Core.Table.TableColumn("PORTFOLIO", 90, 0, true, false),
            new Core.Table.TableColumn("SELLDATE",75,1,true,false),
            new Core.Table.TableColumn("SYMBOL_LDESC",120,2,true,false),
            new Core.Table.TableColumn("Series",15,3,true,false),
            new Core.Table.TableColumn("Exchange",15,4,true,false),
            new Core.Table.TableColumn("QTY",60,5,true,true),
            new Core.Table.TableColumn("SELLPRICE",75,6,true,true),
            new Core.Table.TableColumn("SELLVAL",90,7,true,true),
            new Core.Table.TableColumn("BUYPRICE",75,8,true,true),
            new Core.Table.TableColumn("BUYVAL",90,9,true,true),
            new Core.Table.TableColumn("BUYDATE",75,10,true,false),
            new Core.Table.TableColumn("PROFITLOSS",70,11,true,true),
            new Core.Table.TableColumn("PROFITLOSSPER",70,12,true,true)};
        /// <summary>
        /// Columns of the transactions grid, one row per recorded buy or sell.
        /// </summary>
        readonly Core.Table.TableColumn[] TransCol = {new Core.Table.TableColumn("PORTFOLIO", 90, 0, true, false),
            new Core.Table.TableColumn("TRANSDATE",75,1,true,false), 
            new Core.Table.TableColumn("SYMBOL_LDESC",120,2,true,false),
            new Core.Table.TableColumn("Series",15,3,true,false),
            new Core.Table.TableColumn("Exchange",15,4,true,false),
            new Core.Table.TableColumn("TRANSTYPE",60,5,true,false),
            new Core.Table.TableColumn("SYM_PRICE",75,6,true,true),
            new Core.Table.TableColumn("QTY",60,7,true,true),
            new Core.Table.TableColumn("VALUE",90,8,true,true),
            new Core.Table.TableColumn("COMMISSION",60,9,true,true),
            new Core.Table.TableColumn("COMMADJPRICE",75,10,true,true),
            new Core.Table.TableColumn("NOTES",90,11,true,false)};  
        /// <summary>
        /// Columns of the transaction holdings grid; like the consolidated layout it adds an
        /// investment date, an ARR column and a day count, and drops today's gain and the holding
        /// share.
        /// </summary>
        readonly Core.Table.TableColumn[] TransHoldingsCol = {new Core.Table.TableColumn("PORTFOLIO", 90, 0, true, false),
            new Core.Table.TableColumn("SYMBOL_LDESC",120,1,true,false), 
            new Core.Table.TableColumn("Series",15,2,true,false),
            new Core.Table.TableColumn("Exchange",15,3,true,false),
            new Core.Table.TableColumn("INVDATE",75,4,true,false),
            new Core.Table.TableColumn("BUYPRICE",75,5,true,true),
            new Core.Table.TableColumn("MARKETPRICE",75,6,true,true,Core.Table.TableDefaults.PriceLight,Core.Table.TableDefaults.PriceDark),
            new Core.Table.TableColumn("QTY",60,7,true,true),
            new Core.Table.TableColumn("BUYVAL",75,8,true,true),
            new Core.Table.TableColumn("MARKETVAL",90,9,true,true),
            new Core.Table.TableColumn("GAINLOSS",75,10,true,true),
            new Core.Table.TableColumn("GAINLOSSPERC",65,11,true,true),
            new Core.Table.TableColumn("ARR",70,12,true,true),
            new Core.Table.TableColumn("NOOFDAYS",65,13,true,true)};    
        /// <summary>
        /// Columns of the net worth grid, one row per portfolio.
        /// </summary>
        readonly Core.Table.TableColumn[] tblNetWorthCol = {
            new Core.Table.TableColumn("PORTFOLIO",90,0,true,false),
            new Core.Table.TableColumn("NETWORTH",110,1,true),            
            new Core.Table.TableColumn("NETWORTHPER",85,2,true,true),
            new Core.Table.TableColumn("CASHBALANCE",125,3,true,true),
            new Core.Table.TableColumn("CURRENTHOLDVALUE",125,4,true,true),
            new Core.Table.TableColumn("PORTFOLIOBETA",90,5,true,true),
            new Core.Table.TableColumn("PORTANALYSIS",90,5,true,true),
            new Core.Table.TableColumn("REMARK",125,6,true,true)
        };
        /// <summary>
        /// Each vector is paired with a list below (rCH with tCH, rPL with tPL, rTH with tTH, rtT
        /// with tT), and the double-click handlers pass a grid row through the vector's Index
        /// before reading the list, so a row and its list entry are looked up together.
        /// </summary>
        readonly ConsolidateHoldingVector rCH=new ConsolidateHoldingVector();
        readonly ProfitORLossVector rPL=new ProfitORLossVector();
        readonly TransactionVector rTH=new TransactionVector();
        readonly TransactionVector rtT = new TransactionVector();
        readonly List<ConsolidatedHoldings> tCH=new List<ConsolidatedHoldings>();
        readonly List<ProfitAndLoss> tPL=new List<ProfitAndLoss>();
        readonly List<Transaction> tT=new List<Transaction>();
        readonly List<Transaction> tTH=new List<Transaction>();
        /// <summary>
        /// Symbol name to token map used only to feed the symbol text box autocomplete; it must
        /// exist before AutoFillSymbols adds to it.
        /// </summary>
        Dictionary<string, int> AllSymList;
        /// <summary>
        /// These tables are static, so every instance of this form shares them and each run of
        /// InitTableGrids reassigns them.
        /// </summary>
        static Core.Table.Table tblNetWorth;
        static Core.Table.Table tblConsHoldings, tblTrans, tblPL, tblTransHoldings;
        Core.Table.TableManager tmCH, tmNW, tmPL, tmTH, tmTrans;
        List<int> TranscationHoldingTokens = new List<int>();
        /// <summary>
        /// Windows message number for a key release, compared in ProcessKeyPreview.
        /// </summary>
        const int WM_KEYUP = 0x0101;
        FrmPFAlert pfa;
        int symtoken;
        double totarr;
        bool isApplyFilt = true;

        private IContainer components;
        private TabControl tabControlView;
        private TabPage tabPageConsolidatedHoldings;
        private TabPage tabPageTransactions;
        private TabPage tabPageProfitAndLoss;
        private TabPage tabPageTransactionHoldings;
        private ContextMenuStrip contextMenuStripPortfolio;
        private ToolStripMenuItem createPortfolioToolStripMenuItem;
        private ToolStripMenuItem editPortfolioToolStripMenuItem;
        private ToolStripMenuItem deletePortfolioToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem depositWithdrawCashToolStripMenuItem;
        private ContextMenuStrip contextMenuStripTrans;
        private ToolStripMenuItem BuyTransToolStripMenuItem;
        private ToolStripMenuItem editTransToolStripMenuItem;
        private ToolStripMenuItem deleteTransToolStripMenuItem;
        private ToolStrip networthToolStrip;
        private ToolStripButton createPortfolioToolStripButton;
        private ToolStripButton editPortfolioToolStripButton;
        private ToolStripButton deletePortfolioToolStripButton;
        private Core.CPanel networthGridPanel;
        private Core.CPanel transGridPanel;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton depositWithdrawCashToolStripButton;
        private Core.CTableLayoutPanel tableLayoutPanel1;
        private Core.CLabel filterCriteriaLabel;
        private ComboBox filterTypeCB;
        private Core.CLabel filterPeriodFromLabel;
        private DateTimePicker filterFromdateTime;
        private Core.CLabel filterToLabel;
        private DateTimePicker filterToDateTime;
        private Button filterButton;
        private ToolStrip toolStripTransactions;
        private ToolStripButton addTransToolStripButton;
        private ToolStripButton editTransToolStripButton;
        private ToolStripButton deleteTransToolStripButton;
        private System.Windows.Forms.Timer updateTimer;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem customizeToolStripMenuItem;
        private Button btnsymbolselect;
        private TextBox txtsymbol;
        private Core.CPanel pnlMain;
        private Core.CPanel pnlconcolidateholdings;
        private Core.CFlowLayoutPanel flowLayoutPanel1;
        private ToolStripMenuItem SellTransToolStripMenuItem;
        private ContextMenuStrip contextMenuStripTransHold;
        private ToolStripMenuItem BuyTransHoldToolStripMenuItem;
        private ToolStripMenuItem SellTransHoldToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripMenuItem toolStripMenuItem7;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem toolStripMenuItem8;
        private ContextMenuStrip contextMenuStripPL;
        private ToolStripMenuItem BuyPLToolStripMenuItem;
        private ToolStripMenuItem SellPLToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem9;
        private ToolStripMenuItem toolStripMenuItem10;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem toolStripMenuItem11;
        private ContextMenuStrip contextMenuStripConsHold;
        private ToolStripMenuItem BuyConsHoldToolStripMenuItem;
        private ToolStripMenuItem SellConsHoldToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem CustConsHoldToolStripMenuItem;
        private TabPage tabPageNetWorth;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton AddTransactionToolStripButton;
        private ToolStripButton SelectPortfolioToolStripButton;
        private Core.CTableLayoutPanel tbllaypnlMain;
        private Core.CLabel lblNotes;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripButton PortfolioAlertToolStripButton;
        private ToolStripMenuItem setAlertTransToolStripMenuItem;
        private ToolStripMenuItem setAlertPortfolioToolStripMenuItem;
        private ToolStripMenuItem setAlertTransHoldToolStripMenuItem;
        private ToolStripMenuItem setAlertPLToolStripMenuItem;
        private ToolStripMenuItem setAlerConsHoldtToolStripMenuItem;
        private Core.CTableLayoutPanel tbllytPnlTotal;
        private Core.CLabel lblHold;
        private Core.CLabel lblHoldVal;
        private Core.CLabel lblGLVal;
        private Core.CLabel lblGainLossVal;
        private Core.CLabel lblTDG;
        private Core.CLabel lblTodayGain;
        private ToolStripButton CopyxltoolStripButton1;
        private ToolStripButton toolStripimport;
        private ToolStripButton toolStripinvest;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripButton toolStripBackup;
        private ToolStripButton toolStripRestore;

        /// <summary>
        /// Order matters: the designer controls must exist before InitTableGrids puts grids into
        /// their panels, and AllSymList must be created before AutoFillSymbols fills it.
        /// </summary>
        public FrmPortfolioManager()
        {
            InitializeComponent();
            AllSymList = new Dictionary<string, int>();
            InitTableGrids();
            AutoFillSymbols();
            StartPortfolioBetaScheduler();
            Core.EventManager.Add("ThemeChanged", ThemeChanged);
        }

        private void StartPortfolioBetaScheduler()
        {
        }

        /// <summary>
        /// Removes the ThemeChanged handler added in the constructor, so the event manager stops
        /// calling into this form once its window handle is gone.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            Core.EventManager.Remove("ThemeChanged", ThemeChanged);
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Closes the form when Escape is released while it has focus; the message still goes on to
        /// the base handler afterwards.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }
        /// <summary>
        /// Builds the five grids in the same way: each gets its own table manager from
        /// TableManagers.Get, fills its host panel or tab page, uses its own row context menu and
        /// hooks paint, double-click and sort handlers. The net worth grid handles row selection
        /// and cell clicks instead of double-click and sort.
        /// </summary>
        private void InitTableGrids()
        {
            tmNW = Core.Table.TableManagers.Get();
            tblNetWorth = new Core.Table.Table(tmNW, tblNetWorthCol);
            tblNetWorth.Grid.Dock = DockStyle.Fill;
            tblNetWorth.FillLastColumn = true;
            tblNetWorth.ContextMenuStripRow = contextMenuStripPortfolio;
            networthGridPanel.Controls.Add(tblNetWorth.Grid);
            tblNetWorth.PaintCell += tblNetWorth_PaintCell;
            tblNetWorth.RowSelectionChanged += tblNetWorth_RowSelectionChanged;
            tblNetWorth.CellClick+=tblNetWorth_CellClick;



            tmCH = Core.Table.TableManagers.Get();
            tblConsHoldings = new Core.Table.Table(tmCH, ConsHoldingsCol);
            tblConsHoldings.Grid.Dock = DockStyle.Fill;
            tblConsHoldings.FillLastColumn = true;
            tblConsHoldings.ContextMenuStripRow = contextMenuStripConsHold;
            tblConsHoldings.PaintCell += tblConsHoldings_PaintCell;
            tblConsHoldings.DoubleClick += tblConsHoldings_DoubleClick;
            tblConsHoldings.SortColumn += tblConsHoldings_SortColumn;

            pnlconcolidateholdings.Controls.Add(tblConsHoldings.Grid);

            tmTrans =Core.Table.TableManagers.Get();
            tblTrans = new Core.Table.Table(tmTrans, TransCol);
            tblTrans.Grid.Dock = DockStyle.Fill;
            tblTrans.FillLastColumn = true;
            tblTrans.ContextMenuStripRow = contextMenuStripTrans;
            tblTrans.PaintCell += tblTrans_PaintCell;
            tblTrans.DoubleClick += tblTrans_DoubleClick;
            tblTrans.SortColumn += tblTrans_SortColumn;

            transGridPanel.Controls.Add(tblTrans.Grid);



            tmTH = Core.Table.TableManagers.Get();
            tblTransHoldings = new Core.Table.Table(tmTH, TransHoldingsCol);
            tblTransHoldings.Grid.Dock = DockStyle.Fill;
            tblTransHoldings.FillLastColumn = true;
            tblTransHoldings.ContextMenuStripRow = contextMenuStripTransHold;
            tblTransHoldings.PaintCell += tblTransHoldings_PaintCell;
            tblTransHoldings.DoubleClick += tblTransHoldings_DoubleClick;
            tblTransHoldings.SortColumn += tblTransHoldings_SortColumn;
            tabPageTransactionHoldings.Controls.Add(tblTransHoldings.Grid);

            tmPL = Core.Table.TableManagers.Get();
            tblPL = new Core.Table.Table(tmPL, PLCol);
            tblPL.Grid.Dock = DockStyle.Fill;
            tblPL.FillLastColumn = true;
            tblPL.ContextMenuStripRow = contextMenuStripPL;
            tblPL.PaintCell += tblPL_PaintCell;
            tblPL.DoubleClick += tblPL_DoubleClick;
            tblPL.SortColumn += tblPL_SortColumn;



            tabPageProfitAndLoss.Controls.Add(tblPL.Grid);
        }

        /// <summary>
        /// Shows a detailed quote for the double-clicked consolidated holding. A negative row, an
        /// empty list or a row past the list's end returns without doing anything.
        /// </summary>
        private void tblConsHoldings_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0) return;
            if (tCH == null || tCH.Count <= 0) return;
            if (rowIndex >= tCH.Count) return;
            // The grid row is passed through rCH.Index first, so the entry read from tCH matches
            // the row the user sees.
            int token = tCH[rCH.Index(rowIndex)].Token;
            ShowDetailQuote(token);
        }
        /// <summary>
        /// Same checks and mapping as the consolidated handler, using rtT over the transaction list
        /// tT.
        /// </summary>
        private void tblTrans_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0) return;
            if (tT == null || tT.Count <= 0) return;
            if (rowIndex >= tT.Count) return;
            int token = tT[rtT.Index(rowIndex)].Token;
            ShowDetailQuote(token);

        }
        /// <summary>
        /// Same checks and mapping, using rTH over the transaction holdings list tTH.
        /// </summary>
        private void tblTransHoldings_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0) return;
            if (tTH == null || tTH.Count <= 0) return;
            if (rowIndex >= tTH.Count) return;
            int token = tTH[rTH.Index(rowIndex)].Token;
            ShowDetailQuote(token);
        }
        /// <summary>
        /// Same checks as the other handlers; a profit-and-loss row takes its token from its sell
        /// transaction.
        /// </summary>
        private void tblPL_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0) return;
            if (tPL == null || tPL.Count <= 0) return;
            if (rowIndex >= tPL.Count) return;
            int token = tPL[rPL.Index(rowIndex)].SellTrans.Token;
            ShowDetailQuote(token);


        }
        /// <summary>
        /// Opens the detailed view window for token t, sized by that window's saved bounds, but
        /// only when the DETAILEDQUOTE feature is accepted; otherwise it does nothing.
        /// </summary>
        void ShowDetailQuote(int t)
        {
            if (!Core.FeatureMaster.Accepted("DETAILEDQUOTE")) return;
            Core.WorkSpace.Manager.Create("FrmCTXDetailedView", t, Core.WindowsBound.Get("FrmCTXDetailedView"));
        }

        static System.Threading.Timer _portfolioBetaTimer;
  

        /// <summary>
        /// Builds the autocomplete list for the symbol box from scrip and ticker names, skipping
        /// any name that contains "XX" or "FUT".
        /// </summary>
        private void AutoFillSymbols()
        {
            Dictionary<string, int> AllScripsTokenList = Symbols.Symbols.ScripTokenList;
            Dictionary<string, int> TickerTokenList = Symbols.Symbols.TickerTokenList;
            // Ticker entries are appended only when their key is not already a scrip key, so on a
            // shared name the scrip token wins and ToDictionary never meets a duplicate key.
            Dictionary<string, int> symbolsToInclude = AllScripsTokenList.Concat(TickerTokenList.Where(kvp => !AllScripsTokenList.ContainsKey(kvp.Key))).ToDictionary(x => x.Key, x => x.Value);

            foreach (string key in symbolsToInclude.Keys)
            {
                string type = Symbols.Symbols.Series(symbolsToInclude[key]);
                // The ContainsKey check also stops Dictionary.Add from throwing when AllSymList
                // already holds the key.
                if ((key.Contains("XX") || key.Contains("FUT") || AllSymList.ContainsKey(key)) == false)
                {
                    AllSymList.Add(key, symbolsToInclude[key]);
                }
            }
            if (AllSymList != null)
            {
                // Copies the keys into an array, since AutoCompleteCustomSource.AddRange takes a
                // string array.
                string[] sSource = new string[AllSymList.Count];
                int i = 0;
                foreach (string symbol in AllSymList.Keys)
                {
                    sSource[i] = symbol;
                    i++;
                }
                txtsymbol.AutoCompleteCustomSource.AddRange(sSource);
                // Suggest mode shows matching names in a drop-down without completing the typed
                // text inline.
                txtsymbol.AutoCompleteMode = AutoCompleteMode.Suggest;
                txtsymbol.AutoCompleteSource = AutoCompleteSource.CustomSource;
            }
        }
        /// <summary>
        /// Accepts every event source passed in, whatever its contents.
        /// </summary>
        public override bool Accept(Core.IEventSource args)
        {
            return true;
        }
        /// <summary>
        /// Switches the tab strip to owner drawing and invalidates it so the tabs repaint in the
        /// new theme's colours.
        /// </summary>
        void ThemeChanged(object obj)
        {
            tabControlView.DrawMode = TabDrawMode.OwnerDrawFixed;
            tabControlView.Invalidate();
        }
        /// <summary>
        /// Applies localised text to the window and its controls. When tabPageNetWorth does not
        /// exist yet, only the window title is set and the method returns.
        /// </summary>
        protected override void SetText()
        {
            Text = Strings.Strings.Get("PORTFOLIOMANAGER");
            if (tabPageNetWorth == null) return;
            tabPageNetWorth.Text = Strings.Strings.Get("NETWORTH");
            tabPageConsolidatedHoldings.Text = Strings.Strings.Get("CONSHOLD");
            tabPageTransactions.Text = Strings.Strings.Get("TRANSACTIONS");
            tabPageTransactionHoldings.Text = Strings.Strings.Get("TRANSHOLD");
            tabPageProfitAndLoss.Text = Strings.Strings.Get("PL");
            createPortfolioToolStripButton.Text = createPortfolioToolStripMenuItem.Text = Strings.Strings.Get("CREATEPORTFOLIO");
            editPortfolioToolStripButton.Text = editPortfolioToolStripMenuItem.Text = Strings.Strings.Get("EDITPORTFOLIO");
            deletePortfolioToolStripButton.Text = deletePortfolioToolStripMenuItem.Text = Strings.Strings.Get("DELETEPORTFOLIO");
            depositWithdrawCashToolStripButton.Text = depositWithdrawCashToolStripMenuItem.Text = Strings.Strings.Get("DEPOSITWITHDRAWCASH");
            PortfolioAlertToolStripButton.Text = Strings.Strings.Get("PFALERTMANAGER");
            addTransToolStripButton.Text = BuyTransToolStripMenuItem.Text = BuyConsHoldToolStripMenuItem.Text = Strings.Strings.Get("BUY");
            SellTransToolStripMenuItem.Text = SellConsHoldToolStripMenuItem.Text = Strings.Strings.Get("SELL");
            BuyTransHoldToolStripMenuItem.Text = BuyPLToolStripMenuItem.Text = Strings.Strings.Get("BUY");
            SellTransHoldToolStripMenuItem.Text = SellPLToolStripMenuItem.Text = Strings.Strings.Get("SELL");
            toolStripimport.Text = "Import";
            toolStripinvest.Text = "Investment calculator";
            filterCriteriaLabel.Text = Strings.Strings.Get("FILTERCRITERIA");
            filterPeriodFromLabel.Text = Strings.Strings.Get("DATERANGE");
            // Keeps the stored period start and the date picker in step: with recorded
            // transactions the picker takes the stored date, and with none the stored date takes
            // the picker's current value.
            if (PortfolioManagement.Transactions.Count > 0)
                filterFromdateTime.Value = PortfolioManagement.PeriodFromDate;
            else
                PortfolioManagement.PeriodFromDate = filterFromdateTime.Value;
            filterToLabel.Text = "-";
            // The items are cleared first so repeated calls do not add duplicates. Index 0 is
            // buy-and-sell, 1 is buy and 2 is sell, and the box starts on index 0.
            filterTypeCB.Items.Clear();
            filterTypeCB.Items.Add(Strings.Strings.Get("BUYSELL"));
            filterTypeCB.Items.Add(Strings.Strings.Get("BUY"));
            filterTypeCB.Items.Add(Strings.Strings.Get("SELL"));
            filterTypeCB.SelectedIndex = 0;
            lblNotes.Text = " * " + Strings.Strings.Get("PFEVALUATE");
            filterButton.Text = Strings.Strings.Get("REMOVEFILTER");
            customizeToolStripMenuItem.Text = Strings.Strings.Get("CUSTOMIZE");
        }
        /// <summary>
        /// Loads the grids in order: net worth row count, transactions, profit and loss total then
        /// rows, then the holding and net worth totals through UpdateTotal. Images and texts are
        /// applied after that.
        /// </summary>
        private void FrmPortfolio_Load(object sender, EventArgs e)
        {
            // With no portfolios the grid gets zero rows; otherwise it gets two rows more than the
            // portfolio count, so three portfolios give five rows.
            tblNetWorth.RowCount = PortfolioManagement.portfolios.Count == 0 ? PortfolioManagement.portfolios.Count : PortfolioManagement.portfolios.Count + 2;
            UpdateTransaction();            
            // Blocks the UI thread for 300 milliseconds between the transaction refresh and the
            // profit-and-loss refresh.
            System.Threading.Thread.Sleep(300);
            UpdateProfitAndLossTotal();
            UpdateProfitAndLoss();
            UpdateTotal();
            createPortfolioToolStripMenuItem.Image = createPortfolioToolStripButton.Image = Images.Images.Get("MULTIWATCH4");
            editPortfolioToolStripMenuItem.Image = editPortfolioToolStripButton.Image = Images.Images.Get("EDIT");
            deletePortfolioToolStripMenuItem.Image = deletePortfolioToolStripButton.Image = Images.Images.GetTransparent("DELETEX");
            depositWithdrawCashToolStripMenuItem.Image = depositWithdrawCashToolStripButton.Image = Images.Images.Get("DEPOSIT");
            AddTransactionToolStripButton.Image = addTransToolStripButton.Image = Images.Images.Get("ADD");
            SelectPortfolioToolStripButton.Image = Images.Images.Get("PORTFOLIOLIST");
            PortfolioAlertToolStripButton.Image = Images.Images.Get("ALERTSMANAGER");
            deleteTransToolStripMenuItem.Image = deleteTransToolStripButton.Image = Images.Images.GetTransparent("DELETEX");
            customizeToolStripMenuItem.Image =CustConsHoldToolStripMenuItem.Image= Images.Images.GetTransparent("CUSTOMIZE");
            toolStripMenuItem8.Image=  toolStripMenuItem11.Image = Images.Images.GetTransparent("CUSTOMIZE");
            setAlerConsHoldtToolStripMenuItem.Image = setAlertPortfolioToolStripMenuItem.Image = Images.Images.Get("SETALERT");
            setAlertTransHoldToolStripMenuItem.Image = setAlertTransToolStripMenuItem.Image = Images.Images.Get("SETALERT");
            setAlertPLToolStripMenuItem.Image = Images.Images.Get("SETALERT");
            CopyxltoolStripButton1.Image = Images.Images.Get("COPYTOEXCEL");
            CopyxltoolStripButton1.Text = Strings.Strings.Get("COPYTOEXCEL");
            toolStripimport.Image = Images.Images.Get("IMPORTXL");
            toolStripimport.Text = Strings.Strings.Get("IMPORTXL");
            toolStripinvest.Image = Images.Images.Get("STKINVEST");
            toolStripBackup.Image = Images.Images.Get("BACKUPUSERDATA");
            toolStripRestore.Image = Images.Images.Get("RESTOREUSERDATA");

            // With no portfolio yet, the form is shown first and then the create-portfolio handler
            // runs, so that dialog opens over a visible manager window.
            if (PortfolioManagement.portfolios.Count == 0)
            {
                Show();
                CreatePortfolioToolStripMenuItem_Click(null, null);
            }

            GetPortfolioBeta();

            AppLogs.Logs.WriteFeatureCount("PORTFOLIOMANAGER");
        }
        /// <summary>
        /// Refreshes consolidated holdings, transaction holdings and net worth, then fills the
        /// three summary labels from totals kept in PortfolioManagement.
        /// </summary>
        private void UpdateTotal()
        {
            UpdateConsolidateTotal();
            UpdateConsolidateHolding();
            UpdateTransHoldTotal();
            updateTblTransHoldingsRows();
            UpdateNetworthTotal();
            double marketVal = PortfolioManagement.totalMarketValueofCH;
            lblHoldVal.Text = marketVal.ToString("N2");
            double gainLoss = PortfolioManagement.totalGainLossofCH;
            double gainLossPer = PortfolioManagement.totalGainLossPCofCH;
            // Shows the gain and its percentage in N2 format. For example, a gain of 1250.5 at 3.2
            // percent reads "1,250.50(3.20%)" under a culture that groups thousands with commas.
            lblGainLossVal.Text = gainLoss.ToString("N2") + "(" + gainLossPer.ToString("N2") + "%)";
            double TodayGain = PortfolioManagement.totalTodaysGainofCH;
            lblTodayGain.Text = TodayGain.ToString("N2");
            // A positive gain uses the up colour, a negative one the down colour, and exactly zero
            // uses black.
            if (gainLoss > 0)
                lblGainLossVal.ForeColor = Core.Table.TableDefaults.ChangeUpColor;
            else if (gainLoss < 0)
                lblGainLossVal.ForeColor = Core.Table.TableDefaults.ChangeDownColor;
            else
                lblGainLossVal.ForeColor = System.Drawing.Color.Black;
            // Today's gain uses only the up and down colours; when it is exactly zero the label
            // keeps whatever colour it already had.
            if (TodayGain > 0)
            {
                lblTodayGain.ForeColor = Core.Table.TableDefaults.ChangeUpColor;
            }
            else if (TodayGain < 0)
                lblTodayGain.ForeColor = Core.Table.TableDefaults.ChangeDownColor;

        }
        /// <summary>
        /// Stores each portfolio's current holding value in totCHV under the portfolio's name, then
        /// invalidates the net worth grid so its cells repaint with the new values.
        /// </summary>
        private void UpdateNetworthTotal()
        {
            foreach (Portfolio p in PortfolioManagement.portfolios)
            {
                PortfolioManagement.totCHV[p.Name] = GetCHV(p.Name);
            }
            tblNetWorth.InvalidateTable();

        }
        /// <summary>
        /// Totals the market value of all consolidated holdings in the named portfolio: the
        /// symbol's SYMBOL_TPRICE parsed as a double, times the holding quantity. Holdings with no
        /// portfolio are skipped, and a portfolio with no holdings returns 0.
        /// </summary>
        private double GetCHV(string pname)
        {
            double val = 0;
            foreach (ConsolidatedHoldings returnObj in PortfolioManagement.ConsHoldings)
            {
                if (returnObj.Portfolio != null && returnObj.Portfolio.Name == pname)
                {
                    // For example, holdings of 10 at 100.5 and 5 at 20 give 1005 + 100 = 1105.
                    // double.Parse throws if the price text cannot be parsed as a number.
                    val = val + (double.Parse(Data.Symbol.Value(returnObj.Token, "SYMBOL_TPRICE"))) * returnObj.Qty;
                }
            }
            return val;
        }
    }
}
