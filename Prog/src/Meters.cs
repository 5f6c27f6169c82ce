using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Controls;
using Core;
using Data;
using ExData;

namespace Prog
{
    /// <summary>
    /// The market meter's tiles (MarketMeterCtrlNew) for a fixed list, by the day's change in
    /// percent, as the market meter shows its first measure: red for the lowest, green for the
    /// highest, highest first. The values are read again every two seconds, as the feed moves them.
    /// </summary>
    public abstract class ChangeMeter : UserControl
    {
        private readonly Timer _timer = new Timer { Interval = 2000 };

        public MarketMeterCtrlNew Meter { get; } = new MarketMeterCtrlNew { Dock = DockStyle.Fill, Suffix = "%" };

        protected ChangeMeter()
        {
            Controls.Add(Meter);
            _timer.Tick += (s, e) => Reload();
        }

        /// <summary>The tiles: the name shown, its change in percent and the token a double-click opens.</summary>
        protected abstract IEnumerable<Tuple<string, float, int>> Tiles();

        public void Reload()
        {
            Meter.BeginUpdate();
            foreach (var t in Tiles()) Meter.AddElementToken(t.Item1, t.Item2, t.Item3);
            Meter.EndUpdate();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Reload();
            _timer.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _timer.Dispose();
            base.Dispose(disposing);
        }

        protected static float ChangePc(string value)
        {
            float.TryParse((value ?? "").Replace("--", "-"), NumberStyles.Any, CultureInfo.CurrentCulture, out float v);
            return v;
        }
    }

    /// <summary>
    /// The index meter: the main indices of the active markets (as the market meter lists them)
    /// and any other index the feed sends, by the change since the last close.
    /// </summary>
    public class IndexMeter : ChangeMeter
    {
        protected override IEnumerable<Tuple<string, float, int>> Tiles()
        {
            var names = (Symbols.SIMap.Indices() ?? new string[0]).Concat(Index.NameList());
            foreach (string name in names.Distinct(StringComparer.OrdinalIgnoreCase))
                yield return Tuple.Create(name, ChangePc(Index.Value(Index.IndexPosition(name), "INDEX_CHANGE_PERCENT")),
                    IndexTokenList.GetIdxToken(name));
        }
    }

    /// <summary>
    /// The symbol meter: the cash scrips of the active markets by their change, named as the
    /// market meter names them (a scrip without a quote shows 0, as there).
    /// </summary>
    public class SymbolMeter : ChangeMeter
    {
        protected override IEnumerable<Tuple<string, float, int>> Tiles()
        {
            foreach (int t in ScripGrid.ActiveCash())
            {
                string name = FrmMarketMeterNew.GetSymbolName(t);
                if (string.IsNullOrWhiteSpace(name)) continue;
                yield return Tuple.Create(name, ChangePc(Symbol.Value(t, "SYMBOL_CHANGEPC")), t);
            }
        }
    }

    /// <summary>Tools ▸ Index Meter.</summary>
    public class FrmIndexMeter : HostForm
    {
        public FrmIndexMeter() : base("FrmIndexMeter") { }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Host(new IndexMeter(), Caption("INDEXMETER", "Index Meter"));
        }
    }

    /// <summary>Tools ▸ Symbol Meter.</summary>
    public class FrmSymbolMeter : HostForm
    {
        public FrmSymbolMeter() : base("FrmSymbolMeter") { }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Host(new SymbolMeter(), Caption("SYMBOLMETER", "Symbol Meter"));
        }
    }
}
