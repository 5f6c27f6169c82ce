/*
 * Keeps per-market cash and F&O turnover in static dictionaries keyed by market id, and raises
 * "MktTurnOverUpdate" after each refresh. The static constructor starts a background thread that
 * polls once a minute. While AppFrame.IsNavPnl is set, it fetches breadth figures for each active
 * broker market. Process and DoFOProcess are another route: they compute turnover from symbol
 * tokens through AddMktTO and AddIndTO, and Process also fills the per-index lists. CashTurnOver,
 * FOTurnOver and IndicesTurnOver read the stored values.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using AppLogs;
using Core;
using Data;
using Symbols;

namespace Prog
{
    public class TurnOver
    {
        public String index;
        public double mktturnover;
        public TurnOver(string ind, double mktto)
        {
            index = ind;
            mktturnover = mktto;
        }
    }
    public class MktTurnOverCalc
    {
        static readonly Thread t;
        static MktTurnOverCalc mtobj;
        static double cashtot = 0;
        static double fotot = 0;
        static readonly Dictionary<int, double> TurnOverCash = new Dictionary<int, double>();
        static readonly Dictionary<int, double> TurnOverFO = new Dictionary<int, double>();
        static Dictionary<int, List<TurnOver>> mktto;
        /// <summary>
        /// Loop flag for the polling thread. It is cleared by the finalizer of any instance.
        /// </summary>
        static bool proceed = true;
        static string mktBreadthStaticUrl = LoginManager.HttpProtocal + LoginManager.AnalyticsIP + "/api/MarketStats/";

        /// <summary>
        /// Runs once, before the class is first used. Any access, including MktTurnOver, therefore
        /// starts the polling thread.
        /// </summary>
        static MktTurnOverCalc()
        {
            t = new Thread(Start);
            t.IsBackground = true;
            t.Name = "Market Turn Over thread";
            t.Start();
        }
        /// <summary>
        /// When an instance is collected, the polling loop stops after its current sleep.
        /// </summary>
        ~MktTurnOverCalc()
        {
            proceed = false;
        }
        public static void MktTurnOver()
        {
            // Creating an instance is enough to trigger the static constructor.
            mtobj = new MktTurnOverCalc();
        }
        static void Start()
        {
            while (proceed)
            {
                // GetTurnOver is async void, so this call returns at its first await. The loop
                // does not wait for the fetch to finish before sleeping.
                if (AppFrame.IsNavPnl)
                    GetTurnOver();
                // 60000 ms, one minute between passes.
                Thread.Sleep(60000);
            }
        }
        static async void GetTurnOver()
        {
            try
            {
                // GetTurnOver only replaces mktto with an empty dictionary. IndicesTurnOver
                // therefore returns null for every market until Process fills it again.
                mktto = new Dictionary<int, List<TurnOver>>();

                for (int itr = 0; itr < UC.GetBrokerMktCount(); itr++)
                {
                    int m = UC.GetBrokerMktID(itr);
                    if (!UC.IsActiveMarket(m)) continue;
                    var mktname = UC.GetMarketName(m);
                    // Cash Turnover
                    var cashto = await GetMarketTurnOver(mktBreadthStaticUrl + mktname);

                    var convertcash = double.Parse(cashto.ToString());
                    // Insert-or-replace runs under the dictionary's own lock, the same lock the
                    // readers take.
                    lock (TurnOverCash)
                    {
                        if (TurnOverCash.ContainsKey(m))
                        {
                            TurnOverCash[m] = convertcash;
                        }
                        else
                        {
                            TurnOverCash.Add(m, convertcash);
                        }
                    }

                    // Fo Turnover
                    if (FeatureMaster.AcceptedSilent("FUTMKTTURNOVER") && FeatureMaster.PEFO == 'A')
                    {
                        var foto = await GetMarketTurnOver(mktBreadthStaticUrl + (mktname + "/ALL FUTURES"));
                        
                        var convertfo = double.Parse(foto.ToString());
                        lock (TurnOverFO)
                        {
                            if (TurnOverFO.ContainsKey(m))
                            {
                                TurnOverFO[m] = convertfo;
                            }
                            else
                            {
                                TurnOverFO.Add(m, convertfo);
                            }
                        }
                    }
                }
                // Raised once per pass, after all markets. An exception aborts the pass and skips
                // the event, but markets already processed keep their new values.
                EventManager.Invoke("MktTurnOverUpdate", null);
            }
            catch (Exception)
            {
            }
        }
        static async Task<double> GetMarketTurnOver(string url)
        {
            double turnOver = 0;
            // A market whose URL ends in MCX (any case) gets 0 without a request.
            if (url.ToUpper().EndsWith("MCX"))
                return turnOver;
            try
            {
                var token = LoginManager.DartsToken;
                var data = await EndPointService.GetApiDataAsync<MarketBreadthData>(url, default(CancellationToken));

                if (data != null)
                {
                    // Turnover is the sum of the three breadth values, e.g. 10 + 20 + 30 = 60.
                    turnOver = data.UnchangedValue + data.AdvancesValue + data.DeclinesValue;
                    return turnOver;
                }
                else
                    return turnOver;
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
                // A failed request is logged and counts as 0. That 0 is then stored as the
                // market's turnover.
                return 0;
            }
        }
        /// <summary>
        /// Unlike GetTurnOver, this walks every broker market without an active check. It
        /// recomputes cash turnover from tokens, adds index turnover, and raises the update event
        /// once per market.
        /// </summary>
        static void Process()
        {
            try
            {
                mktto = new Dictionary<int, List<TurnOver>>();

                for (int itr = 0; itr < UC.GetBrokerMktCount(); itr++)
                {
                    int m = UC.GetBrokerMktID(itr);
                    // Cash Turnover
                    DOEQProcess(m);

                    // Indices Turnover
                    string[] indices = Symbols.SIMap.Indices(m, "M");
                    if (indices != null)
                    {
                        AddIndTO(indices, m);
                    }
                    EventManager.Invoke("MktTurnOverUpdate", null);
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "Market TurnOver EQ Process");
            }
        }
        static void DOEQProcess(int m)
        {
            // A market with no cash tokens returns early and keeps its previous stored value.
            cashtot = 0;
            var cashtokens = Symbols.Symbols.CashTokens(m);
            if (cashtokens == null) return;
            cashtot = AddMktTO(cashtokens);
            lock (TurnOverCash)
            {
                if (TurnOverCash.ContainsKey(m))
                {
                    TurnOverCash[m] = cashtot;
                }
                else
                {
                    TurnOverCash.Add(m, cashtot);
                }
            }
        }

        /// <summary>
        /// Computes F&amp;O turnover per broker market from derivative tokens. The event is raised
        /// only for markets that have tokens.
        /// </summary>
        static void DoFOProcess()
        {
            try
            {
                for (int itr = 0; itr < UC.GetBrokerMktCount(); itr++)
                {
                    int m = UC.GetBrokerMktID(itr);
                    fotot = 0;
                    var fotokens = Symbols.Symbols.FODerivative(m);

                    if (fotokens != null)
                    {
                        fotot = AddMktTO(fotokens);
                        lock (TurnOverFO)
                        {
                            if (TurnOverFO.ContainsKey(m))
                            {
                                TurnOverFO[m] = fotot;
                            }
                            else
                            {
                                TurnOverFO.Add(m, fotot);
                            }
                        }
                        EventManager.Invoke("MktTurnOverUpdate", null);
                    }

                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "Market TurnOver FO Process");
            }
        }
        /// <summary>
        /// Sums turnover over tokens and skips CUR assets. Option types CA, CE, PA and PE use
        /// (average + strike) × total volume; all others use SYMBOL_TOTVAL. For example, average
        /// 12.5, strike 100 and volume 40 give 112.5 × 40 = 4500. Any failed parse leaves that
        /// value at 0.
        /// </summary>
        static double AddMktTO(List<int> tokens)
        {
            double totalMktTruncover = 0;
            for (int itr = 0; itr < tokens.Count; itr++)
            {
                if (Symbols.Symbols.AssetClass(tokens[itr]) == "CUR") continue;

                string instType = Symbols.Symbols.OPType(tokens[itr]);
                double to = 0;

                if (instType == "CA" || instType == "CE" || instType == "PA" || instType == "PE")
                {
                    double avg = 0;
                    int strikePrice = 0;
                    int totvol = 0;
                    double.TryParse(Data.Symbol.Value(tokens[itr], "SYMBOL_AVG"), out avg);
                    int.TryParse(Data.Symbol.Value(tokens[itr], "SYMBOL_TOTVOL"), out totvol);

                    int.TryParse(Symbols.Symbols.StrikePrice(tokens[itr]), out strikePrice);

                    to = (avg + strikePrice) * totvol;
                }
                else
                    double.TryParse(Data.Symbol.Value(tokens[itr], "SYMBOL_TOTVAL"), out to);
                totalMktTruncover += to;
            }
            return totalMktTruncover;
        }
        /// <summary>
        /// Each index gets the sum of SYMBOL_TOTVAL over its mapped tokens, or 0 when no list
        /// exists. The results are appended to the market's list, so the reset at the start of
        /// Process keeps entries from piling up.
        /// </summary>
        static void AddIndTO(String[] ind, int m)
        {
            List<TurnOver> iTO = new List<TurnOver>();
            for (int i = 0; i < ind.Length; i++)
            {
                double indval = 0;
                var list = Symbols.SIMap.MappedTokensList(m, ind[i]);
                list?.ForEach(t =>
                {
                    double val = 0;

                    double.TryParse(Data.Symbol.Value(t, "SYMBOL_TOTVAL"), out val);
                    indval += val;
                });

                iTO.Add(new TurnOver(ind[i], indval));
            }
            if (mktto.ContainsKey(m))
            {
                mktto[m].AddRange(iTO.ToArray());
            }
            else
            {
                mktto.Add(m, iTO);
            }
        }
        /// <summary>
        /// An empty cache starts a fetch, but this call does not wait for it. It returns 0 if the
        /// market's entry is not there yet.
        /// </summary>
        public static double CashTurnOver(int m)
        {
            if (TurnOverCash == null) return 0;

            if (TurnOverCash.Count == 0)
            {
                GetTurnOver();
            }

            lock (TurnOverCash)
            {
                if (!TurnOverCash.ContainsKey(m))
                {
                    return 0;
                }
                return TurnOverCash[m];
            }
        }
        /// <summary>
        /// Unlike CashTurnOver, an empty cache does not start a fetch here.
        /// </summary>
        public static double FOTurnOver(int m)
        {
            if (TurnOverFO == null) return 0;

            lock (TurnOverFO)
            {
                if (!TurnOverFO.ContainsKey(m))
                {
                    return 0;
                }
                return TurnOverFO[m];
            }
        }
        /// <summary>
        /// Returns the stored list itself, read without a lock.
        /// </summary>
        public static List<TurnOver> IndicesTurnOver(int m)
        {
            if (mktto == null) return null;

            if (!mktto.ContainsKey(m))
            {
                return null;
            }
            return mktto[m];
        }
    }
}
