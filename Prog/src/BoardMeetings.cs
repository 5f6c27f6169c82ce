/*
 * Reads two comma-separated event files for each market and turns their lines into board meetings
 * and deals keyed by symbol token. The files are refreshed from the data server first when
 * SDManager marks them stale. Rows, a lazy iterator, does the refresh, the reading and the
 * splitting. BoardMeetings and Deals map the fields to objects and drop lines whose symbol or date
 * cannot be resolved. The two UserControls gather those lists for every active market on a worker
 * thread, then show them in a Table that asks for each cell's text through PaintCell.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Core;
using Core.Table;

namespace Prog
{
    /// <summary>
    /// A market's static event files in the data folder, fetched through SDManager when the
    /// server has a newer copy: "&lt;mid&gt;.BM.txt" (board meetings: ticker, series, date
    /// yyyyMMdd, purpose a line) and "&lt;mid&gt;.BBD.txt" (bulk and block deals: date yyyyMMdd,
    /// ticker, series, client, BUY or SELL, quantity, price, BULK or BLOCK a line), both
    /// comma-separated and compressed.
    /// </summary>
    public static class BMHelperProcess
    {
        /// <summary>
        /// This static field is built once, when the class is first used, so a later change to
        /// LoginManager.DataServerIP does not reach it.
        /// </summary>
        private static readonly string Curl = "https://" + LoginManager.DataServerIP;

        /// <summary>The tokens of the market's symbols with a board meeting from today on.</summary>
        public static List<int> GetBoardMeetingsTokens(int mid)
        {
            // The date test keeps today's meetings and later ones. Distinct lists each token once,
            // even if it has several upcoming meetings.
            return BoardMeetings(mid).Where(m => m.Date >= DateTime.Today).Select(m => m.Token).Distinct().ToList();
        }

        public static List<BoardMeeting> BoardMeetings(int mid)
        {
            var list = new List<BoardMeeting>();
            // Rows has already dropped lines with fewer than 4 fields. The first three fields give
            // the ticker, the series and the date.
            foreach (var f in Rows(mid, "BM", 4))
            {
                int token = Symbols.Symbols.Token(mid, f[0], f[1]);
                // A symbol the master does not resolve (token 0 or less) or a date not in yyyyMMdd
                // form drops the line without notice.
                if (token <= 0 || !Date(f[2], out DateTime d)) continue;
                list.Add(new BoardMeeting { Token = token, Date = d, Purpose = f[3] });
            }
            // Sorted by date ascending; OrderBy is stable, so meetings on the same day keep their
            // file order.
            return list.OrderBy(m => m.Date).ToList();
        }

        public static List<Deal> Deals(int mid)
        {
            var list = new List<Deal>();
            foreach (var f in Rows(mid, "BBD", 8))
            {
                int token = Symbols.Symbols.Token(mid, f[1], f[2]);
                if (token <= 0 || !Date(f[0], out DateTime d)) continue;
                // A quantity or price that cannot be parsed becomes 0, and the deal is still
                // listed. Prices are read with the invariant culture, so "1234.50" parses the same
                // in any locale.
                long.TryParse(f[5], out long qty);
                double.TryParse(f[6], NumberStyles.Float, CultureInfo.InvariantCulture, out double price);
                list.Add(new Deal { Date = d, Token = token, Client = f[3], Side = f[4], Quantity = qty, Price = price, Kind = f[7] });
            }
            // Newest deals come first.
            return list.OrderByDescending(x => x.Date).ToList();
        }

        private static bool Date(string s, out DateTime d)
        {
            // The string is trimmed first, so padded fields still parse. Any other layout, such as
            // dd-MM-yyyy, returns false.
            return DateTime.TryParseExact(s.Trim(), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out d);
        }

        /// <summary>
        /// Because this is an iterator, nothing in it runs until the caller starts enumerating, not
        /// even the download. The file is read again on each enumeration.
        /// </summary>
        private static IEnumerable<string[]> Rows(int mid, string kind, int fields)
        {
            string path = LoginManager.AllUsersPath + "\\Data\\" + mid + "." + kind + ".txt";
            // The SDManager key is the text from UC.GetMarketName(mid) followed by BM or BBD.
            string key = UC.GetMarketName(mid) + kind;
            // A refresh is tried only when FData holds the key and marks it true. A missing key
            // means the local file is used as it is.
            if (SDManager.FData.TryGetValue(key, out bool stale) && stale)
            {
                // The server copy sits under the market ID and kind, and its name ends in Xc.txt.
                // The local file keeps the plain name.
                byte[] data = SDManager.GetCompressData(Curl + "/" + mid + "/" + kind + "/" + mid + "." + kind + "Xc.txt", out bool ok);
                // If the download fails or comes back empty, the stale flag stays set, so the next
                // read tries again, and any older local file is used meanwhile.
                if (ok && data != null && data.Length > 0)
                {
                    SDManager.WriteBytes(data, mid + "." + kind + ".txt");
                    // Only after the bytes are written does the server's version become the local
                    // one; then the flag is cleared and the versions are saved, in that order.
                    SDManager.LrawData[key] = SDManager.DrawData[key];
                    SDManager.FData[key] = false;
                    SDManager.SaveVersion();
                }
            }
            // With no local file, the sequence is simply empty, not an error.
            if (!File.Exists(path)) yield break;
            // The stored bytes pass through X.Pack.Compression.Decompress to give the text, and
            // both Windows and Unix line ends are split on.
            string text = X.Pack.Compression.Decompress(File.ReadAllBytes(path));
            foreach (var l in text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                var f = l.Split(',');
                // Lines with too few fields are skipped, and extra fields are kept. So a purpose
                // that contains a comma is split, and f[3] holds only the text before that comma.
                if (f.Length >= fields) yield return f.Select(x => x.Trim()).ToArray();
            }
        }
    }

    public class BoardMeeting
    {
        public int Token;
        public DateTime Date;
        public string Purpose;
    }

    public class Deal
    {
        public DateTime Date;
        public int Token;
        public string Client;
        public string Side;
        public long Quantity;
        public double Price;
        public string Kind;
    }

    /// <summary>Upcoming board meetings of the active markets' symbols (date, symbol, purpose).</summary>
    public class BoardMeetings : UserControl
    {
        private static readonly TableColumn[] Columns =
        {
            new TableColumn("DATE", 90, 0, true, false),
            new TableColumn("SYMBOLNAME", 160, 1, true, false),
            new TableColumn("PURPOSE", 300, 2, true, false)
        };

        private readonly Table _tbl;
        private List<BoardMeeting> _rows = new List<BoardMeeting>();

        public BoardMeetings()
        {
            // The Table holds no rows itself. PaintCell asks for each visible cell by row index
            // and column ID, and the answer is read from _rows.
            _tbl = new Table(TableManagers.Get(GetType().Name), Columns) { FillLastColumn = true };
            _tbl.PaintCell += e =>
            {
                // The bounds check covers paints that arrive before RowCount matches the current
                // _rows.
                if (e.Row < 0 || e.Row >= _rows.Count) return;
                var m = _rows[e.Row];
                // Any column other than DATE and SYMBOLNAME shows the purpose.
                e.CellValue = e.ID == "DATE" ? m.Date.ToString("dd-MMM-yyyy") : e.ID == "SYMBOLNAME" ? Symbols.Symbols.Name(m.Token) : m.Purpose;
            };
            Controls.Add(_tbl.Grid);
        }

        protected override async void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The reading, and any download, run on a pool thread, and the await returns to the UI
            // thread before the fields are set. The meetings of all markets are merged and then
            // sorted together.
            var rows = await System.Threading.Tasks.Task.Run(() =>
                Enumerable.Range(0, UC.GetActiveMktCount()).SelectMany(i => BMHelperProcess.BoardMeetings(UC.GetAciveMktID(i)))
                          .Where(m => m.Date >= DateTime.Today).OrderBy(m => m.Date).ToList());
            // The control may have been closed while loading, so the table is not touched after
            // disposal.
            if (IsDisposed) return;
            _rows = rows;
            // RowCount is set before InvalidateTable so the redraw covers the new number of rows.
            _tbl.RowCount = _rows.Count;
            _tbl.InvalidateTable();
        }
    }

    /// <summary>The latest bulk and block deals of the active markets' symbols.</summary>
    public class BulkBlockDeals : UserControl
    {
        private static readonly TableColumn[] Columns =
        {
            new TableColumn("DATE", 90, 0, true, false),
            new TableColumn("SYMBOLNAME", 140, 1, true, false),
            new TableColumn("CLIENT", 200, 2, true, false),
            new TableColumn("BUYSELL", 50, 3, true, false),
            new TableColumn("QUANTITY", 90, 4, true, true),
            new TableColumn("PRICE", 80, 5, true, true),
            new TableColumn("DEALTYPE", 60, 6, true, false)
        };

        private readonly Table _tbl;
        private List<Deal> _rows = new List<Deal>();

        public BulkBlockDeals()
        {
            _tbl = new Table(TableManagers.Get(GetType().Name), Columns) { FillLastColumn = true };
            _tbl.PaintCell += e =>
            {
                if (e.Row < 0 || e.Row >= _rows.Count) return;
                var d = _rows[e.Row];
                switch (e.ID)
                {
                    case "DATE": e.CellValue = d.Date.ToString("dd-MMM-yyyy"); break;
                    case "SYMBOLNAME": e.CellValue = Symbols.Symbols.Name(d.Token); break;
                    case "CLIENT": e.CellValue = d.Client; break;
                    case "BUYSELL":
                        e.CellValue = d.Side;
                        // Any side other than SELL, BUY included, takes the up color.
                        e.TextColor = d.Side == "SELL" ? TableDefaults.ChangeDownColor : TableDefaults.ChangeUpColor;
                        break;
                    // N0 groups thousands with no decimals, and N2 gives two decimals, both in the
                    // current culture. For example, 150000 shows as 150,000 in an English culture.
                    case "QUANTITY": e.CellValue = d.Quantity.ToString("N0"); break;
                    case "PRICE": e.CellValue = d.Price.ToString("N2"); break;
                    case "DEALTYPE": e.CellValue = d.Kind; break;
                }
            };
            Controls.Add(_tbl.Grid);
        }

        protected override async void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // There is no date filter here, so every deal in the files is listed, newest first,
            // across all active markets.
            var rows = await System.Threading.Tasks.Task.Run(() =>
                Enumerable.Range(0, UC.GetActiveMktCount()).SelectMany(i => BMHelperProcess.Deals(UC.GetAciveMktID(i)))
                          .OrderByDescending(d => d.Date).ToList());
            if (IsDisposed) return;
            _rows = rows;
            _tbl.RowCount = _rows.Count;
            _tbl.InvalidateTable();
        }
    }
}
