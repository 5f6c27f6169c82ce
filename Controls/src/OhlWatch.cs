using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Core;
using Core.Table;

namespace Controls
{
    /// <summary>
    /// The OHL watch (Tools menu, and the watch's tool bar with {tokens, watch name}): the
    /// scrips whose day opened at its high (open = high) and those that opened at its low (open =
    /// low), of the watch's scrips or, from the menu, of the cash scrips of the active markets.
    /// </summary>
    public class FrmOhlWatch : HostForm
    {
        public FrmOhlWatch() : base("FrmOhlWatch")
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            var args = Args as object[];
            var tokens = args != null && args.Length > 0 ? args[0] as List<int> : null;
            var watch = args != null && args.Length > 1 ? args[1] as string : null;
            Host(new OhlWatch(tokens), Caption("OHLWATCH", "OHL Watch") + (string.IsNullOrEmpty(watch) ? "" : " - " + watch));
        }
    }

    /// <summary>
    /// Two tables side by side: open = high (the day's open is its high, largest fall first) and
    /// open = low (the open is its low, largest rise first); a scrip that has not traded is in
    /// neither.
    /// </summary>
    public class OhlWatch : LiveRows
    {
        private static readonly string[] Fields = { "SYMBOL_TPRICE", "SYMBOL_OPEN", "SYMBOL_HIGH", "SYMBOL_LOW", "SYMBOL_CHANGEPC", "SYMBOL_TOTVOL" };
        private static readonly string[] Heads = { "LTP", "Open", "High", "Low", "Chg %", "Volume" };

        private readonly List<int> _given;
        private readonly SymCMenu _menu = new SymCMenu();
        private readonly Table _high;
        private readonly Table _low;

        public OhlWatch() : this(null)
        {
        }

        public OhlWatch(List<int> tokens)
        {
            _given = tokens;
            _high = TokenTable("OhlWatchHigh", Columns(), () => OpenHigh, _menu);
            _low = TokenTable("OhlWatchLow", Columns(), () => OpenLow, _menu);
            var split = new SplitContainer { Dock = DockStyle.Fill };
            split.Panel1.Controls.Add(_high.Grid);
            split.Panel1.Controls.Add(new CLabel { Text = "Open = High", Dock = DockStyle.Top, Height = 20 });
            split.Panel2.Controls.Add(_low.Grid);
            split.Panel2.Controls.Add(new CLabel { Text = "Open = Low", Dock = DockStyle.Top, Height = 20 });
            Controls.Add(split);
        }

        private static TableColumn[] Columns()
        {
            var cols = new List<TableColumn> { new TableColumn("Ticker", 90, 0, true, false) };
            for (int i = 0; i < Fields.Length; i++)
                cols.Add(new TableColumn(Fields[i], 60, i + 1, true, true) { HeaderText = Heads[i] });
            return cols.ToArray();
        }

        /// <summary>The scrips that opened at the day's high, largest fall first.</summary>
        public List<int> OpenHigh { get; private set; } = new List<int>();

        /// <summary>The scrips that opened at the day's low, largest rise first.</summary>
        public List<int> OpenLow { get; private set; } = new List<int>();

        protected override List<int> Tokens()
        {
            return _given ?? ActiveCashTokens();
        }

        public override void Refill()
        {
            var traded = Tokens().Distinct().Where(t => Num(t, "SYMBOL_TPRICE") > 0 && Num(t, "SYMBOL_OPEN") > 0).ToList();
            OpenHigh = traded.Where(t => Num(t, "SYMBOL_OPEN") == Num(t, "SYMBOL_HIGH"))
                .OrderBy(t => Num(t, "SYMBOL_CHANGEPC")).ToList();
            OpenLow = traded.Where(t => Num(t, "SYMBOL_OPEN") == Num(t, "SYMBOL_LOW"))
                .OrderByDescending(t => Num(t, "SYMBOL_CHANGEPC")).ToList();
            _high.RowCount = OpenHigh.Count;
            _low.RowCount = OpenLow.Count;
            _high.InvalidateTable();
            _low.InvalidateTable();
        }
    }
}
