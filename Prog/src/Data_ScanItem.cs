/*
 * Builds a live scanner over market ticks: for each token reported by four registered events it
 * reads current high or low, change percent, open and volume, compares them with stored reference
 * levels and appends a ScannedItems row to one of four static lists. StartProcess wires
 * UpdateHigh, UpdateLow, UpdateIdxHigh and UpdateIdxLow to EventManager; the symbol handlers route
 * by series and asset class into the equity/index comparison path or the derivative, currency or
 * commodity paths. The thread-static _issymbol flag is set by each handler before dispatch and
 * read all the way down. Display settings live in static fields that are loaded once from Store
 * and written back by Saveinfo, and grid code reads the lists through the Count and UpdatedData
 * style accessors.
 */
using System;
using System.Collections.Generic;
using Core;
using Data;
using ExData;
using Symbols;
using AppLogs;

namespace Prog
{
    #region Live Scanner Items

    /// <summary>
    /// Static-only scanner state and logic; the static constructor loads saved settings the first
    /// time any member is touched, so those values are in place before the first event is handled.
    /// </summary>
    public class ScanItem
    {
        #region Shared Variables

        public enum LSType 
        { Equity, FO, CurrencyFO }

        /// <summary>
        /// Token to (scan code to time of latest hit); CreateUniList overwrites the time when the
        /// same code fires again for a token.
        /// </summary>
        public static readonly Dictionary<int, Dictionary<int, string>> UniToks = new Dictionary<int, Dictionary<int, string>>();
        /// <summary>
        /// Token to its most recent ScanList hits, capped at eight by CreateUniList with the oldest
        /// dropped first.
        /// </summary>
        public static readonly Dictionary<int, List<ScanList>> UniqueToks = new Dictionary<int, List<ScanList>>();
        
        /// <summary>
        /// Rows from CompareLSdata for equity symbols and non-commodity indices, appended under Lk;
        /// rows are only ever added here, so a row index stays valid for readers.
        /// </summary>
        private static readonly List<ScannedItems> FData = new List<ScannedItems>();
        private static readonly List<ScannedItems> FoData = new List<ScannedItems>();
        private static readonly List<ScannedItems> CurrencuFoData = new List<ScannedItems>();
        /// <summary>
        /// Rows from AddCommodity and AddCommodityIndex, both appended under Lk3, which is also the
        /// lock the currency list uses.
        /// </summary>
        private static readonly List<ScannedItems> CommodityData = new List<ScannedItems>();

        /// <summary>
        /// Filter flags restored by Getvalues and written by Saveinfo; the scan methods in this
        /// class do not consult them.
        /// </summary>
        public static bool H, L, WH, WL, OM, OL, TH, TL, YH, YL, THRH, THRL;
        /// <summary>
        /// Each thread that raises an event has its own copy, so the value set by a handler is the
        /// one its nested calls read on that thread.
        /// </summary>
        [ThreadStatic]
        private static bool _issymbol;

        public static bool Hide = false;
        public static bool IsIdx = false;
        public static bool DH = true, DL = true, FUT = true, OPT = true;
        public static bool DHS = false, DLS = false;
        public static bool IsAboveChgPer = false, IsBelowChgPer = false, IsOpenEqualsHigh = false, IsOpenEqualsLow = false;
        /// <summary>
        /// Both default to -1 and are replaced from fields 10 and 11 of the saved string.
        /// </summary>
        public static int SelXch = -1, Selind = -1;
        /// <summary>
        /// Kept as strings because they are stored and restored verbatim, without numeric parsing.
        /// </summary>
        public static string abovechgperVal = "2", belowchgperVal = "-2";
        public static string SelIndName = "";
        private static string _sym = "";

        /// <summary>
        /// Lk guards FData and the Uni dictionaries, Lk2 guards FoData, Lk3 guards the currency and
        /// commodity lists.
        /// </summary>
        private static readonly object Lk2 = new object();
        private static readonly object Lk = new object();
        private static readonly object Lk3 = new object();

        #endregion

        #region Constructor

        /// <summary>
        /// H, L, YH and YL default to true; Getvalues then overwrites them only when a saved string
        /// with at least 27 fields exists.
        /// </summary>
        static ScanItem()
        {
            H = true;
            L = true;
            YH = true;
            YL = true;
            Getvalues();
        }
        #endregion

        #region Get The Values

