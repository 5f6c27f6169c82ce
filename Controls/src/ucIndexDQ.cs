/*
 * Shows a two-column quote grid for one index, with localised labels on the left and values on the
 * right. The table asks for values only when it paints a cell: tbl_PaintCell looks up the row in
 * Functions and Index. Rows 0 to 4 have an Index key and read current values from Data.Index by
 * position. The other rows compute or fetch high/low, range, moving-average and return figures by
 * upper-cased name from ExData.LiveScannerData. An "UpdateIndex" event only invalidates the table,
 * and the repaint re-reads everything; the handler is removed when the handle is destroyed.
 */
using System;
using System.Collections.Generic; 
using System.Windows.Forms;
using Core;
using Core.Table;
using Strings;
using Data;
using Symbols;
using System.Xml.Linq;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;

using System.Dynamic;

using ExData;
using System.Reflection;
using System.Net.Http;
using AppLogs;
using System.Drawing;

namespace Controls
{
    public class ucIndexDQ : WndFrame 
    {
        /// <summary>
        /// Position used for every Data.Index.Value lookup; it stays 0 when the parameterless
        /// constructor is used.
        /// </summary>
        public int position;
        public string idxName = "";
        private TableManager tm;
        private Table tbl;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Indexed by row. A non-empty entry names a Data.Index field shown as-is in column 1; an
        /// empty entry sends the row to the computed branch keyed by Functions.
        /// </summary>
        string[] Index = new string[] { "INDEX_CURRENTVALUE", "INDEX_CHANGE", "INDEX_CHANGE_PERCENT",  "INDEX_INITIALVALUE", "INDEX_LASTCLOSE", "", "", "", "", "", "", "", "", "", "", "", "", "" };
        /// <summary>
        /// One row per entry: RowCount comes from this length, and each entry is the label key for
        /// column 0. For rows with no Index key it also selects the computation.
        /// </summary>
        string[] Functions = new string[] { "INDEX_CURRENTVALUE", "INDEX_CHANGE", "INDEX_CHANGE_PERCENT", "INDEX_INITIALVALUE", "INDEX_LASTCLOSE", "INDEX_HIGH / INDEX_LOW", "1WK INDEX HIGH / LOW", "1MON INDEX HIGH / LOW", "52WKHIGH", "52WKLOW", "ALLTIMEHIGH", "ALLTIMELOW", "MA14/50DAYS", "MA100/200DAYS", "RANGE", "ONE_YER_RET", "YER_TODATE_RET" };

        /// <summary>
        /// The IDs "0" and "1" are parsed in tbl_PaintCell to tell the label column from the value
        /// column.
        /// </summary>
        private TableColumn[] col = new TableColumn[] {
            new TableColumn("0", 140, 0, true, false),
            new TableColumn("1", 70, 1, true, false)
        };


        SecCmenu cMenuInd = new SecCmenu();
        public ucIndexDQ()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The name is kept as given and upper-cased only when used; position is resolved once here
        /// from that name.
        /// </summary>
        public ucIndexDQ(string idx)
        {
            InitializeComponent();
            Init();
            this.idxName = idx;
            this.position = Data.Index.IndexPosition(idx);
        }

        private void Init()
        {
            tm = TableManagers.Get();
            tbl = new Table(tm, col);
            tbl.ShowGrid = false;
            tbl.HeaderVisible = false;
            tbl.ItemsFont = new Font("Arial", 10, FontStyle.Bold);
            tbl.PaintCell += new Table.OnPaintCell(tbl_PaintCell);
            tbl.Grid.MouseClick += new MouseEventHandler(Grid_MouseClick);
            tbl.ContextMenuStripRow = cMenuInd.MkMenu();

            // One row per Functions entry, so any Index entry beyond that count is never read.
            tbl.RowCount = Functions.Length;
            this.AddTableControl(tbl.Grid);

            // The handler only invalidates the table, so the data sources are queried again by
            // tbl_PaintCell on the repaint that follows.
            EventManager.Add("UpdateIndex", new EventManager.CommandEventHandler(UpdateIndex));

            
            Logs.WriteFeatureCount("INDEXDETAILEDQUOTE");
        }

