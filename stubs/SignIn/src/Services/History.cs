// Part of the data server stand-in (SignInServer.cs): the daily history service
// (IdDataService/diDataservice.aspx?cmd=hdly|hdcf&t=<token or index name>&sd=&ed=&nd=&bar=d&r=1).
// It answers the daily bars of THAT token (or index) from the data folder's file
// History/<t>.txt ("yyyyMMdd,open,high,low,close,volume" a line, oldest first): those from sd to
// ed (either may be left out), and of them the last nd where nd is given. The answer is the LZ4
// pickle where the client sends "X-Comp: 1", else the text as it is; "!No data" when none.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SignIn
{
    internal static class History
    {
        [Route("/IdDataService/diDataservice.aspx")]
        private static Answer Bars(Request r)
        {
            string cmd = r["cmd"] ?? "";
            if (!cmd.Equals("hdly", StringComparison.OrdinalIgnoreCase) && !cmd.Equals("hdcf", StringComparison.OrdinalIgnoreCase))
                return null;
            var rows = Rows(r, r["t"], r["sd"], r["ed"]);
            if (int.TryParse(r["nd"], out int nd) && nd >= 0)
                rows = rows.Skip(Math.Max(0, rows.Count - nd)).ToList();
            return Answer.For(r, rows.Count == 0 ? "!No data" : string.Join("\r\n", rows) + "\r\n");
        }

        /// <summary>The bar lines of a token or index name from sd to ed (yyyyMMdd, either may be empty), oldest first.</summary>
        internal static List<string> Rows(Request r, string t, string sd = null, string ed = null)
        {
            if (string.IsNullOrWhiteSpace(t) || t.IndexOfAny(new[] { '/', '\\' }) >= 0)
                return new List<string>();
            return r.ReadLines("History/" + t.Trim() + ".txt")
                .Select(l => l.Trim())
                .Where(l => l.Length > 8 && l[8] == ',')
                .Where(l => string.IsNullOrEmpty(sd) || string.CompareOrdinal(l.Substring(0, 8), sd) >= 0)
                .Where(l => string.IsNullOrEmpty(ed) || string.CompareOrdinal(l.Substring(0, 8), ed) <= 0)
                .ToList();
        }
    }
}
