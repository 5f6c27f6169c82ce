/*
 * Shows a live list of one market's trades, newest first, filtered by quantity and/or traded value
 * and optionally limited to one index's members. The filter lives in the shared TrendProcess
 * time-and-sales settings. The constructor restores the filter from those settings. Apply writes
 * the filter back, saves it and empties the list. Each "UpdateSTS" event reaches Traded, which
 * checks the trade against the market, the member set and Passes, then adds it to _rows. Traded
 * then posts a repaint to the UI thread, and PaintCell reads rows by position.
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
    /// The market's trades that pass the filter, newest first: trades of one market (and, when
    /// chosen, one index's members) whose quantity is at least a minimum and/or whose value
    /// (price times quantity) is at least a minimum. The settings are the trend scanner's
    /// time-and-sales ones (TrendProcess.Ts…), saved with them.
    /// </summary>
    public class FrmAllTSWithFilter : WndFrame
    {
        /// <summary>
        /// Cap on kept trades; once exceeded, the oldest row (at the end of the list) is dropped.
        /// </summary>
        private const int MaxRows = 1000;

        private static readonly TableColumn[] Columns =
        {
            new TableColumn("SYMBOL_TIME", 70, 0, true, false),
            new TableColumn("SYMBOLNAME", 140, 1, true, false),
            new TableColumn("SYMBOL_TPRICE", 80, 2, true, true),
            new TableColumn("SYMBOL_VOLUME", 80, 3, true, true),
            new TableColumn("SYMBOL_TOTVAL", 110, 4, true, true)
        };

        private readonly Table _tbl;
        private readonly ComboBox _market = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 70 };
        private readonly ComboBox _index = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 140 };
        private readonly CheckBox _byQty = new CheckBox { Text = "Qty >=", AutoSize = true };
        private readonly TextBox _qty = new TextBox { Width = 70 };
        private readonly CheckBox _byValue = new CheckBox { Text = "Value >=", AutoSize = true };
        private readonly TextBox _value = new TextBox { Width = 90 };
        /// <summary>
        /// Newest trade at index 0. The list is shared between Traded and the UI thread's painting,
        /// so every read or change takes a lock on it.
        /// </summary>
        private readonly List<TradeRow> _rows = new List<TradeRow>();
        /// <summary>
        /// Tokens of the chosen index; null means every symbol of the market passes.
        /// </summary>
        private HashSet<int> _members;

        public FrmAllTSWithFilter(bool fillLastColumn)
        {
            _tbl = new Table(TableManagers.Get(GetType().Name), Columns) { FillLastColumn = fillLastColumn };
            _tbl.PaintCell += PaintCell;
            var apply = new Button { Text = "Apply", AutoSize = true };
            apply.Click += (s, e) => Apply();
            var bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30, WrapContents = false };
            bar.Controls.AddRange(new Control[] { _market, _index, _byQty, _qty, _byValue, _value, apply });
            var body = new Panel { Dock = DockStyle.Fill };
            body.Controls.Add(_tbl.Grid);
            body.Controls.Add(bar);
            AddTableControl(body);

            for (int i = 0; i < UC.GetActiveMktCount(); i++)
                _market.Items.Add(UC.GetMarketName(UC.GetAciveMktID(i)));
            // Subscribed before the market is selected below, so that selection fills the index
            // combo before the saved index position is restored.
            _market.SelectedIndexChanged += (s, e) => FillIndices();
            string name = UC.GetMarketName(TrendProcess.Tsexg);
            // An unknown saved market gives IndexOf -1, which Math.Max turns into the first
            // market; with no markets nothing is selected.
            _market.SelectedIndex = _market.Items.Count == 0 ? -1 : Math.Max(0, _market.Items.IndexOf(name));
            // Tsindices is a position in the index combo, so it is restored only while that
            // position exists for the chosen market.
            if (TrendProcess.Tsindices < _index.Items.Count) _index.SelectedIndex = TrendProcess.Tsindices;
            _byQty.Checked = TrendProcess.tsfqty;
            _qty.Text = TrendProcess.Tsqty.ToString("0");
            _byValue.Checked = TrendProcess.tsfval;
            _value.Text = TrendProcess.Tsval.ToString("0");
            // Apply runs before the event subscription, so the list starts empty and filled from
            // the current settings.
            Apply();
            EventManager.Add("UpdateSTS", Traded);
        }

        private void FillIndices()
        {
            _index.Items.Clear();
            // "All" always sits at position 0, so position 0 means no member filter in Apply.
            _index.Items.Add("All");
            if (_market.SelectedItem != null)
                _index.Items.AddRange(Symbols.SIMap.Indices(UC.GetMarketID(_market.SelectedItem.ToString()), "M") ?? new string[0]);
            _index.SelectedIndex = 0;
        }

        /// <summary>Takes the filter from the bar, keeps it in the trend scanner's settings and starts a new list.</summary>
        private void Apply()
        {
            if (_market.SelectedItem == null) return;
            int mid = UC.GetMarketID(_market.SelectedItem.ToString());
            TrendProcess.Tsexg = mid;
            // A missing selection (-1) is stored as 0, the "All" entry.
            TrendProcess.Tsindices = Math.Max(0, _index.SelectedIndex);
            TrendProcess.tsfqty = _byQty.Checked;
            TrendProcess.tsfval = _byValue.Checked;
            // Text that does not parse leaves the saved minimum unchanged, though the box keeps
            // showing that text.
            if (double.TryParse(_qty.Text, out double q)) TrendProcess.Tsqty = q;
            if (double.TryParse(_value.Text, out double v)) TrendProcess.Tsval = v;
            TrendProcess.Saveinfo();
            // Only a real index (position above 0) builds a member set; an index with no mapped
            // tokens gives an empty set, which lets no trade through.
            _members = _index.SelectedIndex > 0
                ? new HashSet<int>(Symbols.SIMap.MappedTokensList(mid, _index.SelectedItem.ToString()) ?? new List<int>())
                : null;
            // Trades gathered under the old filter are discarded; the grid is reset to zero rows
            // to match.
            lock (_rows) _rows.Clear();
            _tbl.RowCount = 0;
            _tbl.InvalidateTable();
        }

        /// <summary>Whether a trade of that size passes the settings (no size filter passes all).</summary>
        internal static bool Passes(double qty, double price)
        {
            // A disabled filter never rejects. Example: with both filters on, Tsqty 1000 and Tsval
            // 5000, a trade of 500 at 20 fails on quantity, though its value of 10000 would pass.
            if (TrendProcess.tsfqty && qty < TrendProcess.Tsqty) return false;
            if (TrendProcess.tsfval && qty * price < TrendProcess.Tsval) return false;
            return true;
        }

        private void Traded(object obj)
        {
            // The event carries the token as text; anything unparsable is ignored.
            if (obj == null || !int.TryParse(obj.ToString(), out int token)) return;
            if (Symbols.Symbols.MarketID(token) != TrendProcess.Tsexg) return;
            if (_members != null && !_members.Contains(token)) return;
            // Quantity and price are the symbol's latest values read now; unparsable ones become
            // 0.
            double.TryParse(Data.Symbol.Value(token, "SYMBOL_VOLUME"), out double qty);
            double.TryParse(Data.Symbol.Value(token, "SYMBOL_TPRICE"), out double price);
            // Zero quantity is always dropped, even with no size filter.
            if (qty <= 0 || !Passes(qty, price)) return;
            var row = new TradeRow { Token = token, Time = Data.Symbol.Value(token, "SYMBOL_TIME"), Price = price, Quantity = qty };
            lock (_rows)
            {
                _rows.Insert(0, row);
                if (_rows.Count > MaxRows) _rows.RemoveAt(_rows.Count - 1);
            }
            // The row count is updated on the UI thread; events arriving before the handle exists
            // or after disposal only change _rows.
            if (IsHandleCreated && !IsDisposed)
                BeginInvoke(new MethodInvoker(() =>
                {
                    lock (_rows) _tbl.RowCount = _rows.Count;
                    _tbl.InvalidateTable();
                }));
        }

        private void PaintCell(PaintCellArgs e)
        {
            TradeRow r;
            lock (_rows)
            {
                // Bounds are checked inside the lock because the list may have been cleared or
                // trimmed since the grid took its row count.
                if (e.Row < 0 || e.Row >= _rows.Count) return;
                r = _rows[e.Row];
            }
            switch (e.ID)
            {
                case "SYMBOL_TIME": e.CellValue = r.Time; break;
                case "SYMBOLNAME": e.CellValue = Symbols.Symbols.Name(r.Token); break;
                case "SYMBOL_TPRICE": e.CellValue = r.Price.ToString(Symbols.Symbols.PriceFormatString(r.Token)); break;
                case "SYMBOL_VOLUME": e.CellValue = r.Quantity.ToString("N0"); break;
                case "SYMBOL_TOTVAL": e.CellValue = (r.Price * r.Quantity).ToString("N0"); break;
            }
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            EventManager.Remove("UpdateSTS", Traded);
            base.OnHandleDestroyed(e);
        }

        private class TradeRow
        {
            public int Token;
            public string Time;
            public double Price;
            public double Quantity;
        }
    }
}
