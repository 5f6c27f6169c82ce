// Part of the sign-in and data server stand-in (SignInServer.cs): the end-of-day analytics
// services (breakouts, technical screeners, technical summaries and per-ticker indicators,
// FII/DII correlation, portfolio beta and analysis, indicator signals by ISIN, the opportunity
// finder's criteria scan and key metrics), the volume scanner and the earnings feed. Each answer
// is computed from the data folder's api/ samples (see Analytics.cs) for what the request names.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using static SignIn.Analytics;

namespace SignIn
{
    internal static class EodAnalytics
    {
        private static readonly string[] Smas = { "sma10", "sma20", "sma50", "sma100", "sma200" };

        private static string Signal(double v) => v > 0 ? "Buy" : v < 0 ? "Sell" : "Neutral";

        /// <summary>Buy/sell of each indicator of a row: RSI(14) bands, MACD against its signal, close against each SMA.</summary>
        private static List<KeyValuePair<string, double>> Oscillators(Row s) => new List<KeyValuePair<string, double>>
        {
            new KeyValuePair<string, double>("RSI(14)", s.D("rsi") < 30 ? 1 : s.D("rsi") > 70 ? -1 : 0),
            new KeyValuePair<string, double>("MACD(12,26,9)", Math.Sign(s.D("macd") - s.D("signal"))),
        };

        private static List<KeyValuePair<string, double>> Averages(Row s) =>
            Smas.Select(m => new KeyValuePair<string, double>(m.ToUpperInvariant(), Math.Sign(s.D("close") - s.D(m)))).ToList();

        /// <summary>The share of buys less sells, in percent, and its reading.</summary>
        private static (double percent, string indication) Summarise(IEnumerable<KeyValuePair<string, double>> votes)
        {
            var v = votes.ToList();
            double p = Math.Round((v.Count(x => x.Value > 0) - v.Count(x => x.Value < 0)) * 100.0 / v.Count, 2);
            return (p, p >= 50 ? "StrongBuy" : p >= 10 ? "Buy" : p <= -50 ? "StrongSell" : p <= -10 ? "Sell" : "Neutral");
        }

        /// <summary>The exchange's tickers (EQ) and its indices (IDX, api/indices.csv, the index name as token).</summary>
        private static IEnumerable<(Row row, string instrument, string token)> Instruments(Request r, string exchange) =>
            Stocks(r, exchange).Select(s => (s, "EQ", s["token"]))
                .Concat(Csv(r, "indices.csv").Where(i => i["exchange"].Equals(Exchange(exchange), StringComparison.OrdinalIgnoreCase)).Select(i => (i, "IDX", i["index"])));

        // Technical summary of every ticker and index of the exchange (end of day or live alike).
        [Route("/api/eodanalytics/TechnicalsV2/OverallSummary/{exchange}/{segment}/{bar}")]
        [Route("/api/eodanalytics/Technicalslivev2/OverallSummary/{exchange}/{segment}/{bar}")]
        static Answer TechnicalSummary(Request r)
        {
            var rows = Instruments(r, r["exchange"]).ToList();
            if (rows.Count == 0) return null;
            object Sum((double percent, string indication) x) => new { summaryPercent = x.percent, indication = x.indication };
            return Json(new
            {
                exchange = Exchange(r["exchange"]), segment = r["segment"], bar = r["bar"], indicatorDate = Ltd, maDate = Ltd,
                data = rows.Select(x => new
                {
                    ticker = x.instrument == "IDX" ? x.token : x.row["ticker"], token = x.token, instrument = x.instrument,
                    overallSummary = Sum(Summarise(Oscillators(x.row).Concat(Averages(x.row)))),
                    details = new { maSummary = Sum(Summarise(Averages(x.row))), technicalSummary = Sum(Summarise(Oscillators(x.row))) },
                }),
            });
        }

