using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Core.Table;

namespace Controls
{
    /// <summary>
    /// Asks which rows and columns of a market table go to the spreadsheet: all rows and the
    /// shown columns start ticked. The rows come back as the table's row keys — the tokens of a
    /// symbol table, the index positions (row + 1) of a sector table — and the columns as indexes
    /// into the table's ColumnsList; both null when the user cancels or ticks none. A link to the
    /// spreadsheet is written as the application|topic!item form (result true) or as the DDE()
    /// function.
    /// </summary>
    public static class ItemsChooser
    {
        public static void Show(string id, RowVector rows, Table tbl, bool isSector, out int[] selRows, out int[] selCols)
        {
            Show(id, rows, tbl, isSector, out selRows, out selCols, out _, false);
        }

        public static void Show(string id, RowVector rows, Table tbl, bool isSector, out int[] selRows, out int[] selCols, out bool result)
        {
            Show(id, rows, tbl, isSector, out selRows, out selCols, out result, true);
        }

        /// <summary>The key a row is exported under.</summary>
        public static int RowKey(RowVector rows, int row, bool isSector)
        {
            int t = rows.Token(row);
            return isSector ? t + 1 : t;
        }

        private static void Show(string id, RowVector rows, Table tbl, bool isSector, out int[] selRows, out int[] selCols,
            out bool result, bool askLinkForm)
        {
            selRows = null;
            selCols = null;
            result = true;
            if (rows == null || tbl == null) return;

            var keys = Enumerable.Range(0, rows.Count).Select(r => RowKey(rows, r, isSector))
                .Where(k => isSector || k >= 1000).ToList();
            var columns = tbl.ColumnsList ?? new TableColumn[0];
            using (var form = new Form())
            {
                var lstRows = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
                var lstCols = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
                foreach (var k in keys)
                    lstRows.Items.Add(isSector ? Data.Index.Name(k - 1) : Symbols.Symbols.Ticker(k) + " " + Symbols.Symbols.Series(k), true);
                for (int c = 0; c < columns.Length; c++)
                {
                    var caption = Strings.Strings.Get(columns[c].ID);
                    lstCols.Items.Add(caption == "" ? columns[c].ID : caption, columns[c].Visible);
                }
                var chkPipe = new CheckBox { Text = "Link as Application|Topic!Item", Checked = true, AutoSize = true, Visible = askLinkForm };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                var lists = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 1 };
                lists.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
                lists.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
                lists.Controls.Add(lstRows, 0, 0);
                lists.Controls.Add(lstCols, 1, 0);
                var bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
                bottom.Controls.AddRange(new Control[] { cancel, ok, chkPipe });
                form.Text = Strings.Strings.Get(id) == "" ? id : Strings.Strings.Get(id);
                form.ClientSize = new Size(460, 380);
                form.StartPosition = FormStartPosition.CenterScreen;
                form.ShowInTaskbar = false;
                form.Controls.Add(lists);
                form.Controls.Add(bottom);
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (form.ShowDialog() != DialogResult.OK) return;

                var pickedRows = lstRows.CheckedIndices.Cast<int>().Select(i => keys[i]).ToArray();
                var pickedCols = lstCols.CheckedIndices.Cast<int>().ToArray();
                if (pickedRows.Length == 0 || pickedCols.Length == 0) return;
                selRows = pickedRows;
                selCols = pickedCols;
                result = chkPipe.Checked;
            }
        }
    }
}
