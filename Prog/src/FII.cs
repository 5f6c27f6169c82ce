/*
 * Shows three tabbed grids inside a WndFrame window. Two grids are filled from compressed,
 * tab-separated text files under the all-users Data folder, and the third is filled asynchronously
 * from a data server endpoint. Each grid is a Table whose cells are produced on demand by a
 * PaintCell handler that reads from the matching list, so loading only replaces the list, sets
 * RowCount and invalidates. Switching tabs swaps the visible grid into pnlview, reloads that tab's
 * data and tells the optional FIICharting window which tab is active. A toolbar exports the
 * current tab as text or opens a help link.
 */
using AppLogs;
using Core;
using Core.Table;
using Images;
using Newtonsoft.Json;
using Strings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using X.Pack;
namespace Prog
{
    public class FII : WndFrame
    {
        /// <summary>
        /// Ends with a backslash so file names such as FII.txt can be appended directly.
        /// </summary>
        readonly string path = LoginManager.AllUsersPath + "\\Data\\";
        /// <summary>
        /// Rows for the first tab; replaced with a new list on each FIICheck, and a one-field input
        /// line becomes a placeholder row whose Date is "Totals".
        /// </summary>
        private List<FIIInfo> fiidata;
        /// <summary>
        /// Rows for the second tab, built with the five-value FIIInfo constructor; rebuilt by
        /// DIICheck whenever that tab is selected.
        /// </summary>
        private List<FIIInfo> diidata;
        /// <summary>
        /// Null until the third tab is first selected; tbl3_PaintCell and the export both check for
        /// null.
        /// </summary>
        private List<CorrelationInfo> corrdata;
        private Table tbl1;
        private Table tbl2;
        private Table tbl3;
        /// <summary>
        /// Fetched from TableManagers by key in TableCreation and stored back under the same keys
        /// in OnHandleDestroyed.
        /// </summary>
        private TableManager tm1;
        private TableManager tm2;
        private TableManager tm3;
        /// <summary>
        /// Only set by the second constructor; every use goes through ?. so the parameterless
        /// constructor works without a chart.
        /// </summary>
        private FIICharting cBDCharting;
        private IContainer components;
        private CLabel lblnote;
        private CTableLayoutPanel tableLayoutPanel1;
        private TabControl tabControl1;
        private TabPage tabPageFII;
        private TabPage tabPageDII;
        private TabPage tabPageCorr;
        private CPanel pnlview;
        private CPanel pnlicon;
        /// <summary>
        /// Column IDs double as the switch keys in tbl1_PaintCell and as string keys for the
        /// localized export headers in OnCopyExcel, so renaming one means changing both places.
        /// </summary>
        readonly TableColumn[] col = [
            new TableColumn("DATE", 80, 0, true, false),
            new TableColumn("EQUITYDEBT", 55, 1, true, false),
            new TableColumn("GROSSPUR", 80, 2, true, true, TableDefaults.BidLight, TableDefaults.BidDark),
            new TableColumn("GROSSSALE", 80, 3, true, true, TableDefaults.AskLight, TableDefaults.AskDark),
            new TableColumn("NETINVESTMENT", 80, 4, true, true),
            new TableColumn("INVESTMENTUS", 100, 5, true, true),
            new TableColumn("CONVERSION", 80, 6, true, true)];

        /// <summary>
        /// The first five IDs of col without the two extra columns; matched by tbl2_PaintCell and
        /// the second-tab export.
        /// </summary>
        readonly TableColumn[] col1 = [
            new TableColumn("DATE", 100, 0, true, false),
            new TableColumn("EQUITYDEBT", 85, 1, true, false),
            new TableColumn("GROSSPUR", 100, 2, true, true, TableDefaults.BidLight, TableDefaults.BidDark),
            new TableColumn("GROSSSALE", 105, 3, true, true, TableDefaults.AskLight, TableDefaults.AskDark),
            new TableColumn("NETINVESTMENT", 105, 4, true, true)];

