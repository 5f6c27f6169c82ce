/*
 * Shows a grid of watchlist symbols with their price, change, 14, 50, 100 and 200 day moving
 * averages, and the percent distance of the price from each average, filtered by a trend tab. The
 * token list comes either from the watchlist picked in the combo box or, with the three-argument
 * constructor, from the caller, in which case the picker is hidden. LoadData copies the source
 * tokens into _ftoken, keeping those that have scanner data and pass PassesTrendFilter. The grid's
 * paint, sort, click and selection callbacks all find their rows through _ftoken. Live symbol
 * updates arrive through the UpdateSymbol event and repaint the grid on every fourth one, and
 * export writes the visible rows to a tab-separated file.
 */
namespace Prog
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Text;
    using System.Reflection;
    using System.Windows.Forms;
    using AppLogs;
    using Controls;
    using Core;
    using Core.Table;
    using Data;
    using ExData;

    /// <summary>
    /// Moving average window displaying 14, 50, 100, 200 day moving averages.
    /// </summary>
    public class MovingAverage : WndFrame
    {
        /// <summary>
        /// Set only by the constructor that takes a token list. When true, the caller supplies the
        /// tokens, the watchlist picker is hidden, and _token is never reloaded from a watchlist.
        /// </summary>
        private readonly bool _iswks;
        /// <summary>
        /// Counts UpdateSymbol events between repaints; it cycles from 0 to 3 and goes back to 0 on
        /// each repaint.
        /// </summary>
        private int _count;
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// Copied into the table's FillLastColumn in InitTable; it stays false unless the
        /// three-argument constructor supplies it.
        /// </summary>
        private readonly bool _colfill;
        /// <summary>
        /// Sort direction read from the table before each sort; SortNumber treats a negative value
        /// as ascending and anything else as descending.
        /// </summary>
        private int _so;
        /// <summary>
        /// Tokens actually shown, in row order: grid row i is _ftoken[i], so every grid callback
        /// indexes through this list and RowCount is set from its count.
        /// </summary>
        private readonly List<int> _ftoken = new List<int>();
        public int t;
        private Table _tbl1;
        /// <summary>
        /// Source token list for the current watchlist or caller; it can be null before a watchlist
        /// is loaded, which LoadData and btnapply1 both check.
        /// </summary>
        private List<int> _token;
        private IContainer components;
        private Core.CTableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.ComboBox cbmarket;
        private Core.CLabel label1;
        private Core.CPanel panel1;
        private Core.CTableLayoutPanel tableLayoutPanel1;
        private Core.CPanel pnlImage;
        private System.Windows.Forms.Button btnapply;
        private System.Windows.Forms.TabControl tabControlTrendFilter;
        private System.Windows.Forms.TabPage tabPageAll;
        private System.Windows.Forms.TabPage tabPageUptrend;
        private System.Windows.Forms.TabPage tabPageDowntrend;
        private System.Windows.Forms.TabPage tabPagePullback;
        private System.Windows.Forms.TabPage tabPageBounce;

        /// <summary>
        /// Column ID used by the last sort, read by SortNumber on every comparison.
        /// </summary>
        private string _sc = "";
        /// <summary>
        /// Column definitions. The ID strings here are the ones matched in tbl_PaintCell and
        /// SortNumber, and InitTable compares their count with any saved layout.
        /// </summary>
        private readonly TableColumn[] col =
        {
            new TableColumn("Exchange", 15, 0, true, false),
            new TableColumn("Name", 150, 1, false, false),
            new TableColumn("Ticker", 150, 2, true, false),
            new TableColumn("SYMBOL_TPRICE", 65, 3, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
            new TableColumn("SYMBOL_TICK", 20, 4, true, true),
            new TableColumn("SYMBOL_CHANGE", 65, 5, false, true),
            new TableColumn("SYMBOL_CHANGEPC", 65, 6, true, true),
            new TableColumn("14DMAVG", 75, 7, true, true),
            new TableColumn("PER14DMAVG", 75, 8, true, true),
            new TableColumn("50DMVG", 75, 9, true, true),
            new TableColumn("PER50DMVG", 75, 10, true, true),
            new TableColumn("100DMVG", 80, 11, true, true),
            new TableColumn("PER100DMVG", 80, 12, true, true),
            new TableColumn("200DMVG", 65, 13, true, true),
            new TableColumn("PER200DMVG", 65, 14, true, true),
        };
        /// <summary>
        /// Watchlist name shown in the caption and reselected in the combo box when the watchlist
        /// list is loaded.
        /// </summary>
        private string _wlName = "";
        /// <summary>
        /// Current trend filter text; it must equal one of the strings in the tab handler's array
        /// and the case labels in PassesTrendFilter, because any other value besides "All" falls to
        /// the default case and lets every token through.
        /// </summary>
        private string _selectedTrendFilter = "All";
        private Dictionary<string, bool> _hoveredButtons = new Dictionary<string, bool>();

        /// <summary>
        /// Default constructor.
        /// </summary>
        public MovingAverage()
        {
            // InitTable adds the grid to panel1 and resizes the layout panels, so it has to run
            // after InitializeComponent has created them.
            InitializeComponent();
            InitTable();
            ToolBarVisible = true;
            CaptionText = Strings.Strings.Get("MOVINGAVERAGE");
        }

        /// <summary>
        /// Adjust the layout to reduce the gap between filter tabs and table.
        /// </summary>
        private void AdjustLayoutGap()
        {
            // Reduce gap by adjusting layout panel heights
            tableLayoutPanel1.Height = 25; // Reduced from 35 to minimize gap
            
            // Set tab control padding and margins to minimize gaps
            tabControlTrendFilter.Padding = new Point(0, 0);
            tabControlTrendFilter.Margin = Padding.Empty;
            
            // Adjust table layout position to be closer to filter tabs
            tableLayoutPanel2.Location = new Point(tableLayoutPanel2.Location.X, tableLayoutPanel1.Bottom);
            // Example: with TableContainer 276 pixels high and the tab strip set to 25, the lower
            // panel gets 276 - 25 - 2 = 249.
            tableLayoutPanel2.Height = TableContainer.Height - tableLayoutPanel1.Height - 2;
            
            // Ensure no extra margins or padding on layout panels
            tableLayoutPanel1.Margin = Padding.Empty;
            tableLayoutPanel2.Margin = Padding.Empty;
        }

        /// <summary>
        /// Constructor with token.
        /// </summary>
        /// <param name="tok">Token number.</param>
        public MovingAverage(int tok)
        {
            // Stores the token in the public field t; apart from that the window starts like the
            // default constructor and loads its rows from a watchlist on load.
            t = tok;
            InitializeComponent();
            InitTable();
            ToolBarVisible = true;
            CaptionText = Strings.Strings.Get("MOVINGAVERAGE");
        }

        /// <summary>
        /// Constructor with token list and watchlist name.
        /// </summary>
        /// <param name="t">List of token numbers.</param>
        /// <param name="wl">Watchlist name.</param>
        /// <param name="colfill">Column fill flag.</param>
        public MovingAverage(List<int> t, string wl, bool colfill)
        {
            // Must be set before InitTable, which copies it into the table's FillLastColumn.
            _colfill = colfill;
            InitializeComponent();
            // Marks caller-supplied mode before InitTable runs; OnLoad, btnapply1 and GetToken
            // check it to skip watchlist loading.
            _iswks = true;
            _token = t;
            _wlName = wl;
            InitTable();
            // The export button is added only when this feature check passes; otherwise pnlImage
            // stays hidden, as InitializeComponent left it.
            if (FeatureMaster.AcceptedSilent("MATOXL"))
            {
                tableLayoutPanel1.Visible = true;
                pnlImage.Visible = true;
                LoadXL();
            }
        }

        /// <summary>
        /// Handle trend filter tab selection change
        /// </summary>
        private void tabControlTrendFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The array follows the order in which the tab pages are added to the control, so
            // SelectedIndex maps straight to a filter name; index 1 gives "Consistent Uptrend".
            string[] trendFilters = new string[5] 
            {
                "All",
                "Consistent Uptrend",
                "Consistent Downtrend", 
                "Short-term Pullback in Uptrend",
                "Short-term Bounce in Downtrend"
            };
            
            // The lower bound excludes -1, which a TabControl reports when no tab is selected.
            if (tabControlTrendFilter.SelectedIndex >= 0 && tabControlTrendFilter.SelectedIndex < trendFilters.Length)
            {
                _selectedTrendFilter = trendFilters[tabControlTrendFilter.SelectedIndex];
                // LoadData rebuilds _ftoken from _token under the new filter, resets the row count
                // and refreshes the caption.
                LoadData(); // Reload data when filter changes
            }
        }

        /// <summary>
        /// Table initialization.
        /// </summary>
        private void InitTable()
        {
            // Reuses the saved layout for this window type unless its column count differs from
            // col; in that case a fresh manager replaces it, so a layout saved for a different set
            // of columns is not applied here.
            _tm1 = TableManagers.Get(GetType().Name);
            if (_tm1.ColumnsList != null)
            {
                if (_tm1.ColumnsList.Length < col.Length || _tm1.ColumnsList.Length > col.Length)
                {
                    _tm1 = new TableManager(GetType().Name);
                }
            }

            // Wires every grid callback to this window; the row context menu comes from the symbol
            // menu, which later receives the selected token.
            _tbl1 = new Table(_tm1, col) { IsDragDropEnable = true };
            _tbl1.FillLastColumn = _colfill;
            _tbl1.PaintCell += tbl_PaintCell;
            _tbl1.DoubleClick += tbl_DoubleClick;
            _tbl1.CellClick += tbl_CellClick;
            _tbl1.RowSelectionChanged += tbl1_RowSelectionChanged;
            _tbl1.SortColumn += tbl1_SortColumn;
            _tbl1.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            // Registered once per instance; OnHandleDestroyed removes the same handler.
            EventManager.Add("UpdateSymbol", UpdateSymbol);
            panel1.Controls.Add(_tbl1.Grid);
            
            // Adjust layout gap
            AdjustLayoutGap();
        }

        /// <summary>
        /// Check if a token passes the current trend filter
        /// </summary>
        private bool PassesTrendFilter(int token)
        {
            // "All" returns before any parsing, so every token with scanner data is shown whatever
            // its averages are.
            if (_selectedTrendFilter == "All")
                return true;

            try
            {
                // A price that fails to parse throws here, and the catch below leaves the token
                // out.
                double ltp = Double.Parse(Data.Symbol.Value(token, "SYMBOL_TPRICE"));
                double maa14 = ExData.LiveScannerData.GetMovingAvg(token, 14);
                double maa50 = ExData.LiveScannerData.GetMovingAvg(token, 50);
                double maa100 = ExData.LiveScannerData.GetMovingAvg(token, 100);
                double maa200 = ExData.LiveScannerData.GetMovingAvg(token, 200);

                // A zero average counts as missing data, so the token is excluded under every
                // filter except "All".
                if (maa14 == 0 || maa50 == 0 || maa100 == 0 || maa200 == 0)
                    return false;

                switch (_selectedTrendFilter)
                {
                    case "Consistent Uptrend":
                        // Example: price 105 over averages 102, 100, 98, 95 passes, because each
                        // value sits above the next longer average.
                        return ltp > maa14 && maa14 > maa50 && maa50 > maa100 && maa100 > maa200;

                    case "Consistent Downtrend":
                        return ltp < maa14 && maa14 < maa50 && maa50 < maa100 && maa100 < maa200;

                    case "Short-term Pullback in Uptrend":
                        // Same upward stack of averages as the uptrend, but with the price below
                        // the 14 day one: price 99 against 102, 100, 98, 95 passes here and fails
                        // the uptrend test.
                        return ltp < maa14 && maa14 > maa50 && maa50 > maa100 && maa100 > maa200;

                    case "Short-term Bounce in Downtrend":
                        // Mirror of the pullback case: the averages are stacked downward, but the
                        // price has risen above the 14 day average.
                        return ltp > maa14 && maa14 < maa50 && maa50 < maa100 && maa100 < maa200;

                    default:
                        return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Sort the MA data table.
        /// </summary>
        private void tbl1_SortColumn()
        {
            Core.Sorter _sorter = new Core.Sorter();
            _sc = _tbl1.SortColumnId;
            // With no sort column chosen, the list is left in its current order.
            if (_sc == null)
            {
                return;
            }

            _so = _tbl1.SortOrderColumn;
            // Reorders _ftoken in place; because row i reads _ftoken[i], the grid shows the new
            // order the next time it paints. A later LoadData rebuilds the list in source order.
            _sorter.InsertionSort<int>(_ftoken, SortNumber);
        }

        /// <summary>
        /// Method that is used while sorting different column in the MA 
        /// Data table.
        /// </summary>
        /// <param name="x">Token.</param>
        /// <param name="y">Token.</param>
        /// <returns>Returns a whether x > y </returns>
        private int SortNumber(int x, int y)
        {
            // Looks up the sort column's value for both tokens and compares them. Name and Ticker
            // return a string comparison at once, while numeric columns fall through to the shared
            // direction check at the end. Any exception, such as a price that won't parse, is
            // logged and the pair counts as equal.
            try
            {
                double d1 = 0, d2 = 0;
                string s1 = "", s2 = "";
                if (_sc == "Name")
                {
                    s1 = Symbols.Symbols.Name(x);
                    s2 = Symbols.Symbols.Name(y);
                    // A negative order keeps the natural string order; otherwise the operands swap
                    // to reverse it.
                    if (_so < 0)
                    {
                        return s1.CompareTo(s2);
                    }
                    else
                    {
                        return s2.CompareTo(s1);
                    }
                }
                else if (_sc == "Ticker")
                {
                    s1 = Symbols.Symbols.Ticker(x);
                    s2 = Symbols.Symbols.Ticker(y);
                    if (_so < 0)
                    {
                        return s1.CompareTo(s2);
                    }
                    else
                    {
                        return s2.CompareTo(s1);
                    }
                }
                else if (_sc == "SYMBOL_TPRICE")
                {
                    d1 = Double.Parse(Data.Symbol.Value(x, "SYMBOL_TPRICE"));
                    d2 = Double.Parse(Data.Symbol.Value(y, "SYMBOL_TPRICE"));
                }
                else if (_sc == "SYMBOL_CHANGE")
                {
                    d1 = Double.Parse(Data.Symbol.Value(x, "SYMBOL_CHANGE"));
                    d2 = Double.Parse(Data.Symbol.Value(y, "SYMBOL_CHANGE"));
                }
                else if (_sc == "SYMBOL_CHANGEPC")
                {
                    d1 = Double.Parse(Data.Symbol.Value(x, "SYMBOL_CHANGEPC"));
                    d2 = Double.Parse(Data.Symbol.Value(y, "SYMBOL_CHANGEPC"));
                }
                else if (_sc == "14DMAVG")
                {
                    d1 = LiveScannerData.GetMovingAvg(x, 14);
                    d2 = LiveScannerData.GetMovingAvg(y, 14);
                }
                else if (_sc == "50DMVG")
                {
                    d1 = LiveScannerData.GetMovingAvg(x, 50);
                    d2 = LiveScannerData.GetMovingAvg(y, 50);
                }
                else if (_sc == "100DMVG")
                {
                    d1 = LiveScannerData.GetMovingAvg(x, 100);
                    d2 = LiveScannerData.GetMovingAvg(y, 100);
                }
                else if (_sc == "200DMVG")
                {
                    d1 = LiveScannerData.GetMovingAvg(x, 200);
                    d2 = LiveScannerData.GetMovingAvg(y, 200);
                }
                else if (_sc == "PER14DMAVG")
                {
                    double ltp1 = double.Parse(Data.Symbol.Value(x, "SYMBOL_TPRICE"));
                    double maa1 = ExData.LiveScannerData.GetMovingAvg(x, 14);
                    // Percent distance from the average, using the same formula as PercentFromAvg:
                    // a price of 110 over an average of 100 gives 10, and a zero average yields 0
                    // instead of a division.
                    d1 = maa1 != 0 ? (ltp1 - maa1) / maa1 * 100 : 0;
                    double ltp2 = double.Parse(Data.Symbol.Value(y, "SYMBOL_TPRICE"));
                    double maa2 = ExData.LiveScannerData.GetMovingAvg(y, 14);
                    d2 = maa2 != 0 ? (ltp2 - maa2) / maa2 * 100 : 0;
                }
                else if (_sc == "PER50DMVG")
                {
                    double ltp1 = double.Parse(Data.Symbol.Value(x, "SYMBOL_TPRICE"));
                    double maa1 = ExData.LiveScannerData.GetMovingAvg(x, 50);
                    d1 = maa1 != 0 ? (ltp1 - maa1) / maa1 * 100 : 0;
                    double ltp2 = double.Parse(Data.Symbol.Value(y, "SYMBOL_TPRICE"));
                    double maa2 = ExData.LiveScannerData.GetMovingAvg(y, 50);
                    d2 = maa2 != 0 ? (ltp2 - maa2) / maa2 * 100 : 0;
                }
                else if (_sc == "PER100DMVG")
                {
                    double ltp1 = double.Parse(Data.Symbol.Value(x, "SYMBOL_TPRICE"));
                    double maa1 = ExData.LiveScannerData.GetMovingAvg(x, 100);
                    d1 = maa1 != 0 ? (ltp1 - maa1) / maa1 * 100 : 0;
                    double ltp2 = double.Parse(Data.Symbol.Value(y, "SYMBOL_TPRICE"));
                    double maa2 = ExData.LiveScannerData.GetMovingAvg(y, 100);
                    d2 = maa2 != 0 ? (ltp2 - maa2) / maa2 * 100 : 0;
                }
                else if (_sc == "PER200DMVG")
                {
                    double ltp1 = double.Parse(Data.Symbol.Value(x, "SYMBOL_TPRICE"));
                    double maa1 = ExData.LiveScannerData.GetMovingAvg(x, 200);
                    d1 = maa1 != 0 ? (ltp1 - maa1) / maa1 * 100 : 0;
                    double ltp2 = double.Parse(Data.Symbol.Value(y, "SYMBOL_TPRICE"));
                    double maa2 = ExData.LiveScannerData.GetMovingAvg(y, 200);
                    d2 = maa2 != 0 ? (ltp2 - maa2) / maa2 * 100 : 0;
                }
                else if (_sc == "Buy" || _sc == "Sell")
                {
                    // The Buy and Sell columns have no value to compare, so every pair counts as
                    // equal.
                    s1 = _sc;
                    s2 = _sc;
                    return 0;
                }

                // Example: ascending with d1 = 2 and d2 = 5 returns -1 and places x first, while
                // descending swaps the operands and returns 1. Columns not listed above leave both
                // values at 0, so they compare equal.
                if (_so < 0)
                {
                    return d1.CompareTo(d2);
                }
                else
                {
                    return d2.CompareTo(d1);
                }
            }
            catch (Exception exc)
            {
                Logs.Write(exc, "MovingAverage SortNumber");
                return 0;
            }
        }

        /// <summary>
        /// Method that is called when ever the user selects different rows 
        /// in the MA Data table. 
        /// </summary>
        /// <param name="rowIndex">Row number that is selected.</param>
        private void tbl1_RowSelectionChanged(int rowIndex)
        {
            // Same range guard as the other row handlers, since a row index only means something
            // through _ftoken.
            if (rowIndex < 0 || rowIndex > _ftoken.Count - 1)
            {
                return;
            }

            // Puts the context menu, the table and the login manager's last selection on the same
            // token, then broadcasts SymbolChanged with it.
            _cMenuSym.selectedToken = _ftoken[rowIndex];
            _tbl1.selectedToken = _ftoken[rowIndex];
            LoginManager.LastTokenSelected = _ftoken[rowIndex];
            EventManager.Invoke("SymbolChanged", _cMenuSym.selectedToken);
        }

        /// <summary>
        /// Method that is used to react when the user double clicks a 
        /// cell in the MA Data table.
        /// </summary>
        /// <param name="rowIndex">Row number.</param>
        private void tbl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex > _ftoken.Count - 1)
            {
                return;
            }

            int t = _ftoken[rowIndex];
            // The symbol menu decides what a double click does with the token.
            _cMenuSym.DoubleClickEvent(t);
        }

        /// <summary>
        /// Method that Loads the XL. Used when it is called from Workstation. 
        /// </summary>
        private void LoadXL()
        {
            // Builds a one-button tool strip for export and places it in pnlImage, which the
            // constructor has just made visible.
            ToolStrip tools = new ToolStrip();
            ToolStripButton btnxl;

            // CopyToExcel
            btnxl = new ToolStripButton(Images.Images.Get("COPYTOEXCEL"));
            btnxl.ToolTipText = Strings.Strings.Get("COPYTOEXCEL");
            btnxl.Click += OnCopyExcel;
            tools.Items.Add(btnxl);

            tools.BackColor = Color.Transparent;
            tools.GripStyle = ToolStripGripStyle.Hidden;
            tools.Cursor = Cursors.Hand;
            pnlImage.Controls.Add(tools);
        }

        /// <summary>
        /// Method that is used to react when the user clicks the export
        /// button in the window.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event.</param>
        private void OnCopyExcel(object sender, EventArgs e)
        {
            // Returns before the save dialog opens if the export feature isn't accepted.
            if (!FeatureMaster.Accepted("COPYTOEXCEL"))
            {
                return;
            }

            string fName = "";
            SaveFileDialog saveFile1 = new SaveFileDialog();
            saveFile1.AddExtension = true;
            saveFile1.Filter = "CSV Files (*.csv)|*.csv|Text Files (*.txt)|*.txt";
            if (saveFile1.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            fName = saveFile1.FileName;
            if (fName.Trim() == "")
            {
                return;
            }

            // The header line lists the localized column captions and skips any that resolve to a
            // single space. Each data line then takes tab-separated values read live at export
            // time for the rows now in _ftoken, in their current order.
            string dat = "";
            System.Text.StringBuilder dat1 = new System.Text.StringBuilder();
            string dat3;

            for (int i = 0; i < col.Length; i++)
            {
                if (Strings.Strings.Get(col[i].ID) == " ")
                {
                    continue;
                }

                dat += Strings.Strings.Get(col[i].ID) + "\t";
            }

            for (int j = 0; j < _ftoken.Count; j++)
            {
                var t = _ftoken[j];
                // A literal % follows the change percent. Averages use two decimals, and the
                // distances come from PercentFromAvg, matching what the grid shows.
                dat1.Append(
                     Symbols.Symbols.MarketName(t) + "\t" +
                     Symbols.Symbols.Name(t) + "\t" +
                     Symbols.Symbols.Ticker(t) + "\t" +
                     Data.Symbol.Value(t, "SYMBOL_TPRICE") + "\t" +
                     Data.Symbol.Value(t, "SYMBOL_CHANGE") + "\t" +
                     Data.Symbol.Value(t, "SYMBOL_CHANGEPC") + "%\t" +
                     LiveScannerData.GetMovingAvg(t, 14).ToString("F2") + "\t" +
                     PercentFromAvg(t, 14) + "\t" +
                     LiveScannerData.GetMovingAvg(t, 50).ToString("F2") + "\t" +
                     PercentFromAvg(t, 50) + "\t" +
                     LiveScannerData.GetMovingAvg(t, 100).ToString("F2") + "\t" +
                     PercentFromAvg(t, 100) + "\t" +
                     LiveScannerData.GetMovingAvg(t, 200).ToString("F2") + "\t" +
                     PercentFromAvg(t, 200) + "\t\r\n");
            }

            // A CRLF separates the header from the rows; each row already ends in CRLF.
            dat3 = dat + "\r\n" + dat1;
            try
            {
                // FileMode.Create truncates an existing file. The text is written as UTF-16
                // (Encoding.Unicode) whatever extension was chosen, and the empty catch drops
                // write errors.
                using (var writer = new System.IO.StreamWriter(new System.IO.FileStream(fName, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite), System.Text.Encoding.Unicode))
                {
                    writer.Write(dat3);
                }
            }
            catch
            {
                //// Ignore errors
            }
        }

        /// <summary>
        /// Percent distance of the price from the given moving average, as shown in the table.
        /// </summary>
        private static string PercentFromAvg(int t, int days)
        {
            // Computes (price - average) / average * 100 and formats it with two decimals: price
            // 110 over average 100 gives "10.00", and price 95 gives "-5.00". A zero average
            // yields "0.00". If the price string doesn't parse, TryParse leaves ltp at 0, which
            // gives "-100.00" for any nonzero average.
            double ltp;
            Double.TryParse(Data.Symbol.Value(t, "SYMBOL_TPRICE"), out ltp);
            double maa = LiveScannerData.GetMovingAvg(t, days);
            double diff = maa != 0 ? (ltp - maa) / maa * 100 : 0;
            return diff.ToString("F2");
        }

        /// <summary>
        /// Method used when the window display.
        /// </summary>
        /// <param name="e">Event.</param>
        protected override void OnLoad(EventArgs e)
        {
            // In watchlist mode the combo is filled first, and selecting an item there raises
            // cbmarket_SelectedIndexChanged, which already loads rows; btnapply1 and GetToken then
            // load again from the current selection.
            base.OnLoad(e);
            if (!_iswks)
            {
                LoadWatchList();
            }
            else
            {
                // In caller-supplied mode the token list is fixed, so the watchlist label, picker
                // and Apply button are hidden.
                label1.Visible = false;
                cbmarket.Visible = false;
                btnapply.Visible = false;
                tableLayoutPanel1.SetRowSpan(panel1, 2);
            }

            btnapply1();

            GetToken();
            
            // Set initial tab selection
            tabControlTrendFilter.SelectedIndex = 1; // Default to "Consistent Uptrend"
            // The explicit call applies the chosen filter and reloads, even if the SelectedIndex
            // assignment above raised no change event.
            tabControlTrendFilter_SelectedIndexChanged(null, null); // Trigger the filter
            
            Logs.WriteFeatureCount("MOVINGAVERAGE");
        }

        /// <summary>
        /// Method that gets the token.
        /// </summary>
        private void GetToken()
        {
            // Only watchlist mode reloads _token by name; caller-supplied tokens stay as given.
            if (!_iswks)
            {
                _token = WL.WList.GetWLItems(_wlName);
            }

            LoadData();
        }

        /// <summary>
        /// Method used when the apply buttons is clicked.
        /// </summary>
        private void btnapply1()
        {
            // In watchlist mode, rereads the selected watchlist into _token and _wlName, then
            // updates the caption and reloads; a null or empty list just empties the grid.
            // Exceptions are logged.
            try
            {
                if (!_iswks)
                {
                    // With no watchlist selected nothing changes, not even the caption.
                    if (cbmarket.SelectedIndex < 0)
                    {
                        return;
                    }

                    string wl = cbmarket.SelectedItem.ToString();
                    _token = WL.WList.GetWLItems(wl);
                    _wlName = wl;
                }

                SetCaption();
                // Cleared before the empty-list branch so that _ftoken matches the zero row count
                // set there.
                _ftoken.Clear();
                if (_token == null || _token.Count == 0)
                {
                    _tbl1.RowCount = 0;
                    _tbl1.InvalidateTable();
                }
                else
                {
                    LoadData();
                }
            }
            catch (Exception exc)
            {
                Logs.Write(exc, "Moving Average");
            }
        }

        /// <summary>
        /// Apply button click.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event.</param>
        private void btnapply_Click(object sender, EventArgs e)
        {
            btnapply1();
        }

        /// <summary>
        /// Layout manager for this window type from TableManagers, which InitTable may replace with
        /// a fresh one.
        /// </summary>
        private TableManager _tm1;

        protected override void OnHandleDestroyed(EventArgs e)
        {
#pragma warning disable RCS1124 // Inline temporary variable.
            // Pairs with the registration in InitTable; without it the event would keep calling
            // UpdateSymbol, whose Invoke needs a live window handle.
            EventManager.Remove("UpdateSymbol", UpdateSymbol);
#pragma warning restore RCS1124 // Inline temporary variable.
            base.OnHandleDestroyed(e);
        }

        private void UpdateSymbol(object obj)
        {
            // Invoke runs the counter update and the repaint on the thread that owns the control,
            // so _count is only changed there.
            Invoke(new MethodInvoker(() =>
            {
                // Calls one to three only count up, and the fourth resets the counter and
                // repaints, so the grid redraws on one symbol update in four.
                if (_count == 3)
                {
                    _count = 0;
                    _tbl1.InvalidateTable();
                }
                else
                {
                    _count++;
                }
            }));
        }

        private void cbmarket_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbmarket.SelectedIndex < 0)
            {
                return;
            }

            // The trimmed name is used for the lookup and the caption; GetToken then reloads rows
            // from it.
            _wlName = cbmarket.SelectedItem.ToString().Trim();
            GetToken();
        }

        private void LoadWatchList()
        {
            string[] _wllist = WL.WList.GetWL();
            // With no watchlists the combo stays empty and no selection event fires, so _token is
            // not loaded here.
            if (_wllist == null || _wllist.Length == 0)
            {
                return;
            }

            foreach (string a in _wllist)
            {
                cbmarket.Items.Add(a);
            }

            // Restores the current watchlist name if it exists in the list, otherwise selects the
            // first one; either assignment raises cbmarket_SelectedIndexChanged and loads rows.
            if (cbmarket.Items.Contains(_wlName))
            {
                cbmarket.SelectedItem = _wlName;
            }
            else
            {
                cbmarket.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Method that is used to load the data.
        /// </summary>
        private void LoadData()
        {
            // Rebuilds _ftoken from scratch in _token order, so any earlier sort order is dropped.
            _ftoken.Clear();
            SetCaption();
            if (_token == null)
            {
                return;
            }

            for (int i = 0; i < _token.Count; i++)
            {
                // A token appears only if the scanner holds data for it and it passes the current
                // trend filter; a token listed twice in _token is added twice.
                if (LiveScannerData.IsTokenAvailable(_token[i]) && PassesTrendFilter(_token[i]))
                {
                    _ftoken.Add(_token[i]);
                }
            }

            // The row count must follow _ftoken, because the paint and click handlers index into
            // it by row.
            _tbl1.RowCount = _ftoken.Count;
            _tbl1.InvalidateTable();
        }

        /// <summary>
        /// Method that paints the cell (MA Data table).
        /// </summary>
        /// <param name="e">Event.</param>
        private void tbl_PaintCell(PaintCellArgs e)
        {
            // Rows without a token, and tokens without scanner items, return without setting a
            // cell value.
            if (_ftoken == null || _ftoken.Count <= 0 || e.Row >= _ftoken.Count)
            {
                return;
            }

            int t = _ftoken[e.Row];
            if (LiveScannerData.GetLSItems(t) == null)
            {
                return;
            }

            // An ID not matched below leaves the cell empty.
            string d = "";
            if (e.ID == "Exchange")
            {
                d = Symbols.Symbols.MarketName(t);
            }
            else if (e.ID == "Name")
            {
                d = Symbols.Symbols.Name(t);
            }
            else if (e.ID == "Ticker")
            {
                d = Symbols.Symbols.Ticker(t);
            }
            else if (e.ID == "SYMBOL_TPRICE" || e.ID == "SYMBOL_TICK" || e.ID == "SYMBOL_CHANGE" || e.ID == "SYMBOL_CHANGEPC")
            {
                // These four IDs are passed straight through as symbol field names, so the cell
                // shows the stored text without formatting.
                d = Data.Symbol.Value(t, e.ID);
            }
            else if (e.ID == "14DMAVG")
            {
                d = LiveScannerData.GetMovingAvg(t, 14).ToString("F2");
            }
            else if (e.ID == "50DMVG")
            {
                d = LiveScannerData.GetMovingAvg(t, 50).ToString("F2");
            }
            else if (e.ID == "100DMVG")
            {
                d = LiveScannerData.GetMovingAvg(t, 100).ToString("F2");
            }
            else if (e.ID == "200DMVG")
            {
                d = LiveScannerData.GetMovingAvg(t, 200).ToString("F2");
            }
            else if (e.ID == "PER14DMAVG")
            {
                d = PercentFromAvg(t, 14);
            }
            else if (e.ID == "PER50DMVG")
            {
                d = PercentFromAvg(t, 50);
            }
            else if (e.ID == "PER100DMVG")
            {
                d = PercentFromAvg(t, 100);
            }
            else if (e.ID == "PER200DMVG")
            {
                d = PercentFromAvg(t, 200);
            }

            // The order-button IDs replace the value with a bold white letter on a red badge,
            // inset 2 pixels on each side.
            if (e.ID == "BUYORD")
            {
                d = "  B";
                e.TextColor = Color.White;
                e.FillColor = Color.Red;
                e.TextBold = true;
                e.Rect = new Rectangle(e.Rect.X + 2, e.Rect.Y + 2, e.Rect.Width - 4, e.Rect.Height - 4);
            }
            else if (e.ID == "SELLORD")
            {
                d = "  S";
                e.TextColor = Color.White;
                e.FillColor = Color.Red;
                e.TextBold = true;
                e.Rect = new Rectangle(e.Rect.X + 2, e.Rect.Y + 2, e.Rect.Width - 4, e.Rect.Height - 4);
            }

            // StartsWith("SYMBOL_CHANGE") covers both SYMBOL_CHANGE and SYMBOL_CHANGEPC. A leading
            // minus gets the down color, text starting "0.00" or "NA" keeps the default, and
            // anything else gets the up color: "-1.25" shows as down and "3.40" as up.
            if (e.ID.StartsWith("SYMBOL_CHANGE") ||
                e.ID.StartsWith("PER14DMAVG") ||
                e.ID.StartsWith("PER50DMVG") ||
                e.ID.StartsWith("PER100DMVG") ||
                e.ID.StartsWith("PER200DMVG"))
            {
                if (d.StartsWith("-"))
                {
                    e.TextColor = TableDefaults.ChangeDownColor;
                }
                else if (!d.StartsWith("0.00") && !d.StartsWith("NA"))
                {
                    e.TextColor = TableDefaults.ChangeUpColor;
                }
            }

            e.CellValue = d;
        }

        private void tbl_CellClick(int rowIndex, int columnIndex, string columnId)
        {
            // Any valid cell click records the row's token as the last selected one; only the
            // order columns do more.
            if (rowIndex < 0 || rowIndex >= _ftoken.Count)
                return;

            int t = _ftoken[rowIndex];
            LoginManager.LastTokenSelected = t;

            // For the buy and sell columns, tokens below 1000 are refused with a warning.
            // Otherwise TradeFactory opens the order form, and any exception it throws is shown in
            // an error box instead of propagating.
            if (columnId == "BUYORD")
            {
                // Handle buy order
                if (t < 1000)
                {
                    System.Windows.Forms.MessageBox.Show("Invalid symbol selected.", "Error",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }

                try
                {
                    LoginManager.LastTokenSelected = t;
                    TradeFactory.BuyOrder(t);
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show($"Error opening buy form: {ex.Message}", "Error",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
            else if (columnId == "SELLORD")
            {
                // Handle sell order
                if (t < 1000)
                {
                    System.Windows.Forms.MessageBox.Show("Invalid symbol selected.", "Error",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }

                try
                {
                    LoginManager.LastTokenSelected = t;
                    TradeFactory.SellOrder(t);
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show($"Error opening sell form: {ex.Message}", "Error",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Method to set the caption.
        /// </summary>
        private void SetCaption()
        {
            // Example: with watchlist "Tech" and the uptrend tab, the caption is the localized
            // title followed by " [WatchList - Tech] [Filter: Consistent Uptrend]"; "All" adds no
            // filter part. The text goes to Parent, so the control must already be hosted when
            // this runs.
            string filterInfo = _selectedTrendFilter != "All" ? $" [Filter: {_selectedTrendFilter}]" : "";
            Parent.Text = Strings.Strings.Get("MOVINGAVERAGE") + $" [WatchList - {_wlName}]" + filterInfo;
        }

        /// <summary>
        /// Dispose references.
        /// </summary>
        /// <param name="disposing">True to keep references else false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container that the layout panels were created with.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// General windows code.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel(components);
            this.tabControlTrendFilter = new System.Windows.Forms.TabControl();
            this.tabPageAll = new System.Windows.Forms.TabPage();
            this.tabPageUptrend = new System.Windows.Forms.TabPage();
            this.tabPageDowntrend = new System.Windows.Forms.TabPage();
            this.tabPagePullback = new System.Windows.Forms.TabPage();
            this.tabPageBounce = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel2 = new Core.CTableLayoutPanel(components);
            this.cbmarket = new System.Windows.Forms.ComboBox();
            this.label1 = new Core.CLabel();
            this.panel1 = new Core.CPanel();
            this.btnapply = new System.Windows.Forms.Button();
            this.pnlImage = new Core.CPanel();
            this.TableContainer.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tabControlTrendFilter.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();

            // ToolBarContainer
            this.ToolBarContainer.Size = new System.Drawing.Size(858, 30);

            // TableContainer
            this.TableContainer.Controls.Add(pnlImage);
            this.TableContainer.Controls.Add(tableLayoutPanel2);
            this.TableContainer.Controls.Add(tableLayoutPanel1);
            this.TableContainer.Location = new System.Drawing.Point(0, 30);
            this.TableContainer.Margin = new System.Windows.Forms.Padding(0);
            this.TableContainer.Size = new System.Drawing.Size(858, 276);

            // tableLayoutPanel1
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tabControlTrendFilter, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 2);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(854, 35);
            this.tableLayoutPanel1.TabIndex = 0;

            // tabControlTrendFilter
            this.tabControlTrendFilter.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControlTrendFilter.Controls.Add(this.tabPageAll);
            this.tabControlTrendFilter.Controls.Add(this.tabPageUptrend);
            this.tabControlTrendFilter.Controls.Add(this.tabPageDowntrend);
            this.tabControlTrendFilter.Controls.Add(this.tabPagePullback);
            this.tabControlTrendFilter.Controls.Add(this.tabPageBounce);
            this.tabControlTrendFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlTrendFilter.Location = new System.Drawing.Point(0, 0);
            this.tabControlTrendFilter.Margin = new System.Windows.Forms.Padding(0);
            this.tabControlTrendFilter.Name = "tabControlTrendFilter";
            this.tabControlTrendFilter.SelectedIndex = 0;
            this.tabControlTrendFilter.Size = new System.Drawing.Size(854, 35);
            this.tabControlTrendFilter.TabIndex = 0;
            this.tabControlTrendFilter.SelectedIndexChanged += new System.EventHandler(this.tabControlTrendFilter_SelectedIndexChanged);

            // tabPageAll
            this.tabPageAll.Location = new System.Drawing.Point(4, 26);
            this.tabPageAll.Name = "tabPageAll";
            this.tabPageAll.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAll.Size = new System.Drawing.Size(846, 5);
            this.tabPageAll.TabIndex = 0;
            this.tabPageAll.Text = "All";
            this.tabPageAll.UseVisualStyleBackColor = true;

            // tabPageUptrend
            this.tabPageUptrend.Location = new System.Drawing.Point(4, 26);
            this.tabPageUptrend.Name = "tabPageUptrend";
            this.tabPageUptrend.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUptrend.Size = new System.Drawing.Size(846, 5);
            this.tabPageUptrend.TabIndex = 1;
            this.tabPageUptrend.Text = "Consistent Uptrend";
            this.tabPageUptrend.UseVisualStyleBackColor = true;

            // tabPageDowntrend
            this.tabPageDowntrend.Location = new System.Drawing.Point(4, 26);
            this.tabPageDowntrend.Name = "tabPageDowntrend";
            this.tabPageDowntrend.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDowntrend.Size = new System.Drawing.Size(138, 5);
            this.tabPageDowntrend.TabIndex = 2;
            this.tabPageDowntrend.Text = "Consistent Downtrend";
            this.tabPageDowntrend.UseVisualStyleBackColor = true;

            // tabPagePullback
            this.tabPagePullback.Location = new System.Drawing.Point(4, 26);
            this.tabPagePullback.Name = "tabPagePullback";
            this.tabPagePullback.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePullback.Size = new System.Drawing.Size(138, 5);
            this.tabPagePullback.TabIndex = 3;
            this.tabPagePullback.Text = "Short-term Pullback in Uptrend";
            this.tabPagePullback.UseVisualStyleBackColor = true;

            // tabPageBounce
            this.tabPageBounce.Location = new System.Drawing.Point(4, 26);
            this.tabPageBounce.Name = "tabPageBounce";
            this.tabPageBounce.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBounce.Size = new System.Drawing.Size(138, 5);
            this.tabPageBounce.TabIndex = 4;
            this.tabPageBounce.Text = "Short-term Bounce in Downtrend";
            this.tabPageBounce.UseVisualStyleBackColor = true;

            // tableLayoutPanel2
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel2.Controls.Add(this.cbmarket, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnapply, 2, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(2, 37);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(854, 237);
            this.tableLayoutPanel2.TabIndex = 4;

            // cbmarket
            this.cbmarket.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbmarket.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbmarket.FormattingEnabled = true;
            this.cbmarket.Location = new System.Drawing.Point(554, 212);
            this.cbmarket.Margin = new System.Windows.Forms.Padding(0);
            this.cbmarket.Name = "cbmarket";
            this.cbmarket.Size = new System.Drawing.Size(190, 22);
            this.cbmarket.TabIndex = 3;
            this.cbmarket.SelectedIndexChanged += new EventHandler(this.cbmarket_SelectedIndexChanged);

            // label1
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(3, 215);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(102, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "Change Watchlist";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // panel1
            this.panel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanel2.SetColumnSpan(this.panel1, 3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(854, 208);
            this.panel1.TabIndex = 4;

            // btnapply
            this.btnapply.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnapply.Location = new System.Drawing.Point(757, 211);
            this.btnapply.Name = "btnapply";
            this.btnapply.Size = new System.Drawing.Size(92, 22);
            this.btnapply.TabIndex = 5;
            this.btnapply.Text = "Apply";
            this.btnapply.UseVisualStyleBackColor = true;
            this.btnapply.Click += new EventHandler(this.btnapply_Click);

            // pnlImage
            this.pnlImage.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top;
            this.pnlImage.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.pnlImage.Location = new System.Drawing.Point(831, 2);
            this.pnlImage.Margin = new System.Windows.Forms.Padding(0);
            this.pnlImage.Name = "pnlImage";
            this.pnlImage.Size = new System.Drawing.Size(28, 28);
            this.pnlImage.TabIndex = 6;
            this.pnlImage.Visible = false;

            // MovingAverage
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MovingAverage";
            this.Size = new System.Drawing.Size(858, 306);

            this.TableContainer.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tabControlTrendFilter.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
        }
    }

}
