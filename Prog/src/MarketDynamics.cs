/*
 * Shows, for each index and sector of the chosen market, how many members advanced, declined or
 * stayed unchanged, along with the advance/decline ratio and average change. Compute rebuilds
 * every row from the live quotes when the market changes and on each 5-second tick. Of does the
 * per-index counting. The timer starts in OnLoad after the default market is selected, and Dispose
 * releases it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Core;
using Core.Table;

namespace Prog
{
    /// <summary>
    /// How a market's indices and sectors move: for each, its members' advances, declines and
    /// unchanged counts, the advance/decline ratio and the members' average change in percent,
    /// recomputed every few seconds from the live quotes. The market is picked in the combo; the
    /// flag says whether the last column fills the table's width.
    /// </summary>
    public class MarketDynamics : UserControl
    {
        private static readonly TableColumn[] Columns =
        {
            new TableColumn("INDEXNAME", 170, 0, true, false),
            new TableColumn("ADVANCES", 80, 1, true, true),
            new TableColumn("DECLINES", 80, 2, true, true),
            new TableColumn("UNCHANGED", 80, 3, true, true),
            new TableColumn("ADRATIO", 80, 4, true, true),
            new TableColumn("AVGCHANGEPC", 90, 5, true, true)
        };

        private readonly ComboBox _market = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
        private readonly Table _tbl;
        private readonly Timer _timer = new Timer { Interval = 5000 };
        /// <summary>
        /// Replaced as a whole on each Compute, never changed in place.
        /// </summary>
        private List<Breadth> _rows = new List<Breadth>();

        public MarketDynamics(bool fillLastColumn)
        {
            _tbl = new Table(TableManagers.Get(GetType().Name), Columns) { FillLastColumn = fillLastColumn };
            _tbl.PaintCell += PaintCell;
            Controls.Add(_tbl.Grid);
            Controls.Add(_market);
            for (int i = 0; i < UC.GetActiveMktCount(); i++)
                _market.Items.Add(UC.GetMarketName(UC.GetAciveMktID(i)));
            // Selecting a market recomputes at once; the timer repeats this every five seconds.
            _market.SelectedIndexChanged += (s, e) => Compute();
            _timer.Tick += (s, e) => Compute();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (_market.Items.Count > 0)
                _market.SelectedIndex = Math.Min(Math.Max(LoginManager.SetDefaultExchangeID, 0), _market.Items.Count - 1);
            _timer.Start();
        }

        private void Compute()
        {
            if (_market.SelectedItem == null) return;
            try
            {
                int mid = UC.GetMarketID(_market.SelectedItem.ToString());
                // The "M" indices keep the order given, followed by the "SR" sectors sorted by
                // name.
                var names = (Symbols.SIMap.Indices(mid, "M") ?? new string[0])
                    .Concat((Symbols.SIMap.Indices(mid, "SR") ?? new string[0]).OrderBy(n => n));
                _rows = names.Select(n => Of(n, Symbols.SIMap.MappedTokensList(mid, n))).ToList();
                _tbl.RowCount = _rows.Count;
                _tbl.InvalidateTable();
            }
            catch (Exception ex)
            {
                // On failure the error is logged and the previous rows stay shown.
                AppLogs.Logs.Write(ex);
            }
        }

        /// <summary>The breadth of one index from its members' change in percent (members without a quote are left out).</summary>
        internal static Breadth Of(string name, List<int> tokens)
        {
            var b = new Breadth { Name = name };
            double sum = 0;
            int n = 0;
            foreach (int t in tokens ?? new List<int>())
            {
                // Members without a positive last price are left out of every count and of the
                // average.
                if (!double.TryParse(Data.Symbol.Value(t, "SYMBOL_TPRICE"), out double ltp) || ltp <= 0) continue;
                // An unparsable change counts as 0, so that member is unchanged.
                double.TryParse(Data.Symbol.Value(t, "SYMBOL_CHANGEPC"), out double chg);
                if (chg > 0) b.Advances++;
                else if (chg < 0) b.Declines++;
                else b.Unchanged++;
                sum += chg;
                n++;
            }
            // Example: changes +1, -2 and 0 give one advance, one decline, one unchanged and an
            // average of -0.33; no quoted members give 0.
            b.AverageChange = n > 0 ? sum / n : 0;
            return b;
        }

        private void PaintCell(PaintCellArgs e)
        {
            if (e.Row < 0 || e.Row >= _rows.Count) return;
            var r = _rows[e.Row];
            switch (e.ID)
            {
                case "INDEXNAME": e.CellValue = r.Name; break;
                case "ADVANCES": e.CellValue = r.Advances.ToString(); e.TextColor = TableDefaults.ChangeUpColor; break;
                case "DECLINES": e.CellValue = r.Declines.ToString(); e.TextColor = TableDefaults.ChangeDownColor; break;
                case "UNCHANGED": e.CellValue = r.Unchanged.ToString(); break;
                // With no declines the ratio shows "NA" rather than dividing by zero.
                case "ADRATIO": e.CellValue = r.Declines > 0 ? ((double)r.Advances / r.Declines).ToString("N2") : "NA"; break;
                case "AVGCHANGEPC":
                    e.CellValue = r.AverageChange.ToString("N2") + "%";
                    e.TextColor = r.AverageChange < 0 ? TableDefaults.ChangeDownColor : TableDefaults.ChangeUpColor;
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The timer is disposed only on an explicit dispose.
            if (disposing) _timer.Dispose();
            base.Dispose(disposing);
        }

        internal class Breadth
        {
            public string Name;
            public int Advances, Declines, Unchanged;
            public double AverageChange;
        }
    }
}