        /// <summary>
        /// IDs match the cases in tbl3_PaintCell, where Month is the only column left uncoloured.
        /// </summary>
        readonly TableColumn[] col2 = [
            new TableColumn("Month", 70, 0, true, false),
            new TableColumn("FIINET", 85, 1, true, true),
            new TableColumn("DIINET", 85, 2, true, true),
            new TableColumn("NIFTY50", 70, 3, true, true),
            new TableColumn("NIFTY500", 70, 4, true, true),
            new TableColumn("MIDCAP", 70, 5, true, true),
            new TableColumn("SMALLCAP", 70, 6, true, true),
            new TableColumn("SENSEX", 70, 7, true, true)];

        /// <summary>
        /// Holds "FII", "DII" or "CORR", the key passed to FIICharting.TabChageBasedOnParentForm;
        /// updated only by tab changes.
        /// </summary>
        public string selectedTab = "FII";

        public FII()
        {
            InitializeComponent();
            // The controls must exist before this call, because it adds the grid and toolbar into
            // pnlview and pnlicon.
            TableCreation();
            tabControl1.SelectedIndex = 0;
            // Loads the first tab directly; the other two tabs load their data only when they are
            // selected.
            FIICheck();
            Logs.WriteFeatureCount("FIIACTIVITIES");
        }

        public FII(FIICharting cBDCharting)
        {
            this.cBDCharting = cBDCharting;
            InitializeComponent();
            TableCreation();
            tabControl1.SelectedIndex = 0;
            FIICheck();
            Logs.WriteFeatureCount("FIIACTIVITIES");
        }

