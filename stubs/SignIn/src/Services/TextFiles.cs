// Part of the data server stand-in (SignInServer.cs): the services and files its clients read as
// plain text (WebClient.DownloadString) or raw bytes, not packed.
// - dataservice/imservice.aspx, computed from the daily bars (History/<token>.txt, see History.cs)
//   of the market's scrips in its symbol master (IM/<m>.MasterMxCmp.txt):
//   cmd=Up|Dn&m=&tbl=<series>&P1=&P2=  the scrips whose P1-day average crossed above (Up) or below
//     (Dn) their P2-day average on the last day: a line "cmd,tbl,P1,P2", a line "date,pdate", then
//     "ticker,series,dma1,dma2,pdma1,pdma2" lines;
//   cmd=MktTo&m=&sdt=&edt=  each day's turnover from sdt to edt (yyyyMMdd): "market,yyyyMMdd,cash,fo"
//     (sum of close x volume of the cash scrips, and of the derivatives);
//   cmd=TDate&m=&n=  the traded days (yyyyMMdd a line) of the last n days.
// - IM/NiftyView.txt, IM/Research Reports/<file>, IM/Company Overview/<ticker>.txt and
//   APIEXGINFO/api/status: the data folder's file as it is (text with CRLF line ends).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace SignIn
{
    internal static class TextFiles
    {
        [Route("/dataservice/imservice.aspx")]
        private static Answer Service(Request r)
        {
            switch ((r["cmd"] ?? "").ToUpperInvariant())
            {
                case "UP": return Cross(r, true);
                case "DN": return Cross(r, false);
                case "MKTTO": return Turnover(r);
                case "TDATE": return TradedDates(r);
                default: return null;
            }
        }

        /// <summary>The master's scrips of market m: fields split on '|' ([1] token, [3] ticker, [5] market, [6] C or D, [7] series).</summary>
        private static IEnumerable<string[]> Scrips(Request r) =>
            r.ReadLines("IM/" + (int.TryParse(r["m"], out int m) ? m : 0) + ".MasterMxCmp.txt")
                .Select(l => l.Split('|')).Where(f => f.Length > 7);

        private static double Field(string line, int i) =>
            double.Parse(line.Split(',')[i], NumberStyles.Float, CultureInfo.InvariantCulture);

        private static Answer Cross(Request r, bool up)
        {
            if (!int.TryParse(r["P1"], out int p1) || !int.TryParse(r["P2"], out int p2) || p1 <= 0 || p2 <= 0)
                return Answer.Plain("");
            string tbl = r["tbl"] ?? "EQ", date = "", pdate = "";
            var rows = new List<string>();
            foreach (var f in Scrips(r).Where(f => f[7].Equals(tbl, StringComparison.OrdinalIgnoreCase)))
            {
                var bars = History.Rows(r, f[1]);
                if (bars.Count < Math.Max(p1, p2) + 1) continue;
                var close = bars.Select(b => Field(b, 4)).ToList();
                double Avg(int p, int back) => close.Skip(close.Count - back - p).Take(p).Average();
                double dma1 = Avg(p1, 0), dma2 = Avg(p2, 0), pdma1 = Avg(p1, 1), pdma2 = Avg(p2, 1);
                date = bars[bars.Count - 1].Substring(0, 8);
                pdate = bars[bars.Count - 2].Substring(0, 8);
                if (up ? pdma1 <= pdma2 && dma1 > dma2 : pdma1 >= pdma2 && dma1 < dma2)
                    rows.Add(string.Join(",", f[3], f[7], dma1.ToString("F2", CultureInfo.InvariantCulture), dma2.ToString("F2", CultureInfo.InvariantCulture),
                        pdma1.ToString("F2", CultureInfo.InvariantCulture), pdma2.ToString("F2", CultureInfo.InvariantCulture)));
            }
            return Answer.Plain(r["cmd"] + "," + tbl + "," + p1 + "," + p2 + "\r\n" + date + "," + pdate + "\r\n"
                + string.Concat(rows.Select(x => x + "\r\n")));
        }

        private static Answer Turnover(Request r)
        {
            var days = new SortedDictionary<string, double[]>(StringComparer.Ordinal);
            string market = "";
            foreach (var f in Scrips(r))
            {
                market = f[5];
                foreach (var bar in History.Rows(r, f[1], r["sdt"], r["edt"]))
                {
                    if (!days.TryGetValue(bar.Substring(0, 8), out var day))
                        days[bar.Substring(0, 8)] = day = new double[2];
                    day[f[6] == "C" ? 0 : 1] += Field(bar, 4) * Field(bar, 5);
                }
            }
            return Answer.Plain(string.Concat(days.Select(d => market + "," + d.Key + ","
                + d.Value[0].ToString("F0", CultureInfo.InvariantCulture) + "," + d.Value[1].ToString("F0", CultureInfo.InvariantCulture) + "\r\n")));
        }

        private static Answer TradedDates(Request r)
        {
            var dates = new SortedSet<string>(Scrips(r).SelectMany(f => History.Rows(r, f[1])).Select(b => b.Substring(0, 8)), StringComparer.Ordinal);
            if (dates.Count == 0) return Answer.Plain("");
            int.TryParse(r["n"], out int n);
            string from = DateTime.ParseExact(dates.Max, "yyyyMMdd", CultureInfo.InvariantCulture).AddDays(-n).ToString("yyyyMMdd");
            return Answer.Plain(string.Concat(dates.Where(d => string.CompareOrdinal(d, from) > 0).Select(d => d + "\r\n")));
        }

        [Route("/IM/NiftyView.txt")]
        [Route("/APIEXGINFO/api/status")]
        private static Answer AsIs(Request r) => Text(r, Uri.UnescapeDataString(r.Path));

        [Route("/IM/{folder}/*")]
        private static Answer Folder(Request r)
        {
            string folder = r["folder"], rest = r["*"].TrimStart('/');
            if (folder.Equals("Research Reports", StringComparison.OrdinalIgnoreCase))
            {
                if (rest.EndsWith(".txt", StringComparison.OrdinalIgnoreCase))
                    return Text(r, "IM/Research Reports/" + rest);
                var file = r.FindFile("IM/Research Reports/" + rest);
                return file == null ? null : Answer.Raw(System.IO.File.ReadAllBytes(file), "application/pdf");
            }
            return folder.Equals("Company Overview", StringComparison.OrdinalIgnoreCase) ? Text(r, "IM/Company Overview/" + rest) : null;
        }

        /// <summary>A data file's text as it is, with CRLF line ends (what the readers split on); null when none.</summary>
        private static Answer Text(Request r, string relative)
        {
            var text = r.ReadText(relative);
            if (text == null) return null;
            return relative.EndsWith("status") ? Answer.Json(text) : Answer.Plain(Regex.Replace(text, "\r?\n", "\r\n"));
        }
    }
}
