/*
 * Downloads a compressed portfolio file from the first server address, parses it into added
 * stocks, exited stocks, messages and monthly returns, and shows them in entry, exit, top-gainer
 * and top-loser tables priced from live quotes. The constructor builds the tables and a
 * BackgroundWorker. OnLoad, the update timer and the refresh button start the worker, which only
 * fetches bytes into the shared buffer. The completion handler then runs FileProcess on the UI
 * thread, which rebuilds the lists and calls TableInvalidate to recompute the top lists, the
 * portfolio, benchmark and alpha labels and the table row counts. Painting and export re-read live
 * prices row by row and apply the brokerage percent on each side of every trade. The lists and
 * return figures are static, so they are shared with other code through the public getters.
 */
using Core;
using Core.Table;
using Data;
using Strings;
using Symbols;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Images;

namespace Controls
{
    public partial class MoneyMomentum : UserControl
    {
        /// <summary>
        /// This is the number of rows kept in each of the top gainer and top loser lists.
        /// </summary>
        const int MAXITEM = 5;
        /// <summary>
        /// Base address for downloads, built once per instance from the protocol and the first
        /// entry of LoginManager.DADIPs. FileDownload appends the file path to it.
        /// </summary>
        string curl = LoginManager.HttpProtocal + LoginManager.DADIPs[0].ToString();
        string filePath = LoginManager.AllUsersPath + @"\Data\";

        /// <summary>
        /// Holds the client of the download in progress. Each FileDownload assigns a new one and
        /// disposes it when its using block ends.
        /// </summary>
        CWC wc;
        /// <summary>
        /// The entry and exit tables each have their own column set. The gainer and loser tables
        /// reuse colEntry, so CommonPaint fills all three from the same column IDs.
        /// </summary>
        Core.Table.Table tblEntry, tblExit, tblTopG, tblTopL;
        TableManager tmEntry, tmExit, tmTopG, tmTopL;
        /// <summary>
        /// These lists are static and shared through the getters below. Each new instance replaces
        /// them.
        /// </summary>
        static List<MoneyMomentumData> EntryData, ExitData, TopGainer, TopLoser, Message;
        /// <summary>
        /// Sorter used only by TableInvalidate to order the top gainer and loser lists.
        /// </summary>
        private Sorter stGL;

        /// <summary>
        /// The first argument of each column is the ID that CommonPaint, Compare and the sort
        /// handler match on, and the export header text comes from Strings.Strings.Get of that ID.
        /// Renaming an ID means changing every string comparison that uses it. The third argument
        /// runs 0 to 12 in display order.
        /// </summary>
        private Core.Table.TableColumn[] colEntry = 
        {
            new Core.Table.TableColumn("Added Date"  ,  90, 0, true, false),
            new Core.Table.TableColumn("Scrip Name"  , 110, 1, true, false),
            new Core.Table.TableColumn("Sector"      , 100, 2, true, false),
            new Core.Table.TableColumn("Rec Price"   ,  60, 3, true, true),
            new Core.Table.TableColumn("Wt.(%)"      ,  60, 4, true, true),
            new Core.Table.TableColumn("SYMBOL_TPRICE",  65, 5, true, Core.Table.TableDefaults.PriceLight, Core.Table.TableDefaults.PriceDark),
            new Core.Table.TableColumn("Gain/Loss(%)",  60, 6, true, true),
            new Core.Table.TableColumn("Wt. Adj. Ret.(%)", 60, 7, true, true),
            new Core.Table.TableColumn("p5% Chg"     ,  75, 8, true, true),
            new Core.Table.TableColumn("p10% Chg"    ,  75, 9, true, true),
            new Core.Table.TableColumn("m5% Chg"     ,  75,10, true, true),
            new Core.Table.TableColumn("m10% Chg"    ,  75,11, true, true),
            new Core.Table.TableColumn("SYMBOL_TOTVOL",  75, 12, true, true, Core.Table.TableDefaults.VolumeLight, Core.Table.TableDefaults.VolumeDark)
        };

        /// <summary>
        /// The exit layout drops the live band columns and adds Exit Date and Exit Rate. Its gain
        /// columns are computed from the fixed exit rate rather than the live price.
        /// </summary>
        private Core.Table.TableColumn[] colExit = 
        {
            new Core.Table.TableColumn("Added Date"  ,  90, 0, true, false),
            new Core.Table.TableColumn("Scrip Name"  , 110, 1, true, false),
            new Core.Table.TableColumn("Sector"      , 100, 2, true, false),
            new Core.Table.TableColumn("Rec Price"   ,  60, 3, true, true),
            new Core.Table.TableColumn("Wt.(%)"      ,  60, 4, true, true),
            new Core.Table.TableColumn("Exit Date"   ,  90, 5, true, false),
            new Core.Table.TableColumn("Exit Rate"   ,  60, 6, true, true),
            new Core.Table.TableColumn("Gain/Loss(%)",  60, 7, true, true),
            new Core.Table.TableColumn("Wt. Adj. Ret.(%)", 60, 8, true, true),
            new Core.Table.TableColumn("SYMBOL_TPRICE",  65, 9, true, Core.Table.TableDefaults.PriceLight, Core.Table.TableDefaults.PriceDark),
            new Core.Table.TableColumn("SYMBOL_TOTVOL",  75, 10, true, true, Core.Table.TableDefaults.VolumeLight, Core.Table.TableDefaults.VolumeDark)
        };

        /// <summary>
        /// Only the download runs under this lock. Parsing happens afterwards on the UI thread.
        /// </summary>
        object lk = new object();
        /// <summary>
        /// One-shot timer that re-enables the refresh button. Its Tick handler is attached in
        /// OnLoad, and it is only enabled by a refresh click.
        /// </summary>
        System.Windows.Forms.Timer tmrRefresh = new System.Windows.Forms.Timer();

        /// <summary>
        /// Both map a token to the last LTP seen when that cell was painted. FileProcess seeds them
        /// and CommonPaint updates them. Two dictionaries are kept because painting a cell
        /// overwrites its stored value: with one shared entry, the first cell painted would use up
        /// the change and the other cell would never flash.
        /// </summary>
        private Dictionary<int, float> FlashDataLTP, FlashDataGL;
        /// <summary>
        /// Monthly return entries keyed by date. FileProcess adds to it, and TableInvalidate reads
        /// msgDat as the benchmark figure and msg as the portfolio figure for the previous month.
        /// </summary>
        private Dictionary<DateTime, MoneyMomentumData> datetimedic;
        /// <summary>
        /// cMenuSym provides the row context menus and carries the selected token. cMenuInd is used
        /// here only for its isunusual check on volume cells.
        /// </summary>
        private SymCMenu cMenuSym = new SymCMenu();
        private SecCmenu cMenuInd = new SecCmenu();

