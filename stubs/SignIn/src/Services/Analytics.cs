// Part of the sign-in and data server stand-in (SignInServer.cs): the analytics services
// (heat map, market pulse, market statistics, index groups, mini charts, breakouts, technical
// screeners and summaries, FII/DII correlation, volume scanner, earnings, portfolio beta and
// analysis, indicator signals, opportunity-finder criteria). Each answer is computed from the
// sample files in the data folder's api/ (stocks.csv: one row a symbol of the sample master with
// its day's prices, averages, ranges and ratios; indices.csv; the small lists beside them) for
// the market, index, ticker, type or posted body the request names.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SignIn
{
    internal static class Analytics
    {
        /// <summary>One row of a CSV sample file, read by column name.</summary>
        internal sealed class Row
        {
            private readonly Dictionary<string, string> _v;
            public Row(Dictionary<string, string> v) { _v = v; }
            public string this[string name] => _v.TryGetValue(name, out var s) ? s : "";
            public double D(string name) => double.TryParse(this[name], NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : 0;
            public int I(string name) => (int)D(name);
            public long L(string name) => (long)D(name);
            public double Change => D("prev") == 0 ? 0 : Math.Round((D("close") - D("prev")) * 100 / D("prev"), 2);
        }

        internal static List<Row> Csv(Request r, string file)
        {
            var lines = r.ReadLines("api/" + file);
            if (lines.Length == 0) return new List<Row>();
            var head = lines[0].Split(',');
            return lines.Skip(1).Select(l => l.Split(','))
                .Select(c => new Row(head.Select((h, i) => new { h, v = i < c.Length ? c[i] : "" }).ToDictionary(x => x.h, x => x.v, StringComparer.OrdinalIgnoreCase)))
                .ToList();
        }

        internal static List<Row> Stocks(Request r, string exchange) =>
            Csv(r, "stocks.csv").Where(s => exchange == null || s["exchange"].Equals(Exchange(exchange), StringComparison.OrdinalIgnoreCase)).ToList();

        /// <summary>NSE or BSE from "NSE", "NSECASH", "bse" …</summary>
        internal static string Exchange(string name) => (name ?? "").ToUpperInvariant().StartsWith("BSE") ? "BSE" : (name ?? "").ToUpperInvariant().StartsWith("MCX") ? "MCX" : "NSE";

        /// <summary>The tickers of an index of the sample master's associations (IM/&lt;mid&gt;.Sian.M.txt).</summary>
        internal static HashSet<string> Members(Request r, string exchange, string index)
        {
            string mid = Exchange(exchange) == "BSE" ? "2" : Exchange(exchange) == "MCX" ? "3" : "1";
            return new HashSet<string>(r.ReadLines("IM/" + mid + ".Sian.M.txt").Select(l => l.Split('\t'))
                .Where(p => p.Length > 1 && p[0].Trim().Equals(index?.Trim(), StringComparison.OrdinalIgnoreCase))
                .Select(p => p[1].Trim()), StringComparer.OrdinalIgnoreCase);
        }

        internal static Answer Json(object o) => Answer.Json(JsonConvert.SerializeObject(o));
        internal static string Now => DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
        internal static string Ltd => DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

        private static object Group(string sector, string subsector, string exchange, List<Row> rows)
        {
            double cap = rows.Sum(s => s.D("mcap"));
            return new
            {
                SectorName = sector,
                Name = subsector ?? sector,
                SubSectorName = subsector,
                MarketCapital = (long)cap,
                AvgChange = Math.Round(rows.Average(s => s.Change), 2),
                NumberOfScripts = rows.Count,
                Advances = rows.Count(s => s.Change > 0),
                Declines = rows.Count(s => s.Change < 0),
                Unchanged = rows.Count(s => s.Change == 0),
                ExchangeName = exchange,
                MktCapWtdAvgChgPer = cap == 0 ? 0 : Math.Round(rows.Sum(s => s.D("mcap") * s.Change) / cap, 2),
            };
        }

        // Heat map, sector map, market pulse's sector panel: one entry a sector of the market.
        [Route("/api/HeatMap/{market}")]
        static Answer HeatMap(Request r)
        {
            var rows = Stocks(r, r["market"]);
            if (rows.Count == 0) return null;
            return Json(new { timeStamp = Now, data = rows.GroupBy(s => s["sector"]).Select(g => Group(g.Key, null, Exchange(r["market"]), g.ToList())) });
        }

        // Sub-sector map: the sub-sectors grouped under their sector.
        [Route("/api/HeatMap/Subsectors/{market}")]
        static Answer SubSectors(Request r)
        {
            var rows = Stocks(r, r["market"]);
            if (rows.Count == 0) return null;
            return Json(new
            {
                Data = rows.GroupBy(s => s["sector"]).ToDictionary(g => g.Key,
                    g => g.GroupBy(s => s["subsector"]).Select(sg => Group(g.Key, sg.Key, Exchange(r["market"]), sg.ToList())).ToList()),
            });
        }

        // Detailed quote: the sector and sub-sector performance of one ticker.
        [Route("/api/HeatMap/SymbolSectorPerf/{market}")]
        static Answer SymbolSectorPerf(Request r)
        {
            var rows = Stocks(r, r["market"]);
            var s = rows.FirstOrDefault(x => x["ticker"].Equals(r.Query["ticker"], StringComparison.OrdinalIgnoreCase));
            if (s == null) return null;
            double Wtd(IEnumerable<Row> g) => Math.Round(g.Sum(x => x.D("mcap") * x.Change) / g.Sum(x => x.D("mcap")), 2);
            var sector = rows.Where(x => x["sector"] == s["sector"]).ToList();
            var sub = sector.Where(x => x["subsector"] == s["subsector"]).ToList();
            return Json(new
            {
                Ticker = s["ticker"], SectorName = s["sector"], SubSectorName = s["subsector"],
                SectorMktCapWtdAvgChgPer = Wtd(sector), SubSectorMktCapWtdAvgChgPer = Wtd(sub),
                ExchangeName = s["exchange"],
                SectorPE = Math.Round(sector.Average(x => x.D("pe")), 2), SubSectorPE = Math.Round(sub.Average(x => x.D("pe")), 2),
                SymbolPE = s.D("pe"),
            });
        }

        /// <summary>The market-pulse lists: which rows each type counts.</summary>
        private static readonly Dictionary<string, Func<Row, bool>> PulseTypes = new Dictionary<string, Func<Row, bool>>(StringComparer.OrdinalIgnoreCase)
        {
            ["new52Wkh"] = s => s.D("close") >= s.D("hi52"), ["new52Wkl"] = s => s.D("close") <= s.D("lo52"),
            ["new3Mnh"] = s => s.D("close") >= s.D("hi3m"), ["new3Mnl"] = s => s.D("close") <= s.D("lo3m"),
            ["new2Wkh"] = s => s.D("close") >= s.D("hi2w"), ["new2Wkl"] = s => s.D("close") <= s.D("lo2w"),
            ["advancing"] = s => s.Change > 0, ["declining"] = s => s.Change < 0,
            ["above50Dma"] = s => s.D("close") > s.D("sma50"), ["below50Dma"] = s => s.D("close") < s.D("sma50"),
            ["above200Dma"] = s => s.D("close") > s.D("sma200"), ["below200Dma"] = s => s.D("close") < s.D("sma200"),
        };

        /// <summary>Advances, declines and TRIN of a set of rows (volume and value by side).</summary>
        internal static Dictionary<string, object> Breadth(List<Row> rows)
        {
            int adv = rows.Count(s => s.Change > 0), dec = rows.Count(s => s.Change < 0);
            double Vol(Func<Row, bool> f) => rows.Where(f).Sum(s => s.D("volume"));
            double Val(Func<Row, bool> f) => rows.Where(f).Sum(s => s.D("volume") * s.D("close"));
            double advVol = Vol(s => s.Change > 0), decVol = Vol(s => s.Change < 0);
            double ad = dec == 0 ? adv : Math.Round((double)adv / dec, 2);
            return new Dictionary<string, object>
            {
                ["Advances"] = adv, ["Declines"] = dec, ["Unchanged"] = rows.Count - adv - dec,
                ["AdvancesVolume"] = advVol, ["DeclinesVolume"] = decVol, ["UnchangedVolume"] = Vol(s => s.Change == 0),
                ["AdvancesValue"] = Val(s => s.Change > 0), ["DeclinesValue"] = Val(s => s.Change < 0), ["UnchangedValue"] = Val(s => s.Change == 0),
                ["AdRatio"] = ad * 100,
                ["TRIN"] = advVol == 0 || decVol == 0 ? 0 : Math.Round(ad / (advVol / decVol) * 100, 2),
            };
        }

        [Route("/api/MarketPulse/{exchange}")]
        static Answer MarketPulse(Request r)
        {
            if (r["exchange"].Equals("News", StringComparison.OrdinalIgnoreCase)) return News(r);
            var rows = Stocks(r, r["exchange"]);
            if (rows.Count == 0) return null;
            int N(string type) => rows.Count(PulseTypes[type]);
            var data = Breadth(rows);
            data["Exchange"] = Exchange(r["exchange"]);
            data["New52WKH"] = N("new52Wkh"); data["New52WKL"] = N("new52Wkl");
            data["New3MNH"] = N("new3Mnh"); data["New3MNL"] = N("new3Mnl");
            data["New2WKH"] = N("new2Wkh"); data["New2WKL"] = N("new2Wkl");
            data["New1MNH"] = N("new3Mnh"); data["New1MNL"] = N("new3Mnl");
            data["New1WKH"] = N("new2Wkh"); data["New1WKL"] = N("new2Wkl");
            data["Above50DMA"] = N("above50Dma"); data["Below50DMA"] = N("below50Dma");
            data["Above200DMA"] = N("above200Dma"); data["Below200DMA"] = N("below200Dma");
            return Json(new { Timestamp = Now, Data = data });
        }

        // The tokens a market-pulse figure counts.
        [Route("/api/MarketPulse/{exchange}/tokenslistfor")]
        static Answer PulseTokens(Request r)
        {
            string type = r.Query["type"] ?? "";
            if (!PulseTypes.TryGetValue(type, out var test)) return null;
            var tokens = Stocks(r, r["exchange"]).Where(test).Select(s => s.I("token")).ToList();
            return Json(new { Timestamp = Now, Exchange = Exchange(r["exchange"]), Type = type, Count = tokens.Count, Tokens = tokens });
        }

        // The pulse's news lines: api/news.csv (time|text), the latest first.
        static Answer News(Request r) => Json(new
        {
            NewsList = r.ReadLines("api/news.csv").Select(l => l.Split(new[] { '|' }, 2)).Where(p => p.Length == 2)
                .Select(p => new { Timestamp = DateTime.Today.Add(TimeSpan.Parse(p[0], CultureInfo.InvariantCulture)), News = p[1] })
                .OrderByDescending(n => n.Timestamp),
        });

        // Market breadth: the whole market, or one index's members ("All Futures": the market's rows).
        [Route("/api/MarketStats/{exchange}")]
        [Route("/api/MarketStats/{exchange}/{index}")]
        static Answer MarketStats(Request r)
        {
            var rows = Stocks(r, r["exchange"]);
            string index = r["index"];
            if (!string.IsNullOrEmpty(index) && !index.Equals("All Futures", StringComparison.OrdinalIgnoreCase))
            {
                var members = Members(r, r["exchange"], index);
                rows = rows.Where(s => members.Contains(s["ticker"])).ToList();
            }
            return rows.Count == 0 ? null : Json(Breadth(rows));
        }

        // Index trend: the share of an index's members near their 52-week high and low.
        [Route("/api/indextrend/{exchange}/{index}")]
        static Answer IndexTrend(Request r)
        {
            var t = Trend(r);
            return t == null ? null : Json(new { timeStamp = Now, lastupdatedtime = DateTime.Now.ToString("HH:mm:ss"), result = t });
        }

        [Route("/api/indextrend/history/{exchange}/{index}")]
        static Answer IndexTrendHistory(Request r)
        {
            var t = Trend(r);
            return t == null ? null : Json(new { timeStamp = Now, result = new[] { t } });
        }

        private static Dictionary<string, object> Trend(Request r)
        {
            var members = Members(r, r["exchange"], r["index"]);
            var rows = Stocks(r, r["exchange"]).Where(s => members.Contains(s["ticker"])).ToList();
            var idx = Csv(r, "indices.csv").FirstOrDefault(i => i["index"].Equals(r["index"], StringComparison.OrdinalIgnoreCase));
            if (rows.Count == 0 || idx == null) return null;
            var high = rows.Where(s => s.D("close") >= 0.95 * s.D("hi52")).Select(s => s["ticker"]).ToList();
            var low = rows.Where(s => s.D("close") <= 1.05 * s.D("lo52")).Select(s => s["ticker"]).ToList();
            return new Dictionary<string, object>
            {
                ["time"] = DateTime.Now.ToString("HH:mm"), ["nearHigh"] = high.Count, ["nearLow"] = low.Count,
                ["nearHighRatio"] = Math.Round((double)high.Count / rows.Count, 4), ["nearLowRatio"] = Math.Round((double)low.Count / rows.Count, 4),
                ["nearHighTickers"] = high, ["nearLowTickers"] = low,
                ["idxValue"] = idx.D("close"), ["idxPercChange"] = idx.Change,
            };
        }

        // Index groups: the market's indices by category.
        [Route("/api/Masters/Groups/Index/{exchange}")]
        static Answer IndexGroups(Request r)
        {
            var rows = Csv(r, "indices.csv").Where(i => i["exchange"].Equals(Exchange(r["exchange"]), StringComparison.OrdinalIgnoreCase)).ToList();
            if (rows.Count == 0) return null;
            var groups = rows.GroupBy(i => i["category"]).ToDictionary(g => g.Key, g => g.Select(i => i["index"]).ToList());
            if (r.Query["category"] != null && r.Query["category"] != "all")
                groups = groups.Where(g => g.Key.Equals(r.Query["category"], StringComparison.OrdinalIgnoreCase)).ToDictionary(g => g.Key, g => g.Value);
            return Json(groups);
        }

        // Index panel sparkline: the day's points of the index (api/intraday.csv: index,time,close)
        // after the count the client already holds.
        [Route("/api/ChartMini/{index}/{count}")]
        static Answer ChartMini(Request r)
        {
            int.TryParse(r["count"], out int held);
            var points = Csv(r, "intraday.csv").Where(p => p["index"].Equals(r["index"], StringComparison.OrdinalIgnoreCase)).ToList();
            if (points.Count == 0) return null;
            return Json(points.Skip(held).Select(p => new { Close = p.I("close"), Time = DateTime.Today.Add(TimeSpan.Parse(p["time"], CultureInfo.InvariantCulture)), IsIndex = true }));
        }
    }
}
