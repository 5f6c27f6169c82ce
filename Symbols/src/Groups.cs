using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Core;

namespace Symbols
{
    /// <summary>
    /// A market's scrip groups and company facts, answered from the data the program loads:
    /// the symbol master (ISIN, the exchange's own scrip code, and the BSE scrip groups, which the
    /// master carries as the exchange series of BSE's cash scrips) and SIMap's associations
    /// (sectors are group "S", peer groups group "P"). A peer group's id is its position in
    /// Peergroups. Total shares, face value, Reuters code and sector come from the data server's
    /// company file of each market (Data\Syms\&lt;mid&gt;.Company.txt, packed text, a line
    /// "ticker,total shares,face value,Reuters code,sector"), which the start downloads; a
    /// ticker it lacks answers 0, "" and null, which the callers treat as unknown.
    /// </summary>
    public static class Groups
    {
        private static Dictionary<int, Dictionary<string, string[]>> _company = new Dictionary<int, Dictionary<string, string[]>>();

        /// <summary>Reads the active markets' company files (after the master).</summary>
        public static void Load()
        {
            var company = new Dictionary<int, Dictionary<string, string[]>>();
            foreach (int mid in UC.ActiveMarket)
            {
                var rows = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
                string file = LoginManager.AllUsersPath + "\\Data\\Syms\\" + mid + ".Company.txt";
                try
                {
                    if (File.Exists(file))
                        foreach (var line in X.Pack.Compression.Decompress(File.ReadAllBytes(file)).Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            var f = line.Split(',');
                            if (f.Length >= 5 && !rows.ContainsKey(f[0].Trim()))
                                rows.Add(f[0].Trim(), f.Select(v => v.Trim()).ToArray());
                        }
                }
                catch (Exception ex)
                {
                    AppLogs.Logs.Write(ex, file);
                }
                company[mid] = rows;
            }
            _company = company;
        }

        /// <summary>A field of the ticker's line in the market's company file; "" when none.</summary>
        private static string Company(int mid, string ticker, int field)
        {
            return ticker != null && _company.TryGetValue(mid, out var rows) && rows.TryGetValue(ticker.Trim(), out var f) ? f[field] : "";
        }

        /// <summary>The market's cash scrips whose company file sector is that name; null when none.</summary>
        private static List<int> SectorTokens(int mid, string name)
        {
            if (name == null || !_company.TryGetValue(mid, out var rows))
                return null;
            var tickers = rows.Values.Where(f => string.Equals(f[4], name.Trim(), StringComparison.OrdinalIgnoreCase)).Select(f => f[0]).ToList();
            // MCX has no cash scrips: its contracts of those commodities.
            var tokens = mid == 3
                ? (Symbols.FODerivative(mid) ?? new List<int>()).Where(t => tickers.Contains(Symbols.Ticker(t))).ToList()
                : tickers.Select(t => CashToken(mid, t)).Where(t => t > 0).ToList();
            return tokens.Count > 0 ? tokens : null;
        }

        /// <summary>The cash scrip of that ticker in the market (EQ series first); 0 when none.</summary>
        private static int CashToken(int mid, string ticker)
        {
            if (string.IsNullOrEmpty(ticker) || Symbols.TickerTokenList == null)
                return 0;
            string[] series = Symbols.GetSeriesTicker(ticker + UC.GetMarketName(mid));
            if (series == null || series.Length == 0)
                return 0;
            return Symbols.Token(mid, ticker, series.Contains("EQ") ? "EQ" : series[0]);
        }

        public static string GetIsinNumber(int mid, string ticker)
        {
            int token = CashToken(mid, ticker);
            return token > 0 ? Symbols.GetISINByToken(token) : "";
        }

        /// <summary>The ticker in that market of the scrip with this ISIN; "" when none.</summary>
        public static string getisinticker(int mid, string isin)
        {
            if (string.IsNullOrEmpty(isin) || Symbols.TickerTokenList == null)
                return "";
            int token = Symbols.TokenISIN(isin + UC.GetMarketName(mid));
            return token > 0 ? Symbols.Ticker(token) : "";
        }

        /// <summary>The same company's ticker on the other exchange (NSE 1, BSE 2), found by ISIN;
        /// "" when it is not listed there.</summary>
        public static string GetALtticker(int mid, string ticker)
        {
            int other = mid == 1 ? 2 : mid == 2 ? 1 : mid;
            return getisinticker(other, GetIsinNumber(mid, ticker));
        }

        /// <summary>The exchange's own code of the scrip (the master's original token).</summary>
        public static string ScripCode(int mid, string ticker)
        {
            int token = CashToken(mid, ticker);
            return token > 0 ? Symbols.TokenOriginal(token).ToString() : "";
        }

        public static string GetReusterCode(int mid, string ticker)
        {
            return Company(mid, ticker, 3);
        }

        public static long GetTotalShares(int mid, string ticker)
        {
            long.TryParse(Company(mid, ticker, 1), out long shares);
            return shares;
        }

        public static string GetFaceValue(int mid, string ticker)
        {
            return Company(mid, ticker, 2);
        }

        public static string[] Sectors(int mid)
        {
            return SIMap.Indices(false, mid, "S") ?? new string[0];
        }

        /// <summary>Asked for a name SIMap does not map: the scrips of that sector.</summary>
        public static List<int> SectorialList(int mid, string name)
        {
            return SectorTokens(mid, name);
        }

        public static List<int> MCXCashSecList(int mid, string name)
        {
            return SectorTokens(mid, name);
        }

        public static string[] Peergroups(int mid)
        {
            return SIMap.Indices(false, mid, "P") ?? new string[0];
        }

        public static List<int> PeerGroupList(int mid, int peerGroupId)
        {
            string[] groups = Peergroups(mid);
            if (peerGroupId < 0 || peerGroupId >= groups.Length)
                return null;
            return SIMap.MappedTokensList(mid, groups[peerGroupId]);
        }

        /// <summary>The id of the first peer group holding the ticker's scrip; -1 when none.</summary>
        public static int PeerGroupId(int mid, string ticker)
        {
            int token = CashToken(mid, ticker);
            string[] groups = Peergroups(mid);
            for (int i = 0; i < groups.Length; i++)
            {
                var tokens = SIMap.MappedTokensList(mid, groups[i]);
                if (token > 0 && tokens != null && tokens.Contains(token))
                    return i;
            }
            return -1;
        }

        /// <summary>The BSE scrip groups: the one-letter exchange series of BSE's cash scrips.</summary>
        public static string[] BSEGroupId()
        {
            return Symbols.CashTokens((int)MODULE.BSEFO).Select(Symbols.ExchSeries)
                .Where(s => s.Length == 1).Distinct().OrderBy(s => s).ToArray();
        }

        public static List<int> BSEGroupList(int mid, string group)
        {
            return Symbols.CashTokens(mid).Where(t => Symbols.ExchSeries(t) == group).ToList();
        }
    }
}