        private void Grid_MouseClick(object sender, MouseEventArgs e)
        {
            // On a right-click, copies this control's position and upper-cased name into the menu,
            // so the row context menu acts on this index.
            if (e.Button.ToString() == "Right")
            {
                cMenuInd.selectedToken = this.position;
                cMenuInd.idxname = idxName.ToUpper();
            }
        }
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // A new delegate for the same instance and method compares equal to the one added in
            // Init, which lets it serve as the key for removal.
            EventManager.Remove("UpdateIndex", new EventManager.CommandEventHandler(UpdateIndex));
            base.OnHandleDestroyed(e);
        }

        void UpdateIndex(object obj)
        {
            // The event may be raised off the UI thread; Invoke moves the invalidate onto the UI
            // thread and waits until it has run.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { tbl.InvalidateTable(); }));
            }
            else
            {
                tbl.InvalidateTable();
            }
        }


        /// <summary>
        /// Turns a yyyyMMdd string into dd-MM-yyyy using fixed substrings. Input shorter than 8
        /// characters becomes "-", and characters past the eighth are ignored.
        /// </summary>
        string GetDateFormat(string date)
        {
            if (date == "" || date.Length < 8)
            {
                return "-";
            }
            else
            {
                string year = date.Substring(0, 4);
                string mon = date.Substring(4, 2);
                string day = date.Substring(6, 2);
                return day + "-" + mon + "-" + year;
            }            
        }

        void tbl_PaintCell(PaintCellArgs e)
        {
            // Rows never render as selected.
            e.Selected = false;
            if (e.ID == "X") return;
            string idxsym = idxName.ToUpper();
            // Column 0 takes its label from the string table and falls back to the raw Functions
            // key when no text comes back, so an entry missing from the table still shows readable
            // text.
            if (int.Parse(e.ID)==0)
            {
                e.CellValue = Strings.Strings.Get(Functions[e.Row]);
                if ( (e.CellValue  == null || e.CellValue == "") && Functions[e.Row] != "") e.CellValue = Functions[e.Row];
                return;
            }

            string id = Index[e.Row]; 
            
            if (id.Length > 0)
            {
                string res = Data.Index.Value(position, id);
                double value;
                double.TryParse(res, out value);
                // Colour depends only on a leading minus sign: "-1.25" draws in the down colour,
                // and anything else, including "0.00", draws in the up colour. The percent sign is
                // appended after this check.
                if (id == "INDEX_CHANGE" || id == "INDEX_CHANGE_PERCENT")
                {
                    if (res.StartsWith("-"))
                        e.TextColor = TableDefaults.ChangeDownColor;
                    else e.TextColor = TableDefaults.ChangeUpColor;
                }
                if (id == "INDEX_CHANGE_PERCENT")
                {
                    res = res + "%";
                }
                e.CellValue = res;
            }
            else
            {
                // High and low are parsed before the branch for every computed row; a failed parse
                // leaves 0.
                string fun = Functions[e.Row];

                float high; float.TryParse(Data.Index.Value(position, "INDEX_HIGH"), out high);
                float low; float.TryParse(Data.Index.Value(position, "INDEX_LOW"), out low);

                if (fun.Equals("INDEX_HIGH / INDEX_LOW"))
                {
                    e.CellValue = Data.Index.Value(position, "INDEX_HIGH") + " / " + Data.Index.Value(position, "INDEX_LOW");
                }
                else if (fun.Equals("RANGE"))
                {
                    // Both must be non-zero. With high 110 and low 100 the cell reads "10.00
                    // (10.00%)", the percentage being the spread over low; the check also keeps
                    // low from being a zero divisor.
                    if (high != 0 && low != 0)
                    {
                        float rangetemp = high - low;
                        float rangetemp2 = ((high - low) / low) * 100;
                        e.CellValue = rangetemp.ToString("N2") + " (" + rangetemp2.ToString("N2") + "%)";
                    }
                    else
                    {
                        e.CellValue = "NA";
                    }

                }
                else if (fun.Equals("52WKHIGH"))
                {
                    string week52high = ExData.LiveScannerData.GetW52High(idxsym);
                    // A "-" from the scanner means there is no 52-week high, and the cell shows
                    // "NA"; otherwise the formatted date is appended.
                    if (week52high == "-")
                    {
                        e.CellValue = "NA";
                    }
                    else
                    {
                        e.CellValue = week52high + " / " + GetDateFormat(ExData.LiveScannerData.GetW52HighDate(idxsym));
                    }

                }
                else if (fun.Equals("52WKLOW"))
                {
                    string week52low = ExData.LiveScannerData.GetW52Low(idxsym);
                    // A 52-week low reported as "-" is shown unchanged.
                    if (week52low != "-")
                    {
                        e.CellValue = week52low + " / " + GetDateFormat(ExData.LiveScannerData.GetW52LowDate(idxsym));
                    }
                    else
                    {
                        e.CellValue = week52low;
                    }

                }
                else if (fun.Equals("ALLTIMEHIGH"))
                {
                    // All-time values are shown without a missing-value check; a date shorter than
                    // 8 characters still renders as "-" through GetDateFormat.
                    e.CellValue = ExData.LiveScannerData.GetAllTimeHigh(idxsym) + " / " + GetDateFormat(ExData.LiveScannerData.GetAllTimeHighDate(idxsym));
                }
                else if (fun.Equals("ALLTIMELOW"))
                {
                    e.CellValue = ExData.LiveScannerData.GetAllTimeLow(idxsym) + " / " + GetDateFormat(ExData.LiveScannerData.GetAllTimeLowDate(idxsym));
                }
                else if (fun.Equals("MA14/50DAYS"))
                {
                    // Moving averages are fetched by period: 14 and 50 here, 100 and 200 in the
                    // next row.
                    e.CellValue = ExData.LiveScannerData.GetMovingAvg(idxsym, 14) + " / " + ExData.LiveScannerData.GetMovingAvg(idxsym, 50);
                }
                else if (fun.Equals("MA100/200DAYS"))
                {
                    e.CellValue = ExData.LiveScannerData.GetMovingAvg(idxsym, 100) + "  / " + ExData.LiveScannerData.GetMovingAvg(idxsym, 200);
                }
                else if (fun.Equals("ONE_YER_RET"))
                {
                    string onereturn = ExData.LiveScannerData.GetOYReturn(idxsym);
                    // Uses the same leading-minus colour rule as the change rows, with "%"
                    // appended after the check.
                    if (onereturn.StartsWith("-"))
                        e.TextColor = TableDefaults.ChangeDownColor;
                    else e.TextColor = TableDefaults.ChangeUpColor;
                    e.CellValue = onereturn + "%";
                }
                else if (fun.Equals("YER_TODATE_RET"))
                {
                    string ytdreturn = ExData.LiveScannerData.GetYTDReturn(idxsym);
                    if (ytdreturn.StartsWith("-"))
                        e.TextColor = TableDefaults.ChangeDownColor;
                    else e.TextColor = TableDefaults.ChangeUpColor;
                    e.CellValue = ytdreturn + "%";
                }
                else if (fun.Equals("1MON INDEX HIGH / LOW"))
                {
                    // The month and week rows join the scanner's high and low with " / " and apply
                    // no checks; the week row uses the five-day figures.
                    e.CellValue = ExData.LiveScannerData.Getidx1MonthHigh(idxsym) + " / " + ExData.LiveScannerData.Getidx1MonthLow(idxsym);
                }
                else if (fun.Equals("1WK INDEX HIGH / LOW"))
                {
                    e.CellValue = ExData.LiveScannerData.Getidx5DaysHigh(idxsym) + " / " + ExData.LiveScannerData.Getidx5DaysLow(idxsym);
                }
            }
            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
