using System;
using System.Collections.Generic;
using System.Threading;
using AppLogs;
using Core;

namespace Anns
{
    /// <summary>
    /// The announcements and research calls the session holds. Research calls are kept in arrival
    /// order (RSCall shows the newest first); an announcement marks the symbol its token names.
    /// Both come from the data server, after the last sequence number held (packed text, a record
    /// a line, fields separated by tabs):
    ///   /Anns/&lt;n&gt;    seqno, market id, announcement no, ticker, date (yyyyMMdd), time, headline,
    ///                 RSS flag, RSS link, category, language
    ///   /RSCall/&lt;n&gt;  seqno, date, time, message, level, category (1 or 2), language
    /// New ones raise "UpdateAnnouncements" and "ResearchCall".
    /// </summary>
    public static class Announcements
    {
        public static readonly List<RCallStrut> RSData = new List<RCallStrut>();
        public static readonly List<ann> AnnData = new List<ann>();
        private static Thread _poll;

        public static int ResCount
        {
            get { return RSData.Count; }
        }

        /// <summary>True when an announcement is held for the token.</summary>
        public static bool IsAnnouncement(int token)
        {
            lock (AnnData)
                return AnnData.Exists(a => a.token == token);
        }

        /// <summary>Fetches what is new now, then every minute on a background thread.</summary>
        public static void StartProcess()
        {
            if (_poll != null) return;
            _poll = new Thread(() => { while (true) { Update(); Thread.Sleep(60000); } }) { IsBackground = true, Name = "Announcements" };
            _poll.Start();
        }

        /// <summary>Adds the announcements and research calls the data server has after those held.</summary>
        public static void Update()
        {
            int added = 0;
            foreach (var f in Records("/Anns/" + LastSeq(AnnData.ConvertAll(a => a.SeqNo)), 11))
            {
                var a = new ann(UC.GetMarketName(ToInt(f[1])), f[10], f[0], f[2], f[3], f[4], f[5], f[6], f[7], f[8], f[9]);
                a.token = Symbols.Symbols.Token(ToInt(f[1]), f[3], "EQ");
                lock (AnnData) AnnData.Add(a);
                added++;
            }
            if (added > 0) EventManager.Invoke("UpdateAnnouncements", added);
            added = 0;
            foreach (var f in Records("/RSCall/" + LastSeq(RSData.ConvertAll(r => r.SeqNo)), 7))
            {
                lock (RSData) RSData.Add(new RCallStrut(f[6], f[0], f[1], f[2], f[3], f[4], f[5]));
                added++;
            }
            if (added > 0) EventManager.Invoke("ResearchCall", added);
        }

        private static IEnumerable<string[]> Records(string path, int fields)
        {
            string text = "";
            try
            {
                using (var client = new CWC())
                    text = X.Pack.Compression.Decompress(client.DownloadData("https://" + LoginManager.DataServerIP + path));
            }
            catch (Exception ex)
            {
                Logs.Write(ex, path);
            }
            foreach (var line in text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                var f = line.Split('\t');
                if (f.Length >= fields) yield return f;
            }
        }

        private static int LastSeq(List<string> seqs)
        {
            int last = 0;
            foreach (var s in seqs) last = Math.Max(last, ToInt(s));
            return last;
        }

        private static int ToInt(string s)
        {
            int.TryParse(s, out int n);
            return n;
        }
    }
}