        /// <summary>
        /// Parses the comma-separated string saved by Saveinfo; field positions must match the
        /// order Saveinfo writes, e.g. field 0 is H and field 26 is SelIndName.
        /// </summary>
        private static void Getvalues()
        {
            string ss = Store.Get("Livescanner");
            // An empty saved value leaves every field at its default.
            if (ss == "") return;
            string[] s = ss.Split(new string[] { "," }, StringSplitOptions.None);

            // Fewer than 27 fields means none are applied, so a shorter string keeps all defaults.
            if (s.Length < 27) return;
            H = Convert.ToBoolean(s[0]);
            L = Convert.ToBoolean(s[1]);
            WH = Convert.ToBoolean(s[2]);
            WL = Convert.ToBoolean(s[3]);
            OM = Convert.ToBoolean(s[4]);
            OL = Convert.ToBoolean(s[5]);
            TH = Convert.ToBoolean(s[6]);
            TL = Convert.ToBoolean(s[7]);
            YH = Convert.ToBoolean(s[8]);
            YL = Convert.ToBoolean(s[9]);
            SelXch = Convert.ToInt32(s[10]);
            Selind = Convert.ToInt32(s[11]);
            Hide = Convert.ToBoolean(s[12]);
            DH = Convert.ToBoolean(s[13]);
            DL = Convert.ToBoolean(s[14]);
            FUT = Convert.ToBoolean(s[15]);
            OPT = Convert.ToBoolean(s[16]);
            THRH = Convert.ToBoolean(s[17]);
            THRL = Convert.ToBoolean(s[18]);

            // With 27 or more fields this test is always false here, so fields 19 to 26 are
            // applied too.
            if (s.Length < 22) return;
            DHS = Convert.ToBoolean(s[19]);
            DLS = Convert.ToBoolean(s[20]);
            IsIdx = Convert.ToBoolean(s[21]);
            IsAboveChgPer = Convert.ToBoolean(s[22]);
            abovechgperVal = s[23].ToString();
            IsBelowChgPer = Convert.ToBoolean(s[24]);
            belowchgperVal = s[25].ToString();
            SelIndName = s[26].ToString();
        }

        #endregion

        #region Save Information

        /// <summary>
        /// Writes 27 comma-separated fields in the exact order Getvalues reads them; bool.ToString
        /// gives True or False, which Convert.ToBoolean reads back.
        /// </summary>
        public static void Saveinfo()
        {
            Store.Insert("Livescanner", H.ToString() + "," + L.ToString() + "," +
                WH.ToString() + "," + WL.ToString() + "," + OM.ToString() + "," +
                OL.ToString() + "," + TH.ToString() + "," + TL.ToString() + "," +
                YH.ToString() + "," + YL.ToString() + "," + SelXch + "," + Selind + "," +
                Hide.ToString() + "," + DH.ToString() + "," + DL.ToString() + "," +
                FUT.ToString() + "," + OPT.ToString() + "," + THRH.ToString() + "," +
                THRL.ToString() + "," + DHS.ToString() + "," + DLS.ToString() + "," +
                IsIdx.ToString() + "," + IsAboveChgPer.ToString() + "," + abovechgperVal + "," +
                IsBelowChgPer.ToString() + "," + belowchgperVal + "," + SelIndName);
        }

         #endregion


        #region Main Function To Start Processing Of Data

        /// <summary>
        /// Registers the four handlers by event name; each handler expects its payload to be a
        /// boxed int token.
        /// </summary>
        public static void StartProcess()
        {
            EventManager.Add("UpdateHigh", UpdateHigh);
            EventManager.Add("UpdateLow", UpdateLow);
            EventManager.Add("UpdateIdxHigh", UpdateIdxHigh);
            EventManager.Add("UpdateIdxLow", UpdateIdxLow);
        }

        #endregion

        #region Update High Data In Live Scanner

        /// <summary>
        /// _issymbol is a per-thread static that later steps read to choose between symbol and index
        /// lookups. It is set here before dispatch and is not guarded by the locks used below.
        /// </summary>
        private static void UpdateHigh(object obj)
        {
            // Unboxing cast: the payload must be a boxed int or an InvalidCastException leaves
            // this handler, which has no try block of its own.
            int token = (int)obj;

            // A token whose series differs from the one marker value takes the equity path through
            // AddDatainList; the rest are routed by asset class.
            bool isSymbol = CheckSeries(token);
            // Set to true on both branches, so currency, commodity and derivative rows built from
            // this event also carry IsSymbol true.
            _issymbol = true;
            if (isSymbol == true)
                AddDatainList(token, 0);
            else
            {
                // CUR and COM pick the currency and commodity lists; any other class, including an
                // unknown one, falls to the derivative list.
                string symbolType = Symbols.Symbols.AssetClass(token);
                switch (symbolType)
                {
                    case "CUR":
                        AddCurrencyFo(token, 0);
                        break;

                    case "COM":
                        AddCommodity(token, 0);
                        break;

                    default:
                        AddDerivaties(token, 0);
                        break;
                }
            }
        }

        #endregion

        #region Update Function For Low Values In Live Scanner

        private static void UpdateLow(object obj)
        {
            int token = (int)obj;
            bool isSymbol = CheckSeries(token);
            // Same routing as UpdateHigh with con 1, so prices come from the LOW fields and
            // comparisons look for lower values.
            _issymbol = true;
            if (isSymbol == true)
                AddDatainList(token, 1);
            else
            {
                string symbolType = Symbols.Symbols.AssetClass(token);
                switch (symbolType)
                {
                    case "CUR":
                        AddCurrencyFo(token, 1);
                        break;

                    case "COM":
                        AddCommodity(token, 1);
                        break;

                    default:
                        AddDerivaties(token, 1);
                        break;
                }
            }
        }

