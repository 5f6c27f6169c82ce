// Part of the data server stand-in (Routes.cs): the news polls. The headlines of a feed are the
// lines of its data file, each a record whose first field is its number; a poll for number n
// answers the records after n, packed, and IDLE when there are none.
using System;
using System.Linq;

namespace SignIn
{
    internal static class News
    {
        /// <summary>The news feed (DJNews.DowJonesNewsReq): records "n~~~~~id~~~~~headline~~~~~…", joined by "EOP".</summary>
        [Route("/NewsCount/{n}", Method = "GET")]
        private static Answer Headlines(Request r) => After(r, "news/headlines.txt", "~~~~~", "EOP");

        /// <summary>The third-party news (Controls.TPFnewsReq): tab-separated records "n\tsource\theadline\t…", a line each.</summary>
        [Route("/TPFNewsCount/{n}", Method = "GET")]
        private static Answer SourceNews(Request r) => After(r, "tpfnews/headlines.txt", "\t", "\r\n");

        private static Answer After(Request r, string file, string fieldSeparator, string recordSeparator)
        {
            if (!long.TryParse(r["n"], out long n)) return null;
            var records = r.ReadLines(file)
                .Where(l => long.TryParse(l.Split(new[] { fieldSeparator }, StringSplitOptions.None)[0], out long k) && k > n)
                .ToList();
            return Answer.Packed(records.Count == 0 ? "IDLE" : string.Join(recordSeparator, records));
        }
    }
}
