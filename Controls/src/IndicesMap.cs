/*
 * Refill builds the rows again from the index-scrip map for every active market. For each index it
 * counts advances, declines and unchanged among the members that have a price, and averages their
 * change. It then orders the rows by that average and repaints. Tokens gives the base class the
 * distinct member tokens across all indices. PaintCell shows the feed's value and change by index
 * name beside the counts computed here.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Core;
using Core.Table;

namespace Controls
{
    /// <summary>
    /// The indices map (the indices bar's drop-down, opened through Views.Show): the main indices
    /// of the active markets, each with its value and change from the feed and, from its member
    /// scrips (the index-scrip map), their number, how many advance, decline and are unchanged,
    /// and their average change. The best average change comes first; a double-click opens the
    /// index's quote.
    /// </summary>
    public class IndicesMap : LiveRows
    {
        /// <summary>One index and its members.</summary>
        public class Row
        {
            /// <summary>
            /// Id of the market the index was found in.
            /// </summary>
            public int Market;
            public string Name;
            /// <summary>
            /// From the index-scrip map; an index with no mapping gets an empty list.
            /// </summary>
            public List<int> Members = new List<int>();
            /// <summary>
            /// Set by Refill from the priced members only.
            /// </summary>
            public int Advances, Declines, Unchanged;
            public double AvgChange;
        }

        private static readonly TableColumn[] Columns =
        {
            new TableColumn("INDEX_NAME", 140, 0, true, false) { HeaderText = "Index" },
            new TableColumn("INDEX_CURRENTVALUE", 80, 1, true, true) { HeaderText = "Value" },
            new TableColumn("INDEX_CHANGE_PERCENT", 60, 2, true, true) { HeaderText = "Chg %" },
            new TableColumn("SCRIPS", 50, 3, true, true) { HeaderText = "Scrips" },
            new TableColumn("ADVANCES", 55, 4, true, true) { HeaderText = "Adv" },
            new TableColumn("DECLINES", 55, 5, true, true) { HeaderText = "Dec" },
            new TableColumn("UNCHANGED", 55, 6, true, true) { HeaderText = "Unchg" },
            new TableColumn("AVGCHANGE", 65, 7, true, true) { HeaderText = "Avg Chg %" },
        };

        private readonly Table _tbl;
        private readonly SymCMenu _menu = new SymCMenu();

        public IndicesMap()
        {
            // The table settings are keyed by the class name.
            _tbl = new Table(TableManagers.Get(GetType().Name), Columns);
            _tbl.PaintCell += PaintCell;
            _tbl.DoubleClick += row =>
            {
                if (row >= 0 && row < Rows.Count) _menu.DoubleClickEventIndex(Rows[row].Name);
            };
            _tbl.Grid.Dock = DockStyle.Fill;
            Controls.Add(_tbl.Grid);
        }

        public List<Row> Rows { get; private set; } = new List<Row>();

        private static List<Row> Indices()
        {
            var rows = new List<Row>();
            for (int i = 0; i < UC.GetActiveMktCount(); i++)
            {
                int mid = UC.GetAciveMktID(i);
                // A market with no index list adds no rows.
                foreach (var name in Symbols.SIMap.Indices(mid, "M") ?? new string[0])
                    rows.Add(new Row { Market = mid, Name = name, Members = Symbols.SIMap.MappedTokensList(mid, name) ?? new List<int>() });
            }
            return rows;
        }

        protected override List<int> Tokens()
        {
            // One scrip can belong to several indices; Distinct lists it once.
            return Indices().SelectMany(r => r.Members).Distinct().ToList();
        }

        public override void Refill()
        {
            // Rows are rebuilt from the map on every call, so membership changes appear.
            var rows = Indices();
            foreach (var r in rows)
            {
                // Only members with a price above 0 count. For example, changes 1.0, -0.5, 0 and
                // 2.0 give 2 advances, 1 decline, 1 unchanged and an average of 0.625.
                var changes = r.Members.Where(t => Num(t, "SYMBOL_TPRICE") > 0).Select(t => Num(t, "SYMBOL_CHANGEPC")).ToList();
                r.Advances = changes.Count(c => c > 0);
                r.Declines = changes.Count(c => c < 0);
                r.Unchanged = changes.Count(c => c == 0);
                // An index with no priced members averages 0.
                r.AvgChange = changes.Count == 0 ? 0 : changes.Average();
            }
            // A stable sort, so indices with equal averages keep their market and map order.
            Rows = rows.OrderByDescending(r => r.AvgChange).ToList();
            _tbl.RowCount = Rows.Count;
            _tbl.InvalidateTable();
        }

        private void PaintCell(PaintCellArgs e)
        {
            if (e.Row < 0 || e.Row >= Rows.Count) return;
            var r = Rows[e.Row];
            double change = 0;
            switch (e.ID)
            {
                case "INDEX_NAME": e.CellValue = r.Name; return;
                case "INDEX_CURRENTVALUE": e.CellValue = Data.Index.Value(Data.Index.IndexPosition(r.Name), e.ID); return;
                // Counts every member, priced or not, so it can exceed the sum of the three counts
                // beside it.
                case "SCRIPS": e.CellValue = r.Members.Count.ToString(); return;
                case "ADVANCES": e.CellValue = r.Advances.ToString(); return;
                case "DECLINES": e.CellValue = r.Declines.ToString(); return;
                case "UNCHANGED": e.CellValue = r.Unchanged.ToString(); return;
                case "INDEX_CHANGE_PERCENT":
                    // Unparsable feed text leaves change at 0, which shows as 0.00 with no colour.
                    double.TryParse(Data.Index.Value(Data.Index.IndexPosition(r.Name), e.ID), NumberStyles.Float, CultureInfo.InvariantCulture, out change);
                    break;
                case "AVGCHANGE":
                    change = r.AvgChange;
                    break;
            }
            // Only the two percentage columns reach this line.
            e.CellValue = change.ToString("N2", CultureInfo.InvariantCulture);
            if (change != 0) e.TextColor = change > 0 ? TableDefaults.ChangeUpColor : TableDefaults.ChangeDownColor;
        }
    }
}
