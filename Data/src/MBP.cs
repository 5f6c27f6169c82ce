using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Core;
using WL;

namespace Data
{
    /// <summary>
    /// Market depth (market by price). Windows that show depth take a reference on the token
    /// (AddRef) and give it back (ReleaseRef); the first reference subscribes the token's depth,
    /// the last one given back unsubscribes it. A depth record ("P") is the token, the feed time
    /// and five levels of bid price, bid quantity, ask price and ask quantity (int32 each).
    /// </summary>
    public static class MBP
    {
        public const int Levels = 5;

        private static readonly object Locker = new object();
        private static readonly Dictionary<int, int> Refs = new Dictionary<int, int>();
        private static readonly Dictionary<int, int> Times = new Dictionary<int, int>();
        private static readonly Dictionary<int, int[]> Depth = new Dictionary<int, int[]>();
        private static readonly HashSet<int> Updated = new HashSet<int>();
        private static int _batch;

        public static void AddRef(int token)
        {
            bool first;
            lock (Locker)
            {
                Refs.TryGetValue(token, out int n);
                Refs[token] = n + 1;
                first = n == 0;
            }
            if (first) _ = DataParseSnap.AddMbpTokens(new List<int> { token });
        }

        public static void ReleaseRef(int token)
        {
            lock (Locker)
            {
                if (!Refs.TryGetValue(token, out int n)) return;
                if (n > 1)
                {
                    Refs[token] = n - 1;
                    return;
                }
                Refs.Remove(token);
            }
            _ = BList.RemoveMbpTokens(new List<int> { token });
        }

        /// <summary>The tokens whose depth some window shows (subscribed again on reconnect).</summary>
        public static List<int> GetMBPTokens()
        {
            lock (Locker) return Refs.Keys.ToList();
        }

        /// <summary>
        /// Date (dd-MMM-yyyy) of the token's latest trade or depth record; "" when none came.
        /// </summary>
        public static string LastUpdateDate(int token)
        {
            int time = Symbol.LastTradeTime(token);
            lock (Locker)
            {
                if (Times.TryGetValue(token, out int t) && t > time) time = t;
            }
            return time > 0 ? DTConverter.ToDateTime(time).ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture) : "";
        }

        /// <summary>
        /// The token's latest depth as the record holds it: for each of the Levels levels its bid
        /// price, bid quantity, ask price and ask quantity (prices in hundredths); null when none came.
        /// </summary>
        public static int[] GetDepth(int token)
        {
            lock (Locker) return Depth.TryGetValue(token, out int[] d) ? (int[])d.Clone() : null;
        }

        public static void BeginUpdate()
        {
            lock (Locker) _batch++;
        }

        /// <summary>Tells the windows which tokens' depth changed ("UpdateMBP", token).</summary>
        public static void EndUpdate()
        {
            int[] updated;
            lock (Locker)
            {
                if (_batch > 0) _batch--;
                if (_batch > 0) return;
                updated = Updated.ToArray();
                Updated.Clear();
            }
            foreach (var t in updated) Updates.Post(Updates.Depth, t);
        }

        /// <summary>Reads one depth record at p; returns the offset past it.</summary>
        public static int UpdateMBP(byte[] data, int p)
        {
            int token = BitConverter.ToInt32(data, p);
            p += 4;
            int time = BitConverter.ToInt32(data, p);
            p += 4;
            var levels = new int[Levels * 4];
            for (int i = 0; i < levels.Length; i++, p += 4)
                levels[i] = BitConverter.ToInt32(data, p);
            lock (Locker)
            {
                Times[token] = time;
                Depth[token] = levels;
                Updated.Add(token);
            }
            return p;
        }
    }
}
