using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Core;
using Core.Table;
using WL;

namespace Controls
{
    /// <summary>
    /// A panel of rows worked out from the live quotes of a set of tokens (the F&amp;O watch
    /// windows of the Tools and F&amp;O menus): with on-demand subscription the tokens are asked
    /// of the feed while the panel is open, as the intraday high-low window does, and the rows
    /// are worked out again every few seconds.
    /// </summary>
    public abstract class LiveRows : UserControl
    {
        private readonly Timer _timer = new Timer { Interval = 3000 };
        private List<int> _subscribed = new List<int>();

        protected LiveRows()
        {
            _timer.Tick += (s, e) => Refill();
        }

        /// <summary>The tokens whose quotes the rows need.</summary>
        protected abstract List<int> Tokens();

        /// <summary>Works the rows out again and repaints.</summary>
        public abstract void Refill();

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            _subscribed = Tokens() ?? new List<int>();
            if (LoginManager.IsOnDemandSubscribe && _subscribed.Count > 0)
                Data.DataParseSnap.AddOnDemandFnOTokens(_subscribed);
            Refill();
            _timer.Start();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            _timer.Stop();
            if (LoginManager.IsOnDemandSubscribe && _subscribed.Count > 0)
                BList.RemoveTradeFnOToken(_subscribed);
            base.OnHandleDestroyed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _timer.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>A live field of the token as a number; 0 when the feed has sent none.</summary>
        public static double Num(int token, string field)
        {
            var s = (Data.Symbol.Value(token, field) ?? "").Replace(",", "").Trim();
            return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : 0;
        }

        /// <summary>The cash tokens of the active markets.</summary>
        public static List<int> ActiveCashTokens()
        {
            var tokens = new List<int>();
            for (int i = 0; i < UC.GetActiveMktCount(); i++)
                tokens.AddRange(Symbols.Symbols.CashTokens(UC.GetAciveMktID(i)));
            return tokens;
        }

        /// <summary>A table filling its own panel, rows painted from a token list by field.</summary>
        protected static Table TokenTable(string name, TableColumn[] columns, Func<List<int>> rows, SymCMenu menu)
        {
            var tbl = new Table(TableManagers.Get(name), columns) { AllowRowSelect = true };
            tbl.ContextMenuStripRow = menu.MkMenu(true);
            tbl.PaintCell += e =>
            {
                var list = rows();
                if (e.Row < 0 || e.Row >= list.Count) return;
                e.CellValue = Data.Symbol.Value(list[e.Row], e.ID);
                if (e.ID == "SYMBOL_CHANGEPC" || e.ID == "SYMBOL_CHANGE")
                {
                    double v = Num(list[e.Row], e.ID);
                    if (v != 0) e.TextColor = v > 0 ? TableDefaults.ChangeUpColor : TableDefaults.ChangeDownColor;
                }
            };
            tbl.RowSelectionChanged += row =>
            {
                var list = rows();
                if (row < 0 || row >= list.Count) return;
                menu.selectedToken = tbl.selectedToken = list[row];
            };
            tbl.DoubleClick += row =>
            {
                var list = rows();
                if (row >= 0 && row < list.Count) menu.DoubleClickEvent(list[row]);
            };
            tbl.Grid.Dock = DockStyle.Fill;
            return tbl;
        }
    }
}
