/*
 * Downloads a compressed text file of advisory calls from the first configured data server, parses
 * it into five lists of call records grouped by section, and shows them in tabbed grid tables
 * whose cells are painted on demand from those lists and from current symbol prices. A
 * BackgroundWorker runs the download under a lock on a worker thread and stores the bytes in the
 * shared field b. Its completion handler decompresses and parses those bytes, rebuilds the lists,
 * then refreshes the selected tab's table on the UI thread. Refreshes start on load, on every tick
 * of the fifteen-minute update timer, and from the toolbar refresh button, which is then disabled
 * for one minute. Row selection, double-click and header-sort handlers use the grid row index
 * directly as an index into the matching list, so list order is row order.
 */
#region Using Directives
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Globalization;
using System.Collections.Generic;
using System.Drawing;

using X.Pack;

using Core;
using Core.Table;

using Data;
using Symbols;

using AppLogs;

using Strings;
#endregion

namespace Controls
{
    public class AdvisoryCalls : UserControl
    {
        /// <summary>
        /// Base address built once per instance from the protocol prefix and the first entry of
        /// LoginManager.DADIPs; FileDownload appends the file path to it.
        /// </summary>
        String curl = LoginManager.HttpProtocal + LoginManager.DADIPs[0].ToString();
        /// <summary>
        /// Folder path under the all-users location, built with a trailing backslash so a file name
        /// can be appended directly.
        /// </summary>
        String filePath = LoginManager.AllUsersPath + "\\Data\\";
        /// <summary>
        /// Refresh period in minutes; OnLoad and FileProcess multiply it by 60000 to get the timer
        /// interval in milliseconds, so 15 gives 900000 ms.
        /// </summary>
        int updateFreq = 15;

        const int MAXITEM = 5;
        /// <summary>
        /// Client for the current download, created and disposed inside FileDownload.
        /// </summary>
        CWC wc;
        /// <summary>
        /// Raw bytes of the last download; FileDownload writes them on the worker thread and
        /// FileProcess reads them in the completion handler, and null means there is nothing to
        /// parse.
        /// </summary>
        byte[] b;
        /// <summary>
        /// Each table and manager pair belongs to one data list; the sort and invalidate code maps
        /// tab indices 0 to 4 to 5DPP, AP, WS, SPT and POM in that order.
        /// </summary>
        Table tbl5DPP;
        Table tblAP;
        Table tblWS;
        Table tblSPT;
        Table tblPOM;
        TableManager tm5DPP;
        TableManager tmAP;
        TableManager tmWS;
        TableManager tmSPT;
        TableManager tmPOM;
        /// <summary>
        /// Cooldown timer for the refresh button: OnImageClick enables it and its first tick
        /// re-enables the toolbar panel and stops it again.
        /// </summary>
        Timer tmrRefresh = new Timer();
        /// <summary>
        /// Layout of the first section's table, which has a "Total no.of days" column that the
        /// other tables lack; these IDs must match the string tests in CommonPaint,
        /// tblCl_SortColumn and Compare exactly.
        /// </summary>
        TableColumn[] col = new TableColumn[] {
            new TableColumn("SNo", 35 ,0 ,true ,true),
            new TableColumn("Initiated Date" , 85, 1, true, false),
            new TableColumn("Scrip Name", 140 ,2 ,true,false),
            new TableColumn("Weightage %" ,80, 3,true,true),
            new TableColumn("Long/Short" , 75,4,true, false),
            new TableColumn("Initiated Price" ,90 , 5,true,true),
            new TableColumn("Target" ,70 ,6 ,true, true),
            new TableColumn("SYMBOL_TPRICE",70 ,7 ,true, true,TableDefaults.PriceLight,TableDefaults.PriceDark),
            new TableColumn("Gross Ret(%)",70 ,8 ,true,true, Color.FromArgb(255,255,185),Color.FromArgb(255,240,150) ),
            new TableColumn("Total no.of days",70 ,9 ,true,true, Color.FromArgb(255,255,185),Color.FromArgb(255,240,150)),
                               };
        /// <summary>
        /// Layout shared by the other four tables: the same first nine columns as col without the
        /// days column, with the tinted colours on "Target".
        /// </summary>
        TableColumn[] col1 = new TableColumn[] {
            new TableColumn("SNo", 35 ,0,true,true),
            new TableColumn("Initiated Date" ,95,1,true, false),
            new TableColumn("Scrip Name" ,160,2,true,false),
            new TableColumn("Weightage %" ,80,   3,true,true),
            new TableColumn("Long/Short" ,95,4,true, false),
            new TableColumn("Initiated Price" ,90,5,true,true),
            new TableColumn("Target" ,80 ,   6 ,true, true, Color.FromArgb(255,255,185),Color.FromArgb(255,240,150)),
            new TableColumn("SYMBOL_TPRICE",80 ,7 ,true, true, TableDefaults.PriceLight,TableDefaults.PriceDark),
            new TableColumn("Gross Ret(%)",85 ,8 ,true, true, Color.FromArgb(255,255,185),Color.FromArgb(255,240,150))
            };
        /// <summary>
        /// Row data for each section; paint, click and selection handlers index these by grid row.
        /// They are static, so the constructor of any new instance replaces them with empty lists
        /// for every instance.
        /// </summary>
        static List<AdvisoryClData> FdPPData;
        static List<AdvisoryClData> APData;
        static List<AdvisoryClData> WSData;
        static List<AdvisoryClData> SPTData;
        static List<AdvisoryClData> POMData;
        /// <summary>
        /// Last price seen per token, used by CommonPaint to flash the price cell; FileProcess
        /// seeds it at parse time and CommonPaint overwrites it on each paint.
        /// </summary>
        Dictionary<int, float> FlashDataLTP;
        Sorter stGL;
        /// <summary>
        /// Current sort order and sort column ID. tblCl_SortColumn sets both before sorting because
        /// Compare is passed as a delegate and reads them from here.
        /// </summary>
        int so;
        string sc = "";