        public void SelectTab(int index)
        {
            // An index at or beyond TabCount is ignored; a real change raises
            // SelectedIndexChanged, which loads that tab.
            if (tabControl1 != null && index < tabControl1.TabCount)
            {
                tabControl1.SelectedIndex = index;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        private void TableCreation()
        {

            // Get returns whatever manager is stored under each key, so state stored by an earlier
            // instance carries over.
            tm1 = TableManagers.Get("FII");
            tm2 = TableManagers.Get("DII");
            tm3 = TableManagers.Get("CORR");
            tbl1 = new Table(tm1, col);
            tbl2 = new Table(tm2, col1);
            tbl3 = new Table(tm3, col2);
            // Only the third grid is given Fill docking here.
            tbl3.Grid.Dock = DockStyle.Fill;
            tbl1.PaintCell += new Table.OnPaintCell(tbl1_PaintCell);
            tbl2.PaintCell += new Table.OnPaintCell(tbl2_PaintCell);
            tbl3.PaintCell += new Table.OnPaintCell(tbl3_PaintCell);

            // Only the first grid is shown at start; tabControl1_SelectedIndexChanged swaps grids
            // in and out of pnlview.
            pnlview.Controls.Add(tbl1.Grid);

            ToolStrip toolStrip7 = new();
            ToolStripButton toolStripButtonRefresh = new(Images.Images.Get("COPYTOEXCEL"))
            {
                ToolTipText = "Copy to XL"
            };
            // Exports the current tab through OnCopyExcel.
            toolStripButtonRefresh.Click += new EventHandler(OnCopyExcel);

            toolStrip7.Items.Add(toolStripButtonRefresh);
            toolStripButtonRefresh.Margin = new Padding(0, 0, 0, 2);
            toolStrip7.BackColor = Color.Transparent;
            toolStrip7.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip7.Renderer = new ToolStripOverride();
            toolStrip7.Cursor = Cursors.Hand;

            CToolStrip toolStrip1 = new();
            ToolStripButton tb2 = new(Images.Images.Get("HELP"))
            {
                ToolTipText = Strings.Strings.Get("HELP")
            };
            tb2.Click += new EventHandler(tb2_Click);
            // The help button goes onto the same strip as the export button, so both sit together
            // in pnlicon.
            toolStrip7.Items.Add(tb2);
            toolStrip7.BackColor = Color.Transparent;
            toolStrip7.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip7.Renderer = new ToolStripOverride();
            toolStrip7.Cursor = Cursors.Hand;
            // Right anchoring keeps the strip against the right edge of pnlicon when it resizes.
            toolStrip7.Anchor = AnchorStyles.Right;


            pnlicon.Controls.Add(toolStrip7);


            lblnote.Text = "* " + Strings.Strings.Get("DATAFROMSEBI");
        }

        private void tb2_Click(object sender, EventArgs e)
        {
            // Does nothing when the menu links have no FII entry or the entry is empty; otherwise
            // the link is handed to the shell to open with its default handler.
            if (FeatureMaster.MenuLinks.ContainsKey("FII"))
            {
                string menuLink = FeatureMaster.MenuLinks["FII"];
                if (menuLink == "")
                {
                    return;
                }
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(menuLink) { UseShellExecute = true });
            }
        }

        private void Oncharting(object sender, EventArgs e)
        {
            // Opens the FrmFIICharting window through the workspace manager, using the bounds
            // WindowsBound holds for it.
            WorkSpace.Manager.Create("FrmFIICharting", null, WindowsBound.Get("FrmFIICharting"));
        }

        private void OnCopyExcel(object sender, EventArgs e)
        {

            // Export is gated by the COPYTOEXCEL feature; when it is not accepted, the click does
            // nothing.
            if (!FeatureMaster.Accepted("COPYTOEXCEL"))
            {
                return;
            }

            string VSPath = "";
            string savep = "";

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.AddExtension = true;
            saveFileDialog.Filter = "CSV Files (*.csv)|*.csv|Text Files (*.txt)|*.txt";

            // Cancelling the dialog ends the export without writing anything.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                VSPath = saveFileDialog.FileName;
            }
            else
            {
                return;
            }


            if (VSPath.Trim() == "")
                return;
            // Both strings are built by concatenation, and the header keeps a trailing tab after
            // its last column.
            string data = "", header = "";
            // Branches by tab index, matching the page order in tabControl1: 0 FII, 1 DII, 2
            // Correlation.
            if (tabControl1.SelectedIndex == 0)
            {


                for (int k = 0; k < col.Length; k++)
                {
                    // Header text is the localized string for each column ID, in grid column
                    // order.
                    header += Strings.Strings.Get(col[k].ID) + "\t";
                }

                for (int i = 0; i < fiidata.Count; i++)
                {
                    // Placeholder rows export as the word Totals alone; other rows write all seven
                    // values tab-separated, with the investment fields in their raw text form
                    // (parentheses kept) rather than as formatted in the grid.
                    if (fiidata[i].Date == "Totals")
                    {
                        data += "Totals \r\n";
                    }
                    else
                    {
                        data += fiidata[i].Date + "\t" + fiidata[i].EquityDebt + "\t" + fiidata[i].GrossPurchase.ToString() + "\t" + fiidata[i].GrossSale.ToString() + "\t" + fiidata[i].Investment + "\t" + fiidata[i].InvestmentUs + "\t" + fiidata[i].Conversion.ToString() + "\r\n";
                    }
                }
            }
            else if (tabControl1.SelectedIndex == 1)
            {
                for (int k = 0; k < col1.Length; k++)
                {
                    header += Strings.Strings.Get(col1[k].ID) + "\t";
                }

                for (int i = 0; i < diidata.Count; i++)
                {
                    if (diidata[i].Date == "Totals")
                    {
                        data += "Totals \r\n";
                    }
                    else
                    {
                        // Five values per row; unlike the grid, a zero gross purchase is written
                        // as-is.
                        data += diidata[i].Date + "\t" + diidata[i].EquityDebt + "\t" + diidata[i].GrossPurchase.ToString() + "\t" + diidata[i].GrossSale.ToString() + "\t" + diidata[i].Investment + "\r\n";
                    }
                }
            }
            else if (tabControl1.SelectedIndex == 2)
            {

                for (int k = 0; k < col2.Length; k++)
                {
                    header += Strings.Strings.Get(col2[k].ID) + "\t";
                }
                // Rows are written with two decimals, without the thousands grouping or the
                // percent sign used on screen.
                if (corrdata != null)
                {
                    for (int i = 0; i < corrdata.Count; i++)
                    {
                        data += corrdata[i].Date + "\t" + corrdata[i].FIInet.ToString("F2") + "\t" + corrdata[i].DIInet.ToString("F2") + "\t" + corrdata[i].Nifty50.ToString("F2") + "\t" + corrdata[i].Nifty500.ToString("F2") + "\t" + corrdata[i].MidCap.ToString("F2") + "\t" + corrdata[i].SmallCap.ToString("F2") + "\t" + corrdata[i].Sensex.ToString("F2") + "\r\n";
                    }
                }
            }
            // Header line, CRLF, then the data rows; the content is tab-separated whichever
            // extension was chosen.
            savep = header + "\r\n" + data;
            // FileMode.Create overwrites an existing file, and Encoding.Unicode writes UTF-16 with
            // a byte-order mark.
            try
            {
                using StreamWriter sw = new StreamWriter(new FileStream(VSPath, FileMode.Create, FileAccess.ReadWrite), Encoding.Unicode);
                sw.Write(savep);
            }
            catch (Exception ex)
            {
                // Write failures are only logged; the user gets no message.
                Logs.Write(ex);
            }


        }

