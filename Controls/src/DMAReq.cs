/*
 * Downloads a moving-average crossover list for one market from the data service and serves it
 * back filtered by token. LoadSymInfo empties the static cache, fetches CSV text whose command is
 * "Up" or "Dn" depending on IsBuy, and turns each data row into a DMACross keyed by market id.
 * Getdata must run after LoadSymInfo for the same market id. It rebuilds DMACrossdata and CrossTok
 * from the cached rows whose tokens are in the caller's list. All state is static and shared, so
 * each load or query replaces what the previous one left.
 */
using Core;
using Symbols;
using System;
using System.Collections.Generic;

namespace Controls
{
    public class DMAReq
    {
        /// <summary>
        /// Taken from the first field of the second response line on each successful load.
        /// </summary>
        public static string getdate { get; set; }
        /// <summary>
        /// Taken from the second field of the second response line; that line needs at least two
        /// non-empty fields or the assignment throws.
        /// </summary>
        public static string getpdate { get; set; }
        /// <summary>
        /// Parsed rows per market id, filled only by LoadSymInfo and cleared at the start of every
        /// call to it.
        /// </summary>
        private static Dictionary<int, List<DMACross>> DMACrossList = new Dictionary<int, List<DMACross>>();
        /// <summary>
        /// Result of the last Getdata call, one row per matched token; when a token repeats, the
        /// last row seen replaces earlier ones.
        /// </summary>
        public static Dictionary<int, DMACross> DMACrossdata;
        /// <summary>
        /// Matched tokens from the last Getdata call in row order; a token that appears in several
        /// rows is added once per row.
        /// </summary>
        public static List<int> CrossTok = new List<int>();
        private static int tok;
        

        public static void LoadSymInfo(int mid, string tblname, string period1, string period2, bool IsBuy)
        {
            DMACrossList.Clear();
            if (DMACrossList.ContainsKey(mid)) { return; }
            string im = "";
            // Both branches build the same URL and differ only in cmd, "Up" for buy and "Dn"
            // otherwise.
            if (IsBuy)
            {
                im = "https://" + LoginManager.DataServerIP + "/dataservice/imservice.aspx?cmd=Up&m=" + mid.ToString() + "&tbl=" + tblname + "&P1=" + period1 + "&P2=" + period2;
            }
            else
            {
                im = "https://" + LoginManager.DataServerIP + "/dataservice/imservice.aspx?cmd=Dn&m=" + mid.ToString() + "&tbl=" + tblname + "&P1=" + period1 + "&P2=" + period2;
            }
            
            var wc = new CWC();
            string s = "";
            try
            {
                s = wc.DownloadString(im);
            }
            catch(Exception ex)
            {
                // The cache was already cleared above, so a failed download leaves no market
                // loaded and a later Getdata finds nothing.
                s = "";
                AppLogs.Logs.Write(ex, "DMA CrossOver");
            }
            if (s == "") { return; }
            DMACrossList.Clear();

                // The response must hold at least two CRLF-separated non-empty lines, since ar[1]
                // is read without a length check; the first line is skipped.
                string[] ar = s.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                string[] ardate = ar[1].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                getdate = ardate[0].ToString();
                getpdate = ardate[1].ToString();
                // Data rows start at index 2; a row with fewer than six comma fields is ignored,
                // and field 1 is never read.
                for (int i = 2; i < ar.Length; ++i)
                {
                    string[] b = ar[i].Split(',');
                    if (b.Length >= 6)
                    {                       
                        // Field 0 is resolved to a token for this market with the "EQ" series; the
                        // same static tok is reused for every row.
                        tok = Symbols.Symbols.Token(mid, b[0], "EQ");                        
                        if (DMACrossList.ContainsKey(mid))
                        {
                            DMACrossList[mid].Add(new DMACross(tok, b[2].Trim(), b[3].Trim(), b[4].Trim(), b[5].Trim()));
                        }
                        else
                        {
                            List<DMACross> symList = new List<DMACross>();
                            symList.Add(new DMACross(tok, b[2].Trim(), b[3].Trim(), b[4].Trim(), b[5].Trim()));
                            DMACrossList.Add(mid, symList);
                        }
                    }
                }
        }

        public static void Getdata(List<int> toks, int mid)
        {
            // Both outputs are replaced before the market check, so an unloaded market id yields
            // an empty dictionary and list rather than stale results.
            DMACrossdata = new Dictionary<int, DMACross>();
            CrossTok = new List<int>();
            if (!DMACrossList.ContainsKey(mid)) return;

            DMACrossList[mid].ForEach(obj =>
            {
                // Rows whose token lookup gave 0 are skipped even if the caller's list contains 0.
                if (obj.token != 0)
                {
                    if (toks.Contains(obj.token))
                    {
                        CrossTok.Add(obj.token);
                        if (!DMACrossdata.ContainsKey(obj.token)) DMACrossdata.Add(obj.token, obj);
                        else DMACrossdata[obj.token] = obj;
                    }
                }
            });
        }
    }
}