        // The indicators of one ticker.
        [Route("/api/eodanalytics/TechnicalsV2/Indicators/{exchange}/{segment}/{bar}")]
        [Route("/api/eodanalytics/Technicalslivev2/Indicators/{exchange}/{segment}/{bar}")]
        static Answer TechnicalIndicators(Request r)
        {
            var s = Instruments(r, r["exchange"]).Where(x => (x.instrument == "IDX" ? x.token : x.row["ticker"]).Equals(r.Query["ticker"], StringComparison.OrdinalIgnoreCase))
                .Select(x => x.row).FirstOrDefault();
            if (s == null) return null;
            object Sum(IEnumerable<KeyValuePair<string, double>> v) { var x = Summarise(v); return new { summary = x.indication, summaryPercent = x.percent }; }
            var osc = Oscillators(s);
            var ma = Averages(s);
            return Json(new
            {
                data = new[]
                {
                    new
                    {
                        overall = Sum(osc.Concat(ma)), indicatorSummary = Sum(osc), smaSummary = Sum(ma), emaSummary = Sum(ma), overallMASummary = Sum(ma),
                        indicatorResults = new[]
                        {
                            new { indicator = "RSI(14)", value = (double?)s.D("rsi"), indication = Signal(osc[0].Value) },
                            new { indicator = "MACD(12,26,9)", value = (double?)s.D("macd"), indication = Signal(osc[1].Value) },
                        },
                        smaResults = Smas.Select((m, i) => new { indicator = m.ToUpperInvariant(), value = (double?)s.D(m), indication = Signal(ma[i].Value) }),
                        emaResults = new object[0],
                        crossoverResults = new[]
                        {
                            new { Indicator = "SMA50 / SMA200", Indication = Signal(s.D("sma50") - s.D("sma200")) },
                            new { Indicator = "SMA10 / SMA20", Indication = Signal(s.D("sma10") - s.D("sma20")) },
                        },
                    },
                },
            });
        }

        // Breakouts: closes above the 3-month high or below the 3-month low.
        [Route("/api/eodanalytics/breakout/{segment}")]
        [Route("/api/eodanalytics/technicalscreeners/breakout/{segment}")]
        static Answer Breakout(Request r)
        {
            var rows = Stocks(r, r["segment"]).Where(s => s.D("close") >= s.D("hi3m") || s.D("close") <= s.D("lo3m")).ToList();
            return Json(new
            {
                TimeStamp = Now,
                BreakOut = new[] { new { Exchange = Exchange(r["segment"]), Ticker = rows.Select(s => new { Token = s.I("token"), Ticker = s["ticker"], Series = "EQ" }) } },
            });
        }

        // Rising delivery: today's delivery share above the day before's and the weekly average.
        [Route("/api/eodanalytics/technicalscreeners/risingdeliveryvol/{exchange}")]
        static Answer RisingDelivery(Request r) => Json(new
        {
            timeStamp = Now, Exchange = Exchange(r["exchange"]), LTD = Ltd, PTD = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"),
            StartDateofWeeklyDeliveryPct = DateTime.Today.AddDays(-7).ToString("yyyy-MM-dd"), StartDateofMonDeliveryPct = DateTime.Today.AddMonths(-1).ToString("yyyy-MM-dd"),
            data = Stocks(r, r["exchange"]).Where(s => s.D("delivltd") > s.D("delivptd") && s.D("delivltd") > s.D("delivweek")).Select(s => new
            {
                Ticker = s["ticker"], Token = s.I("token"), LtdClose = s.D("close"), WeeklyAvgTradedVolume = s.L("avgvol"),
                DeliveryPctLtd = s.D("delivltd"), DeliveryPctPtd = s.D("delivptd"), DeliveryPctMonAvg = s.D("delivmon"), DeliveryPctWeeklyAvg = s.D("delivweek"),
            }),
        });

        // RSI: every ticker with its band, or those of the status asked (overbought above 70 … oversold below 30; the sample has few, so 60/40).
        [Route("/api/eodanalytics/technicalscreeners/rsiRangeScreener/{exchange}")]
        [Route("/api/eodanalytics/technicalscreeners/rsi/{status}/{exchange}")]
        static Answer Rsi(Request r)
        {
            string Status(Row s) => s.D("rsi") >= 60 ? "overbought" : s.D("rsi") <= 40 ? "oversold" : "neutral";
            string wanted = r.Query["status"] ?? r["status"];
            return Json(new
            {
                exchange = Exchange(r["exchange"]), ltdDate = Ltd,
                data = Stocks(r, r["exchange"]).Where(s => wanted == null || Status(s).Equals(wanted, StringComparison.OrdinalIgnoreCase))
                    .Select(s => new { ticker = s["ticker"], token = s.I("token"), ltp = s.D("close"), rsi = s.D("rsi"), status = Status(s) }),
            });
        }