        /// <summary>
        /// Column ID for the current sort. Compare reads it together with so, so both must be set
        /// before a sort calls Compare.
        /// </summary>
        string sc = "";
        /// <summary>
        /// Reassigning the static lists here replaces whatever an earlier instance held, so the
        /// static getters now return this instance's data. The panels and labels used by
        /// CreateTable and ViewChanges come from InitializeComponent, so it runs before them.
        /// </summary>
        public MoneyMomentum()
        {
            EntryData = new List<MoneyMomentumData>();
            ExitData = new List<MoneyMomentumData>();
            TopGainer = new List<MoneyMomentumData>();
            TopLoser = new List<MoneyMomentumData>();
            Message = new List<MoneyMomentumData>();
            FlashDataLTP = new Dictionary<int, float>();
            FlashDataGL = new Dictionary<int, float>();
            datetimedic = new Dictionary<DateTime, MoneyMomentumData>();
            stGL = new Sorter();
            InitializeComponent();
            // The label texts follow MAXITEM, so changing the constant also changes the captions
            // and the export headings.
            lblTopGainer.Text = "Top " + MAXITEM + " Gainers";
            lblTopLoser.Text = "Top " + MAXITEM + " Losers";
            CreateTable();
            ViewChanges();
            // The worker is created here but started only by OnLoad, the update timer or the
            // refresh button. Each of those skips the start while IsBusy is true, so downloads
            // never overlap.
            bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(bw_DoWork);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
        }
        /// <summary>
        /// Runs on a worker thread and only fills the byte buffer. All parsing and UI work waits
        /// for the completed event.
        /// </summary>
        void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            lock (lk)
            {
                FileDownload();
            }
        }
        /// <summary>
        /// This buffer passes the downloaded bytes from the worker to the completion handler.
        /// </summary>
        byte[] b = null;
        /// <summary>
        /// Blocking download of the whole file into b. On any exception the error is logged and b
        /// stays null, so the next FileProcess keeps the current tables.
        /// </summary>
        void FileDownload()
        {
            // The file path is fixed and appended to the base address chosen when the control was
            // created.
            string url = curl + "/IM/BPXc.txt";
            using (wc = new CWC())
            {
                // Reset first so a failed download leaves null, which FileProcess treats as
                // "nothing new".
                b = null;
                try
                {
                    // DownloadData returns the whole response body as one array. Nothing is
                    // decompressed until FileProcess runs.
                    b = wc.DownloadData(new Uri(url));
                }
                catch (Exception ex)
                {
                    AppLogs.Logs.Write(ex, "MoneyMomentum file download");
                    return;
                }
            }
        }
        /// <summary>
        /// BackgroundWorker raises this on the thread that started it, so FileProcess can update
        /// labels and tables directly.
        /// </summary>
        void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            FileProcess();
        }
        /// <summary>
        /// Each table gets its own manager from TableManagers.Get. Only the entry and exit tables
        /// handle selection, double-click and sorting. The top tables get just a paint handler, so
        /// their rows are display-only. The UpdateSymbol registration at the end lets quote updates
        /// trigger a full redraw.
        /// </summary>
        void CreateTable()
        {
            this.tmEntry = TableManagers.Get();
            this.tmExit = TableManagers.Get();

            tblEntry = new Core.Table.Table(tmEntry, colEntry);
            tblExit = new Core.Table.Table(tmExit, colExit);

            this.tblEntry.PaintCell += new Core.Table.Table.OnPaintCell(tblEntry_PaintCell);
            this.tblExit.PaintCell += new Core.Table.Table.OnPaintCell(tblExit_PaintCell);
            this.tblEntry.RowSelectionChanged += new Core.Table.Table.OnRowSelectionChanged(tblEntry_RowSelectionChanged);
            this.tblExit.RowSelectionChanged += new Core.Table.Table.OnRowSelectionChanged(tblExit_RowSelectionChanged);
            this.tblEntry.DoubleClick += new Core.Table.Table.OnCellDoubleClick(tblEntry_DoubleClick);
            this.tblExit.DoubleClick += new Core.Table.Table.OnCellDoubleClick(tblExit_DoubleClick);
            this.tblEntry.SortColumn += new Core.Table.Table.OnSortColumn(tblEntry_SortColumn);
            // The exit table shares this handler. The handler branches on the selected tab to pick
            // which list and which table's sort state to use.
            this.tblExit.SortColumn += new Core.Table.Table.OnSortColumn(tblEntry_SortColumn);
            // Both tables start with the symbol menu. tblEntry_RowSelectionChanged later clears or
            // rebuilds the entry table's menu depending on the selected row.
            this.tblEntry.ContextMenuStripRow = cMenuSym.MkMenu(true);
            this.tblExit.ContextMenuStripRow = cMenuSym.MkMenu(true);
            pnlEntry.Controls.Add(this.tblEntry.Grid);
            pnlExit.Controls.Add(this.tblExit.Grid);

            tmTopG = TableManagers.Get();
            tmTopL = TableManagers.Get();

            tblTopG = new Core.Table.Table(tmTopG, colEntry);
            tblTopL = new Core.Table.Table(tmTopL, colEntry);

            this.tblTopG.PaintCell += new Core.Table.Table.OnPaintCell(tblTopG_PaintCell);
            this.tblTopL.PaintCell += new Core.Table.Table.OnPaintCell(tblTopL_PaintCell);
            pnlGainer.Controls.Add(this.tblTopG.Grid);
            pnlLoser.Controls.Add(this.tblTopL.Grid);

            // This registration is undone in OnHandleDestroyed. Without that, the event source
            // would keep calling into a destroyed control.
            EventManager.Add("UpdateSymbol", new EventManager.CommandEventHandler(UpdateSymbol));
        }
        /// <summary>
        /// Builds a toolbar with a single copy-to-Excel button wired to OnImageClick and places it
        /// in pnlView.
        /// </summary>
        void ViewChanges()
        {
            System.Windows.Forms.ToolStrip tstrip = new ToolStrip();
            ToolStripButton bt3;
            bt3 = new ToolStripButton(Images.Images.Get("COPYTOEXCEL"));
            bt3.ToolTipText = Strings.Strings.Get("COPYTOEXCEL");
            bt3.Click += new EventHandler(OnImageClick);
            bt3.Margin = new Padding(0);
            tstrip.Items.Add(bt3);
            tstrip.BackColor = Color.Transparent;
            tstrip.GripStyle = ToolStripGripStyle.Hidden;
            tstrip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlView.Controls.Add(tstrip);
        }
        /// <summary>
        /// Builds four tab-separated sections in this order: added stocks, exited stocks, top
        /// gainers and top losers, each with a header row of translated column names. Gains and LTP
        /// are recomputed from the live quote at export time with the same formulas CommonPaint
        /// uses. Nothing is written when the feature is not accepted, the dialog is cancelled or
        /// the name is blank.
        /// </summary>
        void OnImageClick(object sender, EventArgs e)
        {
            if (FeatureMaster.Accepted("COPYTOEXCEL") == false) return;
            SaveFileDialog sfdlg = new SaveFileDialog();
            sfdlg.AddExtension = true;
            sfdlg.Filter = "CSV Files (*.csv)|*.csv|Text Files (*.txt)|*.txt";
            if (sfdlg.ShowDialog() != DialogResult.OK) return;
            string fName = sfdlg.FileName;
            if (string.IsNullOrEmpty(fName.Trim())) return;
            // The output is tab-separated even when .csv is chosen. It is written as UTF-16 and
            // overwrites an existing file.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Stocks Added");
            // Every header field, including the last, is followed by a tab.
            for (int col = 0; col < colEntry.Length; col++)
            {
                sb.Append(Strings.Strings.Get(colEntry[col].ID) + "\t");
            }
            sb.AppendLine();
            // A quote that is missing or fails to parse leaves ltp and vol at 0, so such a row
            // exports a gain of -100.00 instead of the 0.00 the table shows.
            for (int totrow = 0; totrow < EntryData.Count; totrow++)
            {
                float gainLoss = 0, wtagl = 0, ltp;
                float.TryParse(Data.Symbol.Value(EntryData[totrow].Token, "SYMBOL_TPRICE"), out ltp);
                long vol;
                long.TryParse(Data.Symbol.Value(EntryData[totrow].Token, "SYMBOL_TOTVOL"), out vol);
                // Brokerage is a percent of the recommended price. With Price 200 and brokerage
                // 0.5 this gives 1.
                float tbrokerage = ((EntryData[totrow].Price / 100) * brokerage);
                // Spacer rows export as an empty line, which keeps the layout in step with the
                // blank rows in the table.
                if (EntryData[totrow].Sector == "SkipRow")
                {
                    sb.AppendLine();
                }
                else if (EntryData[totrow].Sector == "Cash")
                {
                    // The cash row follows the entry column layout: weight goes in Wt.(%) and
                    // Price in the weighted return column, with NA elsewhere.
                    sb.AppendLine(EntryData[totrow].AddDate + "\t" + "Cash & Equivalent" + "\t" + EntryData[totrow].Sector + "\t" + "NA" + "\t" + EntryData[totrow].Weightage.ToString("N2") + "\t" + "NA" + "\t" + "NA" + "\t" + EntryData[totrow].Price.ToString() + "\t" + "NA" + "\t" + "NA" + "\t" + "NA" + "\t" + "NA" + "\t" + "NA");
                }
                else
                {
                    // Cost includes entry brokerage as a percent of the recommended price. With
                    // Price 200 and brokerage 0.5, cost is 201; at an LTP of 221.1 the gain is
                    // (221.1 - 201) / 201 * 100 = 10.00%, and at weight 20 the weighted return is
                    // 2.00.
                    gainLoss = (ltp - (EntryData[totrow].Price + tbrokerage)) / (EntryData[totrow].Price + tbrokerage) * 100;
                    wtagl = (gainLoss * EntryData[totrow].Weightage / 100);
                    sb.AppendLine(EntryData[totrow].AddDate + "\t" +
                        EntryData[totrow].Scrip + "\t" +
                        EntryData[totrow].Sector + "\t" +
                         EntryData[totrow].Price.ToString("N2") + "\t" +
                        EntryData[totrow].Weightage.ToString("N2") + "\t" +
                        ltp.ToString("N2") + "\t" +
                        gainLoss.ToString("N2") + "\t" +
                        wtagl.ToString("N2") + "\t" +
                        EntryData[totrow].Chg5p.ToString("N2") + "\t" +
                        EntryData[totrow].Chg10p.ToString("N2") + "\t" +
                        EntryData[totrow].Chg5m.ToString("N2") + "\t" +
                        EntryData[totrow].Chg10m.ToString("N2") + "\t" +
                        vol.ToString());
                }
            }
            sb.AppendLine();
            sb.AppendLine("Stocks Exited");
            for (int col = 0; col < colExit.Length; col++)
            {
                sb.Append(Strings.Strings.Get(colExit[col].ID) + "\t");
            }
            sb.AppendLine();
            // Exit rows have no cash or spacer handling. Gain is fixed by the exit rate, and the
            // live LTP and volume follow in the last two columns, matching colExit order.
            for (int totrow = 0; totrow < ExitData.Count; totrow++)
            {
                float gainLoss = 0, wtagl = 0, ltp = 0, exitbrokerage = 0;
                float.TryParse(Data.Symbol.Value(ExitData[totrow].Token, "SYMBOL_TPRICE"), out ltp);
                long vol;
                long.TryParse(Data.Symbol.Value(ExitData[totrow].Token, "SYMBOL_TOTVOL"), out vol);
                // tbrokerage charges the entry side and exitbrokerage the exit side, each as a
                // percent of its own price.
                float tbrokerage = ((ExitData[totrow].Price / 100) * brokerage);
                exitbrokerage = (ExitData[totrow].ExitRate / 100) * brokerage;
                // An exited stock also pays brokerage on the exit rate. With Price 200, ExitRate
                // 250 and brokerage 0.5, the result is (248.75 - 201) / 201 * 100 = 23.76%.
                gainLoss = ((ExitData[totrow].ExitRate - exitbrokerage) - (ExitData[totrow].Price + tbrokerage)) / (ExitData[totrow].Price + tbrokerage) * 100;
                wtagl = (gainLoss * ExitData[totrow].Weightage / 100);
                sb.AppendLine(ExitData[totrow].AddDate + "\t" +
                    ExitData[totrow].Scrip + "\t" +
                    ExitData[totrow].Sector + "\t" +
                    ExitData[totrow].Price.ToString("N2") + "\t" +
                    ExitData[totrow].Weightage.ToString("N2") + "\t" +
                    ExitData[totrow].ExitDate.ToString() + "\t" +
                    ExitData[totrow].ExitRate.ToString("N2") + "\t" +
                    gainLoss.ToString("N2") + "\t" +
                    wtagl.ToString("N2") + "\t" +
                    ltp.ToString("N2") + "\t" +
                    vol.ToString());
            }
            sb.AppendLine();
            sb.AppendLine("Top " + MAXITEM + " Gainers");
            for (int col = 0; col < colEntry.Length; col++)
            {
                sb.Append(Strings.Strings.Get(colEntry[col].ID) + "\t");
            }
            sb.AppendLine();
            // The top lists are whatever the last TableInvalidate produced, so they may lag behind
            // the live prices used in the other cells.
            for (int totrow = 0; totrow < TopGainer.Count; totrow++)
            {
                float gainLoss = 0, wtagl = 0, ltp;
                float.TryParse(Data.Symbol.Value(TopGainer[totrow].Token, "SYMBOL_TPRICE"), out ltp);
                long vol;
                long.TryParse(Data.Symbol.Value(TopGainer[totrow].Token, "SYMBOL_TOTVOL"), out vol);
                float tbrokerage = ((TopGainer[totrow].Price / 100) * brokerage);
                gainLoss = (ltp - (TopGainer[totrow].Price + tbrokerage)) / (TopGainer[totrow].Price + tbrokerage) * 100;
                wtagl = (gainLoss * TopGainer[totrow].Weightage / 100);
                sb.AppendLine(TopGainer[totrow].AddDate + "\t" +
                    TopGainer[totrow].Scrip + "\t" +
                    TopGainer[totrow].Sector + "\t" +
                    TopGainer[totrow].Price.ToString("N2") + "\t" +
                    TopGainer[totrow].Weightage.ToString("N2") + "\t" +
                    ltp.ToString("N2") + "\t" +
                    gainLoss.ToString("N2") + "\t" +
                    wtagl.ToString("N2") + "\t" +
                    TopGainer[totrow].Chg5p.ToString("N2") + "\t" +
                    TopGainer[totrow].Chg10p.ToString("N2") + "\t" +
                    TopGainer[totrow].Chg5m.ToString("N2") + "\t" +
                    TopGainer[totrow].Chg10m.ToString("N2") + "\t" +
                    vol.ToString());
            }
            sb.AppendLine();
            sb.AppendLine("Top " + MAXITEM + " Losers");
            for (int col = 0; col < colEntry.Length; col++)
            {
                sb.Append(Strings.Strings.Get(colEntry[col].ID) + "\t");
            }
            sb.AppendLine();
            // Same row format as the gainers section, using the loser list in the order
            // TableInvalidate last sorted it.
            for (int totrow = 0; totrow < TopLoser.Count; totrow++)
            {
                float gainLoss = 0, wtagl = 0, ltp;
                float.TryParse(Data.Symbol.Value(TopLoser[totrow].Token, "SYMBOL_TPRICE"), out ltp);
                long vol;
                long.TryParse(Data.Symbol.Value(TopLoser[totrow].Token, "SYMBOL_TOTVOL"), out vol);
                float tbrokerage = ((TopLoser[totrow].Price / 100) * brokerage);
                gainLoss = (ltp - (TopLoser[totrow].Price + tbrokerage)) / (TopLoser[totrow].Price + tbrokerage) * 100;
                wtagl = (gainLoss * TopLoser[totrow].Weightage / 100);
                sb.AppendLine(TopLoser[totrow].AddDate + "\t" +
                    TopLoser[totrow].Scrip + "\t" +
                    TopLoser[totrow].Sector + "\t" +
                    TopLoser[totrow].Price.ToString("N2") + "\t" +
                    TopLoser[totrow].Weightage.ToString("N2") + "\t" +
                    ltp.ToString("N2") + "\t" +
                    gainLoss.ToString("N2") + "\t" +
                    wtagl.ToString("N2") + "\t" +
                    TopLoser[totrow].Chg5p.ToString("N2") + "\t" +
                    TopLoser[totrow].Chg10p.ToString("N2") + "\t" +
                    TopLoser[totrow].Chg5m.ToString("N2") + "\t" +
                    TopLoser[totrow].Chg10m.ToString("N2") + "\t" +
                    vol.ToString());
            }
            // A failure to create or write the file is only logged. The user gets no message.
            try
            {
                // FileMode.Create truncates an existing file before the export is written.
                StreamWriter sw = new StreamWriter(new FileStream(fName, FileMode.Create, FileAccess.ReadWrite), Encoding.Unicode);
                using (sw)
                {
                    sw.Write(sb.ToString());
                }
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex, "Money Momentum XL Process");
            }
        }
        /// <summary>
        /// Sorts the list behind the table on the selected tab: index 0 is the entry list and index
        /// 1 the exit list. The sort column ID and order are copied into sc and so, which Compare
        /// reads. On any other tab, nothing is sorted.
        /// </summary>
        void tblEntry_SortColumn()
        {
            Core.Sorter st = new Core.Sorter();
            sc = tabControl1.SelectedIndex == 1 ? tblExit.SortColumnId : tblEntry.SortColumnId;
            if (sc == null) return;
            // Only these six columns can be sorted. A click on any other column leaves the list
            // order unchanged.
            if (sc != "Sector" && sc != "Scrip Name" && sc != "Added Date" && sc != "Wt.(%)" && sc != "Gain/Loss(%)" && sc != "Wt. Adj. Ret.(%)") return;
            // A null SortColumnId means no column is chosen yet, and the method returns before so
            // or either list is touched.
            so = tabControl1.SelectedIndex == 1 ? tblExit.SortOrderColumn : tblEntry.SortOrderColumn;
            if (tabControl1.SelectedIndex == 0)
            {
                sc = tblEntry.SortColumnId;
                if (sc == null) return;
                so = tblEntry.SortOrderColumn;
                // The list itself is passed in and no result is kept, so the reordering happens
                // inside EntryData, the list that the paint handler indexes by row.
                st.InsertionSort<MoneyMomentumData>(EntryData, Compare);
            }
            else if (tabControl1.SelectedIndex == 1)
            {
                sc = tblExit.SortColumnId;
                if (sc == null) return;
                so = tblExit.SortOrderColumn;
                st.InsertionSort<MoneyMomentumData>(ExitData, Compare);
            }

        }
        /// <summary>
        /// Comparison driven by the fields sc and so rather than by its arguments alone. Dates and
        /// numbers return from their own branches. Only Sector and Scrip Name reach the string
        /// comparison at the end. The sign of so picks the direction in every branch, so the same
        /// method serves ascending and descending sorts.
        /// </summary>
        int Compare(MoneyMomentumData x, MoneyMomentumData y)
        {
            string sx = "", sy = "";
            float fx = 0, fy = 0;
            DateTime dtx = new DateTime(), dty = new DateTime();
            // Used only in the Added Date branch. Created on every comparison, so a sort of n rows
            // builds it many times.
            IFormatProvider ifp = new CultureInfo("en-CA", true);
            // Cash, spacer and token-0 rows compare equal to everything, so a sort does not rank
            // them by value.
            if (x.Token == 0 || x.Sector == "SkipRow" || y.Token == 0 || y.Sector == "SkipRow") return 0;
            // For the two text columns, the values are collected here and compared after the
            // chain.
            if (sc == "Sector")
            {
                sx = x.Sector;
                sy = y.Sector;
            }
            else if (sc == "Scrip Name")
            {
                sx = x.Scrip;
                sy = y.Scrip;
            }
            else if (sc == "Added Date")
            {
                sx = x.AddDate;
                sy = y.AddDate;
                // AddDate is stored as dd/MMM/yyyy by FileProcess and is parsed back here with
                // en-CA formatting, so dates sort chronologically rather than as text.
                dtx = DateTime.Parse(sx, ifp, DateTimeStyles.NoCurrentDateDefault);
                dty = DateTime.Parse(sy, ifp, DateTimeStyles.NoCurrentDateDefault);
                // so < 0 gives ascending order, and any other value gives descending.
                if (so < 0)
                    return DateTime.Compare(dtx, dty);
                else
                    return DateTime.Compare(dty, dtx);
            }
            else if (sc == "Wt.(%)")
            {
                fx = x.Weightage;
                fy = y.Weightage;
                if (so < 0)
                    return fx.CompareTo(fy);
                else
                    return fy.CompareTo(fx);
            }
            else if (sc == "Gain/Loss(%)")
            {
                // Brokerage is applied per row, so two rows with the same LTP but different prices
                // compare by their net gains. With Price 100, brokerage 0.5 and LTP 110, cost is
                // 100.5 and gain is 9.5 / 100.5 * 100 = 9.45%.
                float curpriceX, curpriceY, gainLossX, gainLossY, exitbrokerageX, exitbrokerageY;
                float tbrokerage = ((x.Price / 100) * brokerage);
                float tbrokerageY = ((y.Price / 100) * brokerage);
                // Index 1 is the Stocks Exited tab. There the gain uses the fixed exit rate
                // instead of the live price.
                if (tabControl1.SelectedIndex == 1)
                {
                    curpriceX = x.ExitRate;
                    curpriceY = y.ExitRate;
                    exitbrokerageX = (curpriceX / 100) * brokerage;
                    exitbrokerageY = (curpriceY / 100) * brokerage;
                    gainLossX = ((curpriceX - exitbrokerageX) - (x.Price + tbrokerage)) / (x.Price + tbrokerage) * 100;
                    gainLossY = ((curpriceY - exitbrokerageY) - (y.Price + tbrokerageY)) / (y.Price + tbrokerageY) * 100;

                }
                else
                {
                    // On the entry tab the live LTP is read on every comparison, so a sort
                    // reflects prices at the moment it runs.
                    float.TryParse(Data.Symbol.Value(x.Token, "SYMBOL_TPRICE"), out curpriceX);
                    float.TryParse(Data.Symbol.Value(y.Token, "SYMBOL_TPRICE"), out curpriceY);
                    gainLossX = (curpriceX - (x.Price + tbrokerage)) / (x.Price + tbrokerage) * 100;
                    gainLossY = (curpriceY - (y.Price + tbrokerageY)) / (y.Price + tbrokerageY) * 100;
                }
                fx = gainLossX;
                fy = gainLossY;
                if (so < 0)
                    return fx.CompareTo(fy);
                else
                    return fy.CompareTo(fx);
            }
            else if (sc == "Wt. Adj. Ret.(%)")
            {
                // Same gain computation as the Gain/Loss branch, then scaled by weight. With a
                // gain of 9.45% and weight 20, the weighted value is 9.45 * 20 / 100 = 1.89.
                float curpriceX, curpriceY, wtaglX, wtaglY, gainLossX, gainLossY, exitbrokerageX, exitbrokerageY;
                float tbrokerage = ((x.Price / 100) * brokerage);
                float tbrokerageY = ((y.Price / 100) * brokerage);

                if (tabControl1.SelectedIndex == 1)
                {
                    curpriceX = x.ExitRate;
                    curpriceY = y.ExitRate;
                    exitbrokerageX = (curpriceX / 100) * brokerage;
                    exitbrokerageY = (curpriceY / 100) * brokerage;
                    gainLossX = ((curpriceX - exitbrokerageX) - (x.Price + tbrokerage)) / (x.Price + tbrokerage) * 100;
                    gainLossY = ((curpriceY - exitbrokerageY) - (y.Price + tbrokerageY)) / (y.Price + tbrokerageY) * 100;

                }
                else
                {
                    float.TryParse(Data.Symbol.Value(x.Token, "SYMBOL_TPRICE"), out curpriceX);
                    float.TryParse(Data.Symbol.Value(y.Token, "SYMBOL_TPRICE"), out curpriceY);
                    gainLossX = (curpriceX - (x.Price + tbrokerage)) / (x.Price + tbrokerage) * 100;
                    gainLossY = (curpriceY - (y.Price + tbrokerageY)) / (y.Price + tbrokerageY) * 100;
                }

                wtaglX = gainLossX * x.Weightage / 100;
                wtaglY = gainLossY * y.Weightage / 100;
                fx = wtaglX;
                fy = wtaglY;
                if (so < 0)
                    return fx.CompareTo(fy);
                else
                    return fy.CompareTo(fx);

            }

            // string.CompareTo uses the current culture's ordering.
            if (so < 0)
                return sx.CompareTo(sy);
            else
                return sy.CompareTo(sx);
        }
        /// <summary>
        /// Out-of-range or stale row indexes are ignored. A valid row updates the context menu,
        /// records the selected token on the menu and the table, and raises SymbolChanged so other
        /// views can follow the selection.
        /// </summary>
        void tblEntry_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0 || EntryData == null || EntryData.Count <= 0 || rowIndex >= EntryData.Count) return;
            // Cash and spacer rows get no symbol context menu.
            if (EntryData[rowIndex].Sector == "Cash" || EntryData[rowIndex].Sector == "SkipRow")
            {
                this.tblEntry.ContextMenuStripRow = null;
            }
            else
            {
                this.tblEntry.ContextMenuStripRow = cMenuSym.MkMenu(true);
            }
            // A cash row's scrip usually finds no EQ token, so the method returns before any
            // selection is broadcast.
            var md = EntryData[rowIndex];
            // The token is resolved again from the scrip name on market 1 "EQ" rather than taken
            // from the stored Token. A row with no match changes nothing.
            int t = Symbols.Symbols.Token(1, md.Scrip, "EQ");
            if (t <= 0) return;
            cMenuSym.selectedToken = t;
            tblEntry.selectedToken = t;
            EventManager.Invoke("SymbolChanged", t);
        }
        /// <summary>
        /// Exit rows include no cash or spacer rows, so the context menu set in CreateTable is left
        /// as it is.
        /// </summary>
        void tblExit_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0 || ExitData == null || ExitData.Count <= 0 || rowIndex >= ExitData.Count) return;
            var md = ExitData[rowIndex];
            int t = Symbols.Symbols.Token(1, md.Scrip, "EQ");
            if (t <= 0) return;
            cMenuSym.selectedToken = t;
            tblExit.selectedToken = t;
            EventManager.Invoke("SymbolChanged", t);
        }
        /// <summary>
        /// Opens the detailed quote window for the row's symbol, resolved the same way as on
        /// selection.
        /// </summary>
        void tblEntry_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || EntryData == null || EntryData.Count <= 0 || rowIndex >= EntryData.Count) return;
            var md = EntryData[rowIndex];
            int t = Symbols.Symbols.Token(1, md.Scrip, "EQ");
            if (t <= 0) return;
            ShowDetailQuote(t);
        }
        /// <summary>
        /// Opens the detailed quote for an exit row, with the token looked up from the scrip name
        /// as on selection.
        /// </summary>
        void tblExit_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || ExitData == null || ExitData.Count <= 0 || rowIndex >= ExitData.Count) return;
            var md = ExitData[rowIndex];
            int t = Symbols.Symbols.Token(1, md.Scrip, "EQ");
            ShowDetailQuote(t);
        }
        /// <summary>
        /// Requires the DETAILEDQUOTE feature. The window is created through the workspace manager
        /// with its saved bounds and the token as its argument.
        /// </summary>
        private void ShowDetailQuote(int t)
        {
            if (FeatureMaster.Accepted("DETAILEDQUOTE") == false) return;
            Core.WorkSpace.Manager.Create("FrmCTXDetailedView", t, WindowsBound.Get("FrmCTXDetailedView"));
        }
        /// <summary>
        /// The event may arrive off the UI thread, so the redraw is marshalled to it.
        /// </summary>
        void UpdateSymbol(object obj)
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks the calling thread until TableInvalidate has finished on the UI
                // thread.
                this.Invoke(new MethodInvoker(() =>
                {
                    this.TableInvalidate();
                }));
                return;
            }
            this.TableInvalidate();
        }

        /// <summary>
        /// The periodic download trigger. It shows the downloading label and starts the worker
        /// unless a download is already running. The interval comes from updateFreq.
        /// </summary>
        void updateTimer_Tick(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    lblDwd.Visible = true;
                    if (!bw.IsBusy) bw.RunWorkerAsync();
                }));
                return;
            }
            lblDwd.Visible = true;
            if (!bw.IsBusy) bw.RunWorkerAsync();
        }

        /// <summary>
        /// Each paint handler checks the row against its own list before painting. After a list is
        /// cleared and refilled, a repaint with an outdated RowCount paints nothing for missing
        /// rows instead of throwing.
        /// </summary>
        void tblEntry_PaintCell(PaintCellArgs e)
        {
            if (e.Row < 0 || EntryData == null || EntryData.Count <= 0 || e.Row >= EntryData.Count) return;
            CommonPaint(e, EntryData[e.Row], 1);
        }
        void tblExit_PaintCell(PaintCellArgs e)
        {
            if (e.Row < 0 || ExitData == null || ExitData.Count <= 0 || e.Row >= ExitData.Count) return;
            CommonPaint(e, ExitData[e.Row], 2);
        }
        void tblTopG_PaintCell(PaintCellArgs e)
        {
            if (e.Row < 0 || TopGainer == null || TopGainer.Count <= 0 || e.Row >= TopGainer.Count) return;
            CommonPaint(e, TopGainer[e.Row], 3);
        }
        void tblTopL_PaintCell(PaintCellArgs e)
        { 
            if (e.Row < 0 || TopLoser == null || TopLoser.Count <= 0 || e.Row >= TopLoser.Count) return;
            CommonPaint(e, TopLoser[e.Row], 4);
        }
        /// <summary>
        /// ty is 1 for entry, 2 for exit, 3 for gainers and 4 for losers. Only the entry table
        /// flashes the gain cell, and only the exit table uses the exit rate.
        /// </summary>
        void CommonPaint(PaintCellArgs e, MoneyMomentumData mmd, int ty)
        {
            // Fills one cell from one list item, with the value chosen by the column ID. Cash rows
            // get NA or their stored figures in most columns. The price band and tick flash
            // colours are decided here on every repaint.
            if (mmd == null) return;
            int t = mmd.Token;
            if (mmd.Sector == "SkipRow") return;
            // Cash rows have token 0, so they still pass this check and get painted.
            if (t < 0) return;
            // A quote that is missing or fails to parse leaves ltp at 0. The band checks and the
            // -100 rule below rely on that.
            float ltp;
            float.TryParse(Data.Symbol.Value(t, "SYMBOL_TPRICE"), out ltp);
            string str = "";
            // This test is separate from the else-if chain that follows. A Sector cell matches no
            // later branch, so it keeps this value.
            if (e.ID == "Sector") { str = mmd.Sector; }
            if (e.ID == "Scrip Name")
            {
                if (mmd.Sector == "Cash")
                    str = "Cash & Equivalent";
                else
                    str = mmd.Scrip;
            }
            else if (e.ID == "Added Date")
            { str = mmd.AddDate; }
            else if (e.ID == "Rec Price")
            {
                if (mmd.Sector == "Cash")
                    str = "NA";
                else
                    str = mmd.Price.ToString("N2");
            }
            else if (e.ID == "Wt.(%)")
            { str = mmd.Weightage.ToString("N2") + "%"; }
            else if (e.ID == "Exit Date")
            { str = mmd.ExitDate; }
            else if (e.ID == "Exit Rate")
            { str = mmd.ExitRate.ToString("N2"); }
            else if (e.ID == "Gain/Loss(%)" || e.ID == "Wt. Adj. Ret.(%)")
            {
                // Entry, gainer and loser rows use the live LTP. Only the exit type (2) uses the
                // stored exit rate and charges brokerage on it.
                float gainLoss = 0;
                float tbrokerage = ((mmd.Price / 100) * brokerage);
                float exitbrokerage = 0;
                if (ty == 2) // Exit Data
                {
                    exitbrokerage = (mmd.ExitRate / 100) * brokerage;  
                    gainLoss = ((mmd.ExitRate - exitbrokerage) - (mmd.Price + tbrokerage)) / (mmd.Price + tbrokerage) * 100;
                }
                else
                {
                    gainLoss = (ltp - (mmd.Price + tbrokerage)) / (mmd.Price + tbrokerage) * 100;
                }
                // The weighted return is the gain times the weight in percent. A gain of 10 at
                // weight 20 gives 2.00.
                if (e.ID == "Wt. Adj. Ret.(%)")
                    str = (gainLoss * mmd.Weightage / 100).ToString("N2");
                else
                {
                    str = gainLoss.ToString("N2");
                    if (ty == 1)
                    {
                        float prevVal = 0;
                        // Only tokens seeded in FileProcess are tracked. The stored value is the
                        // LTP, not the gain, so the cell flashes on a price tick. A stored value
                        // of 0 means no flash.
                        if (FlashDataGL.ContainsKey(t))
                        {
                            prevVal = FlashDataGL[t];
                            FlashDataGL[t] = ltp;
                        }
                        // If the stored LTP was 100 and the new one is 101, the cell fills with
                        // TickUp. Since the stored value has now become 101, the next repaint at
                        // an unchanged price sets no fill, so each flash lasts one paint.
                        if (prevVal > 0 && ltp > prevVal)
                            e.FillColor = TableDefaults.TickUp;
                        else if (prevVal > 0 && ltp < prevVal)
                            e.FillColor = TableDefaults.TickDown;
                    }

                }
                // A missing quote leaves the price at 0, which gives exactly -100 (for example (0
                // - 201) / 201 * 100), so that case shows as 0.00 rather than a total loss. The
                // weighted column is only caught here when the weight is 100 or more.
                if (float.Parse(str) <= -100)
                {
                    str = "0.00";
                }
                // A cash row shows its Price in the weighted column and NA for gain, matching the
                // export.
                if (mmd.Sector == "Cash")
                {
                    if (e.ID == "Wt. Adj. Ret.(%)")
                    {
                        str = mmd.Price.ToString("N2");
                    }
                    if (e.ID == "Gain/Loss(%)")
                    {
                        str = "NA";
                    }
                }
                if ((mmd.Sector == "Cash") && (e.ID != "Gain/Loss(%)"))
                {
                    if (e.ID == "Wt. Adj. Ret.(%)" && mmd.Price > 0)
                    {
                        e.TextColor = Core.Table.TableDefaults.ChangeUpColor;
                    }
                    else
                    {
                        e.TextColor = Core.Table.TableDefaults.ChangeDownColor;
                    }
                }
                else
                {
                    // A zero gain keeps the default text colour. Any other non-negative value is
                    // shown as up.
                    if (str.StartsWith("-"))
                    {
                        e.TextColor = Core.Table.TableDefaults.ChangeDownColor;
                    }
                    else if (str.StartsWith("0.00"))
                    {

                    }
                    else if (mmd.Sector != "Cash")
                    {
                        e.TextColor = Core.Table.TableDefaults.ChangeUpColor;
                    }
                }
                // The percent sign is added after the colour checks, so those StartsWith tests see
                // the bare number.
                str += "%";
            }
            else if (e.ID == "p5% Chg")
            {
                str = mmd.Chg5p.ToString("N2");
                // Bands are computed at load as the recommended price plus or minus 5% and 10%.
                // With Price 200 they are 210, 220, 190 and 180. The check for ltp != 0 stops a
                // missing quote from lighting the minus bands.
                if (mmd.Chg5p <= ltp && ltp != 0)
                {
                    e.FillColor = Color.FromArgb(0, 192, 0);
                    e.TextColor = Color.White;
                }
            }

            else if (e.ID == "p10% Chg")
            {
                str = mmd.Chg10p.ToString("N2");
                if (mmd.Chg10p <= ltp && ltp != 0)
                {
                    e.FillColor = Color.Green;
                    e.TextColor = Color.White;
                }
            }
            else if (e.ID == "m5% Chg")
            {
                str = mmd.Chg5m.ToString("N2");
                if (mmd.Chg5m >= ltp && ltp != 0)
                {
                    e.FillColor = Color.FromArgb(255, 128, 128);
                    e.TextColor = Color.White;
                }
            }
            else if (e.ID == "m10% Chg")
            {
                str = mmd.Chg10m.ToString("N2");
                if (mmd.Chg10m >= ltp && ltp != 0)
                {
                    e.FillColor = Color.FromArgb(192, 0, 0);
                    e.TextColor = Color.White;
                }
            }
            else if (e.ID == "SYMBOL_TOTVOL")
            {
                // A failed parse shows 0. When cMenuInd.isunusual returns true for the token, the
                // text uses VolumeDark.
                long vol;
                long.TryParse(Data.Symbol.Value(t, e.ID), out vol);
                if (cMenuInd.isunusual(t))
                {
                    e.TextColor = TableDefaults.VolumeDark;
                }
               
                // N0 gives a whole number with group separators.
                str = vol.ToString("N0");
                if (mmd.Sector == "Cash")
                {
                    str = "NA";
                }
            }
            else if (e.ID == "SYMBOL_TPRICE")
            {
                // The same flash rule as the gain cell, but tracked in FlashDataLTP so the price
                // and gain cells each see the change once.
                str = ltp.ToString("N2");
                float prevVal = 0;
                if (FlashDataLTP.ContainsKey(t))
                {
                    prevVal = FlashDataLTP[t];
                    FlashDataLTP[t] = ltp;
                }
                if (prevVal > 0 && ltp > prevVal)
                    e.FillColor = TableDefaults.TickUp;
                else if (prevVal > 0 && ltp < prevVal)
                    e.FillColor = TableDefaults.TickDown;
            }
            // For cash rows, any text starting with 0.0 (including "0.00%") shows as NA in black.
            if (str.StartsWith("0.0") && (mmd.Sector == "Cash"))
            {
                str = "NA";
                e.TextColor = Color.Black;
            }
            // Every path that does not return early ends here, so the cell always receives some
            // text, even an empty string for an unmatched column ID.
            e.CellValue = str;
        }
        /// <summary>
        /// Set from the Info line of the latest file. brokerage is applied to every gain and to the
        /// benchmark. cnx500Pri is the benchmark base price used by TableInvalidate. A failed parse
        /// sets either one to 0.
        /// </summary>
        static float brokerage = 0, cnx500Pri = 0;
        /// <summary>
        /// Results of the last TableInvalidate in any instance, exposed through the static getters.
        /// </summary>
        static float pfret, bmret, Alpha;
        System.ComponentModel.BackgroundWorker bw;

        /// <summary>
        /// Starts the first download right away and arms the periodic timer with the default
        /// interval: 15 minutes gives 1000 * 60 * 15 = 900000 ms. The refresh timer's handler is
        /// attached here, but the timer stays off until the refresh button is clicked.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            lblDwd.Text = "Latest file Downloading...";
            lblDwd.Visible = true;
            chkhide.Checked = true;
            if (!bw.IsBusy) bw.RunWorkerAsync();
            this.updateTimer.Interval = 1000 * 60 * updateFreq;
            this.updateTimer.Enabled = true;
            tmrRefresh.Tick += new EventHandler(tmrRefresh_Tick);
            tmrRefresh.Interval = 1000 * 60;
        }
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Delegates compare by target and method, so this new delegate removes the one added
            // in CreateTable.
            EventManager.Remove("UpdateSymbol", new EventManager.CommandEventHandler(UpdateSymbol));
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Minutes between downloads. The second Info field replaces it, and the next FileProcess
        /// applies it to the timer.
        /// </summary>
        int updateFreq = 15; // 15 mins
        /// <summary>
        /// Sort direction copied from the table before a sort. Compare treats negative as ascending
        /// and anything else as descending.
        /// </summary>
        int so = 0;
        /// <summary>
        /// Parses the buffer left by the last download. The text is split into sections on "||",
        /// each section into lines on CRLF, and each line into fields on commas, with no quoting.
        /// Within a section, a single-field line names the category for the lines that follow it.
        /// The category then picks how the fields are read.
        /// </summary>
        void FileProcess()
        {
            try
            {
                // The label is hidden before the early returns, so it also disappears when there
                // is nothing new.
                lblDwd.Visible = false;
                // Returning here before anything is cleared leaves the previous tables in place
                // when a download failed or came back empty.
                if (b == null || b.Length == 0) return;
                // The decompressed result is handled as a string from here on.
                var decomb = X.Pack.Compression.Decompress(b);
                if (decomb == null || decomb.Trim() == "") return;
                var strs = decomb.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                if (strs == null || strs.Length < 1) return;
                // Clearing happens only after the file has produced at least one section. The top
                // lists are rebuilt later by TableInvalidate, and datetimedic is left untouched.
                EntryData.Clear();
                ExitData.Clear();
                Message.Clear();
                FlashDataLTP.Clear();
                FlashDataGL.Clear();
                for (int i = 0; i < strs.Length; i++)
                {
                    var str = strs[i];
                    if (str == "") continue;
                    // Only CRLF separates lines. A bare LF stays inside a line and ends up inside
                    // one of its fields.
                    var lines = str.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    // The category resets for every "||" section, so lines that come before the
                    // first header in a section are skipped.
                    string category = "";
                    for (int j = 0; j < lines.Length; j++)
                    {
                        var strl = lines[j].Split(new char[] { ',' });
                        // A line with a single field names the category for the lines that follow
                        // it in the same "||" section. The Length < 2 check below then skips that
                        // header line itself.
                        if (strl.Length == 1)
                        {
                            category = strl[0].Trim();
                        }
                        if (strl.Length < 2) continue;
                        if (category == "") continue;
                        if (category == "Cash")
                        {
                            // Cash lines need at least seven fields: the date comes from index 3,
                            // two figures from indexes 5 and 6, and the name from index 0. The
                            // four band values stay 0 for cash.
                            if (strl.Length < 7) continue;
                            float cashWt = 0;
                            float cashPrice = 0;
                            float cashChg5p = 0;
                            float cashChg10p = 0;
                            float cashChg5m = 0;
                            float cashChg10m = 0;
                            // The date is stored as text in dd/MMM/yyyy form. Compare parses it
                            // back when sorting by Added Date.
                            string sDate = LoginManager.GetTime(strl[3].Trim()).ToString("dd/MMM/yyyy");
                            float.TryParse(strl[6].Trim(), out cashWt);
                            float.TryParse(strl[5].Trim(), out cashPrice);
                            // Each cash line produces two rows: a "SkipRow" spacer, which painting
                            // and export leave blank, and then the cash row with token 0. Token 0
                            // is what Compare treats as unsortable.
                            EntryData.Add(new MoneyMomentumData(1, "SkipRow", strl[2].Trim(), sDate, cashWt, cashPrice, cashChg5p, cashChg10p, cashChg5m, cashChg10m));
                            EntryData.Add(new MoneyMomentumData(0, strl[0].Trim().ToString(), strl[2].Trim(), sDate, cashWt, cashPrice, cashChg5p, cashChg10p, cashChg5m, cashChg10m));

                        }
                        // Monthly return lines need a date at index 0 and two figures at indexes 1
                        // and 2, which are kept as strings until TableInvalidate parses them.
                        if (category == "Monthly Returns")
                        {
                            if (strl.Length < 3) continue;
                            DateTime dt = LoginManager.GetTime(strl[0].Trim());
                            // Monthly entries dated on or after the server date at index 1 are
                            // ignored. ContainsKey keeps the first value seen for a date, and the
                            // dictionary is never cleared, so entries add up across downloads.
                            if (dt >= LoginManager.ServerDateTime[1]) continue;
                            if (!datetimedic.ContainsKey(dt))
                            {
                                datetimedic.Add(dt, new MoneyMomentumData(strl[1], strl[2]));
                            }
                        }
                        // Info lines carry the brokerage percent, the refresh minutes and the
                        // benchmark base price, in that order.
                        if (category == "Info")
                        {
                            if (strl.Length < 3) continue;
                            // Brokerage is a percent charged on each side. It is static, so every
                            // instance and the static getters see the value from the latest file.
                            float.TryParse(strl[0].Trim(), out brokerage);
                            int.TryParse(strl[1].Trim(), out updateFreq);
                            float.TryParse(strl[2].Trim(), out cnx500Pri);
                        }

                        // Message lines keep a date and one text field. Text after a further comma
                        // is dropped.
                        if (category == "Message")
                        {
                            if (strl.Length < 2) continue;
                            string sDate = LoginManager.GetTime(strl[0].Trim()).ToString("dd/MMM/yyyy");
                            Message.Add(new MoneyMomentumData(sDate, strl[1].Trim()));
                        }
                        // Lines of any category with at least six fields reach this stock parsing.
                        // Only StocksAdded and StocksExited actually add a row.
                        if (strl.Length < 6) continue;
                        // The value from UC.GetMarketID for field 0 is passed as the market to the
                        // token lookup below.
                        int seg = UC.GetMarketID(strl[0].Trim());
                        string sd = LoginManager.GetTime(strl[3].Trim()).ToString("dd/MMM/yyyy");
                        float price = 0, wt = 0, chg5p, chg10p, chg5m, chg10m;
                        // A field that fails to parse leaves price or weight at 0. A price of 0
                        // makes every band 0 and divides by zero in the gain formulas.
                        float.TryParse(strl[4].Trim(), out price);
                        float.TryParse(strl[5].Trim(), out wt);
                        // Only StocksAdded rows keep these bands. The exit row constructor below
                        // does not take them.
                        chg5p = price + ((price / 100) * 5);
                        chg10p = price + ((price / 100) * 10);
                        chg5m = price - ((price / 100) * 5);
                        chg10m = price - ((price / 100) * 10);
                        // Field 2 is both the symbol looked up here and the text stored with the
                        // row, which the selection and double-click handlers later resolve again
                        // on market 1.
                        var token = Symbols.Symbols.Token(seg, strl[2].Trim(), "EQ");
                        // Rows whose symbol is not found in the symbol master are dropped.
                        if (token <= 0) continue;
                        var sScrip = strl[1].Trim();
                        // A name given as two quote characters means an empty scrip name.
                        if (sScrip == "\"\"") sScrip = "";
                        // Marks lines that added a row, so that only real entry or exit stocks get
                        // flash seeds.
                        bool fgEList = false;
                        if (category == "StocksAdded" )
                        {
                                EntryData.Add(new MoneyMomentumData(token, sScrip, strl[2].Trim(), sd, price, wt, chg5p, chg10p, chg5m, chg10m));
                                fgEList = true; 
                        }
                        else if (category == "StocksExited")
                        {
                            // Exit lines need eight fields: the exit date at index 6 and the exit
                            // rate at index 7.
                            if (strl.Length < 8) continue;
                            float exitP = 0;
                            float.TryParse(strl[7].Trim(), out exitP);
                            string exitDate = LoginManager.GetTime(strl[6].Trim()).ToString("dd/MMM/yyyy");
                            ExitData.Add(new MoneyMomentumData(token, sScrip, strl[2].Trim(), sd, price, wt, exitDate, exitP));
                            fgEList = true;
                        }
                        if (fgEList)
                        {
                            // Seeding happens only once per token. Both dictionaries were cleared
                            // above, so every download starts from the current LTP.
                            if (!FlashDataLTP.ContainsKey(token))
                            {
                                float ltp;
                                float.TryParse(Data.Symbol.Value(token, "SYMBOL_TPRICE"), out ltp);
                                FlashDataLTP.Add(token, ltp);
                                FlashDataGL.Add(token, ltp);
                            }
                        }
                        
                    }
                }
                // Applies the refresh interval from the Info line. Until a file supplies one, the
                // default of 15 minutes is used.
                this.updateTimer.Interval = 1000 * 60 * updateFreq;
                // FileProcess is normally reached from the completion handler on the UI thread, so
                // the direct call is the usual path.
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        this.TableInvalidate();
                    }));
                }
                else
                {
                    this.TableInvalidate();
                }
            }
            catch (Exception ex)
            {
                // An exception partway through leaves the rows added before it in the lists, and
                // TableInvalidate is not called for that file.
                AppLogs.Logs.Write(ex, "Money Momentum");
            }
        }

        /// <summary>
        /// Orders the gainer list by live net gain, highest first. Gains of 5% and 8% sort as 8%
        /// then 5%.
        /// </summary>
        int CompareG(MoneyMomentumData x, MoneyMomentumData y)
        {
            float curpriceX, curpriceY, gainLossX, gainLossY;
            float tbrokerage = ((x.Price / 100) * brokerage);
            float tbrokerageY = ((y.Price / 100) * brokerage);

            float.TryParse(Data.Symbol.Value(x.Token, "SYMBOL_TPRICE"), out curpriceX);
            float.TryParse(Data.Symbol.Value(y.Token, "SYMBOL_TPRICE"), out curpriceY);
            gainLossX = (curpriceX - (x.Price + tbrokerage)) / (x.Price + tbrokerage) * 100;
            gainLossY = (curpriceY - (y.Price + tbrokerageY)) / (y.Price + tbrokerageY) * 100;
            return gainLossY.CompareTo(gainLossX);


        }

        /// <summary>
        /// Orders the loser list by live net gain, lowest first, so the deepest loss heads the
        /// list.
        /// </summary>
        int CompareL(MoneyMomentumData x, MoneyMomentumData y)
        {
            float curpriceX, curpriceY, gainLossX, gainLossY;
            float tbrokerage = ((x.Price / 100) * brokerage);
            float tbrokerageY = ((y.Price / 100) * brokerage);
            float.TryParse(Data.Symbol.Value(x.Token, "SYMBOL_TPRICE"), out curpriceX);
            float.TryParse(Data.Symbol.Value(y.Token, "SYMBOL_TPRICE"), out curpriceY);
            gainLossX = (curpriceX - (x.Price + tbrokerage)) / (x.Price + tbrokerage) * 100;
            gainLossY = (curpriceY - (y.Price + tbrokerageY)) / (y.Price + tbrokerageY) * 100;
            return gainLossX.CompareTo(gainLossY);
        }
        /// <summary>
        /// Recomputes everything derived from live prices. It splits the entry rows into gainers
        /// and losers while summing weighted returns, trims both lists to MAXITEM, and sets row
        /// counts so each table repaints through its PaintCell handler. It then adds the exit
        /// returns and derives the portfolio, benchmark, alpha and previous-month figures and
        /// colours. UpdateSymbol calls it on every quote update, so all of this runs often.
        /// </summary>
        private void TableInvalidate()
        {
            float optamt = 0;
            float exitamt = 0;
            if (tblEntry != null && EntryData != null)
            {
                TopGainer.Clear();
                TopLoser.Clear();
                foreach (MoneyMomentumData x in EntryData)
                {
                    float curpriceX;
                    float.TryParse(Data.Symbol.Value(x.Token, "SYMBOL_TPRICE"), out curpriceX);
                    // Cash and spacer rows never enter the top lists.
                    if (x.Sector == "Cash" || x.Sector == "SkipRow")
                    {
                        // A cash row adds its Price straight into the portfolio return as an
                        // already weighted figure. The spacer row adds nothing.
                        if (x.Sector != "SkipRow")
                            optamt += x.Price;

                    }
                    else
                    {
                        float tbrokerageX = ((x.Price / 100) * brokerage);
                        float gainLoss = 0;
                        float wtagl = 0;
                        // The same net-gain formula CommonPaint uses, so the sum matches the
                        // weighted return cells shown in the entry table.
                        gainLoss = (curpriceX - (x.Price + tbrokerageX)) / (x.Price + tbrokerageX) * 100;
                        wtagl = (gainLoss * x.Weightage / 100);
                        optamt += wtagl;

                        // A zero or negative gain counts as a loser. A stock with no quote (gain
                        // -100) therefore lands in the losers list.
                        if (gainLoss <= 0)
                        {
                            TopLoser.Add(x);
                        }
                        else
                        {
                            TopGainer.Add(x);
                        }
                    }

                }

                // CompareG sorts highest gain first and CompareL lowest first. Both re-read live
                // prices on every comparison, so the order reflects prices at this moment.
                stGL.InsertionSort<MoneyMomentumData>(TopGainer, CompareG);
                if (TopGainer.Count > MAXITEM)
                {
                    // The start index works out to MAXITEM, so this keeps the first MAXITEM rows.
                    // For example, with 8 gainers it removes 3 rows starting at index 5.
                    TopGainer.RemoveRange(TopGainer.Count - (TopGainer.Count - MAXITEM), TopGainer.Count - MAXITEM);
                }
                stGL.InsertionSort<MoneyMomentumData>(TopLoser, CompareL);
                if (TopLoser.Count > MAXITEM)
                {
                    TopLoser.RemoveRange(TopLoser.Count - (TopLoser.Count - MAXITEM), TopLoser.Count - MAXITEM);
                }

                // Setting RowCount before InvalidateTable keeps the paint handlers within the
                // rebuilt lists.
                tblEntry.RowCount = EntryData.Count;
                tblEntry.InvalidateTable();
                if (tblTopG != null)
                {
                    tblTopG.RowCount = TopGainer.Count;
                    tblTopG.InvalidateTable();
                }
                if (tblTopL != null)
                {
                    tblTopL.RowCount = TopLoser.Count;
                    tblTopL.InvalidateTable();
                }
            }
            if (tblExit != null && ExitData != null)
            {
                // Exit rows contribute a fixed weighted return based on their exit rate, which
                // does not move with live prices.
                foreach (MoneyMomentumData x in ExitData)
                {
                    float exitbrokerageX = (x.ExitRate) / 100 * brokerage;
                    float tbrokerageX = ((x.Price / 100) * brokerage);
                    float gainLoss = 0;
                    float wtagl = 0;
                    gainLoss = ((x.ExitRate - exitbrokerageX) - (x.Price + tbrokerageX)) / (x.Price + tbrokerageX) * 100;
                    wtagl = (gainLoss * x.Weightage / 100);
                    exitamt += wtagl;
                }
                tblExit.RowCount = ExitData.Count;
                tblExit.InvalidateTable();
            }
            // Portfolio return is the sum of the weighted returns of open stocks, cash, and exited
            // stocks.
            pfret = optamt + exitamt;
            lblPRRetVal.Text = pfret.ToString("N2") + "%";
            float startPoint = 0;
            // The benchmark's current value is read live from the NIFTY 100 index. If it is
            // missing or fails to parse, startPoint stays 0.
            float.TryParse(Data.Index.Value(Data.Index.IndexPosition("NIFTY 100"), "INDEX_CURRENTVALUE"), out startPoint);
            // Benchmark return charges brokerage on both legs, the same way stocks do. With base
            // 10000, index 11000 and brokerage 0.5, the legs are 10050 and 10945, giving 8.91%.
            // When the base from the Info line is 0, bmret keeps its previous value, which starts
            // at 0.
            float bktamt = ((cnx500Pri * brokerage) / 100);
            float bktExtamt = ((startPoint * brokerage) / 100);
            float bktvolatile = cnx500Pri + bktamt;
            float curbktvolatile = startPoint - bktExtamt;
            if (bktvolatile != 0)
            {
                bmret = ((curbktvolatile - bktvolatile) / (bktvolatile)) * 100;
            }
            lblBMRetVal.Text = bmret.ToString("N2") + "%";
            // Alpha is the portfolio return minus the benchmark return, both in percent.
            Alpha = pfret - bmret;
            lblAlphaVal.Text = Alpha.ToString("N2");
            // Looks for the monthly entry of the month before the server date. Subtracting that
            // month's cumulative figures gives the return since then.
            DateTime dt = LoginManager.ServerDateTime[1].AddMonths(-1);
            foreach (var item in datetimedic)
            {
                // Matches on month and year, and uses the first matching entry. The month
                // figures are subtracted from the cumulative returns: bmret 8.91 less a stored
                // 6.00 shows 2.91 for the current month. If no entry matches, the current-month
                // labels keep their old text.
                if (item.Key.Month == dt.Month && item.Key.Year == dt.Year)
                {
                    float bm_mon;
                    float.TryParse(datetimedic[item.Key].msgDat, out bm_mon);
                    float port_mon;
                    float.TryParse(datetimedic[item.Key].msg, out port_mon);
                    float benchmrkret = bmret - bm_mon;
                    float portret = pfret - port_mon;
                    lblcurbench.Text = benchmrkret.ToString("N2") + "%";
                    float alpha_ret = portret - benchmrkret;
                    lblcurportret.Text = portret.ToString("N2") + "%";
                    lblcuralpha.Text = alpha_ret.ToString("N2");
                    // Positive values use the up colour, negative the down colour, and exactly
                    // zero black. The same rule is used for every return label below.
                    if (portret > 0)
                    {
                        lblcurportret.ForeColor = Core.Table.TableDefaults.ChangeUpColor;
                    }
                    else if (portret < 0)
                    {
                        lblcurportret.ForeColor = Core.Table.TableDefaults.ChangeDownColor;
                    }
                    else
                    {
                        lblcurportret.ForeColor = Color.Black;
                    }
                    if (benchmrkret > 0)
                    {
                        lblcurbench.ForeColor = Core.Table.TableDefaults.ChangeUpColor;
                    }
                    else if (benchmrkret < 0)
                    {
                        lblcurbench.ForeColor = Core.Table.TableDefaults.ChangeDownColor;
                    }
                    else
                    {
                        lblcurbench.ForeColor = Color.Black;
                    }
                    if (alpha_ret > 0)
                    {
                        lblcuralpha.ForeColor = Core.Table.TableDefaults.ChangeUpColor;
                        break;
                    }
                    else if (alpha_ret < 0)
                    {
                        lblcuralpha.ForeColor = Core.Table.TableDefaults.ChangeDownColor;
                        break;
                    }
                    else
                    {
                        lblcuralpha.ForeColor = Color.Black;
                        break;
                    }
                }
            }
            // The colour rule is applied again to the three cumulative labels, each checked on its
            // own.
            if (pfret > 0)
            {
                lblPRRetVal.ForeColor = Core.Table.TableDefaults.ChangeUpColor;
            }
            else if (pfret < 0)
            {
                lblPRRetVal.ForeColor = Core.Table.TableDefaults.ChangeDownColor;
            }
            else
            {
                lblPRRetVal.ForeColor = Color.Black;
            }
            if (bmret > 0)
            {
                lblBMRetVal.ForeColor = Core.Table.TableDefaults.ChangeUpColor;
            }
            else if (bmret < 0)
            {
                lblBMRetVal.ForeColor = Core.Table.TableDefaults.ChangeDownColor;
            }
            else
            {
                lblBMRetVal.ForeColor = Color.Black;
            }
            if (Alpha > 0)
            {
                lblAlphaVal.ForeColor = Core.Table.TableDefaults.ChangeUpColor;
            }
            else if (Alpha < 0)
            {
                lblAlphaVal.ForeColor = Core.Table.TableDefaults.ChangeDownColor;
            }
            else
            {
                lblAlphaVal.ForeColor = Color.Black;
            }
        }
        /// <summary>
        /// Returns the static list object itself, so a caller sees later clears and refills,
        /// including the new lists assigned when another instance is constructed.
        /// </summary>
        public static List<MoneyMomentumData> GetEntryData()
        {
            return EntryData;
        }
        public static List<MoneyMomentumData> GetExitData()
        {
            return ExitData;
        }
        public static List<MoneyMomentumData> GetMessage()
        {
            return Message;
        }
        /// <summary>
        /// The value from the most recent TableInvalidate, or 0 before any has run.
        /// </summary>
        public static float GetPortfolioRet()
        {
            return pfret;
        }
        public static float GetBenchMarkRet()
        {
            return bmret;
        }

        public static float GetAlpha()
        {
            return Alpha;
        }
        /// <summary>
        /// The percent from the latest Info line, shared by every instance.
        /// </summary>
        public static float GetBrokerage()
        {
            return brokerage;
        }
        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // The fourth and fifth tabs open separate workspace windows and the tab switch is
            // cancelled, so those pages never stay selected.
            if (e.TabPageIndex == 3)
            {
                Core.WorkSpace.Manager.Create("Controls", "FrmSectorView", null, WindowsBound.Get("FrmSectorView"));
                e.Cancel = true;
            }
            else if (e.TabPageIndex == 4)
            {
                Core.WorkSpace.Manager.Create("Controls", "FrmMMMessage", null, WindowsBound.Get("FrmMMMessage"));
                e.Cancel = true;
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            lblDwd.Visible = true;
            if (!bw.IsBusy) bw.RunWorkerAsync();
            // The button stays disabled until tmrRefresh fires after 60 seconds.
            btnRefresh.Enabled = false;
            tmrRefresh.Enabled = true;
        }

        /// <summary>
        /// Runs once per click: it re-enables the button and turns itself off until the next
        /// refresh.
        /// </summary>
        void tmrRefresh_Tick(object sender, EventArgs e)
        {
            btnRefresh.Enabled = true;
            tmrRefresh.Enabled = false;
        }

        private void chkhide_CheckedChanged(object sender, EventArgs e)
        {
            if (chkhide.Checked)
            {
                // Row 0 is sized by percent, so these values are weights against row 1's 20.26.
                // For example, 187 gives about 90% of the height and 110 about 84%.
                tblLaypnlMain.RowStyles[0].Height = 187;
            }
            else
            {
                // With the box cleared, the first row gets the smaller weight, which leaves more
                // height to the second row.
                tblLaypnlMain.RowStyles[0].Height = 110;
            }
        }
    }
}
