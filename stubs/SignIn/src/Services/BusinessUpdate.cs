// Part of the sign-in and data server stand-in (SignInServer.cs, Routes.cs): the analytics
// server's business updates, as Controls.BusinessUpdateResponse.Parse reads them.
//   GET /api/v1/businessupdates/notify?since=<n>   the updates of data/BusinessUpdates/Updates.txt
//        (a line each, tab-separated: seqNumber, publishedTime yyyy-MM-ddTHH:mm:ss, ticker,
//        companyName, scripCode, documentType, attachmentPdfUrl, content) whose number is n or
//        above, as JSON {businessupdates:[...], nextSeqNumber, count}; nextSeqNumber is one past
//        the last number sent (n when none).
using System.Linq;
using System.Text;

namespace SignIn
{
    internal static class BusinessUpdateService
    {
        [Route("/api/v1/businessupdates/notify", Method = "GET")]
        private static Answer Notify(Request r)
        {
            int.TryParse(r["since"], out int since);
            var rows = r.ReadLines("BusinessUpdates/Updates.txt").Select(l => l.Split('\t'))
                .Where(f => f.Length >= 8 && int.TryParse(f[0], out int seq) && seq >= since).ToList();
            int next = rows.Count == 0 ? since : rows.Max(f => int.Parse(f[0])) + 1;
            var json = new StringBuilder("{\"businessupdates\":[");
            json.Append(string.Join(",", rows.Select(f =>
                "{\"seqNumber\":" + int.Parse(f[0]) + ",\"publishedTime\":" + Str(f[1]) + ",\"ticker\":" + Str(f[2]) +
                ",\"companyName\":" + Str(f[3]) + ",\"scripCode\":" + (int.TryParse(f[4], out int code) ? code : 0) +
                ",\"documentType\":" + Str(f[5]) + ",\"attachmentPdfUrl\":" + Str(f[6]) + ",\"content\":" + Str(f[7]) + "}")));
            json.Append("],\"nextSeqNumber\":").Append(next).Append(",\"count\":").Append(rows.Count).Append('}');
            return Answer.Json(json.ToString());
        }

        private static string Str(string s)
        {
            var b = new StringBuilder("\"");
            foreach (char c in s)
            {
                if (c == '"' || c == '\\') b.Append('\\').Append(c);
                else if (c < ' ') b.Append("\\u").Append(((int)c).ToString("x4"));
                else b.Append(c);
            }
            return b.Append('"').ToString();
        }
    }
}