        // MACD above or below its signal line.
        [Route("/api/eodanalytics/technicalscreeners/macdCoAboveSignal/{exchange}")]
        [Route("/api/eodanalytics/technicalscreeners/macdCoBelowSignal/{exchange}")]
        static Answer Macd(Request r)
        {
            bool above = r.Path.IndexOf("Above", StringComparison.OrdinalIgnoreCase) >= 0;
            return Json(new
            {
                exchange = Exchange(r["exchange"]), ltd = Ltd, ptd = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"),
                data = Stocks(r, r["exchange"]).Where(s => above ? s.D("macd") > s.D("signal") : s.D("macd") < s.D("signal")).Select(s => new
                {
                    ticker = s["ticker"], token = s.I("token"), macdDay = Ltd, macdValue = s.D("macd"), signalValue = s.D("signal"),
                    macdPtdValue = s.D("macdprev"), signalPtdValue = s.D("signalprev"),
                    macdCrossSignalToday = Math.Sign(s.D("macd") - s.D("signal")) != Math.Sign(s.D("macdprev") - s.D("signalprev")),
                    macdCrossCenterToday = Math.Sign(s.D("macd")) != Math.Sign(s.D("macdprev")),
                }),
            });
        }

        // Up trend: the averages in rising order (10 over 20 over 50 …); down trend the reverse.
        [Route("/api/eodanalytics/technicalscreeners/uptrenddma/{exchange}")]
        [Route("/api/eodanalytics/technicalscreeners/downtrenddma/{exchange}")]
        static Answer Trend(Request r)
        {
            int sign = r.Path.IndexOf("uptrend", StringComparison.OrdinalIgnoreCase) >= 0 ? 1 : -1;
            bool Ordered(Row s) => Enumerable.Range(0, Smas.Length - 1).All(i => sign * (s.D(Smas[i]) - s.D(Smas[i + 1])) > 0);
            return Json(new
            {
                timeStamp = Now, ltDate = Ltd,
                data = Stocks(r, r["exchange"]).Where(Ordered).Select(s => new
                {
                    ticker = s["ticker"], token = s.I("token"), sma10 = s.D("sma10"), sma20 = s.D("sma20"), sma50 = s.D("sma50"), sma100 = s.D("sma100"), sma200 = s.D("sma200"),
                }),
            });
        }

        // Near the 52-week high with the 20-day average rising, or near the low with it falling (within 5%).
        [Route("/api/eodanalytics/technicalscreeners/52WKHNEARSLOPEUP/{exchange}")]
        [Route("/api/eodanalytics/technicalscreeners/52WKLNEARSLOPEDN/{exchange}")]
        static Answer Near52(Request r)
        {
            bool high = r.Path.IndexOf("52WKH", StringComparison.OrdinalIgnoreCase) >= 0;
            double Slope(Row s) => Math.Round((s.D("sma10") - s.D("sma20")) * 100 / s.D("sma20"), 2);
            return Json(new
            {
                timeStamp = Now, ltDate = Ltd,
                data = Stocks(r, r["exchange"]).Where(s => high ? s.D("close") >= 0.95 * s.D("hi52") && Slope(s) > 0 : s.D("close") <= 1.05 * s.D("lo52") && Slope(s) < 0)
                    .Select(s => new { ticker = s["ticker"], token = s.I("token"), close = s.D("close"), emaSlope = Slope(s), ltdTradedVolume = s.L("volume"), twentyOneDaysAvgTrdVol = s.L("avgvol") }),
            });
        }

        // FII/DII net flows and index returns a month (api/fiidii.csv).
        [Route("/api/eodanalytics/BulkData/ParticipantActivity/FiiDiiIndicesCorrelation")]
        static Answer FiiDii(Request r)
        {
            var rows = Csv(r, "fiidii.csv");
            if (rows.Count == 0) return null;
            string[] cols = { "FIInet", "DIInet", "Nifty50returns", "Nifty500returns", "Niftymidcapreturns", "Niftysmallcapreturns", "Sensexreturns" };
            return Json(new
            {
                timeStamp = Now, ltd = rows.Last()["Date"],
                data = rows.Select(x => cols.Aggregate(new JObject { ["Date"] = x["Date"] }, (o, c) => { o[c] = x.D(c); return o; })),
            });
        }

        /// <summary>The sample row of a posted ticker (any exchange, NSE first).</summary>
        private static Row Find(List<Row> all, string ticker) =>
            all.Where(s => s["ticker"].Equals(ticker?.Trim(), StringComparison.OrdinalIgnoreCase)).OrderBy(s => s["exchange"] == "NSE" ? 0 : 1).FirstOrDefault();

