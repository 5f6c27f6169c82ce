using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using AppLogs;
using Core;
using X.Pack;

namespace ExData
{
    /// <summary>
    /// Past closes for the stock performance (investment) window: for each scrip and index, the
    /// last close and the closes one week, one month, three months, six months and one year ago.
    /// They come, like the EOD data, from compressed files the program downloads to
    /// AllUsersPath\Data: "&lt;market id&gt;.STKPERF.txt" (rows ticker,series,close,1w,1m,3m,6m,1y)
    /// and "IDXPERF.txt" (rows index name,close,1w,1m,3m,6m,1y). Without the files every close is 0,
    /// which the window shows as "NA".
    /// </summary>
    public static class Stockperfrce
    {
        private static readonly string Path = LoginManager.AllUsersPath + "\\Data\\";
        private static readonly object Locker = new object();
        private static Dictionary<int, float[]> _scrips;
        private static Dictionary<string, float[]> _indices;

        // Column of each close in a row's values.
        private const int Close = 0, Wk = 1, Mon = 2, Mon3 = 3, Mon6 = 4, Yr = 5;

        private static void Load()
        {
            lock (Locker)
            {
                if (_scrips != null) return;
                var scrips = new Dictionary<int, float[]>();
                var indices = new Dictionary<string, float[]>(StringComparer.OrdinalIgnoreCase);
                try
                {
                    for (var i = 0; i < UC.GetActiveMktCount(); i++)
                    {
                        var mid = UC.GetAciveMktID(i);
                        foreach (var f in Rows(Path + mid + ".STKPERF.txt", 8))
                        {
                            var token = Symbols.Symbols.Token(mid, f[0].Trim(), f[1].Trim());
                            if (token != 0 && !scrips.ContainsKey(token)) scrips.Add(token, Values(f, 2));
                        }
                    }
                    foreach (var f in Rows(Path + "IDXPERF.txt", 7))
                    {
                        if (!indices.ContainsKey(f[0].Trim())) indices.Add(f[0].Trim(), Values(f, 1));
                    }
                }
                catch (Exception ex)
                {
                    Logs.Write(ex, "Stockperfrce Load");
                }
                _indices = indices;
                _scrips = scrips;
            }
        }

        private static IEnumerable<string[]> Rows(string file, int fields)
        {
            if (!File.Exists(file)) yield break;
            var all = Compression.Decompress(File.ReadAllBytes(file));
            foreach (var line in all.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                var f = line.Split(',');
                if (f.Length >= fields) yield return f;
            }
        }

        private static float[] Values(string[] f, int from)
        {
            var v = new float[6];
            for (var i = 0; i < 6; i++)
                float.TryParse(f[from + i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out v[i]);
            return v;
        }

        private static float Scrip(int token, int col)
        {
            Load();
            return _scrips.TryGetValue(token, out var v) ? v[col] : 0;
        }

        private static float Idx(int token, int col)
        {
            Load();
            var name = Data.Index.Value(token, "INDEX_NAME");
            return name != "" && _indices.TryGetValue(name, out var v) ? v[col] : 0;
        }

        /// <summary>
        /// An index with no last close from the file takes the previous day's close the feed
        /// gives (INDEX_LASTCLOSE).
        /// </summary>
        public static void alterval(string idxname)
        {
            if (string.IsNullOrEmpty(idxname)) return;
            float.TryParse(Data.Index.Value(Data.Index.IndexPosition(idxname), "INDEX_LASTCLOSE"),
                NumberStyles.Float, CultureInfo.InvariantCulture, out var close);
            if (close <= 0) return;
            Load();
            lock (Locker)
            {
                if (!_indices.TryGetValue(idxname, out var v)) _indices[idxname] = v = new float[6];
                if (v[Close] == 0) v[Close] = close;
            }
        }

        public static float Getclose(int token) => Scrip(token, Close);
        public static float Getwkclose(int token) => Scrip(token, Wk);
        public static float Getmonclose(int token) => Scrip(token, Mon);
        public static float Get3monclose(int token) => Scrip(token, Mon3);
        public static float Get6monclose(int token) => Scrip(token, Mon6);
        public static float Get1yrclose(int token) => Scrip(token, Yr);
        public static float Getcloseidx(int token) => Idx(token, Close);
        public static float Getwkcloseidx(int token) => Idx(token, Wk);
        public static float Getmoncloseidx(int token) => Idx(token, Mon);
        public static float Get3moncloseidx(int token) => Idx(token, Mon3);
        public static float Get6moncloseidx(int token) => Idx(token, Mon6);
        public static float Get1yrcloseidx(int token) => Idx(token, Yr);
    }
}
