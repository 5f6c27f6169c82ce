using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Core;
using SignIn.Feed;
using TQData;
using Xunit;

namespace Tests
{
    [Collection("Master")]
    public class TQDataTests
    {
        /// <summary>
        /// The tick query as a chart makes it (Trades.InitTokenForChart), on the stand-in whose feed
        /// has streamed a token for a few seconds: one trade a record sent, at the feed's prices and
        /// quantities (the rises of the cumulative volume), at the times sent; asked again from the
        /// bytes held, as the program's poll asks (Trades.StartRequest), only the trades sent since.
        /// </summary>
        [Fact]
        public void TickQueryAnswersTheFeedsTradesAndThenOnlyTheNewerOnes()
        {
            TestFolder.Use();
            int[] prices = { 10150, 10225, 10300, 10175, 10050, 9990 }, qtys = { 10, 20, 30, 40, 50, 60 };
            Func<int> now = () => Math.Min((int)DateTime.Now.TimeOfDay.TotalSeconds, ushort.MaxValue);
            int start = now();
            using (var server = DataServerSession.StandIn())
            using (var feed = new FeedServer(FeedTests.Folder("4000001,100.00,101.00,101.50/10 102.25/20 103.00/30 101.75/40 100.50/50 99.90/60"), 0))
            {
                server.Feed = feed;
                feed.Start();
                Thread.Sleep(3000);
                LoginManager.CurrentPubIP = "127.0.0.1:" + server.Port;
                Trades.InitTokenForChart("4000001");
                try
                {
                    List<TickData> held = Trades.GetTickData("4000001", 0);
                    Assert.True(held.Count >= 3, held.Count + " trades");
                    Thread.Sleep(2000);
                    var args = new object[] { "4000001", held.Count * 10, LoginManager.LTDatePart, held.Sum(t => t.qty) };
                    var newer = (List<TickData>)typeof(Trades).Assembly.GetType("TQData.Request").GetMethod("GetServerData").Invoke(null, args);
                    Assert.NotEmpty(newer);
                    var all = held.Concat(newer).ToList();
                    Assert.Equal(Enumerable.Range(0, all.Count).Select(i => prices[i % 6]), all.Select(t => t.tprice));
                    Assert.Equal(Enumerable.Range(0, all.Count).Select(i => qtys[i % 6]), all.Select(t => t.qty));
                    Assert.All(all, t => Assert.InRange(t.time, start, now()));
                }
                finally
                {
                    Trades.RemoveToken("4000001");
                }
            }
        }
    }
}