        private void tbl1_PaintCell(PaintCellArgs e)
        {
            // An empty or missing list, or a row past its end, leaves the cell untouched; this
            // covers the grid repainting with an old RowCount after a reload.
            if (fiidata == null || !(fiidata.Count > 0) || e.Row >= fiidata.Count)
                return;

            string result = "";

            switch (e.ID)
            {
                case "DATE":
                    result = fiidata[e.Row].Date;
                    break;

                case "EQUITYDEBT":
                    result = fiidata[e.Row].EquityDebt;
                    break;

                case "GROSSPUR":
                    // Row 10 is drawn as a grey band: its numeric cells stay empty, and the end of
                    // the method fills it dark grey with white text.
                    if (e.Row == 10)
                        break;
                    result = fiidata[e.Row].GrossPurchase.ToString("F2");
                    break;

                case "GROSSSALE":
                    if (e.Row == 10)
                        break;
                    result = fiidata[e.Row].GrossSale.ToString("F2");
                    break;

                case "NETINVESTMENT":
                    if (e.Row == 10)
                        break;
                    // Negative amounts arrive wrapped in parentheses. The brackets are stripped
                    // for parsing and then put back around the two-decimal value, e.g. "(1234.5)"
                    // gives "(1234.50)" and "87" gives "87.00".
                    result = fiidata[e.Row].Investment;
                    float lk = float.Parse(result.TrimStart(['(']).TrimEnd([')']));
                    result = result.StartsWith("(") ? "(" + lk.ToString("F2") + ")" : lk.ToString("F2");
                    break;

                case "INVESTMENTUS":
                    if (e.Row == 10)
                        break;
                    result = fiidata[e.Row].InvestmentUs;
                    float lkk = float.Parse(result.TrimStart(['(']).TrimEnd([')']));
                    result = result.StartsWith("(") ? "(" + lkk.ToString("F2") + ")" : lkk.ToString("F2");
                    break;

                case "CONVERSION":

                    // Zero, or any value below 1, formats as "0.xx" and is shown blank; e.g.
                    // 83.256 shows "Rs.83.26".
                    result = "Rs." + fiidata[e.Row].Conversion.ToString("F2");
                    if (fiidata[e.Row].Conversion.ToString("F2").StartsWith("0"))
                    {
                        result = "";
                    }
                    break;

                default:
                    break;
            }
            // Text colour follows the formatted string: a leading "(" or "-" gets the down colour,
            // "0.00" and "NA" keep the default, and anything else gets the up colour.
            if (e.ID == "NETINVESTMENT" || e.ID == "INVESTMENTUS")
            {
                if (result.StartsWith("(") || result.StartsWith("-"))
                {
                    e.TextColor = TableDefaults.ChangeDownColor;
                }
                else if (!result.StartsWith("0.00") && !result.StartsWith("NA"))
                {
                    e.TextColor = TableDefaults.ChangeUpColor;
                }
            }

            // Applied last so it overrides the up/down colouring on row 10.
            if (e.Row == 10)
            {
                e.FillColor = System.Drawing.Color.DarkGray;
                e.TextColor = System.Drawing.Color.White;
            }
            // A cell with an unmatched ID gets an empty string.
            e.CellValue = result;
        }