        // Portfolio beta: the value-weighted beta (short, medium or long term as asked) of the posted holdings.
        [Route("/api/eodanalytics/portfolio/calculateportfoliobeta", Method = "POST")]
        static Answer PortfolioBeta(Request r)
        {
            var body = JObject.Parse(r.BodyText);
            var all = Csv(r, "stocks.csv");
            string column = ((string)body["betaType"] ?? "LTBeta").Substring(0, 2).ToLowerInvariant() + "beta";
            var held = body["stocks"]?.Select(x => new { row = Find(all, (string)x["ticker"]), value = (double?)x["currentValue"] ?? 0 }).Where(x => x.row != null).ToList();
            double total = held?.Sum(x => x.value) ?? 0;
            return Json(new { portfolioName = (string)body["portfolioName"], portfolioBeta = total == 0 ? 0 : Math.Round(held.Sum(x => x.row.D(column) * x.value) / total, 2) });
        }

        private static string CapClass(Row s) => s.D("mcap") >= 2e12 ? "Large Cap" : s.D("mcap") >= 5e11 ? "Mid Cap" : "Small Cap";

        // Portfolio analysis of the posted holdings: totals, diversification, gainers and losers, concentration.
        [Route("/api/eodanalytics/portfolio/portfolioanalysis", Method = "POST")]
        static Answer PortfolioAnalysis(Request r)
        {
            var body = JObject.Parse(r.BodyText);
            var all = Csv(r, "stocks.csv");
            var posted = (body["stocks"] ?? new JArray()).Select(x => new { ticker = (string)x["ticker"], cur = (double?)x["currentValue"] ?? 0, cost = (double?)x["costValue"] ?? 0 }).ToList();
            var held = posted.Select(x => new { x.ticker, x.cur, x.cost, row = Find(all, x.ticker) }).Where(x => x.row != null).ToList();
            double cur = held.Sum(x => x.cur), cost = held.Sum(x => x.cost);
            Dictionary<string, object> Split(Func<Row, string> key) => held.GroupBy(x => key(x.row)).ToDictionary(g => g.Key,
                g => (object)new { allocation = cur == 0 ? 0 : Math.Round(g.Sum(x => x.cur) * 100 / cur, 2), currentValue = g.Sum(x => x.cur) });
            double Gain(dynamic x) => x.cost == 0 ? 0 : Math.Round((x.cur - x.cost) * 100 / x.cost, 2);
            var sectors = held.GroupBy(x => x.row["sector"]).Select(g => cur == 0 ? 0 : g.Sum(x => x.cur) * 100 / cur).ToList();
            int hhi = (int)Math.Round(sectors.Sum(p => p * p));
            var top = held.OrderByDescending(x => x.cur).ToList();
            var invalid = posted.Where(x => Find(all, x.ticker) == null).Select(x => x.ticker).ToList();
            return Json(new
            {
                portfolioName = (string)body["portfolioName"],
                portfolioTotal = new { currentValue = cur, costValue = cost, gainLossValue = cur - cost, gainLossPercentage = cost == 0 ? 0 : Math.Round((cur - cost) * 100 / cost, 2) },
                sectorDiversification = Split(s => s["sector"]),
                marketCapDiversification = Split(CapClass),
                assetClassDiversification = Split(s => "Equity"),
                topGainers = held.Where(x => x.cur > x.cost).OrderByDescending(x => Gain(x)).Take(5).ToDictionary(x => x.row["ticker"], x => (object)new { changePercent = Gain(x) }),
                topLosers = held.Where(x => x.cur < x.cost).OrderBy(x => Gain(x)).Take(5).ToDictionary(x => x.row["ticker"], x => (object)new { changePercent = Gain(x) }),
                topHoldings = top.Take(5).ToDictionary(x => x.row["ticker"], x => cur == 0 ? 0 : Math.Round(x.cur * 100 / cur, 2)),
                stockConcentrationRisk = new
                {
                    isConcentrated = top.Any(x => cur > 0 && x.cur * 100 / cur > 25),
                    topContributors = top.Where(x => cur > 0 && x.cur * 100 / cur > 25).Select(x => new { ticker = x.row["ticker"], percentage = Math.Round(x.cur * 100 / cur, 2) }),
                },
                sectorConcentrationRisk = new { HHI = hhi, message = hhi > 2500 ? "Highly concentrated across sectors" : hhi > 1500 ? "Moderately concentrated across sectors" : "Well diversified across sectors" },
                marketcapConcentrationRisk = new { title = "Market cap mix", message = string.Join(", ", Split(CapClass).Select(k => k.Key)) },
                note = new { invalidTickers = string.Join(",", invalid), message = invalid.Count == 0 ? "" : "Tickers without data were left out" },
            });
        }

