using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core;
using Symbols;

namespace WL
{
    /// <summary>
    /// The tokens the windows ask the feed for, beyond the session's own subscription, each with
    /// a count of the windows that want it: view tokens (rows on screen, best bid and ask
    /// refreshes), on-demand tokens (trades of symbols outside the subscription, e.g. F&amp;O) and
    /// depth tokens. Add… returns only the tokens that were not wanted yet (the caller subscribes
    /// them); Remove… unsubscribes the tokens no window wants any more.
    /// </summary>
    public static class BList
    {
        private static readonly object Locker = new object();
        private static readonly Dictionary<int, int> ViewTokens = new Dictionary<int, int>();
        private static readonly Dictionary<int, int> OnDemandTokens = new Dictionary<int, int>();
        private static readonly HashSet<int> MbpTokens = new HashSet<int>();

        /// <summary>A token counts when the segment it belongs to is subscribed.</summary>
        public static bool IsTokenValid(int token)
        {
            return UC.SegmentSubscription(Symbols.Symbols.Segment(token));
        }

        public static List<int> AddViewToken(List<int> tokens)
        {
            lock (Locker) return Add(ViewTokens, tokens);
        }

        public static Task RemoveViewToken(int token)
        {
            return RemoveViewToken(new List<int> { token });
        }

        public static Task RemoveViewToken(List<int> tokens)
        {
            List<int> gone;
            lock (Locker) gone = Remove(ViewTokens, tokens);
            return Unsubscribe(gone, PacketType.Refresh);
        }

        /// <summary>The view tokens, subscribed again after a reconnect.</summary>
        public static List<int> BestSubscribe()
        {
            lock (Locker) return ViewTokens.Keys.ToList();
        }

        public static List<int> AddOnDemandTokens(List<int> tokens)
        {
            lock (Locker) return Add(OnDemandTokens, tokens);
        }

        /// <summary>A copy of the on-demand tokens, subscribed again after a reconnect.</summary>
        public static List<int> OnDemandTokensList()
        {
            lock (Locker) return OnDemandTokens.Keys.ToList();
        }

        /// <summary>
        /// Gives back on-demand tokens. Their trades are unsubscribed only in on-demand mode: in
        /// the full mode the session's subscription streams them as well, and must keep them.
        /// </summary>
        public static Task RemoveTradeFnOToken(List<int> tokens)
        {
            List<int> gone;
            lock (Locker) gone = Remove(OnDemandTokens, tokens);
            return LoginManager.IsOnDemandSubscribe ? Unsubscribe(gone, PacketType.TradeCompact) : Task.FromResult(0);
        }

        public static List<int> AddMbpTokens(List<int> tokens)
        {
            lock (Locker) return tokens.Distinct().Where(MbpTokens.Add).ToList();
        }

        /// <summary>Unsubscribes depth the last window gave back (Data.MBP counts the windows).</summary>
        public static Task RemoveMbpTokens(List<int> tokens)
        {
            List<int> gone;
            lock (Locker) gone = tokens.Distinct().Where(MbpTokens.Remove).ToList();
            return Unsubscribe(gone, PacketType.MarketDepth);
        }

        private static List<int> Add(Dictionary<int, int> set, List<int> tokens)
        {
            var added = new List<int>();
            foreach (var t in tokens ?? new List<int>())
            {
                set.TryGetValue(t, out int n);
                set[t] = n + 1;
                if (n == 0) added.Add(t);
            }
            return added;
        }

        private static List<int> Remove(Dictionary<int, int> set, List<int> tokens)
        {
            var gone = new List<int>();
            foreach (var t in tokens ?? new List<int>())
            {
                if (!set.TryGetValue(t, out int n)) continue;
                if (n > 1)
                {
                    set[t] = n - 1;
                    continue;
                }
                set.Remove(t);
                gone.Add(t);
            }
            return gone;
        }

        private static Task Unsubscribe(List<int> tokens, PacketType type)
        {
            if (tokens.Count == 0 || !LoginManager.IsTcpClientConnect) return Task.FromResult(0);
            return DataSubscribe.SubscribeTcp(tokens, false, type, false);
        }
    }
}
