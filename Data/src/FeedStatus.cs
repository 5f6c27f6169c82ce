using System.Collections.Generic;
using AppLogs;
using Core;

namespace Data
{
    /// <summary>The exchanges' broadcast messages from the feed ("2" records).</summary>
    public static class ExchangeMessages
    {
        public static void PostMessage(short category, int time, string message)
        {
            Logs.Info($"Exchange message {category} at {DTConverter.DateTimeFromJulian(time)}: {message?.Trim()}");
        }
    }

    /// <summary>
    /// The markets' trading status from the feed ("1" records). Every status is handed to
    /// "UpdateMarketState"; a market going from another status to open (1) starts the trading day
    /// ("MarketOpen", which clears the day's caches).
    /// </summary>
    public static class MarketOperationalStatus
    {
        public const short Open = 1;

        private static readonly Dictionary<int, short> Status = new Dictionary<int, short>();

        public static void PostStatus(short market, int time, short status)
        {
            bool opened;
            lock (Status)
            {
                opened = Status.TryGetValue(market, out short old) && old != Open && status == Open;
                Status[market] = status;
            }
            EventManager.Invoke("UpdateMarketState", (int)status);
            if (opened) EventManager.Invoke("MarketOpen");
        }
    }

    /// <summary>The feed's clock ("d" records): the last trade date and time of the session.</summary>
    public static class DateUpdater
    {
        public static void UpdateLTDate(int time)
        {
            LoginManager.JDTime = time;
            LoginManager.LastTradeDate = DTConverter.DateTimeFromJulian(time);
            Updates.Post(Updates.LastTradeTime, time);
        }
    }
}