        /// <summary>
        /// Works like tbl1_PaintCell for the five-column grid, with row 5 as the grey band instead
        /// of row 10.
        /// </summary>
        private void tbl2_PaintCell(PaintCellArgs e)
        {
            if (diidata == null || !(diidata.Count > 0) || e.Row >= diidata.Count)
                return;

            string result = "";

            switch (e.ID)
            {
                case "DATE":
                    result = diidata[e.Row].Date;
                    break;

                case "EQUITYDEBT":
                    result = diidata[e.Row].EquityDebt;
                    break;

                case "GROSSPUR":
                    if (e.Row == 5)
                        break;
                    result = diidata[e.Row].GrossPurchase.ToString("F2");
                    // A zero gross purchase, or any value below 1, is left blank on this grid
                    // only.
                    if (result.StartsWith("0"))
                    {
                        result = "";
                    }
                    break;

                case "GROSSSALE":
                    if (e.Row == 5)
                        break;
                    result = diidata[e.Row].GrossSale.ToString("F2");
                    break;

                case "NETINVESTMENT":
                    if (e.Row == 5)
                        break;
                    result = diidata[e.Row].Investment;
                    float lk = float.Parse(result.TrimStart(['(']).TrimEnd([')']));
                    result = (result.StartsWith("(")) ? "(" + lk.ToString("F2") + ")" : lk.ToString("F2");
                    break;

                default:
                    break;
            }
            if (e.ID == "NETINVESTMENT")
            {
                if (result.StartsWith("(") || result.StartsWith("-"))
                {
                    e.TextColor = TableDefaults.ChangeDownColor;
                }
                else if (!result.StartsWith("0.00") && !result.StartsWith("NA"))
                {
                    e.TextColor = TableDefaults.ChangeUpColor;
                }
            }
            if (e.Row == 5)
            {
                e.FillColor = System.Drawing.Color.DarkGray;
                e.TextColor = System.Drawing.Color.White;
            }
            e.CellValue = result;
        }

        private void tbl3_PaintCell(PaintCellArgs e)
        {
            if (corrdata == null || !(corrdata.Count > 0) || e.Row >= corrdata.Count)
                return;

            // Numeric cells set numValue as well as text, so colouring uses the number rather than
            // the formatted string.
            var dataItem = corrdata[e.Row];
            string result = "";
            double numValue = 0;

            switch (e.ID)
            {
                case "Month":
                    result = dataItem.Date;
                    break;

                case "FIINET":
                    // "#,###" rounds to whole units with group separators, e.g. 12345.6 gives
                    // "12,346", and a zero value gives an empty string.
                    result = dataItem.FIInet.ToString("#,###");
                    numValue = dataItem.FIInet;
                    break;

                case "DIINET":
                    result = dataItem.DIInet.ToString("#,###");
                    numValue = dataItem.DIInet;
                    break;

                case "NIFTY50":
                    // The percent sign is appended as text and the value is not scaled, e.g. 1.234
                    // shows "1.23%".
                    result = dataItem.Nifty50.ToString("F2") + "%";
                    numValue = dataItem.Nifty50;
                    break;

                case "NIFTY500":
                    result = dataItem.Nifty500.ToString("F2") + "%";
                    numValue = dataItem.Nifty500;
                    break;

                case "MIDCAP":
                    result = dataItem.MidCap.ToString("F2") + "%";
                    numValue = dataItem.MidCap;
                    break;

                case "SMALLCAP":
                    result = dataItem.SmallCap.ToString("F2") + "%";
                    numValue = dataItem.SmallCap;
                    break;

                case "SENSEX":
                    result = dataItem.Sensex.ToString("F2") + "%";
                    numValue = dataItem.Sensex;
                    break;
            }

            // Apply color coding for numeric values (not for Month column)
            if (e.ID != "Month")
            {
                // numValue stays 0 for an unmatched ID, so those cells and true zeros keep the
                // default colour.
                if (numValue < 0)
                {
                    e.TextColor = TableDefaults.ChangeDownColor;
                }
                else if (numValue > 0)
                {
                    e.TextColor = TableDefaults.ChangeUpColor;
                }
            }

            e.CellValue = result;
        }







        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Hands the three managers back to TableManagers so the next window's TableCreation
            // gets them from Get.
            TableManagers.Set("FII", tm1);
            TableManagers.Set("DII", tm2);
            TableManagers.Set("CORR", tm3);