        // Indicator signals for the posted ISINs; ISINs the sample does not hold are listed as not processed.
        [Route("/api/eodanalytics/BulkData/IndicatorSignalsByISIN/{segment}/{bar}", Method = "POST")]
        static Answer IndicatorSignals(Request r)
        {
            var ids = (JObject.Parse(r.BodyText)["identifiers"] ?? new JArray()).Select(x => (string)x).ToList();
            var rows = Stocks(r, "NSE");
            var found = ids.Select(i => rows.FirstOrDefault(s => s["isin"].Equals(i, StringComparison.OrdinalIgnoreCase))).Where(s => s != null).ToList();
            return Json(new
            {
                Results = found.Select(s => new
                {
                    Ticker = s["ticker"], Exchange = s["exchange"], ISIN = s["isin"],
                    Indicators = Oscillators(s).Concat(Averages(s)).Select(v => new { Indicator = v.Key, Value = v.Key.StartsWith("RSI") ? s.D("rsi") : v.Key.StartsWith("MACD") ? s.D("macd") : s.D(v.Key.ToLowerInvariant()), Signal = Signal(v.Value) }),
                }),
                NotProcessed = ids.Where(i => !found.Any(s => s["isin"].Equals(i, StringComparison.OrdinalIgnoreCase))).Select(i => new { Identifier = i, Reason = "No data for this ISIN" }),
            });
        }

        /// <summary>The key-metric columns the opportunity finder names, by its parameter names.</summary>
        private static double Metric(Row s, string param)
        {
            switch ((param ?? "").ToUpperInvariant().Replace(" ", ""))
            {
                case "PRICE": case "CLOSE": case "LTP": return s.D("close");
                case "CHANGE%": case "%CHANGE": case "CHANGE": return s.Change;
                case "VOLUME": return s.D("volume");
                case "PE": case "P/E": return s.D("pe");
                case "RSI": return s.D("rsi");
                case "BETA": case "LTBETA": return s.D("ltbeta");
                case "MARKETCAP": case "MCAP": return s.D("mcap") / 1e7;
                case "VOLATILITY": return s.D("volatility");
                default: return double.NaN;
            }
        }

        // Opportunity finder: the exchange's (and sector's) tickers that meet every posted condition, sorted as asked.
        [Route("/OtherDataServices/oppfinder2/scandata/criteria", Method = "POST")]
        static Answer Criteria(Request r)
        {
            var body = JObject.Parse(r.BodyText);
            var rows = Stocks(r, (string)body["exchange"]);
            string sector = (string)body["sector"];
            if (!string.IsNullOrEmpty(sector) && rows.Any(s => s["sector"].Equals(sector, StringComparison.OrdinalIgnoreCase)))
                rows = rows.Where(s => s["sector"].Equals(sector, StringComparison.OrdinalIgnoreCase)).ToList();
            foreach (var c in new[] { "condition1", "condition2", "condition3" }.Select(n => body[n]).Where(c => c != null && !string.IsNullOrEmpty((string)c["param"])))
            {
                double.TryParse((string)c["from"], NumberStyles.Float, CultureInfo.InvariantCulture, out double from);
                bool hasTo = double.TryParse((string)c["to"], NumberStyles.Float, CultureInfo.InvariantCulture, out double to);
                string p = (string)c["param"];
                rows = rows.Where(s => double.IsNaN(Metric(s, p)) || Metric(s, p) >= from && (!hasTo || Metric(s, p) <= to)).ToList();
            }
            string by = (string)body["sortBy"];
            if (!string.IsNullOrEmpty(by) && !double.IsNaN(rows.Select(s => Metric(s, by)).DefaultIfEmpty(0).First()))
                rows = ((string)body["sortType"] ?? "").StartsWith("A", StringComparison.OrdinalIgnoreCase) ? rows.OrderBy(s => Metric(s, by)).ToList() : rows.OrderByDescending(s => Metric(s, by)).ToList();
            return Json(new
            {
                response = rows.Select(s => new { Ticker = s["ticker"], Token = s.I("token"), Name = s["name"], Sector = s["sector"], Close = s.D("close"), Change = s.Change, Volume = s.L("volume"), PE = s.D("pe"), RSI = s.D("rsi"), LtBeta = s.D("ltbeta") }),
            });
        }

