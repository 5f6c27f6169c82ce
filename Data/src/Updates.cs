using System;
using System.Threading;
using AppLogs;
using Core;

namespace Data
{
    /// <summary>
    /// Hands the feed's changes to the windows through Core.UpCalls, which raises the matching
    /// EventManager update on the UI thread (message numbers as in UpCalls' UTForm). UpCalls makes
    /// its window on the thread that first uses it; the start is to use it on the UI thread first.
    /// A feed thread keeps its own synchronization context, so its awaits don't wait for a window
    /// message loop that never runs there.
    /// </summary>
    internal static class Updates
    {
        public const int Symbols = 1;       // "UpdateSymbol"
        public const int Indices = 2;       // "UpdateIndex"
        public const int Trades = 3;        // "UpdateTS"
        public const int SymbolTrade = 4;   // "UpdateSTS", token
        public const int Symbol = 5;        // "UpdateSym", token
        public const int Low = 6;           // "UpdateLow", token
        public const int High = 7;          // "UpdateHigh", token
        public const int Open = 8;          // "UpdateOpen", token
        public const int Depth = 9;         // "UpdateMBP", token
        public const int LastTradeTime = 10; // "UpdateLTDateTime", feed time
        public const int IndexHigh = 13;    // "UpdateIdxHigh", index position
        public const int IndexLow = 14;     // "UpdateIdxLow", index position
        public const int OpenInterest = 15; // "UpdateOI", token
        public const int AllTimeHigh = 16;  // "UpdateAllTimeHigh", token
        public const int AllTimeLow = 17;   // "UpdateAllTimeLow", token

        private static bool _failed;

        public static void Post(int msg, int arg = 0)
        {
            var context = SynchronizationContext.Current;
            try
            {
                UpCalls.Post(msg, arg);
            }
            catch (Exception ex)
            {
                // Logged once: a failing post fails the same way for every update.
                if (_failed) return;
                _failed = true;
                Logs.Write(ex, "UpCalls.Post");
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }
    }
}
