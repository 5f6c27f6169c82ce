using System;
using System.Collections.Generic;
using System.Threading;
using AppLogs;

namespace Controls
{
    /// <summary>
    /// The third-party sources' news as received, one tab-separated record a news item (the layout
    /// TPFnews reads: id, source key of newssource.txt, headline, link suffix, date yyyyMMdd,
    /// time, …, ISINs). Like the news feed (DJNews.DowJonesNewsReq), a background thread polls the
    /// data server for the records after the newest one held (/TPFNewsCount/&lt;id&gt;: packed
    /// lines, "IDLE" or "!" when there are none), adds them and raises "Tpfnews".
    /// </summary>
    public static class TPFnewsReq
    {
        public static List<string> AllTPFNews { get; } = new List<string>();

        private static readonly Thread Poll = new Thread(CheckNews) { Name = "TPF News", IsBackground = true };
        private static readonly string Url = "http://" + Core.LoginManager.DataServerIP + "/TPFNewsCount/";
        private static int _lastId;

        public static void StartProcess()
        {
            try
            {
                Poll.Start();
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "TPFNews StartProcess");
            }
        }

        private static void CheckNews()
        {
            while (true)
            {
                try
                {
                    if (Fetch() > 0)
                        Core.EventManager.Invoke("Tpfnews", null);
                }
                catch (Exception ex)
                {
                    Logs.Write(ex, "TPFNews CheckNews");
                }
                Thread.Sleep(60000);
            }
        }

        /// <summary>Adds the records after the newest one held; how many were added.</summary>
        public static int Fetch()
        {
            string text;
            using (var client = new Core.CWC())
                text = X.Pack.Compression.Decompress(client.DownloadData(Url + _lastId)).Trim();
            if (text == "" || text.StartsWith("!") || text == "IDLE" || text.StartsWith("Failed"))
                return 0;
            int added = 0;
            foreach (var record in text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (!int.TryParse(record.Split('\t')[0], out int id) || id <= _lastId) continue;
                AllTPFNews.Add(record);
                _lastId = id;
                added++;
            }
            return added;
        }
    }
}
