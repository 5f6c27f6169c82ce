/*
 * The constructor builds the grid, loads the index names and sorts them by the one-year return in
 * descending order. Update events from the feed are subscribed while the handle exists.
 * UpdateIndex moves to the window's thread and reloads the names only when the feed's count
 * differs, then repaints. Value gives a column's raw text for an index, and Number turns that text
 * into a number for sorting and colouring. SortRows reorders _names in place from the table's
 * current sort column and order, and PaintCell reads _names by row.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using AppLogs;
using Core;
using Core.Table;
using ExData;

namespace Controls
{
    /// <summary>
    /// The performance of the indices: for each index the feed sends, its value and today's
    /// change (live, from Data.Index) beside its returns over five days, one month, the year to
    /// date and one year and its 52-week high and low (from the scanner's end-of-day file,
    /// LiveScannerData, by index name). Rows start with the best one-year return; a header click
    /// sorts by that column, a double-click opens the index's detailed quote.
    /// </summary>
    public class IdxHis : UserControl
    {
        private readonly Table _tbl;
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// Row order for PaintCell and the double-click; replaced by LoadNames and reordered by
        /// SortRows.
        /// </summary>
        private List<string> _names = new List<string>();

        private static readonly TableColumn[] Columns =
        {
            new TableColumn("INDEX_NAME", 150, 0, true, false) { HeaderText = "Index" },
            new TableColumn("INDEX_CURRENTVALUE", 85, 1, true, true) { HeaderText = "Value" },
            new TableColumn("INDEX_CHANGE_PERCENT", 65, 2, true, true) { HeaderText = "Chg %" },
            new TableColumn("DAY_FIVE_RET", 65, 3, true, true) { HeaderText = "5 Days %" },
            new TableColumn("MON_ONE_RET", 65, 4, true, true) { HeaderText = "1 Month %" },
            new TableColumn("YER_TODATE_RET", 65, 5, true, true) { HeaderText = "YTD %" },
            new TableColumn("ONE_YER_RET", 65, 6, true, true) { HeaderText = "1 Year %" },
            new TableColumn("W52HIGH", 85, 7, true, true) { HeaderText = "52W High" },
            new TableColumn("W52LOW", 85, 8, true, true) { HeaderText = "52W Low" },
        };

        public IdxHis()
        {
            _tbl = new Table(TableManagers.Get("IdxHis"), Columns);
            // Order 1 counts as descending in SortRows, so the best one-year return comes first.
            _tbl.SortColumnId = "ONE_YER_RET";
            _tbl.SortOrderColumn = 1;
            _tbl.PaintCell += PaintCell;
            // SortRows reads the column and order from the table at each call.
            _tbl.SortColumn += SortRows;
            _tbl.DoubleClick += row =>
            {
                if (row >= 0 && row < _names.Count) _cMenuSym.DoubleClickEventIndex(_names[row]);
            };
            _tbl.Grid.Dock = DockStyle.Fill;
            Controls.Add(_tbl.Grid);
            LoadNames();
        }

        /// <summary>The indices shown, in row order.</summary>
        public List<string> Names => _names;

        private void LoadNames()
        {
            // Blank and duplicate names are dropped, so the row count can be lower than the feed's
            // count.
            _names = Data.Index.NameList().Where(n => !string.IsNullOrWhiteSpace(n)).Distinct().ToList();
            SortRows();
            _tbl.RowCount = _names.Count;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Subscribed on load and removed when the handle is destroyed, so no update reaches a
            // control without a window.
            EventManager.Add("UpdateIndex", UpdateIndex);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            EventManager.Remove("UpdateIndex", UpdateIndex);
            base.OnHandleDestroyed(e);
        }

        private void UpdateIndex(object obj)
        {
            // May be raised from another thread; it re-posts itself to the window's thread.
            if (IsDisposed || !IsHandleCreated) return;
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => UpdateIndex(obj)));
                return;
            }
            // A change in the feed's index count reloads and re-sorts the names; otherwise it only
            // repaints.
            if (Data.Index.Count() != _names.Count) LoadNames();
            _tbl.InvalidateTable();
        }

        /// <summary>The text a column shows for an index.</summary>
        public static string Value(string name, string column)
        {
            switch (column)
            {
                case "INDEX_NAME":
                    return name;
                case "INDEX_CURRENTVALUE":
                case "INDEX_CHANGE_PERCENT":
                    return Data.Index.Value(Data.Index.IndexPosition(name), column);
                case "DAY_FIVE_RET":
                    return LiveScannerData.GetD5Return(name);
                case "MON_ONE_RET":
                    return LiveScannerData.GetMonth1Return(name);
                case "YER_TODATE_RET":
                    return LiveScannerData.GetYTDReturn(name);
                case "ONE_YER_RET":
                    return LiveScannerData.GetOYReturn(name);
                case "W52HIGH":
                    return LiveScannerData.GetW52High(name);
                case "W52LOW":
                    return LiveScannerData.GetW52Low(name);
                default:
                    return "";
            }
        }

        /// <summary>
        /// Commas and percent signs are removed; for example "1,234.5%" becomes 1234.5, and missing
        /// or unparsable text becomes 0.
        /// </summary>
        private static double Number(string name, string column)
        {
            var s = (Value(name, column) ?? "").Replace(",", "").Replace("%", "").Trim();
            return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : 0;
        }

        private void SortRows()
        {
            try
            {
                var column = _tbl.SortColumnId;
                if (string.IsNullOrEmpty(column)) return;
                int order = _tbl.SortOrderColumn;
                // The name column is compared by text, ignoring case; every other column is
                // compared by Number.
                Comparison<string> compare = column == "INDEX_NAME"
                    ? (x, y) => string.Compare(x, y, StringComparison.OrdinalIgnoreCase)
                    : (Comparison<string>)((x, y) => Number(x, column).CompareTo(Number(y, column)));
                // A positive order swaps the arguments to sort in descending order; for example
                // returns 5, -2 and 12 become 12, 5, -2.
                new Sorter().InsertionSort(_names, (x, y) => order > 0 ? compare(y, x) : compare(x, y));
                _tbl.InvalidateTable();
            }
            catch (Exception ex)
            {
                // A failure is logged, not thrown.
                Logs.Write(ex);
            }
        }

        private void PaintCell(PaintCellArgs e)
        {
            if (e.Row < 0 || e.Row >= _names.Count) return;
            var name = _names[e.Row];
            // Name, value and 52-week columns show the source text unchanged.
            if (e.ID == "INDEX_NAME" || e.ID == "INDEX_CURRENTVALUE" || e.ID.StartsWith("W52"))
            {
                e.CellValue = Value(name, e.ID);
                return;
            }
            // The change and return columns are re-formatted to two decimals; for example "-1.234"
            // shows as -1.23 in the down colour, and 0 keeps the default colour.
            double change = Number(name, e.ID);
            e.CellValue = change.ToString("N2", CultureInfo.InvariantCulture);
            if (change != 0) e.TextColor = change > 0 ? TableDefaults.ChangeUpColor : TableDefaults.ChangeDownColor;
        }
    }
}
