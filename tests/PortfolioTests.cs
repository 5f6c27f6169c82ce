/*
 * Exercises the portfolio model through PortfolioManagement's static lists and the manager and
 * alert windows' private handlers. Each test's constructor loads pftest's app data unless that
 * user's folder is already loaded. It then empties every static collection the tests touch, so
 * each test starts with no portfolios, trades, holdings, P&L lines or alerts. Trades for one token
 * are fed in through FrmPortfolioManager's Calculate, or straight through updateConsHoldings and
 * updatePandLs. Live prices reach the alerts and market values when the feed's internal
 * UpdateTrades is called through reflection.
 */
using System;
using System.Linq;
using System.Reflection;
using Controls;
using Core;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The portfolio model as the portfolio manager drives it: trades recorded through the
    /// window's own Calculate, the realised and open figures it works out, the save and restore
    /// of the user's portfolio folder, and the portfolio alerts.
    /// </summary>
    [Collection("Master")]
    public class PortfolioTests : IClassFixture<MasterFixture>
    {
        /// <summary>
        /// Every trade here uses this token unless a test sets Token itself.
        /// </summary>
        private const int Reliance = 1001;
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        public PortfolioTests()
        {
            // Comparing the path lets LoadAppData run only when another user's data, or none, is
            // loaded, rather than on every test.
            if (LoginManager.UserPathOnly == null || !LoginManager.UserPathOnly.Contains("pftest"))
            {
                LoginManager.UserName = "pftest";
                LoginManager.LoadAppData();
            }
            // These lists are static and shared by every test in the Master collection, so each
            // test clears them before it starts.
            PortfolioManagement.portfolios.Clear();
            PortfolioManagement.Transactions.Clear();
            PortfolioManagement.ConsHoldings.Clear();
            PortfolioManagement.PandLs.Clear();
            PortfolioManagement.tport.Clear();
            PortfolioManagement.totCHV.Clear();
            PFAlertManagement.Alerts.Clear();
        }

        private static Portfolio AddPortfolio(string name)
        {
            // The deposit of 10000 is the starting cash in the first test's cash check.
            var p = new Portfolio { Name = name, TotalDeposit = 10000, CommissionRate = 0.5 };
            PortfolioManagement.portfolios.Add(p);
            // Also registered in tport and totCHV. A portfolio in portfolios alone is not listed,
            // which the delete test relies on.
            PortfolioManagement.tport.Add(name);
            PortfolioManagement.totCHV[name] = 0;
            return p;
        }

        /// <summary>
        /// HoldingQty starts at the full quantity for a buy and at 0 for a sell; the matching sells
        /// draw down the buys' HoldingQty.
        /// </summary>
        private static Transaction Trade(Portfolio p, TransactionType type, uint qty, double price, double comm, int day)
        {
            return new Transaction
            {
                Portfolio = p, Token = Reliance, TransType = type, Quantity = qty, Price = price, CommPaid = comm,
                TransDate = new DateTime(2024, 1, day), HoldingQty = type == TransactionType.BUY ? qty : 0
            };
        }

        /// <summary>The live price as the feed gives it (Data's trade entry is internal).</summary>
        private static int _volume;
        /// <summary>
        /// Converts the price to the feed's integer units with the token's segment multiplier; with
        /// a multiplier of 100, 125 becomes 12500. It posts the result as a trade at time 36000
        /// with quantity 1 and a volume larger than on the call before.
        /// </summary>
        private static void LastPrice(double price)
        {
            var mult = Symbols.Symbols.SegmentMultiplier(Reliance);
            FeedDay.Start();
            typeof(Data.Symbol).Assembly.GetType("Data.Trades").GetMethod("UpdateTrades")
                .Invoke(null, new object[] { Reliance, 36000, 1, (int)Math.Round(price * mult), ++_volume });
        }

        [Fact]
        public void SellIsMatchedAgainstTheEarliestLotsAndTheManagerTotalsFollow()
        {
            var p = AddPortfolio("Long");
            var buy1 = Trade(p, TransactionType.BUY, 10, 100, 20, 1);   // 102 a unit with commission
            var buy2 = Trade(p, TransactionType.BUY, 5, 120, 0, 2);
            var sell = Trade(p, TransactionType.SELL, 12, 130, 24, 3);  // 128 a unit after commission
            // The 3 units still held are valued at this 125 below.
            LastPrice(125);
            using (var frm = new FrmPortfolioManager())
            {
                // Calculate is private, so it is called by reflection once per trade in date
                // order; the window serves only as its target.
                var calculate = typeof(FrmPortfolioManager).GetMethod("Calculate", Private);
                foreach (var t in new[] { buy1, buy2, sell })
                    calculate.Invoke(frm, new object[] { t });
            }

            // 10 from the first lot, then 2 from the second; 3 are still held.
            Assert.Equal(new uint[] { 10, 2 }, PortfolioManagement.PandLs.Select(x => x.AdjQty));
            // The first P&L line holds the original buy object itself.
            Assert.Same(buy1, PortfolioManagement.PandLs[0].BuyTrans);
            Assert.Equal(0u, buy1.HoldingQty);
            Assert.Equal(3u, buy2.HoldingQty);
            // Profit is 128 - 102 = 26 a unit on the first lot and 128 - 120 = 8 on the second:
            // 260 + 16 = 276.
            Assert.Equal(26 * 10 + 8 * 2, PortfolioManagement.totalProfitLossofPL, 6);
            // Buy value includes the first lot's commission in its unit price: 1020 + 240 = 1260.
            Assert.Equal(102 * 10 + 120 * 2, PortfolioManagement.totalBuyValueofPL, 6);

            var holding = Assert.Single(PortfolioManagement.ConsHoldings);
            Assert.Equal(3u, holding.Qty);
            // The remaining holding is priced at its own lot's 120.
            Assert.Equal(120, holding.Price, 6);
            // 3 held × 125 last price = 375, a gain of (125 - 120) × 3 = 15.
            Assert.Equal(375, PortfolioManagement.totalMarketValueofCH, 6);
            Assert.Equal(15, PortfolioManagement.totalGainLossofCH, 6);
            // Cash: 10000 put in + 1560 sold - 1600 bought - 44 commission.
            Assert.Equal(9916, p.NetAmount + PortfolioManagement.getTotalSellValue("Long")
                               - PortfolioManagement.getTotalBuyValue("Long") - PortfolioManagement.getTotalCommPaid("Long"), 6);
        }

        [Fact]
        public void HoldingsAreKeptPerPortfolioAndGoWhenSoldOut()
        {
            var a = AddPortfolio("A");
            var b = AddPortfolio("B");
            // Two buys of 4 in A at 50 and 70 and one of 6 in B go straight to updateConsHoldings,
            // without the window.
            foreach (var t in new[] { Trade(a, TransactionType.BUY, 4, 50, 0, 1), Trade(b, TransactionType.BUY, 6, 60, 0, 1), Trade(a, TransactionType.BUY, 4, 70, 0, 2) })
            {
                PortfolioManagement.Transactions.Add(t);
                PortfolioManagement.updateConsHoldings(t);
            }
            Assert.Equal(2, PortfolioManagement.ConsHoldings.Count);
            // A's two lots make one holding at the quantity-weighted average: (4 × 50 + 4 × 70) /
            // 8 = 60.
            Assert.Equal(60, PortfolioManagement.ConsHoldings.Single(h => h.Portfolio == a).Price, 6);

            var sell = Trade(a, TransactionType.SELL, 8, 80, 0, 3);
            PortfolioManagement.Transactions.Add(sell);
            // All 8 of A's units are sold, so after the holdings update only B's holding may
            // remain.
            PortfolioManagement.updatePandLs(sell);
            PortfolioManagement.updateConsHoldings(sell);
            Assert.Same(b, Assert.Single(PortfolioManagement.ConsHoldings).Portfolio);
        }

        [Fact]
        public void PortfoliosAndAlertsComeBackFromTheUsersPortfolioFolder()
        {
            var p = AddPortfolio("Saved");
            var buy = Trade(p, TransactionType.BUY, 10, 100, 0, 1);
            var sell = Trade(p, TransactionType.SELL, 4, 110, 0, 2);
            PortfolioManagement.Transactions.Add(buy);
            PortfolioManagement.Transactions.Add(sell);
            // Matching the sell leaves 6 of the buy's 10 held and one P&L line.
            PortfolioManagement.updatePandLs(sell);
            PFAlertManagement.addAlerts(new Alert(Reliance, "Saved", AlertType.GAINVAL, AlertCriteria.GREATERTHAN, 500, false, ""));
            // Both saves write into the Portfolio folder under UserPathOnly, which the next assert
            // checks for the portfolios file.
            PortfolioManagement.SavePortfolios();
            PFAlertManagement.SaveAlerts();
            Assert.True(System.IO.File.Exists(LoginManager.UserPathOnly + "/Portfolio/Portfolios.dat"));

            // Loading replaces the lists in memory. The asserts below check the links it restores:
            // each transaction points at the loaded portfolio, the P&L line at the loaded buy, and
            // holdings and tport are filled again.
            PortfolioManagement.LoadPortfolios();

            var loaded = Assert.Single(PortfolioManagement.portfolios);
            Assert.Equal(10000, loaded.NetAmount, 6);
            Assert.All(PortfolioManagement.Transactions, t => Assert.Same(loaded, t.Portfolio));
            var pl = Assert.Single(PortfolioManagement.PandLs);
            Assert.Same(PortfolioManagement.Transactions[0], pl.BuyTrans);
            Assert.Equal(6u, PortfolioManagement.Transactions[0].HoldingQty);
            Assert.Equal(6u, Assert.Single(PortfolioManagement.ConsHoldings).Qty);
            Assert.Equal(new[] { "Saved" }, PortfolioManagement.tport);
            Assert.Equal(500, Assert.Single(PFAlertManagement.Alerts).Value);

            // A file that also holds a type the windows never write is refused whole.
            using (var fs = new System.IO.FileStream(LoginManager.UserPathOnly + "/Portfolio/Portfolios.dat", System.IO.FileMode.Create))
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(fs, new object[]
                    { PortfolioManagement.portfolios, PortfolioManagement.Transactions, PortfolioManagement.PandLs, new System.Collections.Hashtable() });
            // A refused file is expected to leave no portfolios at all, not the ones loaded
            // before.
            PortfolioManagement.LoadPortfolios();
            Assert.Empty(PortfolioManagement.portfolios);
        }

        [Fact]
        public void LossAlertFiresOnceWhenTheLossPassesItsValue()
        {
            var p = AddPortfolio("Alerts");
            var buy = Trade(p, TransactionType.BUY, 10, 100, 0, 1);
            PortfolioManagement.Transactions.Add(buy);
            PortfolioManagement.updateConsHoldings(buy);
            // 10 bought at 100 and now at 95 make a loss of 50, which passes 40 but not 60.
            var beyond = new Alert(Reliance, "Alerts", AlertType.LOSSVAL, AlertCriteria.GREATERTHAN, 40, false, "");
            var within = new Alert(Reliance, "Alerts", AlertType.LOSSVAL, AlertCriteria.GREATERTHAN, 60, false, "");
            // A gain alert that a falling price does not meet.
            var gain = new Alert(0, "Alerts", AlertType.GAINVAL, AlertCriteria.GREATERTHAN, 10, true, "Whole");
            PFAlertManagement.Alerts.AddRange(new[] { beyond, within, gain });

            LastPrice(95);   // a loss of 50
            Assert.Same(beyond, Assert.Single(PFAlertManagement.CheckAlerts()));
            Assert.True(beyond.HasDisplayed);
            // The triggering loss is recorded as a negative value.
            Assert.Equal(-50, beyond.LastTriggeredValue, 6);
            // Once displayed, the alert is not returned by a second check at the same price.
            Assert.Empty(PFAlertManagement.CheckAlerts());
        }

        [Fact]
        public void DeleteRemovesTheTransactionTheGridShowsNotAnUnlistedOne()
        {
            // A portfolio outside tport is not listed, so the grid's row 0 is the second trade.
            var hidden = new Portfolio { Name = "Hidden", TotalDeposit = 10000 };
            PortfolioManagement.portfolios.Add(hidden);
            var shown = AddPortfolio("Shown");
            var unlisted = Trade(hidden, TransactionType.BUY, 1, 100, 0, 1);
            var listed = Trade(shown, TransactionType.BUY, 2, 100, 0, 2);
            PortfolioManagement.Transactions.Add(unlisted);
            PortfolioManagement.Transactions.Add(listed);
            using (var frm = new FrmPortfolioManager())
            {
                // Fills the transactions grid from the listed portfolios only.
                frm.UpdateTransaction();
                // tblTrans is a static field of the window, so GetValue takes null.
                var trans = (Core.Table.Table)typeof(FrmPortfolioManager)
                    .GetField("tblTrans", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                // Selecting row 0 picks the listed trade. The delete handler must map that row to
                // its transaction, not to index 0 of Transactions.
                trans.Grid.Rows[0].Selected = true;
                typeof(FrmPortfolioManager).GetMethod("deleteTransToolStripButton_Click", Private)
                    .Invoke(frm, new object[] { null, EventArgs.Empty });
            }
            // Only the unlisted trade remains, so the deleted one was the trade the grid showed.
            Assert.Same(unlisted, Assert.Single(PortfolioManagement.Transactions));
        }

        /// <summary>
        /// The alert manager's Edit on the alert of a holding that is not the first of the second
        /// portfolio: saving keeps the alert on that holding.
        /// </summary>
        [Fact]
        public void EditedAlertIsSavedForItsOwnHolding()
        {
            var a = AddPortfolio("First");
            var b = AddPortfolio("Second");
            var bse = Trade(b, TransactionType.BUY, 3, 100, 0, 2);
            // A second token in Second, so that portfolio holds two holdings and the alert's
            // holding is not the first of them.
            bse.Token = 4000001;
            foreach (var t in new[] { Trade(a, TransactionType.BUY, 1, 100, 0, 1), Trade(b, TransactionType.BUY, 2, 100, 0, 1), bse })
            {
                PortfolioManagement.Transactions.Add(t);
                PortfolioManagement.updateConsHoldings(t);
            }
            var alert = new Alert(4000001, "Second", AlertType.GAINVAL, AlertCriteria.GREATERTHAN, 500, false, "");
            PFAlertManagement.addAlerts(alert);

            using (var frm = new FrmPFAlert(alert, true))
            {
                var panel = frm.Controls.OfType<PFAlert>().Single();
                // Saving goes through the panel's private handler while the window is still open;
                // the using disposes the window afterwards.
                typeof(PFAlert).GetMethod("buttonSave_Click", Private).Invoke(panel, new object[] { null, EventArgs.Empty });
            }

            // Saving an edit replaces the alert rather than adding one: a single alert, still on
            // token 4000001 of Second.
            var saved = Assert.Single(PFAlertManagement.Alerts);
            Assert.Equal(4000001, saved.Token);
            Assert.Equal("Second", saved.PortfolioName);
        }
    }
}