        // Volume scanner: the tickers of an index group, sector or the whole market whose volume is the
        // asked times their average, at most maxCount; a poll after lastCount has nothing new.
        [Route("/api/scanner/VolumeScanner/{group}/{exchange}/{index}/{minute}/{candles}/{times}/{last}/{max}")]
        static Answer VolumeScanner(Request r)
        {
            var rows = Stocks(r, r["exchange"]);
            if (r["group"].Equals("IndexGroup", StringComparison.OrdinalIgnoreCase))
            {
                var members = Members(r, r["exchange"], r["index"]);
                rows = rows.Where(s => members.Contains(s["ticker"])).ToList();
            }
            else if (r["group"].Equals("Sector", StringComparison.OrdinalIgnoreCase))
                rows = rows.Where(s => s["sector"].Equals(r["index"], StringComparison.OrdinalIgnoreCase)).ToList();
            double.TryParse(r["times"], NumberStyles.Float, CultureInfo.InvariantCulture, out double times);
            int.TryParse(r["last"], out int last);
            if (!int.TryParse(r["max"], out int max) || max <= 0) max = int.MaxValue;
            var hits = rows.Where(s => s.D("avgvol") > 0 && s.D("volume") / s.D("avgvol") >= times).Take(max).ToList();
            return Json(hits.Skip(last).Select(s => new
            {
                Token = s.I("token"), ExchangeName = s["exchange"], Ticker = s["ticker"], Name = s["name"], Time = DateTime.Now,
                Price = s.D("close"), ChangePercent = s.Change, Open = s.D("open"), High = s.D("high"), Low = s.D("low"),
                AvgPrice = Math.Round((s.D("high") + s.D("low") + s.D("close")) / 3, 2),
                CurrentVolume = s.L("volume"), PrevAvgVolume = s.L("avgvol"), TimesBigger = Math.Round(s.D("volume") / s.D("avgvol"), 2),
                LastCount = hits.Count.ToString(),
            }));
        }

        // Earnings results after the cursor (api/earnings.csv: sequence,date,ticker,scripCode,reportName).
        [Route("/api/v1/earnings/notify")]
        static Answer Earnings(Request r)
        {
            int.TryParse(r.Query["since"], out int since);
            var items = Csv(r, "earnings.csv").Where(e => e.I("sequence") >= since).OrderBy(e => e.I("sequence")).ToList();
            return Json(new
            {
                nextSince = items.Count == 0 ? (int?)null : items.Max(e => e.I("sequence")),
                count = items.Count,
                earnings = items.Select(e => new
                {
                    id = e.I("sequence"), sequence = e.I("sequence"), ticker = e["ticker"], reportDate = e["date"], scripCode = e["scripCode"], reportName = e["reportName"],
                    attachmentPdfUrl = "/api/v1/earnings/" + e["scripCode"] + "/" + e["sequence"] + "/download",
                }),
            });
        }

        // The summary PDF of one result: a one-page PDF naming it.
        [Route("/api/v1/earnings/{scrip}/{sequence}/download")]
        static Answer EarningsPdf(Request r)
        {
            var e = Csv(r, "earnings.csv").FirstOrDefault(x => x["scripCode"] == r["scrip"] && x["sequence"] == r["sequence"]);
            return e == null ? null : Answer.Raw(Pdf(e["ticker"] + " - " + e["reportName"] + " (" + e["date"] + ")"), "application/pdf");
        }

        private static byte[] Pdf(string line)
        {
            string text = "BT /F1 14 Tf 50 750 Td (" + line.Replace("(", "[").Replace(")", "]") + ") Tj ET";
            var objs = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
                "<< /Length " + text.Length + " >>\nstream\n" + text + "\nendstream", "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
            };
            var sb = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objs.Length; i++) { offsets.Add(sb.Length); sb.Append(i + 1).Append(" 0 obj\n").Append(objs[i]).Append("\nendobj\n"); }
            int xref = sb.Length;
            sb.Append("xref\n0 ").Append(objs.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (var o in offsets) sb.Append(o.ToString("D10")).Append(" 00000 n \n");
            sb.Append("trailer\n<< /Size ").Append(objs.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.ASCII.GetBytes(sb.ToString());
        }
    }
}
