/*
 * Turns the money momentum entries into one row per sector and shows them in a table, with
 * portfolio, benchmark and alpha totals in a label below. Refill recomputes every row from the
 * current entries, brokerage and live prices, then resizes and repaints the table. PaintCell reads
 * from that row list on each draw, so the list must be replaced before RowCount changes. After the
 * first fill, each UpdateSymbol event triggers another refill on the UI thread until the handle is
 * destroyed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Core;
using Core.Table;

namespace Controls
{
    /// <summary>
    /// The money momentum portfolio's performance by sector (its "Performance" tab): for each
    /// sector of the open stocks, their number, their weight in the portfolio, the sector's return
    /// and its share of the portfolio's return, reckoned as the Money Momentum window does (each
    /// stock's gain from its entry price plus brokerage to the live price, weighted by its
    /// weightage); below, the portfolio's return, the benchmark's and the alpha.
    /// </summary>
    public class SectorView : UserControl
    {
        /// <summary>One sector's figures, in percent.</summary>
        public class SectorRow
        {
            public string Sector;
            public int Stocks;
            public float Weight;
            public float Contribution;
            /// <summary>
            /// Derived, not stored: a sector with Weight 20 and Contribution 1 returns 1 / 20 * 100
            /// = 5%; zero weight gives 0 rather than dividing by zero.
            /// </summary>
            public float Return => Weight == 0 ? 0 : Contribution / Weight * 100;
        }

        /// <summary>
        /// The ids here must match the cases in PaintCell, or their cells stay empty.
        /// </summary>
        private static readonly TableColumn[] Columns =
        {
            new TableColumn("SECTOR", 160, 0, true, false) { HeaderText = "Sector" },
            new TableColumn("STOCKS", 55, 1, true, true) { HeaderText = "Stocks" },
            new TableColumn("WEIGHT", 75, 2, true, true) { HeaderText = "Weight %" },
            new TableColumn("RETURN", 75, 3, true, true) { HeaderText = "Return %" },
            new TableColumn("CONTRIBUTION", 90, 4, true, true) { HeaderText = "Contribution %" },
        };

        private readonly Table _tbl;
        private readonly CLabel _lblTotals = new CLabel { Dock = DockStyle.Bottom, Height = 22 };
        private List<SectorRow> _rows = new List<SectorRow>();

        public SectorView()
        {
            _tbl = new Table(TableManagers.Get("MMSectorView"), Columns);
            _tbl.PaintCell += PaintCell;
            _tbl.Grid.Dock = DockStyle.Fill;
            Controls.Add(_tbl.Grid);
            Controls.Add(_lblTotals);
        }

        /// <summary>
        /// The sectors of the open stocks (the cash rows and their spacers left out), the largest
        /// weight first.
        /// </summary>
        public static List<SectorRow> Sectors(IEnumerable<MoneyMomentumData> entries, float brokerage, Func<int, float> livePrice)
        {
            // Null entries give an empty list; rows whose Token is 1 or less are dropped along
            // with the Cash and SkipRow sectors.
            return (entries ?? Enumerable.Empty<MoneyMomentumData>())
                .Where(x => x.Sector != "Cash" && x.Sector != "SkipRow" && x.Token > 1)
                .GroupBy(x => x.Sector)
                .Select(g => new SectorRow
                {
                    Sector = g.Key,
                    Stocks = g.Count(),
                    Weight = g.Sum(x => x.Weightage),
                    Contribution = g.Sum(x =>
                    {
                        // Example: price 200 with brokerage 0.5 costs 201; live 211 gives 10 / 201
                        // * 100 ≈ 4.975%, and weightage 20 scales that to ≈ 0.995 contribution. A
                        // zero cost yields 0 instead of dividing by zero.
                        float cost = x.Price + x.Price / 100 * brokerage;
                        return cost == 0 ? 0 : (livePrice(x.Token) - cost) / cost * 100 * x.Weightage / 100;
                    }),
                })
                .OrderByDescending(r => r.Weight)
                .ToList();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Refill();
            // Subscribed only after the first fill; the matching Remove in OnHandleDestroyed stops
            // updates reaching a destroyed control.
            EventManager.Add("UpdateSymbol", UpdateSymbol);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            EventManager.Remove("UpdateSymbol", UpdateSymbol);
            base.OnHandleDestroyed(e);
        }

        private void UpdateSymbol(object obj)
        {
            // BeginInvoke needs a live handle, so events arriving before creation or after
            // disposal are ignored.
            if (IsDisposed || !IsHandleCreated) return;
            if (InvokeRequired)
            {
                // Queues the same call on the UI thread without waiting, then the re-entered call
                // does the refill.
                BeginInvoke((MethodInvoker)(() => UpdateSymbol(obj)));
                return;
            }
            Refill();
        }

        private void Refill()
        {
            _rows = Sectors(MoneyMomentum.GetEntryData(), MoneyMomentum.GetBrokerage(), t =>
            {
                // A missing or unparsable price leaves p at 0, which makes that stock count as a
                // full loss of its weightage.
                float.TryParse(Data.Symbol.Value(t, "SYMBOL_TPRICE"), NumberStyles.Float, CultureInfo.InvariantCulture, out float p);
                return p;
            });
            _tbl.RowCount = _rows.Count;
            _tbl.InvalidateTable();
            // Totals are formatted in the current culture, unlike the table's sector figures which
            // use the default ToString as well.
            _lblTotals.Text = "Portfolio " + MoneyMomentum.GetPortfolioRet().ToString("N2") + "%   Benchmark " +
                              MoneyMomentum.GetBenchMarkRet().ToString("N2") + "%   Alpha " + MoneyMomentum.GetAlpha().ToString("N2");
        }

        private void PaintCell(PaintCellArgs e)
        {
            // Guards against paints for rows beyond a list that has just shrunk.
            if (e.Row < 0 || e.Row >= _rows.Count) return;
            var r = _rows[e.Row];
            switch (e.ID)
            {
                case "SECTOR": e.CellValue = r.Sector; break;
                case "STOCKS": e.CellValue = r.Stocks.ToString(); break;
                case "WEIGHT": e.CellValue = r.Weight.ToString("N2"); break;
                case "RETURN":
                case "CONTRIBUTION":
                    float v = e.ID == "RETURN" ? r.Return : r.Contribution;
                    e.CellValue = v.ToString("N2");
                    // Zero keeps the table's default text color; only gains and losses are
                    // colored.
                    if (v != 0) e.TextColor = v > 0 ? TableDefaults.ChangeUpColor : TableDefaults.ChangeDownColor;
                    break;
            }
        }
    }
}
