/*
 * Builds the scan windows: each ScripGrid subclass names the tokens to look at (Tokens), turns
 * each token into the cells it computes or into null to drop it (Row), and may sort the kept rows
 * (Order). ScripGrid.Reload runs those three in that order, swaps in the new Rows, sets the
 * table's row count and repaints. A two-second timer repeats this once the control has loaded.
 * When a cell is painted, the row's own cells come first and the live Symbol value fills any
 * column the row left out. The HostForm subclasses wrap each grid in a window, passing on the
 * watch's tokens and name from Args. WorldMarket stands apart: it reads the flash data on a
 * background task and polls for the result.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Controls;
using Core;
using Core.Table;
using Data;
using ExData;

namespace Prog
{
    /// <summary>
    /// A grid of scrips picked and computed from the data the program holds (the live quotes,
    /// the scanner and EOD files, the master): one row of cell texts a scrip, keyed by column ID.
    /// The rows are worked out again every two seconds, as the quotes change.
    /// </summary>
    public abstract class ScripGrid : UserControl
    {
        /// <summary>
        /// PaintCell reads Rows by row index, so the table's RowCount must always be set from the
        /// current Rows list, as Reload does.
        /// </summary>
        private readonly Table _tbl;
        /// <summary>
        /// A Windows Forms timer ticks on the window's thread, so Reload and PaintCell never run at
        /// the same time over Rows. OnLoad starts it and Dispose disposes it.
        /// </summary>
        private readonly Timer _timer = new Timer { Interval = 2000 };
        /// <summary>
        /// Its selectedToken follows the selected row, so the row menu acts on the scrip the user
        /// picked.
        /// </summary>
        private readonly SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// Stays empty unless OnLoad subscribed on demand, so Dispose removes only the tokens that
        /// were added. It is a snapshot of Tokens() taken at load, and later changes to that set
        /// are not subscribed.
        /// </summary>
        private List<int> _subscribed = new List<int>();

        /// <summary>The rows shown, in order: the scrip's token and its cells by column ID.</summary>
        public List<KeyValuePair<int, Dictionary<string, string>>> Rows { get; private set; } =
            new List<KeyValuePair<int, Dictionary<string, string>>>();

        protected ScripGrid(params TableColumn[] columns)
        {
            // The table settings are looked up by the concrete type's name, so every subclass
            // keeps its own column layout.
            _tbl = new Table(TableManagers.Get(GetType().Name), columns) { FillLastColumn = true };
            _tbl.PaintCell += PaintCell;
            _tbl.RowSelectionChanged += r =>
            {
                // A selection can point past the end of Rows after a reload has shrunk the list,
                // so such indexes are ignored.
                if (r < 0 || r >= Rows.Count) return;
                _cMenuSym.selectedToken = Rows[r].Key;
                // Tells the other windows which scrip is now selected, by its token.
                EventManager.Invoke("SymbolChanged", Rows[r].Key);
            };
            _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            Controls.Add(_tbl.Grid);
            // The tick handler is attached here, but nothing reloads until OnLoad starts the
            // timer.
            _timer.Tick += (s, e) => Reload();
        }

        /// <summary>The scrips to look at (their quotes are asked for while the window is open).</summary>
        protected abstract List<int> Tokens();

        /// <summary>The scrips to show, in order, with their cells; null leaves a scrip out.</summary>
        protected abstract Dictionary<string, string> Row(int token);

        /// <summary>The order of the rows (by default the order of Tokens).</summary>
        protected virtual IEnumerable<KeyValuePair<int, Dictionary<string, string>>> Order(IEnumerable<KeyValuePair<int, Dictionary<string, string>>> rows)
        {
            // With no override, rows keep the order in which Tokens listed them.
            return rows;
        }

        /// <summary>
        /// Rebuilds the whole list on every call. For example, Tokens gives [11, 22, 33] and
        /// Row(22) returns null, so the rows are 11 and 33, Order may swap them, and RowCount
        /// becomes 2.
        /// </summary>
        public void Reload()
        {
            var rows = new List<KeyValuePair<int, Dictionary<string, string>>>();
            // A null token list counts as empty, giving an empty grid.
            foreach (int t in Tokens() ?? new List<int>())
            {
                var cells = Row(t);
                if (cells != null) rows.Add(new KeyValuePair<int, Dictionary<string, string>>(t, cells));
            }
            // A new list replaces the old one rather than being changed in place. ToList runs
            // Order's lazy sort once, instead of on every read of Rows. Rows is set before
            // RowCount, so painting at the new count reads the new list.
            Rows = Order(rows).ToList();
            _tbl.RowCount = Rows.Count;
            _tbl.InvalidateTable();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (LoginManager.IsOnDemandSubscribe)
            {
                // The token set is copied now; Dispose uses this same copy to unsubscribe.
                _subscribed = (Tokens() ?? new List<int>()).ToList();
                DataParseSnap.AddOnDemandFnOTokens(_subscribed);
            }
            // Reloading before the timer starts fills the grid at once, instead of two seconds
            // later.
            Reload();
            _timer.Start();
        }

        protected override void Dispose(bool disposing)
        {
            // Only on an explicit dispose: the timer is stopped so no Reload touches a disposed
            // table, and only tokens this control subscribed are removed.
            if (disposing)
            {
                _timer.Dispose();
                if (_subscribed.Count > 0) WL.BList.RemoveTradeFnOToken(_subscribed);
            }
            base.Dispose(disposing);
        }

        private void PaintCell(PaintCellArgs e)
        {
            // The table can ask for a row index that the current Rows does not hold, so such cells
            // are left unpainted.
            if (e.Row < 0 || e.Row >= Rows.Count) return;
            var row = Rows[e.Row];
            // Cells computed by Row take precedence, and every other column (Ticker, SYMBOL_TPRICE
            // and so on) comes from the live quote. A subclass therefore fills only its computed
            // columns, as RollOver does when it overrides Ticker.
            e.CellValue = row.Value.TryGetValue(e.ID, out string v) ? v : Symbol.Value(row.Key, e.ID);
            // The colour follows the sign of the text for any column whose ID contains CHANGE or
            // ends in CHG or PC. For example, FROMHIGHPC "-5.00" gets the down colour, and
            // DELIVERYPC or ROLLOVERPC, which are never negative, always get the up colour.
            if (e.ID.Contains("CHANGE") || e.ID.EndsWith("CHG") || e.ID.EndsWith("PC"))
                e.TextColor = e.CellValue.StartsWith("-") ? TableDefaults.ChangeDownColor : TableDefaults.ChangeUpColor;
        }

        /// <summary>A live field of the scrip as a number (0 when it has none).</summary>
        public static double Num(int token, string field)
        {
            // If TryParse fails, v is left at 0, so a missing or non-numeric field reads as 0.
            // NumberStyles.Any accepts group separators, so "1,234.50" reads as 1234.5 in a
            // culture that groups with commas.
            double.TryParse(Symbol.Value(token, field), NumberStyles.Any, CultureInfo.CurrentCulture, out double v);
            return v;
        }

        /// <summary>The watch's tokens a caller hands over ({tokens, watch name}); null when none.</summary>
        public static List<int> WatchTokens(object args)
        {
            // Returns null when args is not an object[] or its first element is not a List<int>.
            // The grids then fall back to their defaults: the whole market for UnusualVol and
            // RollOver, nothing for the others. Tokens of zero or less are dropped, so a list
            // holding only such tokens gives an empty list, not null.
            var a = args as object[];
            return a != null && a.Length > 0 ? (a[0] as List<int>)?.Where(t => t > 0).ToList() : null;
        }

        /// <summary>The cash scrips of every active market.</summary>
        public static List<int> ActiveCash()
        {
            // Market indexes 0 to count-1 are mapped to market IDs and their cash tokens
            // concatenated, with a null list counting as empty. Repeats are not removed here.
            return Enumerable.Range(0, UC.GetActiveMktCount())
                .SelectMany(i => Symbols.Symbols.CashTokens(UC.GetAciveMktID(i)) ?? new List<int>()).ToList();
        }

        protected static string N2(double v)
        {
            // "N2" formats in the current culture with group separators and two decimals, e.g.
            // 1234.567 → "1,234.57". The Order overrides that parse this text read it back in the
            // same culture.
            return v.ToString("N2");
        }
    }

    /// <summary>
    /// Unusual volume: the scrips whose day's volume is above their five-day average volume
    /// (the rule SecCmenu.isunusual marks them by), highest multiple first.
    /// </summary>
    public class UnusualVol : ScripGrid
    {
        /// <summary>
        /// Used only for its isunusual test, which decides which scrips this grid keeps.
        /// </summary>
        private readonly SecCmenu _cMenuInd = new SecCmenu();
        /// <summary>
        /// Null means no watch was handed over, and Tokens then scans every active market's cash
        /// scrips.
        /// </summary>
        private readonly List<int> _tokens;

        public UnusualVol(List<int> tokens)
            : base(new TableColumn("Ticker", 150, 0, true, false),
                   new TableColumn("Series", 40, 1, true, false),
                   new TableColumn("SYMBOL_TPRICE", 70, 2, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
                   new TableColumn("SYMBOL_CHANGEPC", 60, 3, true, true),
                   new TableColumn("SYMBOL_TOTVOL", 100, 4, true, true, TableDefaults.VolumeLight, TableDefaults.VolumeDark),
                   new TableColumn("AVGVOL5", 100, 5, true, true),
                   new TableColumn(SymCols.PerAvgVol, 80, 6, true, true))
        {
            _tokens = tokens;
        }

        protected override List<int> Tokens()
        {
            return _tokens ?? ActiveCash();
        }

        protected override Dictionary<string, string> Row(int token)
        {
            // Scrips that fail the unusual-volume test are left out entirely.
            if (!_cMenuInd.isunusual(token)) return null;
            // PerAvgVol is today's volume over the five-day average. For example, 300000 / 120000
            // = 2.5, shown as "2.50".
            double avg = LiveScannerData.GetAvgDailyVol5(token);
            return new Dictionary<string, string>
            {
                { "AVGVOL5", avg.ToString("N0") },
                { SymCols.PerAvgVol, N2(Num(token, "SYMBOL_TOTVOL") / avg) }
            };
        }

        protected override IEnumerable<KeyValuePair<int, Dictionary<string, string>>> Order(IEnumerable<KeyValuePair<int, Dictionary<string, string>>> rows)
        {
            // Sorts by parsing the formatted multiple back from its text. double.Parse uses the
            // current culture, the same one N2 wrote it in, so "1,250.00" comes back as 1250.
            return rows.OrderByDescending(r => double.Parse(r.Value[SymCols.PerAvgVol], NumberStyles.Any));
        }
    }

    /// <summary>
    /// Only buyers and only sellers: the watch's scrips with bids and no offers (only buyers)
    /// or offers and no bids (only sellers) at the best price.
    /// </summary>
    public class onlybuyersandsellers : ScripGrid
    {
        private readonly List<int> _tokens;

        public onlybuyersandsellers(List<int> tokens)
            : base(new TableColumn("Ticker", 150, 0, true, false),
                   new TableColumn("Series", 40, 1, true, false),
                   new TableColumn("BUYSELL", 90, 2, true, false),
                   new TableColumn("SYMBOL_TPRICE", 70, 3, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
                   new TableColumn("SYMBOL_CHANGEPC", 60, 4, true, true),
                   new TableColumn("SYMBOL_BID", 70, 5, true, true),
                   new TableColumn("SYMBOL_BIDQTY", 80, 6, true, true),
                   new TableColumn("SYMBOL_ASK", 70, 7, true, true),
                   new TableColumn("SYMBOL_ASKQTY", 80, 8, true, true),
                   new TableColumn("SYMBOL_TOTVOL", 100, 9, true, true, TableDefaults.VolumeLight, TableDefaults.VolumeDark))
        {
            // With no watch tokens this grid stays empty, rather than scanning the whole market.
            _tokens = tokens ?? new List<int>();
        }

        protected override List<int> Tokens()
        {
            return _tokens;
        }

        protected override Dictionary<string, string> Row(int token)
        {
            // A missing quantity reads as 0, so 0 is taken to mean there are no bids or no offers.
            double bidQty = Num(token, "SYMBOL_BIDQTY"), askQty = Num(token, "SYMBOL_ASKQTY");
            // For example, bid quantity 500 and ask quantity 0 gives "Only Buyers". When both
            // sides are above 0, or both are 0 or less, the scrip is dropped.
            if (bidQty > 0 && askQty <= 0) return new Dictionary<string, string> { { "BUYSELL", "Only Buyers" } };
            if (askQty > 0 && bidQty <= 0) return new Dictionary<string, string> { { "BUYSELL", "Only Sellers" } };
            return null;
        }

        protected override IEnumerable<KeyValuePair<int, Dictionary<string, string>>> Order(IEnumerable<KeyValuePair<int, Dictionary<string, string>>> rows)
        {
            // Sorts by the label text, so every "Only Buyers" row comes before every "Only
            // Sellers" row, and each group keeps the Tokens order.
            return rows.OrderBy(r => r.Value["BUYSELL"]);
        }
    }

    /// <summary>
    /// Highs and lows of the watch's scrips: the day's and the 52 weeks' high and low (from the
    /// scanner file) and how far the last price stands from each.
    /// </summary>
    public class HL : ScripGrid
    {
        private readonly List<int> _tokens;

        public HL(List<int> tokens)
            : base(new TableColumn("Ticker", 150, 0, true, false),
                   new TableColumn("Series", 40, 1, true, false),
                   new TableColumn("SYMBOL_TPRICE", 70, 2, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
                   new TableColumn("SYMBOL_CHANGEPC", 60, 3, true, true),
                   new TableColumn("SYMBOL_HIGH", 70, 4, true, true),
                   new TableColumn("FROMHIGHPC", 70, 5, true, true),
                   new TableColumn("SYMBOL_LOW", 70, 6, true, true),
                   new TableColumn("FROMLOWPC", 70, 7, true, true),
                   new TableColumn("W52HIGH", 70, 8, true, true),
                   new TableColumn("FROMW52HIGHPC", 80, 9, true, true),
                   new TableColumn("W52LOW", 70, 10, true, true),
                   new TableColumn("FROMW52LOWPC", 80, 11, true, true))
        {
            // With no watch tokens the grid stays empty.
            _tokens = tokens ?? new List<int>();
        }

        protected override List<int> Tokens()
        {
            return _tokens;
        }

        /// <summary>The last price's distance from a level in percent of the level ("" without one).</summary>
        private static string From(double ltp, double level)
        {
            // For example, last price 95 against a level of 100 gives (95 - 100) / 100 × 100 = -5,
            // shown as "-5.00". A missing price or level gives "" instead of a misleading -100%.
            return ltp > 0 && level > 0 ? N2((ltp - level) / level * 100) : "";
        }

        protected override Dictionary<string, string> Row(int token)
        {
            double ltp = Num(token, "SYMBOL_TPRICE");
            // The 52-week levels come as text from the scanner file. Text that cannot be read
            // becomes 0, which then shows as blank cells.
            double.TryParse(LiveScannerData.GetW52High(token), NumberStyles.Any, CultureInfo.CurrentCulture, out double h52);
            double.TryParse(LiveScannerData.GetW52Low(token), NumberStyles.Any, CultureInfo.CurrentCulture, out double l52);
            return new Dictionary<string, string>
            {
                { "FROMHIGHPC", From(ltp, Num(token, "SYMBOL_HIGH")) },
                { "FROMLOWPC", From(ltp, Num(token, "SYMBOL_LOW")) },
                { "W52HIGH", h52 > 0 ? N2(h52) : "" },
                { "FROMW52HIGHPC", From(ltp, h52) },
                { "W52LOW", l52 > 0 ? N2(l52) : "" },
                { "FROMW52LOWPC", From(ltp, l52) }
            };
        }
    }

    /// <summary>
    /// Rollover: for each underlying, the open interest of its near, next and far futures and
    /// the share of the next and far ones in the whole (the rollover percent), highest first.
    /// </summary>
    public class RollOver : ScripGrid
    {
        private readonly List<int> _tokens;

        public RollOver(List<int> tokens)
            : base(new TableColumn("Ticker", 150, 0, true, false),
                   new TableColumn("SYMBOL_TPRICE", 70, 1, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
                   new TableColumn("SYMBOL_CHANGEPC", 60, 2, true, true),
                   new TableColumn("NEAROI", 90, 3, true, true),
                   new TableColumn("NEXTOI", 90, 4, true, true),
                   new TableColumn("FAROI", 90, 5, true, true),
                   new TableColumn(SymCols.CombinedFutOI, 100, 6, true, true),
                   new TableColumn("ROLLOVERPC", 80, 7, true, true))
        {
            // Null means no watch was handed over, and Tokens then takes every active market's
            // cash-with-F&O list.
            _tokens = tokens;
        }

        protected override List<int> Tokens()
        {
            // Gathers each active market's CashInFOwithIndex tokens, treating a null list as
            // empty.
            var list = _tokens ?? Enumerable.Range(0, UC.GetActiveMktCount())
                .SelectMany(i => Symbols.Symbols.CashInFOwithIndex(UC.GetAciveMktID(i)) ?? new List<int>()).ToList();
            // Keeps only tokens that have underlying futures. Distinct drops tokens repeated
            // across markets or within the watch.
            return list.Where(Symbols.Symbols.IsUnderlyingFutures).Distinct().ToList();
        }

        /// <summary>A contract's expiry as a sortable key.</summary>
        private static long Expiry(int token)
        {
            string s = Symbols.Symbols.Info(token, "ExpDate");
            // An expiry stored as a number is used as-is. Otherwise a parsable date gives its
            // ticks, and anything else gives long.MaxValue, so unreadable expiries sort last.
            if (long.TryParse(s, out long n)) return n;
            return DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime d) ? d.Ticks : long.MaxValue;
        }

        protected override Dictionary<string, string> Row(int token)
        {
            // Futures are sorted nearest expiry first. OrderBy is stable, so contracts with the
            // same expiry keep their listed order.
            var futures = (Symbols.Symbols.UnderlyingFutures(token) ?? new List<int>()).OrderBy(Expiry).ToList();
            var oi = futures.Select(t => Num(t, "SYMBOL_OI")).ToList();
            // Near is the first contract, next the second, and far the sum of all the rest; a
            // missing contract counts as 0. For example, OI [1000, 600, 200, 100] gives near 1000,
            // next 600, far 300, total 1900, and a rollover of (600 + 300) / 1900 × 100 = 47.37.
            double near = oi.ElementAtOrDefault(0), next = oi.ElementAtOrDefault(1), far = oi.Skip(2).Sum();
            double total = near + next + far;
            return new Dictionary<string, string>
            {
                // An index underlying is no scrip of the master: its futures name it.
                { "Ticker", Symbols.Symbols.Ticker(futures.Count > 0 ? futures[0] : token) },
                { "NEAROI", near.ToString("N0") },
                { "NEXTOI", next.ToString("N0") },
                { "FAROI", far.ToString("N0") },
                { SymCols.CombinedFutOI, total.ToString("N0") },
                { "ROLLOVERPC", total > 0 ? N2((next + far) / total * 100) : "" }
            };
        }

        protected override IEnumerable<KeyValuePair<int, Dictionary<string, string>>> Order(IEnumerable<KeyValuePair<int, Dictionary<string, string>>> rows)
        {
            // Reads the formatted percent back in the current culture. Blank text fails to parse
            // and gets -1.
            return rows.OrderByDescending(r => double.TryParse(r.Value["ROLLOVERPC"], NumberStyles.Any, CultureInfo.CurrentCulture, out double v) ? v : -1);
        }
    }

    /// <summary>
    /// Open interest gainers and losers: the futures contracts by the change of their open
    /// interest since the previous day (CalOpenInterest), gainers at the top, losers at the foot.
    /// </summary>
    public class Openinterest : ScripGrid
    {
        /// <summary>
        /// Supplies each contract's current open interest and its change in percent.
        /// </summary>
        private readonly CalOpenInterest _oi = new CalOpenInterest();

        public Openinterest()
            : base(new TableColumn("Ticker", 170, 0, true, false),
                   new TableColumn("SYMBOL_TPRICE", 70, 1, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
                   new TableColumn("SYMBOL_CHANGEPC", 60, 2, true, true),
                   new TableColumn("SYMBOL_OI", 90, 3, true, true),
                   new TableColumn("SYMBOL_CHANGEPCOI", 70, 4, true, true))
        {
        }

        protected override List<int> Tokens()
        {
            return Symbols.Symbols.FutureTokens() ?? new List<int>();
        }

        protected override Dictionary<string, string> Row(int token)
        {
            // Contracts with no current open interest are left out.
            if (_oi.GetCurrOI(token) <= 0) return null;
            return new Dictionary<string, string> { { "SYMBOL_CHANGEPCOI", N2(_oi.GetOIChgPer(token)) } };
        }

        protected override IEnumerable<KeyValuePair<int, Dictionary<string, string>>> Order(IEnumerable<KeyValuePair<int, Dictionary<string, string>>> rows)
        {
            // Sorts on the unrounded change read again from _oi, not on the N2 text, so gainers
            // come first and losers last.
            return rows.OrderByDescending(r => _oi.GetOIChgPer(r.Key));
        }
    }

    /// <summary>Most active contracts: the F&amp;O contracts that traded, by volume, highest first.</summary>
    public class MAContrats : ScripGrid
    {
        public MAContrats()
            : base(new TableColumn("Ticker", 200, 0, true, false),
                   new TableColumn("SYMBOL_TPRICE", 70, 1, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
                   new TableColumn("SYMBOL_CHANGEPC", 60, 2, true, true),
                   new TableColumn("SYMBOL_TOTVOL", 100, 3, true, true, TableDefaults.VolumeLight, TableDefaults.VolumeDark),
                   new TableColumn("SYMBOL_TOTVAL", 110, 4, true, true),
                   new TableColumn("SYMBOL_OI", 90, 5, true, true),
                   new TableColumn("SYMBOL_CHANGEPCOI", 70, 6, true, true))
        {
        }

        protected override List<int> Tokens()
        {
            // Every F&O derivative is checked, and Row then keeps only those that traded.
            return Symbols.Symbols.FODerivative() ?? new List<int>();
        }

        protected override Dictionary<string, string> Row(int token)
        {
            // An empty dictionary keeps the row while taking every cell from the live quote; null
            // drops contracts with no volume.
            return Num(token, "SYMBOL_TOTVOL") > 0 ? new Dictionary<string, string>() : null;
        }

        protected override IEnumerable<KeyValuePair<int, Dictionary<string, string>>> Order(IEnumerable<KeyValuePair<int, Dictionary<string, string>>> rows)
        {
            // Volume is read again at sort time, so the order follows the value read at that
            // moment.
            return rows.OrderByDescending(r => Num(r.Key, "SYMBOL_TOTVOL"));
        }
    }

    /// <summary>
    /// Circuit breakers: the scrips whose last price has reached their upper or lower circuit
    /// limit: the price band of the scanner file for stocks, the daily price range of DPR.txt
    /// for commodities.
    /// </summary>
    public class Circuitbreaker : ScripGrid
    {
        public Circuitbreaker()
            : base(new TableColumn("Ticker", 150, 0, true, false),
                   new TableColumn("Series", 40, 1, true, false),
                   new TableColumn("CIRCUIT", 90, 2, true, false),
                   new TableColumn("SYMBOL_TPRICE", 70, 3, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
                   new TableColumn("SYMBOL_CHANGEPC", 60, 4, true, true),
                   new TableColumn("LOWERCIRCUIT", 80, 5, true, true),
                   new TableColumn("UPPERCIRCUIT", 80, 6, true, true),
                   new TableColumn("SYMBOL_TOTVOL", 100, 7, true, true, TableDefaults.VolumeLight, TableDefaults.VolumeDark))
        {
        }

        protected override List<int> Tokens()
        {
            // Active cash scrips and F&O derivatives together; Distinct drops a token that appears
            // in both.
            return ActiveCash().Concat(Symbols.Symbols.FODerivative() ?? new List<int>()).Distinct().ToList();
        }

        /// <summary>The scrip's lower and upper circuit limits (0 when it has none).</summary>
        public static void Limits(int token, out double lower, out double upper)
        {
            // The scanner band comes first. A DPR text that splits into exactly two parts around "
            // - " replaces it: "95.50 - 105.50" gives lower 95.5 and upper 105.5. A half that
            // fails to parse sets that limit to 0.
            lower = LiveScannerData.GetLowerBand(token);
            upper = LiveScannerData.GetUpperBand(token);
            var dpr = Symbols.Symbols.GetDpr(token).Split(new[] { " - " }, StringSplitOptions.None);
            if (dpr.Length == 2)
            {
                double.TryParse(dpr[0], NumberStyles.Any, CultureInfo.CurrentCulture, out lower);
                double.TryParse(dpr[1], NumberStyles.Any, CultureInfo.CurrentCulture, out upper);
            }
        }

        protected override Dictionary<string, string> Row(int token)
        {
            Limits(token, out double lower, out double upper);
            double ltp = Num(token, "SYMBOL_TPRICE");
            // Scrips without a last price, or without any limit, are dropped.
            if (ltp <= 0 || (upper <= 0 && lower <= 0)) return null;
            // The upper limit is tested first. For example, with lower 90 and upper 110, a price
            // of 110 gives "Upper Circuit", 90 gives "Lower Circuit" and 100 is dropped. A limit
            // of 0 is skipped, so a scrip with one band can still match the other.
            string hit = upper > 0 && ltp >= upper ? "Upper Circuit" : lower > 0 && ltp <= lower ? "Lower Circuit" : null;
            if (hit == null) return null;
            return new Dictionary<string, string>
            {
                { "CIRCUIT", hit },
                { "LOWERCIRCUIT", N2(lower) },
                { "UPPERCIRCUIT", N2(upper) }
            };
        }

        protected override IEnumerable<KeyValuePair<int, Dictionary<string, string>>> Order(IEnumerable<KeyValuePair<int, Dictionary<string, string>>> rows)
        {
            // Descending text order puts "Upper Circuit" rows above "Lower Circuit" rows.
            return rows.OrderByDescending(r => r.Value["CIRCUIT"]);
        }
    }

    /// <summary>
    /// Gross delivery data: the previous day's traded and delivered quantity of each scrip of
    /// the EOD files, with the delivered share, highest first.
    /// </summary>
    public class GrossDeliverydata : ScripGrid
    {
        public GrossDeliverydata()
            : base(new TableColumn("Ticker", 150, 0, true, false),
                   new TableColumn("Series", 40, 1, true, false),
                   new TableColumn("PCLOSE", 80, 2, true, true),
                   new TableColumn("PCHANGEPC", 70, 3, true, true),
                   new TableColumn("TRADEDQTY", 110, 4, true, true),
                   new TableColumn("DELIVERYQTY", 110, 5, true, true),
                   new TableColumn("DELIVERYPC", 80, 6, true, true))
        {
        }

        protected override List<int> Tokens()
        {
            // The EOD tokens of each active market, with a null list counting as empty and repeats
            // removed.
            return Enumerable.Range(0, UC.GetActiveMktCount())
                .SelectMany(i => EODDatas.GetEODMktData(UC.GetAciveMktID(i)) ?? new List<int>()).Distinct().ToList();
        }

        protected override Dictionary<string, string> Row(int token)
        {
            // The previous day's volume and delivered quantity. Dropping rows where either is 0 or
            // less also keeps the divisions here and in Order off zero. For example, 200000 traded
            // and 90000 delivered gives "45.00".
            double vol = EODDatas.GetPDayVol(token), gdd = EODDatas.GetPDayGDD(token);
            if (vol <= 0 || gdd <= 0) return null;
            return new Dictionary<string, string>
            {
                { "PCLOSE", N2(EODDatas.GetPDayClose(token)) },
                { "PCHANGEPC", N2(EODDatas.GetPDayChgper(token)) },
                { "TRADEDQTY", vol.ToString("N0") },
                { "DELIVERYQTY", gdd.ToString("N0") },
                { "DELIVERYPC", N2(gdd / vol * 100) }
            };
        }

        protected override IEnumerable<KeyValuePair<int, Dictionary<string, string>>> Order(IEnumerable<KeyValuePair<int, Dictionary<string, string>>> rows)
        {
            // Sorts on the ratio recomputed from the EOD values. It is DELIVERYPC divided by 100,
            // so the order is the same without parsing text.
            return rows.OrderByDescending(r => EODDatas.GetPDayGDD(r.Key) / EODDatas.GetPDayVol(r.Key));
        }
    }

    /// <summary>The world markets of the flash data (name, last value, change, change %).</summary>
    public class WorldMarket : UserControl
    {
        private readonly Table _tbl;

        /// <summary>
        /// Empty until the background load finishes, then replaced once with the loaded list.
        /// </summary>
        public List<FlashIndexData> Rows { get; private set; } = new List<FlashIndexData>();

        public WorldMarket()
        {
            _tbl = new Table(TableManagers.Get(GetType().Name), new[]
            {
                new TableColumn("NAME", 170, 0, true, false),
                new TableColumn("LTP", 80, 1, true, true),
                new TableColumn("CHANGE", 70, 2, true, true),
                new TableColumn("CHANGEPC", 70, 3, true, true)
            }) { FillLastColumn = true };
            _tbl.PaintCell += e =>
            {
                if (e.Row < 0 || e.Row >= Rows.Count) return;
                var r = Rows[e.Row];
                // Any column other than NAME, LTP and CHANGE falls through to Chgper, which is the
                // CHANGEPC column.
                e.CellValue = e.ID == "NAME" ? r.Name : e.ID == "LTP" ? r.Ltp : e.ID == "CHANGE" ? r.Chg : r.Chgper;
                // CHANGE and CHANGEPC both start with "CHANGE", so both are coloured by sign.
                if (e.ID.StartsWith("CHANGE"))
                    e.TextColor = e.CellValue.StartsWith("-") ? TableDefaults.ChangeDownColor : TableDefaults.ChangeUpColor;
            };
            Controls.Add(_tbl.Grid);
        }

        /// <summary>The flash file is fetched off the window's thread; a timer shows it once read.</summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The refresh and the read run on the thread pool, off the window's thread. A null
            // dictionary becomes an empty list.
            var load = System.Threading.Tasks.Task.Run(() =>
            {
                SDManager.RefreshFlashData();
                return SDManager.GetNewFlashUIGlobalIndicesData()?.Values.ToList() ?? new List<FlashIndexData>();
            });
            // This timer ticks on the window's thread, so Rows and the table are only touched
            // there. It checks every 200 ms and disposes itself on the first tick after the task
            // ends. If the task faulted, reading Result rethrows the exception inside this
            // handler.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, a) =>
            {
                if (!load.IsCompleted) return;
                timer.Dispose();
                Rows = load.Result;
                _tbl.RowCount = Rows.Count;
                _tbl.InvalidateTable();
            };
            timer.Start();
        }
    }

    /// <summary>The windows of the lists above, as the menus and the watch's tool bar open them.</summary>
    public class FrmUnusualVol : HostForm
    {
        public FrmUnusualVol() : base("FrmUnusualVol") { }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Args goes whole to WatchTokens, and the caption gets the watch name when there is
            // one.
            Host(new UnusualVol(ScripGrid.WatchTokens(Args)), Caption("UNUSUALVOL", "Unusual Volume") + WatchName());
        }

        private string WatchName()
        {
            var a = Args as object[];
            // The name is appended only when the second element is a non-empty string.
            return a != null && a.Length > 1 && a[1] is string w && w != "" ? " - " + w : "";
        }
    }

    public class Frmonlybuyersandsellers : HostForm
    {
        public Frmonlybuyersandsellers() : base("Frmonlybuyersandsellers") { }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            var a = Args as object[];
            // Any second element is appended here through string concatenation, so an empty or
            // null name still adds " - ".
            Host(new onlybuyersandsellers(ScripGrid.WatchTokens(Args)),
                Caption("ONLYBUYORSELL", "Only Buyers / Sellers") + (a != null && a.Length > 1 ? " - " + a[1] : ""));
        }
    }

    public class FrmHL : HostForm
    {
        public FrmHL() : base("FrmHL") { }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            var a = Args as object[];
            // Same hand-over as Frmonlybuyersandsellers, so this grid stays empty when no watch
            // tokens come with Args.
            Host(new HL(ScripGrid.WatchTokens(Args)),
                Caption("HIGHSANDLOWS", "Highs and Lows") + (a != null && a.Length > 1 ? " - " + a[1] : ""));
        }
    }

    public class FrmRollOver : HostForm
    {
        public FrmRollOver() : base("FrmRollOver") { }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            var a = Args as object[];
            // Without watch tokens, RollOver falls back to the whole market's underlyings.
            Host(new RollOver(ScripGrid.WatchTokens(Args)),
                Caption("FNOROLLOVER", "Rollover") + (a != null && a.Length > 1 ? " - " + a[1] : ""));
        }
    }

    public class FrmOpeninterest : HostForm
    {
        public FrmOpeninterest() : base("FrmOpeninterest") { }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Takes no arguments; the grid always scans all futures tokens.
            Host(new Openinterest(), Caption("OPENINTEREST", "Open Interest"));
        }
    }

    public class FrmMAContrats : HostForm
    {
        public FrmMAContrats() : base("FrmMAContrats") { }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Takes no arguments; the grid always scans all F&O derivatives.
            Host(new MAContrats(), Caption("ACTIVECONTRACTS", "Most Active Contracts"));
        }
    }

    public class FrmCircuitbreaker : HostForm
    {
        public FrmCircuitbreaker() : base("FrmCircuitbreaker") { }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Takes no arguments; the grid scans active cash scrips and F&O derivatives together.
            Host(new Circuitbreaker(), Caption("CIRCUITBREAKER", "Circuit Breakers"));
        }
    }

    public class FrmGrossDeliverydata : HostForm
    {
        public FrmGrossDeliverydata() : base("FrmGrossDeliverydata") { }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Takes no arguments; the grid scans every active market's EOD tokens.
            Host(new GrossDeliverydata(), Caption("GROSSDELDATA", "Gross Delivery Data"));
        }
    }

    public class FrmWorldMarket : HostForm
    {
        public FrmWorldMarket() : base("FrmWorldMarket") { }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The hosted control loads its data itself, off the window's thread, once it is
            // loaded.
            Host(new WorldMarket(), Caption("WORLDMARKET", "World Markets"));
        }
    }

    /// <summary>An index's time and sales (the index bar's right-click), by the index's token.</summary>
    public class FrmIndexTimeSales : HostForm
    {
        public FrmIndexTimeSales() : base("FrmIndexTimeSales") { }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Args is taken as the index name, and anything that is not a string gives "". The
            // token that IndexTokenList.GetIdxToken returns for the name goes to TqTimeSales, and
            // the name is added to the caption.
            string name = Args as string ?? "";
            Host(new TqTimeSales(IndexTokenList.GetIdxToken(name)), Caption("TIMESALESINDEX", "Time and Sales") + " - " + name);
        }
    }
}
