/*
 * Exercises Core.Table over its DataGridView. The caller's PaintCell handler supplies each cell's
 * text and fill by row index. A header click sets the sort column and order and raises SortColumn
 * so the caller can reorder its own data, after which the grid shows the rows in that order.
 * Header clicks are simulated by calling the grid's protected handler.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Core.Table;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tests that make windows run alone: Mono's Windows Forms crashes when two threads make
    /// windows at once.
    /// </summary>
    [CollectionDefinition("Windows", DisableParallelization = true)]
    public class WindowsCollection { }

    [Collection("Windows")]
    public class TableTests
    {
        private static void ClickHeader(DataGridView grid, string id)
        {
            // Row index -1 addresses the column header; the left click falls 5 px inside the
            // header cell.
            var args = new DataGridViewCellMouseEventArgs(grid.Columns[id].Index, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            // Calls the protected OnColumnHeaderMouseClick by reflection, so the grid's sort
            // handling runs as it would for a real click, without a shown window or a mouse.
            typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { args });
        }

        [Fact]
        public void HeaderClickSortsDescendingThenTogglesAndRowsFollowTheCallersList()
        {
            var prices = new List<double> { 5, 9, 1 };
            var tm = TableManagers.Get();
            var tbl = new Table(tm, new[] { new TableColumn("PRICE", 60, 1, true), new TableColumn("HIDDEN", 60, 0, false) });
            tbl.PaintCell += e => e.CellValue = prices[e.Row].ToString();
            // Sorts the caller's list descending while SortOrderColumn is positive and ascending
            // otherwise; PaintCell reads this list by row, so the rows show whatever order this
            // leaves.
            tbl.SortColumn += () => prices.Sort((x, y) => tbl.SortOrderColumn > 0 ? y.CompareTo(x) : x.CompareTo(y));
            tbl.RowCount = prices.Count;
            string Shown(int r) => (string)tbl.Grid.Rows[r].Cells["PRICE"].Value;

            Assert.False(tbl.Grid.Columns["HIDDEN"].Visible);
            Assert.Equal(1, tbl.Grid.Columns["PRICE"].DisplayIndex);

            // First click: order 1, so the list and the rows become 9, 5, 1.
            ClickHeader(tbl.Grid, "PRICE");
            Assert.Equal(("PRICE", 1), (tbl.SortColumnId, tbl.SortOrderColumn));
            Assert.Equal(new[] { "9", "5", "1" }, new[] { Shown(0), Shown(1), Shown(2) });

            // A second click on the same header flips the order to -1 and the rows to 1, 5, 9; the
            // table manager records the same column and order.
            ClickHeader(tbl.Grid, "PRICE");
            Assert.Equal(-1, tbl.SortOrderColumn);
            Assert.Equal(new[] { "1", "5", "9" }, new[] { Shown(0), Shown(1), Shown(2) });
            Assert.Equal(("PRICE", -1), (tm.SortedColumnId, tm.SortOrder));
            // Disposed so no grid handle is left for the next test in the collection.
            tbl.Grid.Dispose();
        }

        [Fact]
        public void CellIsDrawnWithTheFillTheCallerGives()
        {
            var tbl = new Table(TableManagers.Get(), new[] { new TableColumn("A", 80, 0, true) }) { AllowRowSelect = false };
            // Only row 1 is given a red fill; row 0 keeps the default.
            tbl.PaintCell += e => { e.CellValue = ""; if (e.Row == 1) e.FillColor = Color.Red; };
            tbl.RowCount = 2;
            tbl.Grid.Size = new Size(120, 100);
            using (var bmp = new Bitmap(120, 100))
            {
                // Renders the grid off screen; each sample is taken 10 px in from the cell's left
                // edge at half its height, away from the grid lines.
                tbl.Grid.DrawToBitmap(bmp, new Rectangle(0, 0, 120, 100));
                var r0 = tbl.Grid.GetCellDisplayRectangle(0, 0, false);
                var r1 = tbl.Grid.GetCellDisplayRectangle(0, 1, false);
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(r1.X + 10, r1.Y + r1.Height / 2).ToArgb());
                Assert.NotEqual(Color.Red.ToArgb(), bmp.GetPixel(r0.X + 10, r0.Y + r0.Height / 2).ToArgb());
            }
            tbl.Grid.Dispose();
        }
    }
}
