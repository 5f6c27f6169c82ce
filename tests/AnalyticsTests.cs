/*
 * Runs the program's analytics and data clients against a local SignInServer that answers from the
 * sample data under stubs/SignIn/data, and checks the figures they get back. AnalyticsFixture
 * starts the server once for the whole class and points the static LoginManager addresses and the
 * subsector map's address at it. Its Dispose puts the saved addresses back. Some tests reach
 * private or internal members by reflection, and those that build a control first restore the
 * caller's synchronization context.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Controls;
using Core;
using Newtonsoft.Json;
using Prog;
using SignIn;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The analytics and data server at the stand-in on this machine, answering from its sample data
    /// folder (plain HTTP: LoginManager.HttpProtocal "http://").
    /// </summary>
    public class AnalyticsFixture : IDisposable
    {
        public readonly SignInServer Server;
        /// <summary>
        /// LoginManager's addresses are static and shared with other test classes, so the original
        /// values are saved here for Dispose to put back.
        /// </summary>
        private readonly string _protocol = LoginManager.HttpProtocal, _analytics = LoginManager.AnalyticsIP, _data = LoginManager.DataServerIP;

        public AnalyticsFixture()
        {
            TestFolder.Use();
            // The addresses below are taken from Server.Port only after Start has run; the data
            // folder climbs three levels from the test output folder to the repository's stubs
            // folder.
            Server = new SignInServer("demo", 0, null, LoginManager.Version, "0")
            {
                DataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "stubs", "SignIn", "data"),
            };
            Server.Start();
            LoginManager.HttpProtocal = "http://";
            LoginManager.AnalyticsIP = LoginManager.DataServerIP = "127.0.0.1:" + Server.Port;
            // The subsector map has its own address field, so it is repointed separately; the {0}
            // placeholder is kept as it is.
            Session.Repoint(typeof(SubSectorMap), "SubsectorStaticUrl", Url("/api/HeatMap/Subsectors/{0}"));
        }

        public string Url(string path) => "http://127.0.0.1:" + Server.Port + path;

        public void Dispose()
        {
            LoginManager.HttpProtocal = _protocol;
            LoginManager.AnalyticsIP = _analytics;
            LoginManager.DataServerIP = _data;
            Server.Dispose();
        }
    }

    /// <summary>
    /// Tests in the same collection run one after another, which matters because the fixture
    /// changes static LoginManager fields.
    /// </summary>
    [Collection("Master")]
    public class AnalyticsTests : IClassFixture<AnalyticsFixture>
    {
        private readonly AnalyticsFixture _f;

        public AnalyticsTests(AnalyticsFixture f) { _f = f; }

        [Fact]
        public async Task SubSectorMapFetchesTheSubSectorsOfTheMarketAsked()
        {
            // A new control installs the Windows Forms context, where the reader's awaits would wait for a message loop.
            var context = System.Threading.SynchronizationContext.Current;
            var map = new SubSectorMap();
            System.Threading.SynchronizationContext.SetSynchronizationContext(context);
            // Fetch is private, so it is invoked by reflection with the market "BSE", and the
            // returned object is cast to the task it produces.
            var fetch = typeof(SubSectorMap).GetMethod("Fetch", BindingFlags.NonPublic | BindingFlags.Instance);
            var rows = await (Task<List<SubSectorData>>)fetch.Invoke(map, new object[] { "BSE" });

            // Sorting the names makes this check independent of the server's row order.
            Assert.Equal(new[] { "IT Services", "Public Banks", "Refineries", "Software" }, rows.Select(r => r.SubSectorName).OrderBy(n => n));
            var banks = rows.Single(r => r.SectorName == "BANKS");
            Assert.Equal(1, banks.Declines);
            Assert.Equal("BSE", banks.ExchangeName);
        }

        [Fact]
        public async Task HeatMapWeightsTheChangeOfASectorByMarketCap()
        {
            var answer = await Controls.EndPointService.GetApiDataAsync<HeatMapResponse>(_f.Url("//api/HeatMap/NSE"));

            // Worked: (1.19 × 12.9 − 1.84 × 7.1) / (12.9 + 7.1) = 2.287 / 20 ≈ 0.114, which equals
            // 0.11 at two decimal places.
            var banks = answer.data.Single(d => d.SectorName == "BANKS");
            // HDFCBANK +1.19% (cap 12.9 lakh crore), SBIN -1.84% (cap 7.1 lakh crore)
            Assert.Equal(0.11f, banks.MktCapWtdAvgChgPer, 2);
            Assert.Equal(1, banks.Advances);
            Assert.Equal(2, banks.NumberOfScripts);
        }

        [Fact]
        public async Task MarketPulseTokenListsFollowTheTypeAsked()
        {
            // Prog and Controls each have their own EndPointService; the token lists go through
            // the Prog one.
            async Task<List<int>> Tokens(string type) =>
                (await Prog.EndPointService.GetApiDataAsync<TokenData>(_f.Url("/api/MarketPulse/NSE/tokenslistfor?type=" + type))).Tokens;

            Assert.Equal(new[] { 1001333 }, await Tokens("new52Wkh"));
            Assert.Equal(new[] { 1003045 }, await Tokens("new52Wkl"));
            // The expected tokens are compared in order, so the server's order for "advancing" is
            // part of the check.
            Assert.Equal(new[] { 1002885, 1001333 }, await Tokens("advancing"));
        }

        [Fact]
        public async Task MarketBreadthOfAnIndexCountsItsMembersOnly()
        {
            // The index name is sent with its space escaped as %20.
            var index = await Prog.EndPointService.GetApiDataAsync<MarketBreadthData>(_f.Url("/api/MarketStats/NSE/NIFTY%20IT"));
            var market = await Prog.EndPointService.GetApiDataAsync<MarketBreadthData>(_f.Url("/api/MarketStats/NSE"));

            Assert.Equal((0, 1, 1), (index.Advances, index.Declines, index.Unchanged));
            Assert.Equal((2, 2, 1), (market.Advances, market.Declines, market.Unchanged));
            // With 2 advances and 2 declines the ratio is 2 / 2 × 100 = 100.
            Assert.Equal(100, market.AdRatio);
        }

        [Fact]
        public async Task BreakoutsAreTheSegmentsClosesOutsideTheirThreeMonthRange()
        {
            var answer = await Controls.EndPointService.GetApiDataAsync<BreakoutResponse>(_f.Url("/api/eodanalytics/breakout/NSECASH"));

            // Assert.Single fails unless there is exactly one breakout group and returns that
            // group.
            var group = Assert.Single(answer.BreakOut);
            Assert.Equal("NSE", group.Exchange);
            Assert.Equal(new[] { "RELIANCE", "HDFCBANK", "SBIN" }, group.Tickers.Select(t => t.Ticker));
            Assert.Equal(1002885, group.Tickers[0].Token);
        }

        [Fact]
        public async Task PortfolioBetaIsWeightedByThePostedValues()
        {
            var request = new PortfolioRequest
            {
                PortfolioName = "Long term", BetaType = "LTBeta",
                Stocks = new List<Stock> { new Stock { Ticker = "SBIN", CurrentValue = 1000 }, new Stock { Ticker = "TCS", CurrentValue = 3000 } },
            };
            var answer = await Controls.EndPointService.PostApiDataAsync<PortfolioResponse>(
                _f.Url("/api/eodanalytics/portfolio/calculateportfoliobeta"), JsonConvert.SerializeObject(request));

            Assert.Equal("Long term", answer.PortfolioName);
            // Worked: (1.19 × 1000 + 0.80 × 3000) / 4000 = 3590 / 4000 = 0.8975.
            Assert.Equal((1.19 * 1000 + 0.80 * 3000) / 4000, answer.PortfolioBeta, 2);
        }

        [Fact]
        public async Task PortfolioAnalysisSplitsThePostedHoldings()
        {
            var request = new PortfolioAnalysisRequest
            {
                PortfolioName = "Mine",
                Stocks = new List<Controls.StockData>
                {
                    new Controls.StockData { Ticker = "HDFCBANK", CurrentValue = 6000, CostValue = 5000 },
                    new Controls.StockData { Ticker = "INFY", CurrentValue = 2000, CostValue = 2500 },
                    new Controls.StockData { Ticker = "NOSUCH", CurrentValue = 10, CostValue = 10 },
                },
            };
            var data = await new PortfolioApiService(_f.Url("/api/eodanalytics/portfolio/portfolioanalysis")).GetPortfolioAnalysisAsync(request);

            // 6000 + 2000 = 8000, so NOSUCH's value of 10 is not in the total, while the ticker is
            // reported in Note instead.
            Assert.Equal(8000, data.PortfolioTotal.CurrentValue);
            // HDFCBANK's 6000 out of 8000 gives the 75 percent BANKS allocation.
            Assert.Equal(75, data.SectorDiversification["BANKS"].Allocation);
            Assert.Equal(new[] { "HDFCBANK" }, data.TopGainers.Keys);
            Assert.Equal(new[] { "INFY" }, data.TopLosers.Keys);
            Assert.Equal("NOSUCH", data.Note.InvalidTickers);
        }

        [Fact]
        public async Task TechnicalSummaryGivesTheExchangesIndicesAsIndexRows()
        {
            // As in the subsector test, the context is saved before the control is built and
            // restored afterwards, so the awaits below don't wait for a message loop.
            var context = System.Threading.SynchronizationContext.Current;
            var control = new IndicatorsMAControl();
            System.Threading.SynchronizationContext.SetSynchronizationContext(context);
            var model = typeof(IndicatorsMAControl).Assembly.GetType("Controls.IndicatorsMAModel");
            // IndicatorsMAModel is not public, so GetApiDataAsync is closed over it with
            // MakeGenericMethod, and the task's Result is read back by reflection.
            var fetch = (Task)typeof(Controls.EndPointService).GetMethod("GetApiDataAsync").MakeGenericMethod(model)
                .Invoke(null, new object[] { _f.Url("/api/eodanalytics/TechnicalsV2/OverallSummary/NSE/NSECASH/Daily") });
            await fetch;
            var data = model.GetProperty("Data").GetValue(fetch.GetType().GetProperty("Result").GetValue(fetch));
            var build = typeof(IndicatorsMAControl).GetMethod("BuildItemsList", BindingFlags.NonPublic | BindingFlags.Instance);
            // BuildItemsList is private and is passed the fetched Data with null as its second
            // argument.
            var items = ((System.Collections.IEnumerable)build.Invoke(control, new[] { data, null })).Cast<object>().ToList();
            // P reads a property by name, because the row type is only known at run time.
            object P(object o, string name) => o.GetType().GetProperty(name).GetValue(o);

            var indices = items.Where(i => (bool)P(i, "IsIndexInstrument")).ToList();
            Assert.Equal(new[] { "NIFTY 50", "NIFTY BANK", "NIFTY IT" }, indices.Select(i => P(i, "Ticker")));
            // NIFTY IT closes below every average (MA sells), RSI 28.6 buys against a MACD sell.
            var it = indices[2];
            Assert.Equal(("StrongSell", "Neutral", "StrongSell"), (P(it, "MASummaryIndication"), P(it, "TechnicalSummaryIndication"), P(it, "OverallSummaryIndication")));
            // Besides the three index rows, exactly five stock rows are expected.
            Assert.Equal(5, items.Count - indices.Count);
        }

        [Fact]
        public async Task EarningsFeedGivesTheResultsFromTheCursorOn()
        {
            // since=3 is the cursor; the answer holds the results from that position on and the
            // cursor to ask with next time, 4.
            var answer = await Controls.EndPointService.GetApiDataAsync<EarningsReportResponse>(_f.Url("/api/v1/earnings/notify?since=3"));

            Assert.Equal(new[] { "RELIANCE", "SBIN" }, answer.Earnings.Select(e => e.Ticker));
            Assert.Equal(4, answer.NextSince);
        }
    }
}
