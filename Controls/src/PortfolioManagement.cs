using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using AppLogs;
using Core;

namespace Controls
{
    /// <summary>
    /// The user's portfolios, their transactions, the realised trades matched from them and the
    /// holdings they leave, shared by the portfolio windows. Kept in the user's Portfolio folder
    /// (beside the entitlement folder, where the portfolio backup and restore work), loaded on
    /// first use. The totals are filled by the portfolio manager as it refreshes.
    /// </summary>
    public static class PortfolioManagement
    {
        public static List<Portfolio> portfolios = new List<Portfolio>();
        public static List<Transaction> Transactions = new List<Transaction>();
        public static List<ConsolidatedHoldings> ConsHoldings = new List<ConsolidatedHoldings>();
        public static List<ProfitAndLoss> PandLs = new List<ProfitAndLoss>();

        /// <summary>Names of the portfolios the manager's grids show.</summary>
        public static List<string> tport = new List<string>();

        /// <summary>Current value of each portfolio's holdings, by portfolio name.</summary>
        public static Dictionary<string, double> totCHV = new Dictionary<string, double>();

        public static Dictionary<string, double> getTotalCHV
        {
            get { return totCHV; }
        }

        /// <summary>
        /// Lets the portfolio and portfolio alert files bring back only the types that the
        /// portfolio windows write to them.
        /// </summary>
        internal sealed class PortfolioBinder : System.Runtime.Serialization.SerializationBinder
        {
            private static readonly Type[] Allowed =
            {
                typeof(object[]), typeof(string), typeof(DateTime),
                typeof(List<Portfolio>), typeof(List<Transaction>), typeof(List<ProfitAndLoss>), typeof(List<Alert>),
                typeof(Portfolio), typeof(Transaction), typeof(ProfitAndLoss), typeof(Alert),
                typeof(Portfolio[]), typeof(Transaction[]), typeof(ProfitAndLoss[]), typeof(Alert[]),
                typeof(TransactionType), typeof(AlertType), typeof(AlertCriteria)
            };

            public override Type BindToType(string assemblyName, string typeName)
            {
                var type = Type.GetType(typeName + ", " + assemblyName);
                if (type == null || !Allowed.Contains(type))
                    throw new System.Runtime.Serialization.SerializationException("Unexpected type in portfolio data: " + typeName);
                return type;
            }
        }

        /// <summary>Start of the transactions filter: the date of the earliest transaction.</summary>
        public static DateTime PeriodFromDate = DateTime.Now;

        // Chosen in the import dialog: the portfolio the file's trades go to, the file, and
        // whether that portfolio is emptied first.
        public static string portnam = "";
        public static string filelocation = "";
        public static bool portclr;

        public static double totalBuyValueofCH, totalMarketValueofCH, totalGainLossofCH, totalGainLossPCofCH, totalTodaysGainofCH;
        public static double selectPFBuyValue, selectPFMarketValue, selectPFGainLoss, selectPFGainLossPC, selectPFTodayGain;
        public static double totalBuyValueofHT, totalMarketValueofHT, totalGainLossofHT, totalGainLossPCofHT;
        public static double totalBuyValueofPL, totalSellValueofPL, totalProfitLossofPL, totalProfitLossPCofPL;

        static PortfolioManagement()
        {
            LoadPortfolios();
        }

        private static string Folder
        {
            get { return LoginManager.UserPathOnly + "\\Portfolio"; }
        }

        private static string FileName
        {
            get { return Folder + "\\Portfolios.dat"; }
        }

        private static bool InPortfolio(Transaction t, string name)
        {
            return t.Portfolio != null && t.Portfolio.Name == name;
        }

        /// <summary>Money paid for the portfolio's buys (price times quantity, no commission).</summary>
        public static double getTotalBuyValue(string name)
        {
            return Transactions.Where(t => InPortfolio(t, name) && t.TransType == TransactionType.BUY).Sum(t => t.Price * t.Quantity);
        }

        /// <summary>Money received for the portfolio's sells (price times quantity, no commission).</summary>
        public static double getTotalSellValue(string name)
        {
            return Transactions.Where(t => InPortfolio(t, name) && t.TransType == TransactionType.SELL).Sum(t => t.Price * t.Quantity);
        }

        public static double getTotalCommPaid(string name)
        {
            return Transactions.Where(t => InPortfolio(t, name)).Sum(t => t.CommPaid);
        }