        /// <summary>
        /// One menu builder shared by all five tables; each selection handler writes its token into
        /// it, so the row menu acts on the last symbol selected in any table.
        /// </summary>
        SymCMenu cMenuSym = new SymCMenu();
        /// <summary>
        /// Lock taken around each download so two runs never write wc and b at the same time.
        /// </summary>
        private object lk = new object();
        BackgroundWorker bw;
        /// <summary>
        /// The order of steps matters: the lists must exist before InitTable wires handlers that
        /// read them, and InitializeComponent must run before tabCtrlTS and the panels are touched.
        /// If tab is not 0, setting SelectedIndex raises SelectedIndexChanged before the tables
        /// exist; TableInvalidate then returns early on its null table checks. The worker is wired
        /// here, but no download starts until OnLoad.
        /// </summary>
        public AdvisoryCalls(int tab)
        {
            FdPPData = new List<AdvisoryClData>();
            APData = new List<AdvisoryClData>();
            WSData = new List<AdvisoryClData>();
            SPTData = new List<AdvisoryClData>();
            POMData = new List<AdvisoryClData>();
            FlashDataLTP = new Dictionary<int, float>();
            stGL = new Sorter();
            InitializeComponent();
            tabCtrlTS.SelectedIndex = tab;
            InitTable();
            ViewChanges();
            bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(bw_DoWork);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
        }
        /// <summary>
        /// Builds a toolbar with a single refresh button inside pnlView; the button's click runs
        /// OnImageClick.
        /// </summary>
        void ViewChanges()
        {
            ToolStrip toolbar = new ToolStrip();
            ToolStripButton tbb = new ToolStripButton(Images.Images.Get("REFRESH"));
            tbb.ToolTipText = Strings.Strings.Get("REFRESH");
            tbb.Click += new EventHandler(OnImageClick);
            tbb.Margin = new Padding(0);
            toolbar.Items.Add(tbb);
            toolbar.BackColor = Color.Transparent;
            toolbar.GripStyle = ToolStripGripStyle.Hidden;
            toolbar.Cursor = Cursors.Hand;
            pnlView.Controls.Add(toolbar);
        }
        /// <summary>
        /// A download starts only if the worker is idle, but the panel is disabled and the cooldown
        /// starts either way, so the button stays blocked until the next tmrRefresh tick (one
        /// minute, set in OnLoad).
        /// </summary>
        void OnImageClick(object sender, EventArgs e)
        {
            if (!bw.IsBusy)
            {
                bw.RunWorkerAsync();
            }
            pnlView.Enabled = false;
            tmrRefresh.Enabled = true;
        }
        /// <summary>
        /// Runs on a thread-pool thread; the lock keeps overlapping downloads from sharing wc and
        /// b.
        /// </summary>
        void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            lock (lk)
            {
                FileDownload();
            }
        }
        /// <summary>
        /// Fetches the payload into b. Clearing b first means a failed download leaves it null, so
        /// FileProcess returns without clearing the lists and the previous rows stay on screen. Any
        /// exception is logged rather than passed on, and the client is disposed in the finally
        /// block whether or not the call succeeds.
        /// </summary>
        void FileDownload()
        {
            string file = curl + "/IM/BP_PP_AP_WSPXc.txt";
            wc = new CWC();
            b = null;
            try
            {
                b = wc.DownloadData(new Uri(file));
            }
            catch (Exception e)
            {
                Logs.Write(e, "PP_AP_WS file download");
            }
            finally
            {
                if (wc != null)
                    wc.Dispose();
            }
        }
        /// <summary>
        /// When the worker was started from the UI thread, this event is raised on the UI thread,
        /// so FileProcess can normally reach the tables directly.
        /// </summary>
        void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            FileProcess();
        }
        /// <summary>
        /// Gives each table its own manager and binds its paint, double-click and selection
        /// handlers to its own list; all five share one sort handler and get the same kind of row
        /// menu. The grids are then placed into the tab panels, and the UpdateSymbol subscription
        /// makes price updates repaint the visible table.
        /// </summary>
        void InitTable()
        {
            tm5DPP = TableManagers.Get();
            tmAP = TableManagers.Get();
            tmWS = TableManagers.Get();
            tmSPT = TableManagers.Get();
            tmPOM = TableManagers.Get();
            tbl5DPP = new Table(tm5DPP, col);
            tblAP = new Table(tmAP, col1);
            tblWS = new Table(tmWS, col1);
            tblSPT = new Table(tmSPT, col1);
            tblPOM = new Table(tmPOM, col1);
            tbl5DPP.PaintCell += new Table.OnPaintCell(tbl5DPP_PaintCell);
            tblAP.PaintCell += new Table.OnPaintCell(tblAP_PaintCell);
            tblWS.PaintCell += new Table.OnPaintCell(tblWS_PaintCell);
            tblSPT.PaintCell += new Table.OnPaintCell(tblSPT_Paintcell);
            tblPOM.PaintCell += new Table.OnPaintCell(tblPOM_Paintcell);
            tbl5DPP.DoubleClick += new Table.OnCellDoubleClick(tbl5DPP_DoubleClick);
            tblAP.DoubleClick += new Table.OnCellDoubleClick(tblAP_DoubleClick);
            tblWS.DoubleClick += new Table.OnCellDoubleClick(tblWS_DoubleClick);
            tblSPT.DoubleClick += new Table.OnCellDoubleClick(tblSPT_DoubleClick);
            tblPOM.DoubleClick += new Table.OnCellDoubleClick(tblPOM_DoubleClick);
            tbl5DPP.RowSelectionChanged += new Table.OnRowSelectionChanged(tbl5DPP_RowSelectionChanged);
            tblAP.RowSelectionChanged += new Table.OnRowSelectionChanged(tblAP_RowSelectionChanged);
            tblWS.RowSelectionChanged += new Table.OnRowSelectionChanged(tblWS_RowSelectionChanged);
            tblSPT.RowSelectionChanged += new Table.OnRowSelectionChanged(tblSPT_RowSelectionChanged);
            tblPOM.RowSelectionChanged += new Table.OnRowSelectionChanged(tblPOM_RowSelectionChanged);
            tbl5DPP.SortColumn += new Table.OnSortColumn(tblCl_SortColumn);
            tblAP.SortColumn += new Table.OnSortColumn(tblCl_SortColumn);
            tblWS.SortColumn += new Table.OnSortColumn(tblCl_SortColumn);
            tblSPT.SortColumn += new Table.OnSortColumn(tblCl_SortColumn);
            tblPOM.SortColumn += new Table.OnSortColumn(tblCl_SortColumn);
            tbl5DPP.ContextMenuStripRow = cMenuSym.MkMenu(true);
            tblAP.ContextMenuStripRow = cMenuSym.MkMenu(true);
            tblWS.ContextMenuStripRow = cMenuSym.MkMenu(true);
            tblSPT.ContextMenuStripRow = cMenuSym.MkMenu(true);
            tblPOM.ContextMenuStripRow = cMenuSym.MkMenu(true);
            pnl5DPP.Controls.Add(tbl5DPP.Grid);
            pnlAnlystPick.Controls.Add(tblAP.Grid);
            pnlWS.Controls.Add(tblWS.Grid);
            pnlSPT.Controls.Add(tblSPT.Grid);
            // Each "UpdateSymbol" event leads to UpdateSymbol, which repaints the table on the
            // selected tab.
            EventManager.Add("UpdateSymbol", UpdateSymbol);
        }
        /// <summary>
        /// Starts the first download once the control is loaded, then arms the periodic refresh.
        /// The cooldown tick handler is attached here instead of in the constructor, and its
        /// one-minute interval is set here too.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!bw.IsBusy)
            {
                bw.RunWorkerAsync();
            }
            updateTimer.Interval = 60000 * updateFreq;
            updateTimer.Enabled = true;
            tmrRefresh.Tick += new EventHandler(tmrRefresh_Tick);
            tmrRefresh.Interval = 60000;
            Logs.WriteFeatureCount("ADVISORCL");
        }
        /// <summary>
        /// End of the refresh cooldown: the button panel becomes usable again and the timer stops,
        /// so it fires only once per click.
        /// </summary>
        void tmrRefresh_Tick(Object sender, EventArgs e)
        {
            pnlView.Enabled = true;
            tmrRefresh.Enabled = false;
        }
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, so the Invoke branch is normally skipped.
        /// In both branches a tick that arrives while a download is still running is dropped, not
        /// queued.
        /// </summary>
        void updateTimer_Tick(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    if (!bw.IsBusy)
                    {
                        bw.RunWorkerAsync();
                    }
                }));
            }
            else
            {
                if (!bw.IsBusy)
                {
                    bw.RunWorkerAsync();
                }
            }
        }
        /// <summary>
        /// The guards keep e.Row inside the current list, so a table whose RowCount is ahead of a
        /// cleared or shorter list gets no value for the extra rows. CommonPaint then fills the
        /// cell from the matching record.
        /// </summary>
        void tbl5DPP_PaintCell(PaintCellArgs e)
        {
            if (e.Row < 0) return;
            if (FdPPData == null) return;
            if (FdPPData.Count <= 0) return;
            if (e.Row >= FdPPData.Count) return;
            CommonPaint(e, FdPPData[e.Row], 1);

        }
        /// <summary>
        /// Same bounds guards as tbl5DPP_PaintCell, applied to APData.
        /// </summary>
        void tblAP_PaintCell(PaintCellArgs e)
        {
            if (e.Row < 0) return;
            if (APData == null) return;
            if (APData.Count <= 0) return;
            if (e.Row >= APData.Count) return;

            CommonPaint(e, APData[e.Row], 1);

        }
        /// <summary>
        /// Same bounds guards as tbl5DPP_PaintCell, applied to WSData.
        /// </summary>
        void tblWS_PaintCell(PaintCellArgs e)
        {
            if (e.Row < 0) return;
            if (WSData == null) return;
            if (WSData.Count <= 0) return;
            if (e.Row >= WSData.Count) return;
            CommonPaint(e, WSData[e.Row], 1);


        }
        /// <summary>
        /// Same bounds guards as tbl5DPP_PaintCell, applied to POMData.
        /// </summary>
        void tblPOM_Paintcell(PaintCellArgs e)
        {

            if (e.Row < 0) return;
            if (POMData == null) return;
            if (POMData.Count <= 0) return;
            if (e.Row >= POMData.Count) return;

            CommonPaint(e, POMData[e.Row], 1);
        }
        /// <summary>
        /// Resolves the row's scrip name to a token again (segment 1, series "EQ") instead of using
        /// the stored token, and opens the detailed quote only when the lookup gives a positive
        /// token.
        /// </summary>
        void tbl5DPP_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0) return;
            if (FdPPData == null) return;
            if (FdPPData.Count <= 0) return;
            if (rowIndex >= FdPPData.Count) return;
            AdvisoryClData cl = (AdvisoryClData)FdPPData[rowIndex];
            int token = Symbols.Symbols.Token(1, cl.Scrip, "EQ");
            if (token <= 0) return;
            ShowDetailQuote(token);
        }
        /// <summary>
        /// Same as tbl5DPP_DoubleClick, over APData.
        /// </summary>
        void tblAP_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0) return;
            if (APData == null) return;
            if (APData.Count <= 0) return;
            if (rowIndex >= APData.Count) return;
            AdvisoryClData cl = (AdvisoryClData)APData[rowIndex];
            int token = Symbols.Symbols.Token(1, cl.Scrip, "EQ");
            if (token <= 0) return;
            ShowDetailQuote(token);
        }
        /// <summary>
        /// Same as tbl5DPP_DoubleClick, over WSData.
        /// </summary>
        void tblWS_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0) return;
            if (WSData == null) return;
            if (WSData.Count <= 0) return;
            if (rowIndex >= WSData.Count) return;
            AdvisoryClData cl = (AdvisoryClData)WSData[rowIndex];
            int token = Symbols.Symbols.Token(1, cl.Scrip, "EQ");
            if (token <= 0) return;
            ShowDetailQuote(token);

        }
        /// <summary>
        /// Same as tbl5DPP_DoubleClick, over POMData.
        /// </summary>
        void tblPOM_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0) return;
            if (POMData == null) return;
            if (POMData.Count <= 0) return;
            if (rowIndex >= POMData.Count) return;
            AdvisoryClData cl = (AdvisoryClData)POMData[rowIndex];
            int token = Symbols.Symbols.Token(1, cl.Scrip, "EQ");
            if (token <= 0) return;
            ShowDetailQuote(token);

        }
        /// <summary>
        /// The window opens only when the "DETAILEDQUOTE" feature is accepted; otherwise the
        /// double-click has no effect. The window is created with its saved bounds.
        /// </summary>
        void ShowDetailQuote(Int32 t)
        {
            if (!FeatureMaster.Accepted("DETAILEDQUOTE"))
            {
                return;
            }
            WorkSpace.Manager.Create("FrmCTXDetailedView", t, WindowsBound.Get("FrmCTXDetailedView"));
        }
        /// <summary>
        /// Looks up the token the same way as the double-click handler, then stores it in the
        /// shared menu and in the table and broadcasts "SymbolChanged". A non-positive token
        /// changes nothing, so the menu keeps the previous selection.
        /// </summary>
        void tbl5DPP_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0) return;
            if (FdPPData == null) return;
            if (FdPPData.Count <= 0) return;
            if (rowIndex >= FdPPData.Count) return;
            AdvisoryClData cl = (AdvisoryClData)FdPPData[rowIndex];
            int token = Symbols.Symbols.Token(1, cl.Scrip, "EQ");
            if (token <= 0)
                return;
            cMenuSym.selectedToken = token;
            tbl5DPP.selectedToken = token;
            EventManager.Invoke("SymbolChanged", token);
        }
        /// <summary>
        /// Same as tbl5DPP_RowSelectionChanged, over APData and tblAP.
        /// </summary>
        void tblAP_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0) return;
            if (APData == null) return;
            if (APData.Count <= 0) return;
            if (rowIndex >= APData.Count) return;
            AdvisoryClData cl = (AdvisoryClData)APData[rowIndex];
            int token = Symbols.Symbols.Token(1, cl.Scrip, "EQ");
            if (token <= 0)
                return;
            cMenuSym.selectedToken = token;
            tblAP.selectedToken = token;
            EventManager.Invoke("SymbolChanged", token);
        }
        /// <summary>
        /// Same as tbl5DPP_RowSelectionChanged, over WSData and tblWS.
        /// </summary>
        void tblWS_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0) return;
            if (WSData == null) return;
            if (WSData.Count <= 0) return;
            if (rowIndex >= WSData.Count) return;
            AdvisoryClData cl = (AdvisoryClData)WSData[rowIndex];
            int token = Symbols.Symbols.Token(1, cl.Scrip, "EQ");
            if (token <= 0)
                return;
            cMenuSym.selectedToken = token;
            tblWS.selectedToken = token;
            EventManager.Invoke("SymbolChanged", token);
        }
        /// <summary>
        /// Same as tbl5DPP_RowSelectionChanged, over POMData and tblPOM.
        /// </summary>
        void tblPOM_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0) return;
            if (POMData == null) return;
            if (POMData.Count <= 0) return;
            if (rowIndex >= POMData.Count) return;
            AdvisoryClData cl = (AdvisoryClData)POMData[rowIndex];
            int token = Symbols.Symbols.Token(1, cl.Scrip, "EQ");
            if (token <= 0)
                return;
            cMenuSym.selectedToken = token;
            tblPOM.selectedToken = token;
            EventManager.Invoke("SymbolChanged", token);
        }
        /// <summary>
        /// Same bounds guards as tbl5DPP_PaintCell, applied to SPTData.
        /// </summary>
        void tblSPT_Paintcell(PaintCellArgs e)
        {

            if (e.Row < 0) return;
            if (SPTData == null) return;
            if (SPTData.Count <= 0) return;
            if (e.Row >= SPTData.Count) return;

            CommonPaint(e, SPTData[e.Row], 1);

        }
        /// <summary>
        /// Same as tbl5DPP_DoubleClick, over SPTData.
        /// </summary>
        void tblSPT_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0) return;
            if (SPTData == null) return;
            if (SPTData.Count <= 0) return;
            if (rowIndex >= SPTData.Count) return;
            AdvisoryClData cl = (AdvisoryClData)SPTData[rowIndex];
            int token = Symbols.Symbols.Token(1, cl.Scrip, "EQ");
            if (token <= 0) return;
            ShowDetailQuote(token);
        }
        /// <summary>
        /// Same as tbl5DPP_RowSelectionChanged, over SPTData and tblSPT.
        /// </summary>
        void tblSPT_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0) return;
            if (SPTData == null) return;
            if (SPTData.Count <= 0) return;
            if (rowIndex >= SPTData.Count) return;
            AdvisoryClData cl = (AdvisoryClData)SPTData[rowIndex];
            int token = Symbols.Symbols.Token(1, cl.Scrip, "EQ");
            if (token <= 0)
                return;
            cMenuSym.selectedToken = token;
            tblSPT.selectedToken = token;
            EventManager.Invoke("SymbolChanged", token);
        }
        /// <summary>
        /// Fills e.CellValue for one cell by matching the column ID; an ID with no branch gets an
        /// empty string. A null record or a negative token leaves the cell untouched. The current
        /// price is read again for every cell painted, so the price and return columns follow live
        /// updates without any reparse.
        /// </summary>
        void CommonPaint(PaintCellArgs e, AdvisoryClData acl, int ty)
        {
            if (acl == null) return;
            Int32 t = acl.Token;
            if (t < 0) return;
            float fCltp = 0.00f;

            // If the price text cannot be parsed, fCltp stays 0, which shows as 0.00 and feeds the
            // return formula.
            float.TryParse(Symbol.Value(t, "SYMBOL_TPRICE"), out fCltp);
            String val = "";
            if (e.ID == "SNo") val = acl.Sno.ToString();
            else if (e.ID == "Initiated Date") val = acl.InitDate;
            else if (e.ID == "Scrip Name") val = acl.Scrip;
            else if (e.ID == "Weightage %") val = acl.Weightage.ToString();
            else if (e.ID == "Long/Short") val = acl.LS;
            else if (e.ID == "Initiated Price") val = acl.InitPrice.ToString("N2");
            else if (e.ID == "Target") val = acl.Target.ToString("N2");
            else if (e.ID == "SYMBOL_TPRICE")
            {
                // Flash logic: the stored previous price is swapped for the current one, and a
                // change from a positive previous price colours the cell. For example, stored
                // 100.50 and current 101.00 gives TickUp with white text and stores 101.00, so the
                // next paint at the same price uses default colours. Tokens missing from the map,
                // or stored at 0, never flash.
                val = fCltp.ToString("N2");
                float fClDiff = 0.00f;
                if (FlashDataLTP.ContainsKey(t))
                {
                    fClDiff = FlashDataLTP[t];
                    FlashDataLTP[t] = fCltp;
                }
                if (fClDiff > 0.00f)
                {
                    if (fCltp > fClDiff)
                    {
                        e.FillColor = TableDefaults.TickUp;
                        e.TextColor = Color.White;
                    }
                    else if (fCltp < fClDiff)
                    {
                        e.FillColor = TableDefaults.TickDown;
                        e.TextColor = Color.White;
                    }
                }
            }
            else if (e.ID == "Gross Ret(%)")
            {
                // Gross return in percent: long is (price - initiated) / initiated x 100 and short
                // is the reverse, matched without regard to case. Any other Long/Short text gives
                // 0. For example, initiated 200 and price 210 gives 5.00 for long and -5.00 for
                // short. An initiated price of 0 makes the float division give infinity or NaN; it
                // does not throw.
                float fRet = 0.00f;
                if (acl.LS.ToLower() == "long")
                {
                    fRet = ((fCltp - acl.InitPrice) / acl.InitPrice) * 100.00f;
                }
                else if (acl.LS.ToLower() == "short")
                {
                    fRet = ((acl.InitPrice - fCltp) / acl.InitPrice) * 100.00f;
                }
                val = fRet.ToString("N2");
                // The colour is chosen from the formatted text: a leading "-" means down, text
                // starting "0.00" (zero after rounding) keeps the default colour, and anything
                // else means up.
                if (val.StartsWith("-"))
                {
                    e.TextColor = TableDefaults.ChangeDownColor;
                }
                else if (val.StartsWith("0.00") == false)
                {
                    e.TextColor = TableDefaults.ChangeUpColor;
                }
                // The percent sign is added only after the colour tests, so they see the bare
                // number.
                val += "%";
            }
            else if (e.ID == "Total no.of days")
            {
                // Shown as the raw text taken from the file, with no parsing.
                val = acl.trDays;
            }
            e.CellValue = val;
        }
        /// <summary>
        /// Reads the sort column of the table on the selected tab and sorts that tab's list in
        /// place with Compare. Only the six IDs tested below reorder anything; sorting by SNo,
        /// Weightage, Long/Short, the price column or days leaves the list as it is. Because
        /// painting indexes the list by row, the new list order is the new row order.
        /// </summary>
        void tblCl_SortColumn()
        {
            Sorter ss = new Sorter();
            if (tabCtrlTS.SelectedIndex == 0)
            {
                sc = tbl5DPP.SortColumnId;
            }
            else if (tabCtrlTS.SelectedIndex == 1)
            {
                sc = tblAP.SortColumnId;
            }
            else if (tabCtrlTS.SelectedIndex == 2)
            {
                sc = tblWS.SortColumnId;
            }
            else if (tabCtrlTS.SelectedIndex == 3)
            {
                sc = tblSPT.SortColumnId;
            }
            else if (tabCtrlTS.SelectedIndex == 4)
            {
                sc = tblPOM.SortColumnId;
            }
            if (sc == null) return;
            if (sc == "Scrip Name" || sc == "Initiated Date" || sc == "Initiated Price" || sc == "Stop Loss" || sc == "Target" || sc == "Gross Ret(%)")
            {
                so = tbl5DPP.SortOrderColumn;
                // Each branch reads sc and so again from the selected tab's own table just before
                // sorting, because Compare reads both fields during the sort.
                if (tabCtrlTS.SelectedIndex == 0)
                {
                    sc = tbl5DPP.SortColumnId;
                    if (sc == null) return;
                    so = tbl5DPP.SortOrderColumn;
                    ss.InsertionSort<AdvisoryClData>(FdPPData, Compare);
                }
                else if (tabCtrlTS.SelectedIndex == 1)
                {
                    sc = tblAP.SortColumnId;
                    if (sc == null) return;
                    so = tblAP.SortOrderColumn;
                    ss.InsertionSort<AdvisoryClData>(APData, Compare);
                }
                else if (tabCtrlTS.SelectedIndex == 2)
                {
                    sc = tblWS.SortColumnId;
                    if (sc == null) return;
                    so = tblWS.SortOrderColumn;
                    ss.InsertionSort<AdvisoryClData>(WSData, Compare);
                }
                else if (tabCtrlTS.SelectedIndex == 3)
                {
                    sc = tblSPT.SortColumnId;
                    if (sc == null) return;
                    so = tblSPT.SortOrderColumn;
                    ss.InsertionSort<AdvisoryClData>(SPTData, Compare);
                }
                else if (tabCtrlTS.SelectedIndex == 4)
                {
                    sc = tblPOM.SortColumnId;
                    if (sc == null) return;
                    so = tblPOM.SortOrderColumn;
                    ss.InsertionSort<AdvisoryClData>(POMData, Compare);
                }

            }
        }
        /// <summary>
        /// Compares two records on the column in sc. When so is negative the result compares x to
        /// y; otherwise the operands are swapped to reverse the order. For example, Target 50
        /// against 80 returns -1 when so is -1 and 1 when so is 1.
        /// </summary>
        int Compare(AdvisoryClData x, AdvisoryClData y)
        {

            String sval1 = "";
            String sval2 = "";
            float fval1 = 0f;
            float fval2 = 0f;
            DateTime fDate1 = new DateTime();
            DateTime fDate2 = new DateTime();
            // Culture used to parse the dd/MMM/yyyy date strings that FileProcess builds;
            // DateTime.Parse throws FormatException on text it cannot read, and that exception
            // propagates out of the sort.
            IFormatProvider cultureINFO = new CultureInfo("en-CA", true);
            if (sc == "Scrip Name")
            {
                sval1 = x.Scrip;
                sval2 = y.Scrip;


            }
            else if (sc == "Initiated Date")
            {
                sval1 = x.InitDate;
                sval2 = y.InitDate;
                // NoCurrentDateDefault makes a string holding only a time get the date 1/1/0001
                // instead of today's date.
                fDate1 = DateTime.Parse(sval1, cultureINFO, DateTimeStyles.NoCurrentDateDefault);
                fDate2 = DateTime.Parse(sval2, cultureINFO, DateTimeStyles.NoCurrentDateDefault);
                if (so < 0)
                {
                    return DateTime.Compare(fDate1, fDate2);
                }
                return DateTime.Compare(fDate2, fDate1);
            }
            else if (sc == "Initiated Price")
            {
                fval1 = x.InitPrice;
                fval2 = y.InitPrice;
                if (so < 0)
                {
                    return fval1.CompareTo(fval2);
                }
                return fval2.CompareTo(fval1);
            }
            else if (sc == "Target")
            {
                fval1 = x.Target;
                fval2 = y.Target;
                if (so < 0)
                {
                    return fval1.CompareTo(fval2);
                }
                return fval2.CompareTo(fval1);
            }
            else if (sc == "Gross Ret(%)")
            {
                // Recomputes the gross return with current prices, as CommonPaint does, except
                // that only the exact spellings "Long", "long", "Short" and "short" are
                // recognised; any other text counts as 0.
                float fcltpx = 0.00f;
                float fcltpy = 0.00f;

                float.TryParse(Symbol.Value(x.Token, "SYMBOL_TPRICE"), out fcltpx);
                float.TryParse(Symbol.Value(y.Token, "SYMBOL_TPRICE"), out fcltpy);
                float fRetx = 0.00f;
                float fRety = 0.00f;
                if (x.LS == "Long" || x.LS == "long")
                {
                    fRetx = ((fcltpx - x.InitPrice) / x.InitPrice) * 100.00f;

                }
                else if (x.LS == "Short" || x.LS == "short")
                {
                    fRetx = ((x.InitPrice - fcltpx) / x.InitPrice) * 100.00f;
                }
                if (y.LS == "Long" || y.LS == "long")
                    fRety = ((fcltpy - y.InitPrice) / y.InitPrice) * 100.00f;
                else if (y.LS == "Short" || y.LS == "short")
                {
                    fRety = ((y.InitPrice - fcltpy) / y.InitPrice) * 100.00f;
                }
                fval1 = fRetx;
                fval2 = fRety;
                if (so < 0)
                {
                    return fval1.CompareTo(fval2);
                }
                return fval2.CompareTo(fval1);

            }

            // Scrip Name ends up here, and so does any column ID without a branch, which compares
            // two empty strings as equal. String.CompareTo uses the current culture's ordering.
            if (so < 0)
            {
                return sval1.CompareTo(sval2);
            }
            return sval2.CompareTo(sval1);
        }
        /// <summary>
        /// The payload is split into blocks on "||" and each block into CRLF lines. A line without
        /// commas sets the section name for the rest of its block, and lines with more than two
        /// fields under a section become records. Fields 1 and 2 give the token lookup, field 0 the
        /// time, 3 and 5 are floats, 4 is the Long/Short text, and 6 (plus 7 for the first section)
        /// fill the rest. The lists are cleared only after decompression and splitting succeed, so
        /// an empty payload keeps the old rows. Any exception is logged, and the lists may then be
        /// partly rebuilt.
        /// </summary>
        void FileProcess()
        {
            try
            {
                if (b == null) return;
                if (b.Length == 0) return;
                string sdata = Compression.Decompress(b);
                if (sdata == null || sdata.Trim() == "") return;
                String[] astr = sdata.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                if (astr == null || astr.Length < 1) return;
                FdPPData.Clear();
                APData.Clear();
                WSData.Clear();
                SPTData.Clear();
                POMData.Clear();
                FlashDataLTP.Clear();
                for (int i = 0; i < astr.Length; i++)
                {

                    // The section name is reset for each "||" block, so every block must start
                    // with its own section line.
                    String[] tmpArr = astr[i].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    String tabType = "";
                    for (int j = 0; j < tmpArr.Length; j++)
                    {
                        float fQty = 0;
                        float fInitPrice = 0.00f;
                        float fTarget = 0.00f;
                        String[] arrD = tmpArr[j].Split(new char[] { ',' });
                        if (arrD.Length == 1)
                        {
                            tabType = arrD[0].Trim();
                        }
                        if (arrD.Length > 2 && !tabType.Equals(""))
                        {
                            int tk = Symbols.Symbols.Token(1, arrD[1].Trim(), arrD[2].Trim());
                            if (tabType == "Positional Picks")
                            {
                                // The serial number is the list count plus one, so rows number
                                // from 1 in file order. Lines skipped by the length check below
                                // add nothing to the list and use up no numbers.
                                Int32 cSno = FdPPData.Count + 1;
                                // "Positional Picks" lines need at least 8 fields and the other
                                // sections need 7. A shorter line is skipped by continue, which
                                // also skips the price seeding at the end of the loop body.
                                if (arrD.Length < 8) continue;
                                // The time text is converted with LoginManager.GetTime and stored
                                // as dd/MMM/yyyy, the form that Compare parses back when sorting
                                // by date.
                                String cldate = LoginManager.GetTime(arrD[0].Trim()).ToString("dd/MMM/yyyy");
                                float.TryParse(arrD[3].Trim(), out fQty);
                                float.TryParse(arrD[5].Trim(), out fInitPrice);
                                float.TryParse(arrD[6].Trim(), out fTarget);
                                AdvisoryClData ccl = new AdvisoryClData(tk, cSno.ToString(), arrD[1].Trim(), fQty, arrD[4].Trim(), cldate, fInitPrice, fTarget, arrD[7].Trim());
                                FdPPData.Add(ccl);
                            }
                            if (tabType == "AP")
                            {
                                Int32 cSno = APData.Count + 1;
                                if (arrD.Length < 7) continue;
                                String cldate = LoginManager.GetTime(arrD[0].Trim()).ToString("dd/MMM/yyyy");
                                float.TryParse(arrD[3].Trim(), out fQty);
                                float.TryParse(arrD[5].Trim(), out fInitPrice);
                                float.TryParse(arrD[6].Trim(), out fTarget);
                                AdvisoryClData ccl = new AdvisoryClData(tk, cSno.ToString(), arrD[1].Trim(), fQty, arrD[4].Trim(), cldate, fInitPrice, fTarget);
                                APData.Add(ccl);
                            }
                            if (tabType == "WS")
                            {
                                Int32 cSno = WSData.Count + 1;
                                if (arrD.Length < 7) continue;
                                String cldate = LoginManager.GetTime(arrD[0].Trim()).ToString("dd/MMM/yyyy");
                                float.TryParse(arrD[3].Trim(), out fQty);
                                float.TryParse(arrD[5].Trim(), out fInitPrice);
                                double days = 0;
                                // Here field 6 is a multiplier: float.Parse throws on bad text and
                                // aborts the whole parse into the catch. The target is initiated
                                // price x multiplier, rounded through N2 text; for example 250 x
                                // 1.1 gives "275.00", then 275. The same raw field is also passed
                                // as the last argument, and TableInvalidate parses it again to
                                // recompute the target.
                                days = float.Parse(arrD[6].Trim());
                                float.TryParse((fInitPrice * days).ToString("N2"), out fTarget);
                                AdvisoryClData ccl = new AdvisoryClData(tk, cSno.ToString(), arrD[1].Trim(), fQty, arrD[4].Trim(), cldate, fInitPrice, fTarget, arrD[6].Trim());
                                WSData.Add(ccl);
                            }
                            if (tabType == "SPT")
                            {
                                Int32 cSno = SPTData.Count + 1;
                                if (arrD.Length < 7) continue;
                                String cldate = LoginManager.GetTime(arrD[0].Trim()).ToString("dd/MMM/yyyy");
                                float.TryParse(arrD[3].Trim(), out fQty);
                                float.TryParse(arrD[5].Trim(), out fInitPrice);
                                double days = 0;
                                // Same multiplier rule as the WS section.
                                days = float.Parse(arrD[6].Trim());
                                float.TryParse((fInitPrice * days).ToString("N2"), out fTarget);
                                AdvisoryClData ccl = new AdvisoryClData(tk, cSno.ToString(), arrD[1].Trim(), fQty, arrD[4].Trim(), cldate, fInitPrice, fTarget, arrD[6].Trim());
                                SPTData.Add(ccl);
                            }
                            if (tabType == "POTM")
                            {
                                Int32 cSno = POMData.Count + 1;
                                if (arrD.Length < 7) continue;
                                String cldate = LoginManager.GetTime(arrD[0].Trim()).ToString("dd/MMM/yyyy");
                                float.TryParse(arrD[3].Trim(), out fQty);
                                float.TryParse(arrD[5].Trim(), out fInitPrice);
                                double days = 0;
                                // Same multiplier rule as the WS section.
                                days = float.Parse(arrD[6].Trim());
                                float.TryParse((fInitPrice * days).ToString("N2"), out fTarget);
                                AdvisoryClData ccl = new AdvisoryClData(tk, cSno.ToString(), arrD[1].Trim(), fQty, arrD[4].Trim(), cldate, fInitPrice, fTarget, arrD[6].Trim());
                                POMData.Add(ccl);
                            }
                            // Seeds the flash baseline with the price at parse time, so the first
                            // repaint after a price change can colour the cell. A token that
                            // appears in several sections shares one entry.
                            if (!FlashDataLTP.ContainsKey(tk))
                            {
                                float fClp = 0.00f;
                                float.TryParse(Symbol.Value(tk, "SYMBOL_TPRICE"), out fClp);
                                FlashDataLTP.Add(tk, fClp);
                            }

                        }
                    }
                }
                // Sets the refresh interval again to updateFreq minutes after a parse completes.
                updateTimer.Interval = 60000 * updateFreq;
                // Table changes must happen on the UI thread; the check marshals the refresh there
                // if FileProcess is ever reached from another thread.
                if (InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        TableInvalidate();

                    }));
                }
                else
                {
                    TableInvalidate();

                }
            }
            catch (Exception e)
            {
                Logs.Write(e, "Advisory Calls");
            }
        }

        /// <summary>
        /// Callback for the "UpdateSymbol" event; the argument is ignored. Because the event may be
        /// raised from another thread, the repaint is marshalled with Invoke, which blocks the
        /// caller until it finishes.
        /// </summary>
        void UpdateSymbol(object obj)
        {
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    TableInvalidate();

                }));
            }
            else
            {
                TableInvalidate();
            }
        }
        /// <summary>
        /// Refreshes only the table on the selected tab; other tabs are refreshed when they are
        /// selected. For each row it sets GRetPer to current price / (InitPrice - 1), and for tabs
        /// 2 to 4 it sets Target to InitPrice x trDays again (250 and "1.1" give 275). It then sets
        /// RowCount from the list and invalidates the table so the paint handlers redraw. A
        /// non-numeric trDays makes float.Parse throw out of this method.
        /// </summary>
        void TableInvalidate()
        {
            if (tabCtrlTS.SelectedIndex == 0)
            {
                if (tbl5DPP == null) return;
                if (FdPPData == null) return;
                foreach (AdvisoryClData cl in FdPPData)
                {
                    float fCltpdd = 0.00f;

                    float.TryParse(Symbol.Value(cl.Token, "SYMBOL_TPRICE"), out fCltpdd);
                    cl.GRetPer = fCltpdd / (cl.InitPrice - 1);

                }
                // RowCount is updated before invalidation so the redraw asks for exactly as many
                // rows as the list holds.
                tbl5DPP.RowCount = FdPPData.Count;
                tbl5DPP.InvalidateTable();
            }
            if (tabCtrlTS.SelectedIndex == 1)
            {
                if (tblAP == null) return;
                if (APData == null) return;
                foreach (AdvisoryClData cl in APData)
                {
                    float fCltppi = 0.00f;

                    float.TryParse(Symbol.Value(cl.Token, "SYMBOL_TPRICE"), out fCltppi);
                    cl.GRetPer = fCltppi / (cl.InitPrice - 1);
                }
                tblAP.RowCount = APData.Count;
                tblAP.InvalidateTable();
            }
            if (tabCtrlTS.SelectedIndex == 2)
            {
                if (tblWS == null) return;
                if (WSData == null) return;
                foreach (AdvisoryClData cl in WSData)
                {
                    float fCltpws = 0.00f;

                    float.TryParse(Symbol.Value(cl.Token, "SYMBOL_TPRICE"), out fCltpws);
                    cl.GRetPer = fCltpws / (cl.InitPrice - 1);
                    cl.Target = float.Parse((cl.InitPrice * float.Parse(cl.trDays)).ToString());
                }
                tblWS.RowCount = WSData.Count;
                tblWS.InvalidateTable();
            }
            if (tabCtrlTS.SelectedIndex == 3)
            {
                if (tblSPT == null) return;
                if (SPTData == null) return;
                foreach (AdvisoryClData cl in SPTData)
                {
                    float fCltpspt = 0.00f;

                    float.TryParse(Symbol.Value(cl.Token, "SYMBOL_TPRICE"), out fCltpspt);
                    cl.GRetPer = fCltpspt / (cl.InitPrice - 1);
                    cl.Target = float.Parse((cl.InitPrice * float.Parse(cl.trDays)).ToString());
                }
                tblSPT.RowCount = SPTData.Count;
                tblSPT.InvalidateTable();
            }
            if (tabCtrlTS.SelectedIndex == 4)
            {
                if (tblPOM == null) return;
                if (POMData == null) return;
                foreach (AdvisoryClData cl in POMData)
                {
                    float fCltppom = 0.00f;

                    float.TryParse(Symbol.Value(cl.Token, "SYMBOL_TPRICE"), out fCltppom);
                    cl.GRetPer = fCltppom / (cl.InitPrice - 1);
                    cl.Target = float.Parse((cl.InitPrice * float.Parse(cl.trDays)).ToString());
                }
                tblPOM.RowCount = POMData.Count;
                tblPOM.InvalidateTable();
            }
        }
        /// <summary>
        /// TableInvalidate acts only on the selected tab, so switching tabs is what brings the
        /// newly shown table up to date.
        /// </summary>
        void tabCtrlTS_SelectedIndexChanged(object sender, EventArgs e)
        {
            TableInvalidate();
        }
        /// <summary>
        /// Disposes the designer container, which owns updateTimer, then lets the base class
        /// release the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.updateTimer = new System.Windows.Forms.Timer(this.components);
            this.tableContainer = new Core.CPanel();
            this.tblLayPnlMain = new Core.CTableLayoutPanel(this.components);
            this.pnlTab = new Core.CPanel();
            this.pnlView = new Core.CPanel();
            this.tabCtrlTS = new System.Windows.Forms.TabControl();
            this.tb5DPP = new System.Windows.Forms.TabPage();
            this.pnl5DPP = new Core.CPanel();
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.lblDDPP = new Core.CLabel();
            this.tbAnlystPick = new System.Windows.Forms.TabPage();
            this.pnlAnlystPick = new Core.CPanel();
            this.tableLayoutPanel2 = new Core.CTableLayoutPanel(this.components);
            this.lblAnlystPick = new Core.CLabel();
            this.tbWS = new System.Windows.Forms.TabPage();
            this.pnlWS = new Core.CPanel();
            this.tableLayoutPanel3 = new Core.CTableLayoutPanel(this.components);
            this.lblWS = new Core.CLabel();
            this.tabspt = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel4 = new Core.CTableLayoutPanel(this.components);
            this.pnlSPT = new Core.CPanel();
            this.lblSPT = new Core.CLabel();
            this.tableContainer.SuspendLayout();
            this.tblLayPnlMain.SuspendLayout();
            this.pnlTab.SuspendLayout();
            this.tabCtrlTS.SuspendLayout();
            this.tb5DPP.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tbAnlystPick.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tbWS.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tabspt.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // updateTimer
            // 
            this.updateTimer.Tick += new System.EventHandler(this.updateTimer_Tick);
            // 
            // tableContainer
            // 
            this.tableContainer.BorderColor = System.Drawing.Color.Transparent;
            this.tableContainer.BorderRadius = 0;
            this.tableContainer.BorderWidth = 1;
            this.tableContainer.Controls.Add(this.tblLayPnlMain);
            this.tableContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableContainer.Location = new System.Drawing.Point(0, 0);
            this.tableContainer.Name = "tableContainer";
            this.tableContainer.Size = new System.Drawing.Size(477, 272);
            this.tableContainer.TabIndex = 0;
            // 
            // tblLayPnlMain
            // 
            this.tblLayPnlMain.ColumnCount = 1;
            this.tblLayPnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayPnlMain.Controls.Add(this.pnlTab, 0, 0);
            this.tblLayPnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayPnlMain.Font = new System.Drawing.Font("Arial", 8.25F);
            this.tblLayPnlMain.Location = new System.Drawing.Point(0, 0);
            this.tblLayPnlMain.Margin = new System.Windows.Forms.Padding(0);
            this.tblLayPnlMain.Name = "tblLayPnlMain";
            this.tblLayPnlMain.RowCount = 1;
            this.tblLayPnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 272F));
            this.tblLayPnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 272F));
            this.tblLayPnlMain.Size = new System.Drawing.Size(477, 272);
            this.tblLayPnlMain.TabIndex = 2;
            // 
            // pnlTab
            // 
            this.pnlTab.BorderColor = System.Drawing.Color.Transparent;
            this.pnlTab.BorderRadius = 0;
            this.pnlTab.BorderWidth = 1;
            this.tblLayPnlMain.SetColumnSpan(this.pnlTab, 2);
            this.pnlTab.Controls.Add(this.pnlView);
            this.pnlTab.Controls.Add(this.tabCtrlTS);
            this.pnlTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTab.Location = new System.Drawing.Point(0, 0);
            this.pnlTab.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTab.Name = "pnlTab";
            this.pnlTab.Size = new System.Drawing.Size(477, 272);
            this.pnlTab.TabIndex = 4;
            // 
            // pnlView
            // 
            this.pnlView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlView.BorderColor = System.Drawing.Color.Transparent;
            this.pnlView.BorderRadius = 0;
            this.pnlView.BorderWidth = 1;
            this.pnlView.Location = new System.Drawing.Point(449, 249);
            this.pnlView.Margin = new System.Windows.Forms.Padding(0);
            this.pnlView.Name = "pnlView";
            this.pnlView.Size = new System.Drawing.Size(25, 20);
            this.pnlView.TabIndex = 1;
            // 
            // tabCtrlTS
            // 
            this.tabCtrlTS.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabCtrlTS.Controls.Add(this.tb5DPP);
            this.tabCtrlTS.Controls.Add(this.tbAnlystPick);
            this.tabCtrlTS.Controls.Add(this.tbWS);
            this.tabCtrlTS.Controls.Add(this.tabspt);
            this.tabCtrlTS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCtrlTS.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabCtrlTS.ItemSize = new System.Drawing.Size(58, 19);
            this.tabCtrlTS.Location = new System.Drawing.Point(0, 0);
            this.tabCtrlTS.Margin = new System.Windows.Forms.Padding(0);
            this.tabCtrlTS.Name = "tabCtrlTS";
            this.tabCtrlTS.Padding = new System.Drawing.Point(0, 0);
            this.tabCtrlTS.SelectedIndex = 0;
            this.tabCtrlTS.Size = new System.Drawing.Size(477, 272);
            this.tabCtrlTS.TabIndex = 2;
            this.tabCtrlTS.SelectedIndexChanged += new System.EventHandler(this.tabCtrlTS_SelectedIndexChanged);
            // 
            // tb5DPP
            // 
            this.tb5DPP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tb5DPP.Controls.Add(this.pnl5DPP);
            this.tb5DPP.Controls.Add(this.tableLayoutPanel1);
            this.tb5DPP.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.tb5DPP.Location = new System.Drawing.Point(4, 4);
            this.tb5DPP.Margin = new System.Windows.Forms.Padding(0);
            this.tb5DPP.Name = "tb5DPP";
            this.tb5DPP.Size = new System.Drawing.Size(469, 245);
            this.tb5DPP.TabIndex = 0;
            this.tb5DPP.Text = "WELTEZA Conviction Five";
            this.tb5DPP.UseVisualStyleBackColor = true;
            // 
            // pnl5DPP
            // 
            this.pnl5DPP.BorderColor = System.Drawing.Color.Transparent;
            this.pnl5DPP.BorderRadius = 0;
            this.pnl5DPP.BorderWidth = 1;
            this.pnl5DPP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl5DPP.Location = new System.Drawing.Point(0, 24);
            this.pnl5DPP.Margin = new System.Windows.Forms.Padding(0);
            this.pnl5DPP.Name = "pnl5DPP";
            this.pnl5DPP.Size = new System.Drawing.Size(467, 219);
            this.pnl5DPP.TabIndex = 3;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.lblDDPP, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(467, 24);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblDDPP
            // 
            this.lblDDPP.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDDPP.AutoSize = true;
            this.lblDDPP.ForeColor = System.Drawing.Color.Black;
            this.lblDDPP.Location = new System.Drawing.Point(3, 5);
            this.lblDDPP.Name = "lblDDPP";
            this.lblDDPP.Size = new System.Drawing.Size(208, 14);
            this.lblDDPP.TabIndex = 0;
            this.lblDDPP.Text = "WELTEZA Conviction Five - Open Calls";
            // 
            // tbAnlystPick
            // 
            this.tbAnlystPick.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbAnlystPick.Controls.Add(this.pnlAnlystPick);
            this.tbAnlystPick.Controls.Add(this.tableLayoutPanel2);
            this.tbAnlystPick.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.tbAnlystPick.Location = new System.Drawing.Point(4, 4);
            this.tbAnlystPick.Margin = new System.Windows.Forms.Padding(0);
            this.tbAnlystPick.Name = "tbAnlystPick";
            this.tbAnlystPick.Size = new System.Drawing.Size(469, 245);
            this.tbAnlystPick.TabIndex = 1;
            this.tbAnlystPick.Text = "WELTEZA Maverick Stocks";
            this.tbAnlystPick.UseVisualStyleBackColor = true;
            // 
            // pnlAnlystPick
            // 
            this.pnlAnlystPick.BorderColor = System.Drawing.Color.Transparent;
            this.pnlAnlystPick.BorderRadius = 0;
            this.pnlAnlystPick.BorderWidth = 1;
            this.pnlAnlystPick.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAnlystPick.Location = new System.Drawing.Point(0, 24);
            this.pnlAnlystPick.Margin = new System.Windows.Forms.Padding(0);
            this.pnlAnlystPick.Name = "pnlAnlystPick";
            this.pnlAnlystPick.Size = new System.Drawing.Size(467, 219);
            this.pnlAnlystPick.TabIndex = 2;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.lblAnlystPick, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(467, 24);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // lblAnlystPick
            // 
            this.lblAnlystPick.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAnlystPick.AutoSize = true;
            this.lblAnlystPick.ForeColor = System.Drawing.Color.Black;
            this.lblAnlystPick.Location = new System.Drawing.Point(3, 5);
            this.lblAnlystPick.Name = "lblAnlystPick";
            this.lblAnlystPick.Size = new System.Drawing.Size(195, 14);
            this.lblAnlystPick.TabIndex = 0;
            this.lblAnlystPick.Text = "WELTEZA Maverick Stocks - Open Calls";
            // 
            // tbWS
            // 
            this.tbWS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbWS.Controls.Add(this.pnlWS);
            this.tbWS.Controls.Add(this.tableLayoutPanel3);
            this.tbWS.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.tbWS.Location = new System.Drawing.Point(4, 4);
            this.tbWS.Name = "tbWS";
            this.tbWS.Padding = new System.Windows.Forms.Padding(3);
            this.tbWS.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tbWS.Size = new System.Drawing.Size(469, 245);
            this.tbWS.TabIndex = 2;
            this.tbWS.Text = "WELTEZA Pick Of The Week";
            this.tbWS.UseVisualStyleBackColor = true;
            // 
            // pnlWS
            // 
            this.pnlWS.BorderColor = System.Drawing.Color.Transparent;
            this.pnlWS.BorderRadius = 0;
            this.pnlWS.BorderWidth = 1;
            this.pnlWS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWS.Location = new System.Drawing.Point(3, 27);
            this.pnlWS.Margin = new System.Windows.Forms.Padding(0);
            this.pnlWS.Name = "pnlWS";
            this.pnlWS.Size = new System.Drawing.Size(461, 213);
            this.pnlWS.TabIndex = 4;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.lblWS, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(461, 24);
            this.tableLayoutPanel3.TabIndex = 2;
            // 
            // lblWS
            // 
            this.lblWS.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblWS.AutoSize = true;
            this.lblWS.ForeColor = System.Drawing.Color.Black;
            this.lblWS.Location = new System.Drawing.Point(3, 5);
            this.lblWS.Name = "lblWS";
            this.lblWS.Size = new System.Drawing.Size(200, 14);
            this.lblWS.TabIndex = 0;
            this.lblWS.Text = "WELTEZA Pick Of The Week - Open Calls";
            // 
            // tabspt
            // 
            this.tabspt.Controls.Add(this.pnlSPT);
            this.tabspt.Controls.Add(this.tableLayoutPanel4);
            this.tabspt.Location = new System.Drawing.Point(4, 4);
            this.tabspt.Name = "tabspt";
            this.tabspt.Padding = new System.Windows.Forms.Padding(3);
            this.tabspt.Size = new System.Drawing.Size(469, 245);
            this.tabspt.TabIndex = 3;
            this.tabspt.Text = "Special Trades";
            this.tabspt.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Controls.Add(this.lblSPT, 0, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(463, 24);
            this.tableLayoutPanel4.TabIndex = 1;
            // 
            // pnlSPT
            // 
            this.pnlSPT.BorderColor = System.Drawing.Color.Transparent;
            this.pnlSPT.BorderRadius = 0;
            this.pnlSPT.BorderWidth = 1;
            this.pnlSPT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSPT.Location = new System.Drawing.Point(3, 27);
            this.pnlSPT.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSPT.Name = "pnlSPT";
            this.pnlSPT.Size = new System.Drawing.Size(463, 215);
            this.pnlSPT.TabIndex = 6;
            // 
            // lblSPT
            // 
            this.lblSPT.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSPT.AutoSize = true;
            this.lblSPT.ForeColor = System.Drawing.Color.Black;
            this.lblSPT.Location = new System.Drawing.Point(3, 5);
            this.lblSPT.Name = "lblSPT";
            this.lblSPT.Size = new System.Drawing.Size(87, 14);
            this.lblSPT.TabIndex = 5;
            this.lblSPT.Text = "Special Trades";
            // 
            // AdvisoryCalls
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableContainer);
            this.Name = "AdvisoryCalls";
            this.Size = new System.Drawing.Size(477, 272);
            this.tableContainer.ResumeLayout(false);
            this.tblLayPnlMain.ResumeLayout(false);
            this.pnlTab.ResumeLayout(false);
            this.tabCtrlTS.ResumeLayout(false);
            this.tb5DPP.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tbAnlystPick.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tbWS.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tabspt.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.ResumeLayout(false);

        }



        #endregion

        /// <summary>
        /// Container for designer-created components; updateTimer is created with it and is
        /// disposed with it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Core.CPanel tableContainer;
        private Core.CTableLayoutPanel tblLayPnlMain;
        /// <summary>
        /// Periodic refresh timer: InitializeComponent attaches updateTimer_Tick and OnLoad sets
        /// the interval and enables it.
        /// </summary>
        private System.Windows.Forms.Timer updateTimer;
        private Core.CPanel pnlTab;
        /// <summary>
        /// The selected index decides which list and table the sort and invalidate code act on;
        /// pages are added in the order tb5DPP, tbAnlystPick, tbWS, tabspt, giving indices 0 to 3.
        /// </summary>
        private System.Windows.Forms.TabControl tabCtrlTS;
        private System.Windows.Forms.TabPage tb5DPP;
        /// <summary>
        /// Holds the refresh toolbar; OnImageClick disables it and the tmrRefresh tick enables it
        /// again.
        /// </summary>
        private Core.CPanel pnlView;
        /// <summary>
        /// Host panel for tbl5DPP's grid; InitTable adds the grid to it.
        /// </summary>
        private Core.CPanel pnl5DPP;
        private Core.CTableLayoutPanel tableLayoutPanel1;
        private Core.CLabel lblDDPP;
        private System.Windows.Forms.TabPage tbAnlystPick;
        /// <summary>
        /// Host panel for tblAP's grid; InitTable adds the grid to it.
        /// </summary>
        private Core.CPanel pnlAnlystPick;
        private Core.CTableLayoutPanel tableLayoutPanel2;
        private Core.CLabel lblAnlystPick;
        private System.Windows.Forms.TabPage tbWS;
        /// <summary>
        /// Host panel for tblWS's grid; InitTable adds the grid to it.
        /// </summary>
        private Core.CPanel pnlWS;
        private Core.CTableLayoutPanel tableLayoutPanel3;
        private Core.CLabel lblWS;
        private System.Windows.Forms.TabPage tabspt;
        private Core.CTableLayoutPanel tableLayoutPanel4;
        /// <summary>
        /// Host panel for tblSPT's grid; InitTable adds the grid to it.
        /// </summary>
        private Core.CPanel pnlSPT;
        private Core.CLabel lblSPT;
    }
}