        #endregion

        #region Update Function For Index Live Scanner

        /// <summary>
        /// Index events skip series and asset-class routing and go straight to AddDatainList with
        /// _issymbol false, which selects IndexLSdata.
        /// </summary>
        private static void UpdateIdxHigh(object obj)
        {
            int token = (int)obj;
            _issymbol = false;
            AddDatainList(token, 0);
        }

        private static void UpdateIdxLow(object obj)
        {
            int token = (int)obj;
            _issymbol = false;
            AddDatainList(token, 1);
        }

        #endregion

        #region Inserting Derivatives And Currency Fo Data

        /// <summary>
        /// Appends a derivative row to FoData; con 0 reads the session high and con 1 the session
        /// low, and the row code is con unless the price beats the stored oyhigh or oylow.
        /// </summary>
        private static void AddDerivaties(int t, int con)
        {
            try
            {
                lock (Lk2)
                {
                    // No row is added before a last trade date is known.
                    var ld = LoginManager.LastTradeDate;
                    if (string.IsNullOrEmpty(ld))
                        return;
                    string time = LoginManager.LTTimePart;
                    string sym = Symbols.Symbols.Name(t);
                    string vol = Symbol.Value(t, "SYMBOL_TOTVOL");
                    // The compared price is the high for con 0 and the low for con 1.
                    string price = Symbol.Value(t, ((con == 0) ? "SYMBOL_HIGH" : "SYMBOL_LOW"));
                    double pr;
                    // A price that fails to parse becomes 0, which cannot beat a positive oyhigh
                    // but does beat any positive oylow in case 1.
                    double.TryParse(price, out pr);
                    // float.Parse throws on an empty or non-numeric value; the catch below logs it
                    // and no row is added.
                    float chgper = float.Parse(Symbol.Value(t, "SYMBOL_CHANGEPC"));
                    float selOpen = float.Parse(Symbol.Value(t, "SYMBOL_OPEN"));
                    float selHigh = float.Parse(Symbol.Value(t, "SYMBOL_HIGH"));
                    float selLow = float.Parse(Symbol.Value(t, "SYMBOL_LOW"));
                    // Starts as 0 or 1 and becomes 2 or 3 on a new oyhigh or oylow; e.g. oyhigh
                    // 150 and high 152 gives code 2 and stores 152.
                    int c = con;
                    // With no stored levels the row is still added, keeping code 0 or 1.
                    LSDataStructute lsf = (LiveScannerData.GetLSItems(t));
                    if (lsf != null)
                    {
                        switch (con)
                        {
                            case 0:
                                double OP;
                                double.TryParse(lsf.oyhigh, out OP);
                                // An unparsable oyhigh gives 0, so any positive price counts as
                                // new and overwrites it.
                                if (pr > OP)
                                {
                                    c = 2;
                                    lsf.oyhigh = price;
                                }
                                    break;
                            case 1:
                                double OL;
                                double.TryParse(lsf.oylow, out OL);
                                if (pr < OL)
                                {
                                    c = 3;
                                    lsf.oylow = price;
                                }
                                    break;
                        }

                        // Written while Lk2 is held, so concurrent derivative events cannot
                        // interleave inside FoData.Add.
                        FoData.Add(new ScannedItems(time, sym, price, vol, c, t, _issymbol, 0.0, chgper, selOpen, selHigh, selLow));
                    }
                    else
                    {
                        // Row added without any comparison, since there are no stored levels to
                        // compare against.
                        FoData.Add(new ScannedItems(time, sym, price, vol, c, t, _issymbol, 0.0, chgper, selOpen, selHigh, selLow));
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }

        }


        /// <summary>
        /// Same flow as AddDerivaties but under Lk3 and into CurrencuFoData; failures are logged
        /// with a Currency FO tag.
        /// </summary>
        private static void AddCurrencyFo(int t, int con)
        {
            try
            {
                lock (Lk3)
                {
                    var ld = LoginManager.LastTradeDate;
                    if (string.IsNullOrEmpty(ld))
                        return;
                    string time = LoginManager.LTTimePart;
                    string sym = Symbols.Symbols.Name(t);
                    string vol = Symbol.Value(t, "SYMBOL_TOTVOL");
                    string price = Symbol.Value(t, ((con == 0) ? "SYMBOL_HIGH" : "SYMBOL_LOW"));
                    double pr;
                    double.TryParse(price, out pr);
                    float chgper = float.Parse(Symbol.Value(t, "SYMBOL_CHANGEPC"));
                    float selOpen = float.Parse(Symbol.Value(t, "SYMBOL_OPEN"));
                    float selHigh = float.Parse(Symbol.Value(t, "SYMBOL_LOW"));
                    float selLow = float.Parse(Symbol.Value(t, "SYMBOL_HIGH"));
                    int c = con;

                    LSDataStructute lsf = (LiveScannerData.GetLSItems(t));
                    if (lsf != null)
                    {
                        switch (con)
                        {
                            case 0:
                                double OP;
                                double.TryParse(lsf.oyhigh, out OP);
                                if (pr > OP)
                                {
                                    c = 2;
                                    lsf.oyhigh = price;
                                }
                                break;

                            case 1:
                                double OL;
                                double.TryParse(lsf.oylow, out OL);
                                if (pr < OL)
                                {
                                    c = 3;
                                    lsf.oylow = price;
                                }
                                break;
                        }
                        // Lk3 is shared with the commodity methods, so currency and commodity
                        // appends are serialised against each other as well.
                        CurrencuFoData.Add(new ScannedItems(time, sym, price, vol, c, t, _issymbol, 0.0, chgper, selOpen, selHigh, selLow));
                    }
                    else
                    {
                        CurrencuFoData.Add(new ScannedItems(time, sym, price, vol, c, t, _issymbol, 0.0, chgper, selOpen, selHigh, selLow));
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "Currency FO");
            }
        }

        #endregion

        #region Adding Commodity Data

        /// <summary>
        /// Commodity variant of AddDerivaties, except that a token with no stored levels returns
        /// without adding any row.
        /// </summary>
        private static void AddCommodity(int t, int con)
        {
            try
            {
                lock (Lk3)
                {
                    if (string.IsNullOrEmpty(LoginManager.LastTradeDate))
                        return;
                    string time = LoginManager.LTTimePart;
                    string sym = Symbols.Symbols.Name(t);
                    string vol = Symbol.Value(t, "SYMBOL_TOTVOL");
                    string price = Symbol.Value(t, ((con == 0) ? "SYMBOL_HIGH" : "SYMBOL_LOW"));
                    double pr;
                    double.TryParse(price, out pr);
                    float chgper = float.Parse(Symbol.Value(t, "SYMBOL_CHANGEPC"));
                    float selOpen = float.Parse(Symbol.Value(t, "SYMBOL_OPEN"));
                    float selHigh = float.Parse(Symbol.Value(t, "SYMBOL_LOW"));
                    float selLow = float.Parse(Symbol.Value(t, "SYMBOL_HIGH"));
                    int c = con;

                    LSDataStructute lsf = (LiveScannerData.GetLSItems(t));
                    // Early return inside the lock; nothing is logged for a missing entry.
                    if (lsf == null)
                        return;
                    switch (con)
                    {
                        case 0:
                            double OP;
                            double.TryParse(lsf.oyhigh, out OP);
                            if (pr > OP)
                            {
                                c = 2;
                                lsf.oyhigh = price;
                            }
                            break;
                        case 1:
                            double OL;
                            double.TryParse(lsf.oylow, out OL);
                            if (pr < OL)
                            {
                                c = 3;
                                lsf.oylow = price;
                            }
                            break;
                    }
                    // Code is 0 or 1, or 2 or 3 when the price set a new oyhigh or oylow, which
                    // was also written back to lsf.
                    CommodityData.Add(new ScannedItems(time, sym, price, vol, c, t, _issymbol, 0.0, chgper, selOpen, selHigh, selLow));
                }
            }
            catch (Exception ex)
            {
              Logs.Write(ex,"Commodities");
            }
        }

        #endregion

        #region Adding Commodity Index

        /// <summary>
        /// Handles commodity indices chosen by IndexLSdata; it runs while Lk is already held and
        /// then takes Lk3, so Lk is always taken before Lk3 on this path.
        /// </summary>
        private static void AddCommodityIndex(LSDataStructute d, int t, int con)
        {
            try
            {
                lock (Lk3)
                {
                    if (string.IsNullOrEmpty(LoginManager.LastTradeDate))
                        return;
                    string time = LoginManager.LTTimePart;
                    string price;
                    // Index names are read at t - 1 while values are read at t and, below, at the
                    // position looked up by name.
                    string sym = Index.Name(t - 1);
                   price = Index.Value(t, ((con == 0) ? "INDEX_HIGH" : "INDEX_LOW"));
                    double pr;
                    double.TryParse(price, out pr);
                    // A zero, negative or unparsable price ends the call with no row and no change
                    // to d.
                    if (pr <= 0)
                        return;
                    // Open, low, high and change percent come from this looked-up position rather
                    // than from t.
                    int pos =  Index.IndexPosition(sym);
                    float chgper;
                    float.TryParse(Index.Value(pos, "INDEX_CHANGE_PERCENT"), out chgper);
                    double selOpen = double.Parse(Index.Value(pos, "INDEX_OPEN"));
                   double selLow= double.Parse(Index.Value(pos, "INDEX_LOW"));
                    double selHigh = double.Parse(Index.Value(pos, "INDEX_HIGH"));
                    int c = con;
                    // Same upgrade rule as the other paths: code 2 when the high beats d.oyhigh,
                    // code 3 when the low is below d.oylow, and the stored level is replaced.
                    switch (con)
                    {
                        case 0:
                            double OP;
                            double.TryParse(d.oyhigh, out OP);
                            if (pr > OP)
                            {
                                c = 2;
                                d.oyhigh = price;
                            }
                            break;
                        case 1:
                            double OL;
                            double.TryParse(d.oylow, out OL);
                            if (pr < OL)
                            {
                                c = 3;
                                d.oylow = price;
                            }

                            break;
                    }
                    // Indices have no volume here, so the row carries the literal NA.
                    CommodityData.Add(new ScannedItems(time, sym, price, "NA", c, t, _issymbol, 0.0, chgper, selOpen, selLow, selHigh));
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "Commodities Index");
            }
        }

        #endregion

        #region Check Series

        /// <summary>
        /// True for any series other than the single marker value; a token with that series is
        /// handled as F&amp;O, currency or commodity.
        /// </summary>
        private static bool CheckSeries(int t)
        {
            return (Symbol.Value(t, "series") != "XX");
        }

        #endregion

        #region Inserting List Data

        /// <summary>
        /// Entry point for equity symbols and indices; everything below it, including CompareLSdata
        /// and CreateUniList, runs under Lk.
        /// </summary>
        private static void AddDatainList(int t, int con)
        {
            try
            {
                // Lk makes FData, UniToks, UniqueToks and the shared _sym field consistent across
                // threads.
                lock (Lk)
                {
                    if (string.IsNullOrEmpty(LoginManager.LastTradeDate))
                        return;
                  
                    // Reads the thread-static flag set by the handler that raised the event on
                    // this thread.
                    if (_issymbol)
                        SymbolLSdata(t, con);
                    else
                        IndexLSdata(t, con);
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        #endregion

        #region Index Settings

        /// <summary>
        /// Resolves an index token to its scanner levels by upper-cased name, then routes market ID
        /// 3 to the commodity index path and every other ID to CompareLSdata.
        /// </summary>
        private static void IndexLSdata(int t, int cont)
        {
            // Tokens of 0 or less are ignored, which also keeps the t - 1 name lookup from going
            // below zero.
            if (t <= 0)
                return;
            _sym = Index.Name(t - 1);
            int marketID = SIMap.IndexMarketID(_sym);
            var lsd = LiveScannerData.GetLSindItems(_sym.ToUpper());
            if (lsd == null)
                return;
            // The commodity index path writes to CommodityData; every other index is compared and
            // written to FData.
            if (marketID == 3)
                AddCommodityIndex(lsd, t, cont);
            else
                CompareLSdata(lsd, t, cont);
        }

        #endregion

        #region Symbol Settings

        /// <summary>
        /// Symbol levels are looked up by token; a missing entry arrives as null and CompareLSdata
        /// returns without adding anything.
        /// </summary>
        private static void SymbolLSdata(int t, int cont)
        {
            _sym = Symbols.Symbols.Name(t);
            CompareLSdata(LiveScannerData.GetLSItems(t), t, cont);
        }

        #endregion

        #region Futu Comparing Condition

        /// <summary>
        /// Classifies one high or low against stored levels, checked in a fixed order so each call
        /// adds at most one FData row: for highs codes 12, 10, 8, 6, 4, 2, 0 and for lows the odd
        /// codes 13, 11, 9, 7, 5, 3, 1.
        /// </summary>
        private static void CompareLSdata(LSDataStructute d, int t, int con)
        {
            if (d == null)
                return;
            string time = LoginManager.LTTimePart;
            string date = LoginManager.LTDatePart;
            // Without both a trade time and a trade date no comparison is made and no level is
            // updated.
            if ((string.IsNullOrEmpty(time)) || (string.IsNullOrEmpty(date)))
                return;
            double fdh;
            // Each stored level that is empty or unparsable becomes 0; for highs any positive
            // price then beats it, and for lows 0 is never greater than a price.
            double.TryParse(d.fdhigh, out fdh);
            double fdl;
            double.TryParse(d.fdlow,out fdl);
            double omh;
            double.TryParse(d.omhigh,out omh);
            double oml;
            double.TryParse(d.omlow,out oml);
            double twh;
            double.TryParse(d.twhigh,out twh);
            double twl;
            double.TryParse(d.twlow,out twl);
            double ath;
            double.TryParse(d.athigh,out ath);
            double atl;
           double.TryParse(d.atlow,out atl);
            double oyh;
            double.TryParse(d.oyhigh,out oyh);
            double oyl;
            double.TryParse( d.oylow,out oyl);
            double tmh;
            double.TryParse(d.tmhigh,out tmh);
            double tml;
            double.TryParse( d.tmlow,out tml);
            double NH, NL;
            double.TryParse(d.newhigh, out NH);
            double.TryParse(d.newlow,out NL);

            // Near bands sit 5 percent inside oyhigh and oylow: oyhigh 200 gives hnear 190, and
            // oylow 100 gives lnear 105.
            double hnear = oyh - (oyh / 100 * 5);
            double lnear = oyl + (oyl / 100 * 5);
            string Sym;
            string vol = "";
            // Symbols use their token directly for name and volume; indices use t - 1 for the name
            // and report volume as NA.
            if (_issymbol)
            {
                Sym = Symbols.Symbols.Name(t);
               
                vol = Symbol.Value(t, "SYMBOL_TOTVOL");
            }
            else
            {
                Sym = Index.Name(t - 1);
               
                    vol = "NA";
            }
            // The compared price is the session high for con 0 and the session low for con 1, read
            // as a string so it can be stored unchanged.
            string selPrice;
            if (con == 0)
                selPrice = _issymbol ? Symbol.Value(t, "SYMBOL_HIGH") : Index.Value(t, "INDEX_HIGH");
            else
                selPrice = _issymbol ? Symbol.Value(t, "SYMBOL_LOW") : Index.Value(t, "INDEX_LOW");

            double selData;
            double.TryParse(selPrice, out selData);
            float ChgPer; double selOpen, selLow, selHigh;
            if (_issymbol)
            {
                ChgPer = float.Parse(Symbol.Value(t, "SYMBOL_CHANGEPC"));
                selOpen = double.Parse(Symbol.Value(t, "SYMBOL_OPEN"));
                selLow = double.Parse(Symbol.Value(t, "SYMBOL_LOW"));
                selHigh = double.Parse(Symbol.Value(t, "SYMBOL_HIGH"));
            }
            else
            {
                int pos = Index.IndexPosition(Sym);
                float.TryParse(Index.Value(pos, "INDEX_CHANGE_PERCENT"), out ChgPer);
                selOpen = double.Parse(Index.Value(t, "INDEX_INITIALVALUE"));
                selLow = double.Parse(Index.Value(t, "INDEX_LOW"));
                selHigh = double.Parse(Index.Value(t, "INDEX_HIGH"));
            }
            // Non-positive or unparsable prices end the call here, after the parses above; a
            // throwing parse ends in the caller's catch instead.
            if (selData <= 0)
                return;
            if (con == 0)
            {
                // The first usable high seeds newhigh, so on that same call NH equals the price
                // and code 0 cannot fire.
                if (NH <= 0)
                {
                    d.newhigh = selPrice;
                    NH = selData;
                }
                // A price above oyhigh records the new level and date and adds code 12; athigh is
                // raised too when exceeded, with no separate row.
                if (oyh < selData)
                {
                    d.oyhigh = selPrice;
                    d.oyhdate = date;
                    FData.Add(new ScannedItems(time, Sym, selPrice, vol, 12, t, _issymbol, 0.0, ChgPer, selOpen, selLow, selHigh));
                    // athigh is only checked inside the new-oyhigh branch, so it is updated only
                    // when oyhigh is also beaten.
                    if (ath < selData)
                    {
                        d.athigh = selPrice;
                        d.athighdate = date;
                    }
                    // Each branch that adds an FData row also records the hit through
                    // CreateUniList with the same code.
                    CreateUniList(t, 12, time, selPrice, 0.0);
                }
                else
                {
                    // Within 5 percent below oyhigh: with oyhigh 200 a high of 195 is above hnear
                    // 190, giving code 10 and no level change.
                    if (hnear < selData)
                    {
                        double w52h;
                        double near = 0; 
                        if (_issymbol)
                            double.TryParse(LiveScannerData.GetW52High(t),out w52h);
                        else
                            double.TryParse(LiveScannerData.GetW52High(Index.Name(t - 1).ToUpper()),out w52h);

                        // near is the gap to the stored 52-week high in percent: 52-week high 200
                        // and price 195 give (200 - 195) / 200 * 100 = 2.5; a missing or zero
                        // value leaves it 0.
                        if (w52h != 0)
                            near = (((w52h - selData) / w52h) * 100);
                        FData.Add(new ScannedItems(time, Sym, selPrice, vol, 10, t, _issymbol, near, ChgPer, selOpen, selLow, selHigh));
                        CreateUniList(t, 10, time, selPrice, near);
                    }
                    else
                    {
                        // Only reached below the near band, so code 8 and the weaker levels are
                        // checked only when the price is under hnear.
                        if (tmh < selData)
                        {
                            d.tmhigh = selPrice;
                            FData.Add(new ScannedItems(time, Sym, selPrice, vol, 8, t, _issymbol, 0.0, ChgPer, selOpen, selLow, selHigh));
                            CreateUniList(t, 8, time, selPrice, 0.0);
                        }
                        else
                        {
                            if (omh < selData)
                            {
                                d.omhigh = selPrice;
                                FData.Add(new ScannedItems(time, Sym, selPrice, vol, 6, t, _issymbol, 0.0, ChgPer, selOpen, selLow, selHigh));
                                CreateUniList(t, 6, time, selPrice, 0.0);
                            }
                            else
                            {
                                if (twh < selData)
                                {
                                    d.twhigh = selPrice;
                                    FData.Add(new ScannedItems(time, Sym, selPrice, vol, 4, t, _issymbol, 0.0, ChgPer, selOpen, selLow, selHigh));
                                    CreateUniList(t, 4, time, selPrice, 0.0);
                                }
                                else
                                {
                                    if (fdh < selData)
                                    {
                                        d.fdhigh = selPrice;
                                        FData.Add(new ScannedItems(time, Sym, selPrice, vol, 2, t, _issymbol, 0.0, ChgPer, selOpen, selLow, selHigh));
                                        CreateUniList(t, 2, time, selPrice, 0.0);
                                    }
                                    else
                                    {
                                        // Lowest-priority high: only a rise above the running
                                        // newhigh, itself updated here, adds code 0.
                                        if (NH < selData)
                                        {
                                            d.newhigh = selPrice;
                                            FData.Add(new ScannedItems(time, Sym, selPrice, vol, 0, t, _issymbol, 0.0, ChgPer, selOpen, selLow, selHigh));
                                            CreateUniList(t, 0, time, selPrice, 0.0);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // The first usable low seeds newlow, so code 1 cannot fire on that call.
                if (NL <= 0)
                {
                    d.newlow = selPrice;
                    NL = selData;
                }
                // A price below oylow records the new level and date and adds code 13; atlow is
                // lowered too when beaten.
                if (oyl > selData)
                {
                    d.oylow = selPrice;
                    d.oyldate = date;
                    FData.Add(new ScannedItems(time, Sym, selPrice, vol, 13, t, _issymbol, 0.0, ChgPer, selOpen, selLow, selHigh));
                    CreateUniList(t, 13, time, selPrice, 0.0);
                    if (atl > selData)
                    {
                        d.atlow = selPrice;
                        d.atlowdate = date;
                    }
                }
                else
                {
                    // Within 5 percent above oylow: with oylow 100 a low of 103 is under lnear
                    // 105, giving code 11 with no level change.
                    if (lnear > selData)
                    {
                        double w52l;
                        double near = 0;
                        if (_issymbol)
                            double.TryParse(LiveScannerData.GetW52Low(t), out w52l);
                        else
                            double.TryParse(LiveScannerData.GetW52Low(Index.Name(t - 1).ToUpper()), out w52l);
                        // near is the distance above the stored 52-week low in percent: 52-week
                        // low 100 and price 103 give 3; zero leaves it 0.
                        if (w52l != 0)
                            near = (((selData - w52l) / w52l) * 100);
                        FData.Add(new ScannedItems(time, Sym, selPrice, vol, 11, t, _issymbol, near, ChgPer, selOpen, selLow, selHigh));
                        CreateUniList(t, 11, time, selPrice, near);
                    }
                    else
                    {
                        if (tml > selData)
                        {
                            d.tmlow = selPrice;
                            FData.Add(new ScannedItems(time, Sym, selPrice, vol, 9, t, _issymbol, 0.0, ChgPer, selOpen, selLow, selHigh));
                            CreateUniList(t, 9, time, selPrice, 0);
                        }
                        else
                        {
                            if (oml > selData)
                            {
                                d.omlow = selPrice;
                                FData.Add(new ScannedItems(time, Sym, selPrice, vol, 7, t, _issymbol, 0.0, ChgPer, selOpen, selLow, selHigh));
                                CreateUniList(t, 7, time, selPrice, 0);
                            }
                            else
                            {
                                if (twl > selData)
                                {
                                    d.twlow = selPrice;
                                    FData.Add(new ScannedItems(time, Sym, selPrice, vol, 5, t, _issymbol, 0.0, ChgPer, selOpen, selLow, selHigh));
                                    CreateUniList(t, 5, time, selPrice, 0);
                                }
                                else
                                {
                                    if (fdl > selData)
                                    {
                                        d.fdlow = selPrice;
                                        FData.Add(new ScannedItems(time, Sym, selPrice, vol, 3, t, _issymbol, 0.0, ChgPer, selOpen, selLow, selHigh));
                                        CreateUniList(t, 3, time, selPrice, 0);
                                    }
                                    else
                                    {
                                        // Lowest-priority low: only a drop below the running
                                        // newlow adds code 1.
                                        if (NL > selData)
                                        {
                                            d.newlow = selPrice;
                                            FData.Add(new ScannedItems(time, Sym, selPrice, vol, 1, t, _issymbol, 0.0, ChgPer, selOpen, selLow, selHigh));
                                            CreateUniList(t, 1, time, selPrice, 0);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Create Unique

        /// <summary>
        /// Records a scan hit for token t in two views: latest time per scan code in UniToks, and a
        /// rolling list of the last eight hits in UniqueToks.
        /// </summary>
        private static void CreateUniList(int t, int val, string dt, string price, double percent)
        {
            Dictionary<int, string> d = new Dictionary<int, string>();
            List<ScanList> l = new List<ScanList>();
            // The fresh dictionary is used only when the token is new; otherwise the existing one
            // is updated in place.
            if (!UniToks.ContainsKey(t))
            {
                if (!d.ContainsKey(val))
                    d.Add(val, dt);
                UniToks.Add(t, d);
            }
            else
            {
                d = UniToks[t];
                if (d.ContainsKey(val))
                    d[val] = dt;
                else
                    d.Add(val, dt);
            }

            // Lists are created per token on first hit and reused afterwards.
            if (!UniqueToks.ContainsKey(t))
            {
                l.Add(new ScanList(val, dt, price, percent));
                UniqueToks.Add(t, l);
            }
            else
            {
                l = UniqueToks[t];
                // At eight entries the oldest is dropped before adding, so a token never holds
                // more than eight hits; e.g. a ninth hit leaves hits two to nine.
                if (l.Count == 8)
                    l.RemoveAt(0);
                l.Add(new ScanList(val, dt, price, percent));
                UniqueToks[t] = l;
            }
        }
        #endregion

        #region Get Data

        /// <summary>
        /// One immutable scan hit: scan code, time, price string and near percent (0 unless the
        /// code is 10 or 11).
        /// </summary>
        public class ScanList
        {
            public readonly int Val;
            public readonly string Dt;
            public readonly string Lprice;
            public readonly double NearVal;

            public ScanList(int v, string dtime, string lpri, double nearvalper)
            {
                Val = v;
                Dt = dtime;
                Lprice = lpri;
                NearVal = nearvalper;
            }    
        }


        #region Get Count

        /// <summary>
        /// FData.Count, used with UpdatedData to walk the equity and index rows.
        /// </summary>
        public static int Count()
        {
            return FData.Count;
        }

        #endregion

        #region Get Updated Data

        /// <summary>
        /// Out-of-range indices, including negatives, return null instead of throwing.
        /// </summary>
        public static ScannedItems UpdatedData(int rowIndex)
        {
            return rowIndex >= 0 && rowIndex < FData.Count ? FData[rowIndex] : null;
        }

        #endregion

        #region Get FO Count

        public static int FoCount()
        {
            return FoData.Count;
        }

        #endregion

        #region Get FO Updated Data

        public static ScannedItems FoUpdatedData(int rowIndex)
        {
            return rowIndex < 0 || rowIndex >= FoData.Count ? null : FoData[rowIndex];
        }
        #endregion

        #region Get Currency FO Count

        public static int CurrencyFoCount()
        {
            return (CurrencuFoData.Count);
        }

        #endregion

        #region Get Currency FO Data

        public static ScannedItems CurrencyFoUpdatedData(int rowIndex)
        {
            return rowIndex < 0 || rowIndex >= CurrencuFoData.Count ? null : CurrencuFoData[rowIndex];
        }

        #endregion

        #region Get Commodity Data Count

        public static int CommodityCount()
        {
            return (CommodityData.Count);
        }

        #endregion

        #region Get Commodity Data

        public static ScannedItems CommodityUpdatedData(int rowIndex)
        {
            return rowIndex < 0 || rowIndex >= CommodityData.Count ? null : CommodityData[rowIndex];
        }

        #endregion


        #endregion
    }

    #endregion

    #region Scanned Items

    /// <summary>
    /// One scanner row shared by all four lists; Scancod holds the code chosen by the add methods
    /// and Nearvalper the near percent for codes 10 and 11.
    /// </summary>
    public class ScannedItems
    {
        public bool IsSymbol;
        public string Dt;
        public string Price;
        public int Scancod;
        public string Symbol;
        public int Token;
        public string Volume;
        public double Nearvalper;
        public float chgper;
        public double open, high, low;

        /// <summary>
        /// Open, High and Low are taken positionally, so callers must pass them in that order for
        /// the fields to match their names.
        /// </summary>
        public ScannedItems(string d, string sym, string pri, string vol, int sc, int t, bool isSymbol, double nearvalper,float chgp,double Open,double High,double Low)
        {
            Dt = d;
            Symbol = sym;
            Price = pri;
            Volume = vol;
            Scancod = sc;
            Token = t;
            IsSymbol = isSymbol;
            Nearvalper = nearvalper;
            chgper = chgp;
            open = Open; high = High; low = Low;
        }
    }

    #endregion

    #region Week,Month,52weeks Data

    /// <summary>
    /// Holds eight high and low strings in pairs; they are stored as given, with no parsing.
    /// </summary>
    public class YearsData
    {
        public string d5h, d5l;
        public string m1h, m1l;
        public string m2h, m2l;
        public string w52h, w52l;

        public YearsData(string da5h, string da5l, string mo1h, string mo1l, string mo2h, string mo2l, string we52h, string we52l)
        {
            d5h = da5h;
            d5l = da5l;
            m1h = mo1h;
            m1l = mo1l;
            m2h = mo2h;
            m2l = mo2l;
            w52h = we52h;
            w52l = we52l;
        }
    }


    #endregion

}
