/*
 * Shows, per underlying, the cash price, the near and next month futures and two spreads: near
 * over cash and next over near. The rows are built once in the constructor, either from a watch
 * list's tokens mapped to their underlyings or from the F&O underlyings of every active market.
 * The futures are requested on demand. A 2-second timer repaints, and PaintCell reads the current
 * prices at paint time. On handle destruction the timer stops and the futures are handed to
 * WL.BList.RemoveTradeFnOToken.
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
    /// Futures spread: for each underlying its cash price, near and next month futures prices,
    /// and the spreads (near minus cash, next minus near) in price and percent. The underlyings
    /// are those of a watch list's tokens, or the F&amp;O underlyings (with indices) of the active
    /// markets. Refreshed from the live quotes.
    /// </summary>
    public class FutSpread : WndFrame
    {
        private static readonly TableColumn[] Columns =
        {
            new TableColumn("SYMBOLNAME", 130, 0, true, false),
            new TableColumn("SYMBOL_TPRICE", 80, 1, true, true),
            new TableColumn("NEARFUT", 80, 2, true, true),
            new TableColumn("NEXTFUT", 80, 3, true, true),
            new TableColumn("NEARSPREAD", 80, 4, true, true),
            new TableColumn("NEARSPREADPC", 80, 5, true, true),
            new TableColumn("CALSPREAD", 80, 6, true, true),
            new TableColumn("CALSPREADPC", 80, 7, true, true)
        };

        private readonly Table _tbl;
        private readonly List<Row> _rows;
        /// <summary>
        /// Only drives repaints; prices are not cached between ticks.
        /// </summary>
        private readonly Timer _timer = new Timer { Interval = 2000 };

        /// <summary>The F&amp;O underlyings of the active markets.</summary>
        public FutSpread(bool fillLastColumn) : this(null, null)
        {
            // Chains to the list constructor with no tokens, which selects the active-markets path
            // and the default caption.
            _tbl.FillLastColumn = fillLastColumn;
        }

        /// <summary>The underlyings of a watch list's tokens (a future or option names its underlying).</summary>
        public FutSpread(List<int> tokens, string watchName)
        {
            _tbl = new Table(TableManagers.Get(GetType().Name), Columns) { FillLastColumn = true };
            _tbl.PaintCell += PaintCell;
            AddTableControl(_tbl.Grid);
            CaptionText = string.IsNullOrEmpty(watchName) ? "Future Spread" : watchName;
            // A watch-list token maps to its underlying; tokens without one stand for themselves.
            IEnumerable<int> underlyings = tokens != null
                ? tokens.Select(Underlying)
                : Enumerable.Range(0, UC.GetActiveMktCount()).SelectMany(i => Symbols.Symbols.CashInFOwithIndex(UC.GetAciveMktID(i)) ?? new List<int>());
            // Duplicate underlyings collapse to one row, and underlyings with no near-month future
            // are dropped; the next month may be missing (0).
            _rows = underlyings.Where(u => u > 0).Distinct().Select(RowOf).Where(r => r.Near > 0).ToList();
            _tbl.RowCount = _rows.Count;
            var futures = _rows.SelectMany(r => new[] { r.Near, r.Next }).Where(t => t > 0).ToList();
            // The returned task is discarded, so rows show blanks until quotes arrive.
            if (futures.Count > 0) _ = Data.DataParseSnap.AddOnDemandFnOTokens(futures);
            _timer.Tick += (s, e) => _tbl.InvalidateTable();
            _timer.Start();
        }

        private static int Underlying(int token)
        {
            // A missing, unparsable or non-positive underlying means the token is itself taken as
            // the underlying.
            return int.TryParse(Symbols.Symbols.UnderLyingToken(token), out int u) && u > 0 ? u : token;
        }

        private static Row RowOf(int underlying)
        {
            var futures = (Symbols.Symbols.UnderlyingFutures(underlying) ?? new List<int>())
                .Where(t => Symbols.Symbols.OPType(t) == "XX").ToList();
            return new Row
            {
                Underlying = underlying,
                Near = futures.FirstOrDefault(t => Symbols.Symbols.FOMonth(t) == 1),
                Next = futures.FirstOrDefault(t => Symbols.Symbols.FOMonth(t) == 2)
            };
        }

        private static double Price(int token)
        {
            if (token <= 0) return 0;
            double.TryParse(Data.Symbol.Value(token, "SYMBOL_TPRICE"), out double p);
            return p;
        }

        /// <summary>Spread of b over a and the same in percent of a ("" when either price is missing).</summary>
        internal static string[] Spread(double a, double b)
        {
            // Both prices must be positive. Example: a = 100 and b = 101.5 give "1.50" and "1.50";
            // a = 0 gives two blanks.
            if (a <= 0 || b <= 0) return new[] { "", "" };
            return new[] { (b - a).ToString("N2"), ((b - a) / a * 100).ToString("N2") };
        }

        private void PaintCell(PaintCellArgs e)
        {
            if (e.Row < 0 || e.Row >= _rows.Count) return;
            var r = _rows[e.Row];
            // All three prices are read for every cell, whichever column is being painted.
            double cash = Price(r.Underlying), near = Price(r.Near), next = Price(r.Next);
            switch (e.ID)
            {
                // Name and price columns return early, so only the spread columns get the colour
                // below.
                case "SYMBOLNAME": e.CellValue = Symbols.Symbols.Name(r.Underlying); return;
                case "SYMBOL_TPRICE": e.CellValue = cash > 0 ? cash.ToString("N2") : ""; return;
                case "NEARFUT": e.CellValue = near > 0 ? near.ToString("N2") : ""; return;
                case "NEXTFUT": e.CellValue = next > 0 ? next.ToString("N2") : ""; return;
                case "NEARSPREAD": e.CellValue = Spread(cash, near)[0]; break;
                case "NEARSPREADPC": e.CellValue = Spread(cash, near)[1]; break;
                case "CALSPREAD": e.CellValue = Spread(near, next)[0]; break;
                case "CALSPREADPC": e.CellValue = Spread(near, next)[1]; break;
            }
            // Spreads starting with "-" show in the down colour; others, blanks included, in the
            // up colour.
            e.TextColor = e.CellValue.StartsWith("-") ? TableDefaults.ChangeDownColor : TableDefaults.ChangeUpColor;
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            _timer.Stop();
            var futures = _rows.SelectMany(r => new[] { r.Near, r.Next }).Where(t => t > 0).ToList();
            // Releases the same near and next futures that the constructor requested.
            if (futures.Count > 0) _ = WL.BList.RemoveTradeFnOToken(futures);
            base.OnHandleDestroyed(e);
        }

        private class Row
        {
            public int Underlying, Near, Next;
        }
    }
}
