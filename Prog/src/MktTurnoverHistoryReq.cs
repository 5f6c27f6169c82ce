/*
 * Downloads turnover history for a market and date range from the data server. Comma-separated
 * lines are parsed into MarketTOhistory records, converted to crore and kept in a static
 * dictionary keyed by market id. GetData returns the stored list, or null if the market has none.
 */
using AppLogs;
using Core;
using System;
using System.Collections.Generic;
using System.Globalization;
using Symbols;

namespace Prog
{
    public class MarketTOhistory
    {
        public int Mid;
        public string Date;
        public double Cashturnover;
        public double FOturnover;
        public MarketTOhistory(int m, string date, double cash, double fo)
        {
            Mid = m;
            Date = date;
            Cashturnover = cash;
            FOturnover = fo;
        }
    }
    public class MktTurnoverHistoryReq
    {
        static readonly Dictionary<int, List<MarketTOhistory>> CashTurnoverhistory = new Dictionary<int, List<MarketTOhistory>>();
        static readonly string Hurl = "https://" + LoginManager.DataServerIP;

        public static List<MarketTOhistory> GetData(int mid)
        {
            if (!CashTurnoverhistory.ContainsKey(mid)) return null;
            return CashTurnoverhistory[mid];
        }
        public static void MktTurnOverHistoryUC(int m, string sdt, string edt)
        {
            // Once any records exist for a market, later requests for it are ignored, even with
            // different dates. A failed download stores nothing, so the next call tries again.
            if (CashTurnoverhistory.ContainsKey(m)) return;
            // sdt and edt are inserted into the query exactly as given.
            string _hreq = Hurl + "/dataservice/imservice.aspx?cmd=MktTo&m=" + m.ToString() + "&sdt=" + sdt + "&edt=" + edt;
            string mktdata = "";
            try
            {
                using (CWC wc = new CWC())
                {
                    mktdata = wc.DownloadString(_hreq);
                }
            }
            catch (Exception e)
            {
                Logs.Write(e, "Market turnover history download");
            }
            // After a failed download mktdata is still empty, and ProcessData returns at once.
            ProcessData(mktdata);
        }
        static void ProcessData(string marketdata)
        {
            if (string.IsNullOrEmpty(marketdata)) return;
            CultureInfo srcCulture = CultureInfo.InvariantCulture;
            string[] records = marketdata.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            if (records.Length == 0) return;

            foreach (var record in records)
            {
                var tokens = record.Split(new string[] { "," }, StringSplitOptions.None);
                // Lines with fewer than four fields, such as a trailing empty line, are skipped.
                if (tokens.Length < 4) continue;
                // The market key comes from the record's first field, not from the requested
                // market, so one response can add records under several ids.
                var m = UC.GetMarketID(tokens[0].Trim());

                string s = tokens[1];
                // A record with a malformed date is skipped.
                DateTime o;
                if (!DateTime.TryParseExact(s, "yyyyMMdd", srcCulture, DateTimeStyles.None, out o)) continue;
                // The yyyyMMdd date from the server is stored as dd-MM-yyyy text.
                s = o.ToString("dd-MM-yyyy");
                double cash;
                double fo;
                // Unparsable amounts become 0. Parsing uses the current culture, not srcCulture.
                double.TryParse(tokens[2].Trim(), out cash);
                double.TryParse(tokens[3].Trim(), out fo);

                //Convert to Cr
                cash = (cash / 10000000);
                // Divides by 10,000,000 (one crore), e.g. 250000000 becomes 25.
                fo = (fo / 10000000);

                if (CashTurnoverhistory.ContainsKey(m))
                {
                    CashTurnoverhistory[m].Add(new MarketTOhistory(m, s, cash, fo));
                }
                else
                {
                    var list = new List<MarketTOhistory>
                               {
                               new MarketTOhistory(m, s, cash, fo)
                               };
                    CashTurnoverhistory.Add(m, list);
                }
            }
        }
    }
}