            base.OnHandleDestroyed(e);
        }

        private void FIICheck()
        {
            try
            {
                // The list is replaced first, so a missing file or empty content leaves an empty
                // list while RowCount keeps its old value; the bounds check in tbl1_PaintCell
                // leaves those rows blank.
                fiidata = new List<FIIInfo>();
                string File = path + "FII.txt";
                if (!System.IO.File.Exists(File))
                {
                    return;
                }

                using StreamReader sr = new StreamReader(File);
                // The file is read as raw bytes and decompressed to text; an empty result means
                // there is nothing to show.
                string res = X.Pack.Compression.Decompress(System.IO.File.ReadAllBytes(File));
                if (res == "")
                {
                    return;
                }

                // One record per CRLF line. RemoveEmptyEntries on tabs means a blank field
                // shortens the row, so the field count, not position, decides the row shape.
                string[] lines = res.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                foreach (string line in lines)
                {
                    string[] items = line.Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                    if (items.Length == 7)
                    {
                        // Seven fields: GetDate reformats the date from YYYYMMDD, and the first
                        // three characters of the last field are skipped before the conversion
                        // value is parsed.
                        fiidata.Add(new FIIInfo(GetDate(items[0]), items[1], float.Parse(items[2]), float.Parse(items[3]), items[4], items[5], float.Parse(items[6].Substring(3))));
                    }
                    //this check has been added since the sebi is not sending all the fields
                    if (items.Length == 6)
                    {
                        // Six fields: the date is kept as written and conversion is 0, which
                        // tbl1_PaintCell shows blank.
                        fiidata.Add(new FIIInfo(items[0], items[1], float.Parse(items[2]), float.Parse(items[3]), items[4], items[5], 0));
                    }
                    if (items.Length == 1)
                    {
                        // A single-field line becomes a Totals placeholder with zeros and empty
                        // strings.
                        fiidata.Add(new FIIInfo("Totals", "", 0, 0, "", "", 0));
                    }
                }
                // Only reached when every line parsed; a parse failure jumps to the catch, and the
                // grid keeps its previous row count.
                tbl1.RowCount = fiidata.Count;
                tbl1.InvalidateTable();
            }
            catch (Exception e)
            {
                Logs.Write(e, "FII Activities");
            }
        }

