using System.Collections.Generic;

namespace Controls
{
    /// <summary>
    /// The third-party feed's news as received, one tab-separated record a news item (the layout
    /// TPFnews reads: id, source key, headline, link suffix, date yyyyMMdd, time, …, ISINs); the
    /// news window shows it and redraws on "Tpfnews". Nothing in the program requests this feed,
    /// so the list stays as whoever fills it leaves it.
    /// </summary>
    public static class TPFnewsReq
    {
        public static List<string> AllTPFNews { get; } = new List<string>();
    }
}
