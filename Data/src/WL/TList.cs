using System.Collections.Generic;
using System.Linq;
using Core;
using Symbols;

namespace WL
{
    /// <summary>
    /// The tokens whose every trade a window follows (detailed quotes, F&amp;O open-interest
    /// reports), each with a count of the windows that want it. The first window subscribes the
    /// token's trade stream, the last one to give it back unsubscribes it. After a reset
    /// (isviewlist set) the next AddToken subscribes the whole list again.
    /// </summary>
    public static class TList
    {
        private static readonly object Locker = new object();
        private static readonly Dictionary<int, int> Tokens = new Dictionary<int, int>();

        /// <summary>Set when the feed connection was reset, so the list is to be sent again.</summary>
        public static bool isviewlist;

        public static void AddToken(int token)
        {
            AddToken(new List<int> { token });
        }

        public static void AddToken(List<int> tokens)
        {
            var send = new List<int>();
            lock (Locker)
            {
                foreach (var t in tokens)
                {
                    Tokens.TryGetValue(t, out int n);
                    Tokens[t] = n + 1;
                    if (n == 0) send.Add(t);
                }
                if (isviewlist)
                {
                    send = Tokens.Keys.ToList();
                    isviewlist = false;
                }
            }
            Send(send, true);
        }

        public static void RemoveToken(int token)
        {
            RemoveToken(new List<int> { token });
        }

        public static void RemoveToken(List<int> tokens)
        {
            var gone = new List<int>();
            lock (Locker)
            {
                foreach (var t in tokens)
                {
                    if (!Tokens.TryGetValue(t, out int n)) continue;
                    if (n > 1) Tokens[t] = n - 1;
                    else
                    {
                        Tokens.Remove(t);
                        gone.Add(t);
                    }
                }
            }
            Send(gone, false);
        }

        private static void Send(List<int> tokens, bool subscribe)
        {
            if (tokens.Count == 0 || !LoginManager.IsTcpClientConnect) return;
            _ = DataSubscribe.SubscribeTcp(tokens, subscribe, PacketType.Trade, subscribe);
        }
    }
}
