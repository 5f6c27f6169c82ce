/*
 * Shows the NIFTY option chain of one expiry as a grid with one row per strike and a totals line
 * beneath it. FrmNiftyPutCall does nothing but host a NiftyPutCall when it loads. Tokens picks the
 * option tokens of the earliest expiry, and Refill groups them by strike into Rows and recomputes
 * the totals. The grid's PaintCell reads Rows back by row index. Open interest and its change are
 * read through Num each time a cell paints or Refill runs, and only Refill rebuilds the set of
 * strikes.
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
    /// <summary>Put / call analysis of the NIFTY options (F&amp;O menu).</summary>
    public class FrmNiftyPutCall : HostForm
    {
        public FrmNiftyPutCall() : base("FrmNiftyPutCall")
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The hosted grid is created only at load, after the base form has finished its own
            // loading.
            Host(new NiftyPutCall(), Caption("NIFTYPCANLY", "Put / Call Analysis"));
        }
    }

    /// <summary>
    /// The NIFTY options of the nearest expiry, strike by strike: the calls' and the puts' open
    /// interest and its change from the previous day, and the put/call ratio of the strike (put
    /// open interest over call open interest); below, the totals and the ratio of all strikes.
    /// </summary>
    public class NiftyPutCall : LiveRows
    {
        public const string Underlying = "NIFTY";

        /// <summary>One strike's call and put.</summary>
        public class Strike
        {
            public double Price;
            /// <summary>
            /// Call and Put hold option tokens. A value of 0 means that side has no contract at
            /// this strike, so its OI reads as 0 without calling Num.
            /// </summary>
            public int Call, Put;
            public double CallOI => Call == 0 ? 0 : Num(Call, "SYMBOL_OI");
            public double PutOI => Put == 0 ? 0 : Num(Put, "SYMBOL_OI");
            /// <summary>
            /// The ratio is 0 when call OI is 0, which avoids a division by zero. For example, put
            /// OI 150,000 over call OI 100,000 gives 1.5.
            /// </summary>
            public double Pcr => CallOI > 0 ? PutOI / CallOI : 0;
        }

        /// <summary>
        /// The IDs are the keys PaintCell switches on, so a column added here needs a matching case
        /// there to get a value.
        /// </summary>
        private static readonly TableColumn[] Columns =
        {
            new TableColumn("CALLOI", 75, 0, true, true) { HeaderText = "Call OI" },
            new TableColumn("CALLCHGOI", 70, 1, true, true) { HeaderText = "Call Chg OI" },
            new TableColumn("STRIKE", 70, 2, true, true) { HeaderText = "Strike" },
            new TableColumn("PUTOI", 75, 3, true, true) { HeaderText = "Put OI" },
            new TableColumn("PUTCHGOI", 70, 4, true, true) { HeaderText = "Put Chg OI" },
            new TableColumn("PCR", 55, 5, true, true) { HeaderText = "PCR" },
        };

        private readonly Table _tbl;
        private readonly CLabel _lblTotals = new CLabel { Dock = DockStyle.Bottom, Height = 22 };

        public NiftyPutCall()
        {
            // The table's manager is looked up by this class's type name.
            _tbl = new Table(TableManagers.Get(GetType().Name), Columns);
            _tbl.PaintCell += PaintCell;
            _tbl.Grid.Dock = DockStyle.Fill;
            Controls.Add(_tbl.Grid);
            Controls.Add(_lblTotals);
        }

        /// <summary>The strikes shown, lowest first.</summary>
        public List<Strike> Rows { get; private set; } = new List<Strike>();

        /// <summary>The calls and puts of NIFTY's nearest expiry in the master.</summary>
        protected override List<int> Tokens()
        {
            // A null token list from the master is treated as empty, so there are no rows rather
            // than an exception.
            var options = (Symbols.Symbols.OptionTokens() ?? new List<int>())
                .Where(t => Symbols.Symbols.Ticker(t) == Underlying && (Symbols.Symbols.OPType(t) == "CE" || Symbols.Symbols.OPType(t) == "PE"))
                .ToList();
            // This picks the earliest expiry date. With no options at all, the filter below
            // returns an empty list whatever this gives.
            var near = options.Select(t => Symbols.Symbols.ExpDate(t)).OrderBy(d => d).FirstOrDefault();
            // Matching the nearest date keeps every strike of that expiry, both calls and puts.
            return options.Where(t => Symbols.Symbols.ExpDate(t) == near).ToList();
        }

        public override void Refill()
        {
            var byStrike = new SortedDictionary<double, Strike>();
            foreach (int t in Tokens())
            {
                // A strike text that fails to parse leaves price at 0, so every such token lands
                // in one row at strike 0.
                double.TryParse(Symbols.Symbols.StrikePrice(t), NumberStyles.Float, CultureInfo.InvariantCulture, out double price);
                // SortedDictionary keeps the keys ascending, which is why Rows comes out lowest
                // strike first. The first token seen at a price creates its Strike.
                if (!byStrike.TryGetValue(price, out Strike s)) byStrike[price] = s = new Strike { Price = price };
                // Any type other than CE is stored as the put; Tokens has already limited the
                // types to CE and PE. A second token of the same side at the same strike
                // overwrites the first.
                if (Symbols.Symbols.OPType(t) == "CE") s.Call = t;
                else s.Put = t;
            }
            Rows = byStrike.Values.ToList();
            // Each total sums the rows' OI. For example, call OI 2,000,000 and put OI 2,400,000
            // show a PCR of 1.20.
            double calls = Rows.Sum(r => r.CallOI), puts = Rows.Sum(r => r.PutOI);
            _lblTotals.Text = "Call OI " + calls.ToString("N0") + "   Put OI " + puts.ToString("N0") +
                              "   PCR " + (calls > 0 ? puts / calls : 0).ToString("N2");
            // RowCount follows Rows so the grid never asks for a row past the list.
            // InvalidateTable then repaints every cell.
            _tbl.RowCount = Rows.Count;
            _tbl.InvalidateTable();
        }

        private void PaintCell(PaintCellArgs e)
        {
            // Skips paint requests for rows outside Rows, such as while RowCount and Rows are out
            // of step.
            if (e.Row < 0 || e.Row >= Rows.Count) return;
            var r = Rows[e.Row];
            switch (e.ID)
            {
                case "STRIKE": e.CellValue = r.Price.ToString("N2"); break;
                case "CALLOI": e.CellValue = r.CallOI.ToString("N0"); break;
                case "PUTOI": e.CellValue = r.PutOI.ToString("N0"); break;
                case "CALLCHGOI":
                case "PUTCHGOI":
                    // The two change columns share one path and differ only in which token they
                    // read. A missing side shows 0 and stays uncoloured.
                    int t = e.ID == "CALLCHGOI" ? r.Call : r.Put;
                    double chg = t == 0 ? 0 : Num(t, "SYMBOL_CHANGEOI");
                    e.CellValue = chg.ToString("N0");
                    // Zero keeps the default colour; a rise takes the up colour and a fall the
                    // down colour.
                    if (chg != 0) e.TextColor = chg > 0 ? TableDefaults.ChangeUpColor : TableDefaults.ChangeDownColor;
                    break;
                case "PCR":
                    e.CellValue = r.Pcr.ToString("N2");
                    // A ratio of at least 1 (puts at or above calls) takes the up colour and one
                    // below 1 the down colour. A ratio of 0, which means no call OI, stays
                    // uncoloured.
                    if (r.Pcr != 0) e.TextColor = r.Pcr >= 1 ? TableDefaults.ChangeUpColor : TableDefaults.ChangeDownColor;
                    break;
            }
        }
    }
}
