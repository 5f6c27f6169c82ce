using System.Collections.Generic;
using Core;
using TQData;
using Xunit;

namespace Tests
{
    [Collection("Master")]
    public class TQDataTests
    {
        /// <summary>A legacy (tl.aspx) record: 2-byte time, 4-byte price, 4-byte cumulative volume, big-endian.</summary>
        private static IEnumerable<byte> Record(int time, int price, int vol)
        {
            yield return (byte)(time >> 8); yield return (byte)time;
            for (int s = 24; s >= 0; s -= 8) yield return (byte)(price >> s);
            for (int s = 24; s >= 0; s -= 8) yield return (byte)(vol >> s);
        }

        [Fact]
        public void TickQueryRecordsBecomeTradesWithVolumeDeltas()
        {
            TestFolder.Use();
            var body = new List<byte>();
            body.AddRange(Record(300, 245050, 1200));
            body.AddRange(Record(301, 245100, 1250));
            using (var server = new OneAnswerServer(body.ToArray()))
            {
                LoginManager.CurrentPubIP = server.Address;
                Trades.InitTokenForChart("TQTEST");
                Assert.StartsWith("GET /MXDS/tl.aspx?", server.LastRequest);
            }
            Assert.Equal(2, Trades.Count("TQTEST"));
            Assert.Equal("300", Trades.Value("TQTEST", 0, "SYMBOL_TIME_INT"));
            Assert.Equal("1200", Trades.Value("TQTEST", 0, "SYMBOL_VOLUME"));
            Assert.Equal("50", Trades.Value("TQTEST", 1, "SYMBOL_VOLUME"));
            Assert.Equal((245100 / 100.00F).ToString("f2"), Trades.Value("TQTEST", 1, "SYMBOL_TPRICE"));
        }
    }
}