        private void DIICheck()
        {
            try
            {
                diidata = new List<FIIInfo>();
                string File = path + "DII.txt";
                if (!System.IO.File.Exists(File))
                {
                    return;
                }

                using StreamReader sr = new StreamReader(File);
                string res = X.Pack.Compression.Decompress(System.IO.File.ReadAllBytes(File));
                if (res == "")
                {
                    return;
                }

                // The text has two sections separated by "||". Dates in the first section are
                // reformatted with GetDate, while the second keeps dates as written and may hold
                // Totals lines. Text without a second section throws on xdata[1] and ends in the
                // catch.
                string[] xdata = res.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                string[] lines = xdata[0].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                foreach (string line in lines)
                {
                    string[] items = line.Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                    if (items.Length == 5)
                    {
                        diidata.Add(new FIIInfo(GetDate(items[0]), items[1], float.Parse(items[2]), float.Parse(items[3]), items[4]));
                    }
                }

                lines = xdata[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                foreach (string line in lines)
                {
                    string[] items = line.Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                    if (items.Length == 5)
                    {
                        diidata.Add(new FIIInfo(items[0], items[1], float.Parse(items[2]), float.Parse(items[3]), items[4]));
                    }
                    if (items.Length == 1)
                    {
                        diidata.Add(new FIIInfo("Totals", "", 0, 0, ""));
                    }
                }
                tbl2.RowCount = diidata.Count;
                tbl2.InvalidateTable();
            }
            catch (Exception e)
            {
                Logs.Write(e, "FII Activities");
            }
        }

        /// <summary>
        /// Turns text such as "20240315" into "MAR 2024", with the month abbreviation taken from
        /// the current culture before upper-casing. Null input or input shorter than 8 is returned
        /// unchanged, and a month outside 1–12 makes DateTime throw, which also returns the input.
        /// </summary>
        private string GetCorrelationDate(string d)
        {
            if (d == null || d.Length < 8)
            {
                return d;
            }
            try
            {
                // Parse the leading YYYYMM digits
                int year = int.Parse(d.Substring(0, 4));
                int month = int.Parse(d.Substring(4, 2));

                // Create DateTime and format to "MMM YYYY"
                DateTime dateTime = new DateTime(year, month, 1);
                return dateTime.ToString("MMM yyyy").ToUpper();
            }
            catch
            {
                return d;
            }
        }

        private async Task LoadCorrelationAsync()
        {
            try
            {
                // The list is replaced before the await, so the grid reads an empty list while the
                // request runs.
                corrdata = new List<CorrelationInfo>();

                // The request goes over HTTPS to the server address in LoginManager.DataserverIp;
                // a null result or null Data leaves the list empty.
                var result = await EndPointService.GetKeyMetricsDataAsync<CorrelationResponse>("https://" + LoginManager.DataserverIp + "/api/eodanalytics/BulkData/ParticipantActivity/FiiDiiIndicesCorrelation");

                if (result?.Data != null)
                {
                    foreach (var item in result.Data)
                    {
                        corrdata.Add(new CorrelationInfo(
                            GetCorrelationDate(item.Date),
                            item.FIInet,
                            item.DIInet,
                            item.Nifty50returns,
                            item.Nifty500returns,
                            item.Niftymidcapreturns,
                            item.Niftysmallcapreturns,
                            item.Sensexreturns
                        ));
                    }
                }

                // Grid and chart updates are marshalled to the UI thread with Invoke; if the
                // window no longer has a handle, the loaded rows are not shown.
                if (IsHandleCreated)
                {
                    Invoke(new Action(() =>
                    {
                        tbl3.RowCount = corrdata.Count;
                        tbl3.InvalidateTable();
                        // Update the chart with the loaded Correlation data
                        cBDCharting?.SetCorrelationData(corrdata);
                        // The chart switches to its correlation view only after the data arrives,
                        // whereas the other two tabs switch it on selection.
                        cBDCharting?.TabChageBasedOnParentForm("CORR");
                    }));
                }
            }
            catch (Exception e)
            {
                Logs.Write(e, "FII Correlation");
            }
        }

        /// <summary>
        /// Turns YYYYMMDD text into DD-MM-YYYY, e.g. "20240315" becomes "15-03-2024"; only the
        /// first eight characters are used, and empty or shorter input is returned unchanged.
        /// </summary>
        private string GetDate(string d)
        {
            if (d == "" || d.Length < 8)
            {
                return d;
            }
            string year = d.Substring(0, 4);
            string month = d.Substring(4, 2);
            string day = d.Substring(6, 2);
            return day + "-" + month + "-" + year;
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing first ensures that only the selected tab's grid is in pnlview.
            pnlview.Controls.Clear();
            if (tabControl1.SelectedIndex == 0)
            {
                selectedTab = "FII";
                pnlview.Controls.Add(tbl1.Grid);

                // Data is reloaded from disk on every visit to the tab.
                FIICheck();
                cBDCharting?.TabChageBasedOnParentForm(selectedTab);
            }
            else if (tabControl1.SelectedIndex == 1)
            {
                selectedTab = "DII";
                pnlview.Controls.Add(tbl2.Grid);
                DIICheck();
                cBDCharting?.TabChageBasedOnParentForm(selectedTab);
            }
            else if (tabControl1.SelectedIndex == 2)
            {
                selectedTab = "CORR";
                pnlview.Controls.Add(tbl3.Grid);
                // Not awaited, so the handler returns at once; LoadCorrelationAsync catches and
                // logs its own errors and reloads on every visit.
                LoadCorrelationAsync();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer-created components held in the container before the base frame
            // cleans up.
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
            components = new Container();
            lblnote = new CLabel();
            tableLayoutPanel1 = new CTableLayoutPanel(components);
            tabControl1 = new TabControl();
            tabPageFII = new TabPage();
            tabPageDII = new TabPage();
            tabPageCorr = new TabPage();
            pnlview = new CPanel();
            pnlicon = new CPanel();
            TableContainer.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            tabControl1.SuspendLayout();
            SuspendLayout();
            // 
            // ToolBarContainer
            // 
            ToolBarContainer.Dock = DockStyle.Fill;
            ToolBarContainer.Size = new Size(748, 235);
            // 
            // TableContainer
            // 
            TableContainer.BackColor = SystemColors.Control;
            TableContainer.Controls.Add(tableLayoutPanel1);
            TableContainer.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            TableContainer.Location = new Point(0, 0);
            TableContainer.Margin = new Padding(0);
            TableContainer.Size = new Size(748, 235);
            // 
            // lblnote
            // 
            lblnote.Anchor = AnchorStyles.Left;
            lblnote.AutoSize = true;
            lblnote.Location = new Point(0, 214);
            lblnote.Margin = new Padding(0);
            lblnote.Name = "lblnote";
            lblnote.Size = new Size(0, 14);
            lblnote.TabIndex = 1;
            lblnote.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 68F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 37F));
            tableLayoutPanel1.Controls.Add(tabControl1, 0, 0);
            tableLayoutPanel1.Controls.Add(lblnote, 0, 2);
            tableLayoutPanel1.Controls.Add(pnlview, 0, 1);
            tableLayoutPanel1.Controls.Add(pnlicon, 1, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(2, 2);
            tableLayoutPanel1.Margin = new Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.Size = new Size(744, 231);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabPageFII);
            tabControl1.Controls.Add(tabPageDII);
            tabControl1.Controls.Add(tabPageCorr);
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            tabControl1.Location = new Point(3, 3);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(633, 24);
            tabControl1.TabIndex = 0;
            tabControl1.SelectedIndexChanged += tabControl1_SelectedIndexChanged;
            // 
            // tabPageFII
            // 
            tabPageFII.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            tabPageFII.Location = new Point(4, 23);
            tabPageFII.Name = "tabPageFII";
            tabPageFII.Padding = new Padding(3);
            tabPageFII.Size = new Size(625, 0);
            tabPageFII.TabIndex = 0;
            tabPageFII.Text = "FII";
            tabPageFII.UseVisualStyleBackColor = true;
            // 
            // tabPageDII
            // 
            tabPageDII.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            tabPageDII.Location = new Point(4, 23);
            tabPageDII.Name = "tabPageDII";
            tabPageDII.Padding = new Padding(3);
            tabPageDII.Size = new Size(27, 0);
            tabPageDII.TabIndex = 1;
            tabPageDII.Text = "DII";
            tabPageDII.UseVisualStyleBackColor = true;
            // 
            // tabPageCorr
            // 
            tabPageCorr.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            tabPageCorr.Location = new Point(4, 23);
            tabPageCorr.Name = "tabPageCorr";
            tabPageCorr.Padding = new Padding(3);
            tabPageCorr.Size = new Size(27, 0);
            tabPageCorr.TabIndex = 2;
            tabPageCorr.Text = "Correlation";
            tabPageCorr.UseVisualStyleBackColor = true;
            // 
            // pnlview
            // 
            tableLayoutPanel1.SetColumnSpan(pnlview, 3);
            pnlview.Dock = DockStyle.Fill;
            pnlview.Location = new Point(3, 33);
            pnlview.Name = "pnlview";
            pnlview.Size = new Size(738, 175);
            pnlview.TabIndex = 2;
            // 
            // pnlicon
            // 
            pnlicon.Anchor = AnchorStyles.Right;
            tableLayoutPanel1.SetColumnSpan(pnlicon, 2);
            pnlicon.Location = new Point(642, 3);
            pnlicon.Name = "pnlicon";
            pnlicon.Size = new Size(99, 24);
            pnlicon.TabIndex = 3;
            // 
            // FII
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "FII";
            Size = new Size(748, 235);
            TableContainer.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            tabControl1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
