using Xunit;

namespace Tests
{
    /// <summary>The RBI rates of the flash data, as a session against the data server stand-in reads them.</summary>
    public class RBIRateTests : IClassFixture<DataServerSession>
    {
        private readonly DataServerSession _s;

        public RBIRateTests(DataServerSession session) { _s = session; }

        /// <summary>
        /// The rate named as a currency pair of the master (USDINR, asset class CUR) is the spot
        /// its options take for the underlying; the pair has no price of its own on the feed.
        /// </summary>
        [Fact]
        public void ACurrencyPairsRbiRateIsItsOptionsUnderlyingPrice()
        {
            Assert.Equal(new[] { "90.1250", "90.125" }, _s.Get(() =>
            {
                Prog.SDManager.RefreshFlashData();
                return new[]
                {
                    Prog.GetImpliedVol.UnderlyingPrice(3001101),
                    Prog.Helper.GetUnderlyingTokenPrice(int.Parse(Symbols.Symbols.UnderLyingToken(3001101))).ToString(),
                };
            }));
        }
    }
}