        /// <summary>
        /// Matches a sell against the open buy lots of its symbol in its portfolio, earliest
        /// first: each lot gives up what it still holds, up to what is left to sell, and each
        /// match is recorded as a realised trade.
        /// </summary>
        public static void updatePandLs(Transaction sell)
        {
            uint left = sell.Quantity;
            var lots = Transactions.Where(t => t.TransType == TransactionType.BUY && t.HoldingQty > 0 && t.Token == sell.Token && InPortfolio(t, sell.Portfolio.Name))
                                   .OrderBy(t => t.TransDate).ToList();
            foreach (Transaction lot in lots)
            {
                if (left == 0) break;
                uint matched = Math.Min(left, lot.HoldingQty);
                lot.HoldingQty -= matched;
                left -= matched;
                PandLs.Add(new ProfitAndLoss { BuyTrans = lot, SellTrans = sell, AdjQty = matched });
            }
        }

        /// <summary>
        /// Brings the holding of the transaction's symbol in its portfolio in line with the open
        /// buy lots: their units and average price, or no holding once nothing is held.
        /// </summary>
        public static void updateConsHoldings(Transaction t)
        {
            if (t.Portfolio == null) return;
            string name = t.Portfolio.Name;
            var lots = Transactions.Where(x => x.TransType == TransactionType.BUY && x.HoldingQty > 0 && x.Token == t.Token && InPortfolio(x, name)).ToList();
            uint qty = 0;
            double cost = 0;
            foreach (Transaction lot in lots)
            {
                qty += lot.HoldingQty;
                cost += lot.Price * lot.HoldingQty;
            }

            ConsolidatedHoldings holding = ConsHoldings.FirstOrDefault(c => c.Token == t.Token && c.Portfolio != null && c.Portfolio.Name == name);
            if (qty == 0)
            {
                if (holding != null) ConsHoldings.Remove(holding);
                return;
            }
            if (holding == null)
            {
                holding = new ConsolidatedHoldings { Portfolio = t.Portfolio, Token = t.Token };
                ConsHoldings.Add(holding);
            }
            holding.Qty = qty;
            holding.Price = cost / qty;
        }

        /// <summary>The symbol as the scrip list names it, e.g. "RELIANCE INDUSTRIES.EQ-NSE".</summary>
        public static string FrameScripToken(int token)
        {
            return Symbols.Symbols.Name(token).Trim() + "." + Symbols.Symbols.Series(token) + "-" + Symbols.Symbols.MarketName(token);
        }

        /// <summary>The symbol as the ticker list names it, e.g. "RELIANCEEQNSE".</summary>
        public static string FrameScripTicker(int token)
        {
            return Symbols.Symbols.Ticker(token) + Symbols.Symbols.Series(token) + Symbols.Symbols.MarketName(token);
        }

        /// <summary>
        /// Writes the portfolios, transactions and realised trades as one object graph, so a
        /// transaction still points at its portfolio, and a realised trade at its transactions,
        /// after loading.
        /// </summary>
        public static void SavePortfolios()
        {
            if (string.IsNullOrEmpty(LoginManager.UserPathOnly)) return;
            try
            {
                Directory.CreateDirectory(Folder);
                using (var fs = new FileStream(FileName, FileMode.Create))
                {
                    new BinaryFormatter().Serialize(fs, new object[] { portfolios, Transactions, PandLs });
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Reads the saved portfolios (after sign-in or a restore), rebuilds the holdings from the
        /// transactions, shows every portfolio, and reloads the portfolio alerts restored with them.
        /// </summary>
        public static void LoadPortfolios()
        {
            portfolios.Clear();
            Transactions.Clear();
            PandLs.Clear();
            ConsHoldings.Clear();
            tport.Clear();
            totCHV.Clear();
            try
            {
                if (!string.IsNullOrEmpty(LoginManager.UserPathOnly) && File.Exists(FileName))
                {
                    using (var fs = new FileStream(FileName, FileMode.Open, FileAccess.Read))
                    {
                        var data = (object[])new BinaryFormatter { Binder = new PortfolioBinder() }.Deserialize(fs);
                        portfolios.AddRange((List<Portfolio>)data[0]);
                        Transactions.AddRange((List<Transaction>)data[1]);
                        PandLs.AddRange((List<ProfitAndLoss>)data[2]);
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }

            foreach (Transaction t in Transactions)
                updateConsHoldings(t);
            foreach (Portfolio p in portfolios)
            {
                tport.Add(p.Name);
                totCHV[p.Name] = 0d;
            }
            PeriodFromDate = Transactions.Count > 0 ? Transactions.Min(t => t.TransDate) : DateTime.Now;
            PFAlertManagement.LoadAlerts();
        }
    }
}
