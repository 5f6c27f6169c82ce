/*
 * Loads the scrip master for each active market into one DataTable. It comes either from an XML
 * cache under the shared data folder or from per-market files that are downloaded and
 * decompressed. Incremental update, disabled-scrip and expiry data are then applied and the cache
 * is written back. DoInit drives the sequence: Init creates the lookup maps, optional updates
 * change rows, watchlist near-month rollover runs and expired rows are removed; only then is the
 * token-to-row map _sm built and the derived indexes filled from it (selection tables, underlying
 * and option groups, segment lists, ticker keys, contract multipliers and price bands). The public
 * static getters read those maps and return empty text, zero or null when a token is unknown or a
 * map is not built yet.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO.Compression;
using System.Linq;
using System.IO;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Net;
using System.Threading;


namespace Symbols
{
    /// <summary>
    /// Static holder for all master lookups with no instance state, so every caller shares whatever
    /// the last DoInit built. Most maps are keyed by the integer value of the Token column.
    /// </summary>
    public class Symbols
    {
        /// <summary>
        /// Folder for downloaded master files, the XML cache and Spreadmaster.txt; Init creates it
        /// when it is missing.
        /// </summary>
        private static readonly String SPath = Core.LoginManager.AllUsersPath + "\\Data\\Syms\\";
        /// <summary>
        /// Indexed by instrument id minus one in insname, so id 1 gives EQUITY and id 10 gives
        /// FUTIRD.
        /// </summary>
        private static readonly String[] Instrumentname = { "EQUITY", "FUTSTK", "OPTSTK", "FUTIDX", "OPTIDX", "FUTCUR", "OPTCUR", "FUTCOM", "OPTCOM", "FUTIRD" };
        /// <summary>
        /// Price-band text keyed by the offset token built in BuildDPR; readonly and never cleared,
        /// so a repeated load overwrites or adds entries.
        /// </summary>
        private static readonly Dictionary<int, string> CommDprInfo = new Dictionary<int, string>();
        private static DataSet _ds;
        /// <summary>
        /// _dtScrip is the full master table; _dtSSel, dtSSelAll and _dtScripQS are projections
        /// rebuilt from it during DoInit.
        /// </summary>
        private static DataTable _dtScrip, _dtSSel, dtSSelAll, _dtScripQS;
        /// <summary>
        /// Underlying tokens of derivative rows: Cifo only for rows with SType S, Cifoidx for all
        /// of them. Never cleared, so the Contains checks keep each underlying once across reloads.
        /// </summary>
        private static readonly List<int> Cifo = new List<int>();
        private static readonly List<int> Cifoidx = new List<int>();

        /// <summary>
        /// Token to its DataRow in _dtScrip, read by nearly every getter. DoInit rebuilds it after
        /// rows are added, updated and removed, so it holds only surviving rows.
        /// </summary>
        private static Dictionary<int, DataRow> _sm;
        /// <summary>
        /// Keys are Ticker+Series+Exchange for non-derivative rows, and
        /// Ticker+Series+Exchange+ExpDate (plus OPType and StrikePrice for options) for series XX
        /// rows; the first token per key wins.
        /// </summary>
        private static Dictionary<String, int> _tickerToken;
        /// <summary>
        /// Keyed as trimmed Name, a dot, Series, a dash and Exchange, for every row.
        /// </summary>
        private static Dictionary<String, int> _allscripsToken;
        /// <summary>
        /// Same Name.Series-Exchange key, but filled only from non-XX rows and from MCX futures.
        /// </summary>
        private static Dictionary<String, int> _scripToken;

        /// <summary>
        /// Key is the ISIN text directly followed by the exchange text, not the ISIN alone.
        /// </summary>
        private static Dictionary<String, int> ISINToken;
        private static Dictionary<int, String> _tokenISIN;
        private static Dictionary<string, int> _allscripMasterNameToken;

        /// <summary>
        /// TokenOriginal text to Ticker and to Token; the first row per original token wins.
        /// </summary>
        private static Dictionary<string, String> OrgtokenTicker;
        private static Dictionary<string, int> OrgtokenToken;

        /// <summary>
        /// Exchange to the distinct ExtSeries values present for it; AllSeries reads this.
        /// </summary>
        private static Dictionary<String, List<String>> ExchangeSeries;

        /// <summary>
        /// Spread contracts by token and by symbol name, with Spreadtokens holding tokens in file
        /// order; only ProcessSpreadMaster fills them.
        /// </summary>
        private static Dictionary<int, SpreadSymbolInfo> _spreadMasterdata;
        private static Dictionary<string, SpreadSymbolInfo> _spreadMasterdataname;
        private static List<int> Spreadtokens;
        private static string SFilePath;
        private static string SeFilePath;
        /// <summary>
        /// Cache version passed to DoInit; zero forces a fresh download and skips the incremental
        /// updates.
        /// </summary>
        private static int _cv;
        /// <summary>
        /// Price divisor and format string per segment, indexed directly by Segment(token): segment
        /// 3 prices are divided by 10000 and shown with four decimals, segments 1, 2 and 4 to 7 by
        /// 100 with two, and segment 0 (unknown token) by 1. The segment must be 0 to 7 to stay
        /// inside both arrays.
        /// </summary>
        private static readonly float[] Mult = { 1, 100, 100, 10000, 100, 100, 100, 100 };
        private static readonly string[] Format = { "f2", "f2", "f2", "f4", "f2", "f2", "f2", "f2" };
        /// <summary>
        /// Underlying token to a two-slot array: slot 0 lists its futures (OPType XX), slot 1 every
        /// other derivative on it.
        /// </summary>
        private static Dictionary<int, List<int>[]> _under;
        /// <summary>
        /// Token lists split by ExType C (cash) and, for series XX rows, by exchange and by futures
        /// versus CE/PE options; _curDerivative holds every non-cash row whose AssetClass is CUR.
        /// </summary>
        private static List<int> _cmTokens;
        private static List<int> _foDerivative;
        private static List<int> _bsEfoDerivative;
        private static List<int> _curDerivative;
        private static List<int> _mcXfoderivative;
        private static List<int> _futTokens, _optTokens;

        /// <summary>
        /// Cash tokens grouped by PeerGroup id, Sector id and BSEGroup text, filled by
        /// GroupsUpdate.
        /// </summary>
        private static Dictionary<int, List<int>> _peerGroup;
        private static Dictionary<int, List<int>> _sector;
        private static Dictionary<string, List<int>> _bseGroup;
        private static Dictionary<string, List<string>> _seriesTicker;

        /// <summary>
        /// Commodity contract details per token from the Multiplier files; the first line per token
        /// wins.
        /// </summary>
        private static Dictionary<int, Contractinfo> _commContractInfo;

        // Map for fast access to scrip information
        private static Dictionary<int, Dictionary<string, int>> _nestSymbolToken;
        /// <summary>
        /// Exchange to InstType to tokens, for series XX rows only; created in Init and appended to
        /// by BuildUnderlyingAndCashTokens.
        /// </summary>
        private static Dictionary<string, Dictionary<int, List<int>>> _instrumentTokens;

        /// <summary>
        /// Short index names to their display names, filled by AddIndexnameMap.
        /// </summary>
        private static Dictionary<string, string> _indexNameMap = new Dictionary<string, string>();
        /// <summary>
        /// Public aliases that the end of UpdateTickerTokenMap points at the same dictionary
        /// objects, not copies.
        /// </summary>
        private static Dictionary<string, int> _tikerTokenList;
        private static Dictionary<string, int> _allscripsTokenList;
        private static Dictionary<string, int> _scripTokenList;
        private static List<string> exchangeList = new List<string> { "NSE", "BSE", "MCX" };
        private static List<string> otherOptionsList = new List<string> { "FUT", "OPT", "CUR", "EQT" };
        private static List<MasterSymbol> SymbolList = new List<MasterSymbol>();
        private static List<MasterSymbol> _allScripTokenList = new List<MasterSymbol>();
        private static List<string> MasterList = new List<string>();
        private static Dictionary<string, string> TokenMasterList = new Dictionary<string, string>();
        private static Dictionary<string, int> _TickerForOMSNse;

        /// <summary>
        /// Series-filtered selection table from BuildScripSelectionTable; null until DoInit has
        /// run.
        /// </summary>
        public static DataTable ScripTable
        {
            get { return _dtSSel; }
        }

        /// <summary>
        /// Quick-search table grouped by exchange and instrument, from BuildQsScripSelectionTable.
        /// </summary>
        public static DataTable QSScripTable
        {
            get { return _dtScripQS; }
        }

        /// <summary>
        /// Selection table with every row and no series filter.
        /// </summary>
        public static DataTable ScripTableAll
        {
            get { return dtSSelAll; }
        }


        /// <summary>
        /// Loads only when mid is 1 or lower; any higher market id returns without doing anything.
        /// </summary>
        public static void DoInit(string[] data, int cver, int mid)
        {
            if (mid > 1)
                return;

            DoInit(data, cver);
        }

        /// <summary>
        /// Rebuilds the three spread structures from Spreadmaster.txt in SPath; a missing file
        /// leaves all of them empty. Each non-empty line is split on pipes with empty fields
        /// dropped, and it needs at least 31 fields and a positive token not already stored.
        /// Int32.Parse and Single.Parse failures are not caught here and reach the caller.
        /// </summary>
        public static void ProcessSpreadMaster()
        {
            _spreadMasterdata = new Dictionary<int, SpreadSymbolInfo>();
            _spreadMasterdataname = new Dictionary<string, SpreadSymbolInfo>();
            Spreadtokens = new List<int>();
            string sprdmsterpath = SPath + "Spreadmaster.txt";
            if (!File.Exists(sprdmsterpath)) return;
            var alllines = File.ReadAllLines(sprdmsterpath);
            foreach (var line in alllines)
            {
                if (!string.IsNullOrEmpty(line))
                {
                    var explitline = line.Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                    if (explitline.Length >= 31)
                    {
                        int result;
                        int.TryParse(explitline[0].Trim(), out result);
                        if (result > 0 && !_spreadMasterdata.ContainsKey(result))
                        {
                            // A date that does not parse stays DateTime.MinValue and still goes
                            // into the expiry label.
                            DateTime.TryParseExact(explitline[6], "yyyyMMdd", null, DateTimeStyles.None, out DateTime exdt);
                            DateTime.TryParseExact(explitline[13], "yyyyMMdd", null, DateTimeStyles.None, out DateTime expdt);
                            // Divisor chosen from the token divided by 1000000: token 3000123
                            // gives 3 and divides by 10000000, token 1000123 gives 1 and divides
                            // by 100, so a field of 250075 then becomes 2500.75.
                            double mul = (result / 1000000) == 3 ? 10000000.0 : 100.0;
                            // The label argument joins both dates as upper-case MMMyy codes back
                            // to back; the prices in fields 24, 20 and 21 are scaled by mul, while
                            // field 22 is stored as parsed.
                            _spreadMasterdata.Add(result, new SpreadSymbolInfo(result, "NSE", explitline[4], explitline[30], explitline[5], explitline[8], Int32.Parse(explitline[24]) / mul, Int32.Parse(explitline[22]),
                                                                    explitline[3], explitline[7], exdt.ToString("MMMyy").ToUpper() + expdt.ToString("MMMyy").ToUpper(), explitline[6], explitline[13], Int32.Parse(explitline[20]) / mul, Int32.Parse(explitline[21]) / mul));
                            // The name map keeps the first entry per field-30 name and stores
                            // fields 24 and 22 unscaled through Single.Parse, unlike the
                            // token-keyed entry.
                            if (!_spreadMasterdataname.ContainsKey(explitline[30]))
                            {
                                _spreadMasterdataname.Add(explitline[30], new SpreadSymbolInfo("NSE", explitline[4], result, explitline[5], explitline[8], Single.Parse(explitline[24]), Single.Parse(explitline[22]),
                                                                explitline[3], explitline[7], exdt.ToString("MMMyy").ToUpper() + expdt.ToString("MMMyy").ToUpper(), explitline[6], explitline[13]));
                            }
                            // One entry per accepted token, in file order.
                            Spreadtokens.Add(result);
                        }
                    }
                }
            }
        }
        

        /// <summary>
        /// Returns the live dictionary, null before ProcessSpreadMaster has run.
        /// </summary>
        public static Dictionary<int, SpreadSymbolInfo> SpreadSymbolInfoDics()
        {
            return _spreadMasterdata;
        }

        /// <summary>
        /// Full load sequence. data[0] and data[1] are row insert or update blocks, data[2] holds
        /// token and ticker changes and data[3] disabled scrips; with cver above zero, data must
        /// have at least three entries. Rows are changed and removed before _sm is built, so every
        /// later index sees the final table.
        /// </summary>
        public static void DoInit(string[] data, int cver)
        {
            // The cache file names include OmsKeyMaster, so each key keeps its own cache.
            SFilePath = SPath + "SMShX-" + Core.FeatureMaster.OmsKeyMaster + ".xml";
            SeFilePath = SPath + "SMSheX-" + Core.FeatureMaster.OmsKeyMaster + ".xml";
            _cv = cver;
            Core.EventManager.Invoke("SPLASH", "Initializing master data...");
            Init();
            if (_cv > 0)
                DoUpdates(data);

            if (data.Length >= 4)
                RemoveDisabledScrips(data[3]);

            // Rollover runs before expired rows are removed because it needs the expiring
            // contracts' rows to read their underlying, strike and option type.
            AutoRolloverNearContracts();
            RemoveExpiredContracts();

            Core.EventManager.Invoke("SPLASH", "Processing master data...");

            Core.EventManager.Invoke("SPLASHPERCENTAGE", 18);
            // The cache is written after all updates and removals, so the next start with a
            // non-zero version loads the pruned table through LoadXmlData.
            _ds.WriteXmlSchema(SeFilePath);
            _ds.WriteXml(SFilePath);
            // Rebuilt from scratch, which drops entries AutoRolloverNearContracts added for rows
            // removed since then.
            _sm = new Dictionary<int, DataRow>(5000);
            foreach (DataRow dr in _dtScrip.Rows)
            {
                int token;
                // Rows with a missing or non-positive token stay out of _sm, and the first row per
                // token wins.
                int.TryParse(dr["Token"]?.ToString() ?? "", out token);
                if (token > 0 && !_sm.ContainsKey(token))
                    _sm.Add(token, dr);
            }

            // For each distinct exchange, records its distinct ExtSeries values once.
            foreach (string exch in (from s in _dtScrip.AsEnumerable()
                                     select s.Field<string>("Exchange")).Distinct().ToList())
            {
                List<string> myi = (from s in _dtScrip.AsEnumerable()
                                    where s.Field<string>("Exchange") == exch
                                    select s.Field<string>("ExtSeries")).Distinct().ToList();
                if (!ExchangeSeries.ContainsKey(exch))
                    ExchangeSeries.Add(exch, myi);
            }

            Core.EventManager.Invoke("SPLASHPERCENTAGE", 20);
            // These builders read _sm or _dtScrip and must follow the _sm rebuild above.
            BuildScripSelectionTable();
            Core.EventManager.Invoke("SPLASHPERCENTAGE", 22);
            BuildQsScripSelectionTable();
            Core.EventManager.Invoke("SPLASHPERCENTAGE", 24);
            BuildUnderlyingAndCashTokens();
            Core.EventManager.Invoke("SPLASHPERCENTAGE", 25);
            BuildTokensSegmentwise();

            Core.EventManager.Invoke("SPLASHPERCENTAGE", 27);
            UpdateTickerTokenMap();
            BuildContractInfo();
            BuildDPR();
            AddIndexnameMap();
            // The rebuilt table's tokens get the previous day's open interest again (ExData.EODDatas,
            // once it has read the EOD files).
            Core.EventManager.Invoke("OnUpdatePrevOI");

            Core.EventManager.Invoke("SPLASHPERCENTAGE", 28);
            GC.Collect();
        }

        /// <summary>
        /// Resets the per-load maps and fills _dtScrip: with version 0 it always builds from
        /// downloaded files, otherwise it tries the XML cache first and downloads only when that
        /// fails.
        /// </summary>
        private static void Init()
        {
            if (!Directory.Exists(SPath))
                Directory.CreateDirectory(SPath);

            _sm = new Dictionary<int, DataRow>(5000);
            _tickerToken = new Dictionary<string, int>(1000);
            _scripToken = new Dictionary<string, int>(1000);
            _allscripsToken = new Dictionary<string, int>(5000);
            _allscripMasterNameToken = new Dictionary<string, int>();
            _allScripTokenList = new List<MasterSymbol>();
            ISINToken = new Dictionary<string, int>(1000);
            _tokenISIN = new Dictionary<int, string>(2000);

            _commContractInfo = new Dictionary<int, Contractinfo>();
            _seriesTicker = new Dictionary<string, List<string>>();
            ExchangeSeries = new Dictionary<string, List<String>>();
            // Create Symbol table
            _nestSymbolToken = new Dictionary<int, Dictionary<string, int>>();
            OrgtokenTicker = new Dictionary<string, string>();
            OrgtokenToken = new Dictionary<string, int>();

            _instrumentTokens = new Dictionary<string, Dictionary<int, List<int>>>();

            _ds = new DataSet();
            if (_cv == 0) //If application in NONCACHE
            {
                BuildRaw();
                return;
            }
            if (!LoadXmlData())
                BuildRaw();
        }

        /// <summary>
        /// Creates an empty SM table in _ds, adds the typed columns and loads every active market's
        /// master file; an exception while adding the table is swallowed and loading continues.
        /// </summary>
        private static void BuildRaw()
        {
            try
            {
                Core.EventManager.Invoke("SPLASH", "Loading new master data...");
                _dtScrip = new DataTable("SM");
                _ds.Tables.Add(_dtScrip);
            }
            catch { }
            BuildColumns();
            BuildRowData();
        }

        /// <summary>
        /// Applies the d[2] token and ticker changes before the d[1] and d[0] row blocks, so those
        /// later lines select rows by their new tokens.
        /// </summary>
        private static void DoUpdates(string[] d)
        {
            Core.EventManager.Invoke("SPLASH", "Validating master data for updates...");
            Thread.Sleep(500);
            Core.EventManager.Invoke("SPLASH", "Update is in progress...");
            TTUpdate(d[2]);
            CmfoUpdate(d[1]);
            CmfoUpdate(d[0]);

        }

        /// <summary>
        /// Each CRLF-separated line is split on pipes and needs four fields. Kind 0 finds the row
        /// by the old token in field 1 and renumbers it to field 2 unless it already has that
        /// token; kind 1 finds the row by the token in field 2 and sets Ticker to field 3. Other
        /// kinds, and lines with no matching row, are skipped. For example 0|1001|1002|x moves row
        /// 1001 to token 1002.
        /// </summary>
        private static void TTUpdate(string p)
        {
            try
            {
                // An empty block or a lone ! means there is nothing to apply.
                if (string.IsNullOrEmpty(p) || p == "!")
                    return;
                string[] scrips = p.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string line in scrips)
                {
                    string[] fields = line.Split('|');
                    if (fields.Length < 4) continue;
                    DataRow[] dr = null;
                    switch (fields[0])
                    {
                        case "0":
                            // The token text goes straight into the filter expression, so it must
                            // be numeric for Select to parse it.
                            dr = _dtScrip.Select("Token = " + fields[1], "Token ASC");
                            break;
                        case "1":
                            dr = _dtScrip.Select("Token = " + fields[2], "Token ASC");
                            break;
                    }
                    if (dr == null || dr.Length < 1)
                        continue;
                    switch (fields[0])
                    {
                        case "0":
                            if (dr[0]["Token"].ToString() == fields[2])
                                continue;
                            dr[0]["Token"] = fields[2];
                            break;
                        case "1":
                            dr[0]["Ticker"] = fields[3];
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a renumber that collides with an existing primary key, is
                // logged and ends the remaining lines; changes already made are still committed
                // below.
                AppLogs.Logs.Write(ex);
            }
            // Commits the edits so the rows carry no pending change state when the cache is
            // written.
            _ds.Tables["SM"].AcceptChanges();
            _ds.AcceptChanges();
        }

        /// <summary>
        /// Each line is a full master record in drow's layout: a known token in field 1 is
        /// overwritten in place and an unknown one is inserted. A line with more fields than the
        /// table has columns discards the whole DataSet, rebuilds it from downloaded files and
        /// ignores the remaining lines.
        /// </summary>
        private static void CmfoUpdate(string p)
        {
            if (string.IsNullOrEmpty(p) || p == "!")
                return;
            string[] scrips = p.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string line in scrips)
            {
                string[] fields = line.Split('|');

                if (fields.Length > _dtScrip.Columns.Count)
                {
                    _ds = new DataSet();
                    BuildRaw();
                    break;
                }

                if (fields.Length < 4) continue;
                DataRow[] r = _dtScrip.Select("Token = " + fields[1], "Token ASC");
                if (r.Length < 1)
                    InsertData(line);
                else
                    UpdateData(line, r[0]);
            }
            _ds.Tables["SM"].AcceptChanges();
            _ds.AcceptChanges();
        }

        /// <summary>
        /// Returns the shared list object, not a copy.
        /// </summary>
        public static List<string> MasterSymbolList()
        {
            return MasterList;
        }

        public static Dictionary<string, string> TokenMasterSymbolList()
        {
            return TokenMasterList;
        }

        /// <summary>
        /// Returns false, so the caller downloads instead, when either cache file is missing,
        /// reading throws, or no SM table results. The schema is read first so the typed columns
        /// are restored before the rows.
        /// </summary>
        private static bool LoadXmlData()
        {
            Core.EventManager.Invoke("SPLASH", "Loading master data...");
            SFilePath = SPath + "SMShX-" + Core.FeatureMaster.OmsKeyMaster + ".xml";
            SeFilePath = SPath + "SMSheX-" + Core.FeatureMaster.OmsKeyMaster + ".xml";
            if (!File.Exists(SeFilePath))
                return false;

            if (!File.Exists(SFilePath))
                return false;
            try
            {
                _ds.ReadXmlSchema(SeFilePath);
                _ds.ReadXml(SFilePath);
                if (_ds != null && _ds.Tables.Contains("SM"))
                {
                    _dtScrip = _ds.Tables["SM"];
                    // When the cached schema carried no primary key, column 1 (Token in
                    // BuildColumns' order) becomes the key that InsertData's Rows.Contains lookup
                    // needs.
                    if (_dtScrip.Columns.Count > 2 && _dtScrip.PrimaryKey.Length == 0)
                        _dtScrip.PrimaryKey = new[] { _dtScrip.Columns[1] };
                }
                else
                    return false;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Each line needs at least four pipe fields; field 0 is the token, and every row with that
        /// token is removed. Tokens that are not present are ignored.
        /// </summary>
        private static void RemoveDisabledScrips(string p)
        {
            if (string.IsNullOrEmpty(p) || p == "!")
                return;
            Core.EventManager.Invoke("SPLASH", "Removing Disabled Scrips...");

            foreach (DataRow row in from t in p.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries) select t.Split('|') into f where f.Length >= 4 select _dtScrip.Select("Token = " + f[0], "Token ASC") into er where er != null && er.Length >= 1 from r in er select r)
                _dtScrip.Rows.Remove(row);
        }

        /// <summary>
        /// Reads the saved watchlists (list name to token list) from uslist.dat in the user folder.
        /// For each watched FOMonth 1 derivative whose expiry is on or before
        /// GetLTDateFromServer(1), it appends the successors: for a future, every FOMonth 1 future
        /// on the same underlying that expires later; for a CE or PE option, FOMonth 1 options on
        /// the same underlying, type and strike that expire later. Tokens already in the list are
        /// not added again. The file is rewritten only when something was added, and any failure is
        /// logged with the file left unchanged.
        /// </summary>
        private static void AutoRolloverNearContracts()
        {
            var savefpath = Core.LoginManager.UserPath + "\\" + "uslist" + ".dat";
            bool inserted = false;
            if (File.Exists(savefpath))
            {
                try
                {
                    Dictionary<string, List<int>>? wlists;
                    using (var wlistStream = new FileStream(savefpath, FileMode.Open, FileAccess.Read))
                        wlists = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter { Binder = new DictionaryBinder<string, List<int>>() }.Deserialize(wlistStream) as Dictionary<string, List<int>>;

                    if (wlists != null)
                    {
                        // _sm and the underlying maps are filled early here because the lookups
                        // below need them; DoInit rebuilds both later.
                        int tk;
                        foreach (DataRow dr in _dtScrip.Rows)
                        {
                            int.TryParse(dr["Token"]?.ToString() ?? "", out tk);
                            if (tk > 0 && !_sm.ContainsKey(tk))
                                _sm.Add(tk, dr);
                        }
                        BuildUnderlyingAndCashTokens();
                        var keys = new string[wlists.Keys.Count];
                        wlists.Keys.CopyTo(keys, 0);

                        for (int i = 0; i < keys.Length; i++)
                        {
                            var wlist = wlists[keys[i]];
                            {
                                // FOMonth and ExType are checked before ParseExact, so tokens
                                // missing from _sm (FOMonth 0) never reach the date parse; a
                                // listed token whose ExpDate is not eight-digit yyyyMMdd throws
                                // and aborts the whole rollover.
                                foreach (var fu_tk in wlist.Where(t => FOMonth(t) == 1 && ExType(t) == "D" && DateTime.ParseExact(ExpDate(t), "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) <= Core.LoginManager.GetLTDateFromServer(1)).ToList())
                                {
                                    // insert ft if does not exist
                                    var optype = OPType(fu_tk);
                                    int nest_ft;
                                    // The underlying token is kept as text in the row; it parses
                                    // to 0 when the token is unknown.
                                    int.TryParse(UnderLyingToken(fu_tk), out nest_ft);
                                    switch (optype)
                                    {
                                        case "XX":
                                            var ft_tk = UnderlyingFutures(nest_ft).Where(t => FOMonth(t) == 1 && DateTime.ParseExact(ExpDate(t), "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) > Core.LoginManager.GetLTDateFromServer(1)).ToList();
                                            // Both the outer query and ft_tk are materialized
                                            // lists, so adding to the same watchlist inside these
                                            // loops does not disturb the enumeration.
                                            foreach (var ft in ft_tk.Where(st => !wlist.Contains(st)))
                                            {
                                                wlists[keys[i]].Add(ft);
                                                inserted = true;
                                            }
                                            break;
                                        default:
                                            // Only CE and PE go on to the option search; any other
                                            // option type is skipped.
                                            if (optype != "CE" && optype != "PE")
                                                continue;
                                            var opt_tk = UnderlyingOptions(nest_ft);
                                            var strike = StrikePrice(fu_tk);
                                            foreach (var ot in opt_tk.Where(t => FOMonth(t) == 1 && OPType(t) == optype && StrikePrice(t) == strike && DateTime.ParseExact(ExpDate(t), "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) > Core.LoginManager.GetLTDateFromServer(1)).ToList())
                                            {
                                                if (wlist.Contains(ot))
                                                    continue;
                                                wlists[keys[i]].Add(ot);
                                                inserted = true;
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        if (inserted)
                        {
                            using (var wlistStream = new FileStream(savefpath, FileMode.Create, FileAccess.Write))
                                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(wlistStream, wlists);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    AppLogs.Logs.Write(ex);
                }
            }
        }

        /// <summary>
        /// For each active market, removes rows of that market's exchange whose ExpDate is set
        /// (above 0) and falls on or before that market's GetLTDateFromServer date. ExpDate is an
        /// Int32 column, so the yyyyMMdd text compares numerically, and rows with ExpDate 0 are
        /// never removed here.
        /// </summary>
        private static void RemoveExpiredContracts()
        {
            Core.EventManager.Invoke("SPLASH", "Removing expired contracts...");
            for (int i = 0; i < Core.UC.GetActiveMktCount(); i++)
            {
                int mid = Core.UC.GetAciveMktID(i);
                string exchange = Core.UC.GetMarketName(mid);
                string whereFilter = "ExpDate > 0 and ExpDate <= " + Core.LoginManager.GetLTDateFromServer(mid).ToString("yyyyMMdd") + " and Exchange='" + exchange + "' ";
                var rows = _dtScrip.Select(whereFilter, "ExpDate DESC");
                if (rows.Length == 0) continue;
                foreach (var dataRow in rows)
                    _dtScrip.Rows.Remove(dataRow);
            }
        }

        /// <summary>
        /// Lists the tokens in _sm for each Segment value 1 to 7; tokens in other segments appear
        /// in no list, and SegmentTokens returns null for any other number.
        /// </summary>
        private static void BuildTokensSegmentwise()
        {
            _allsegmenttokens = new Dictionary<int, List<int>>();
            for (int i = 1; i <= 7; i++)
            {
                var mylist = _sm.Select(kv => new { kv, kv.Value })
                         .Where(d => (d.Value["Segment"]?.ToString() ?? "") == (i.ToString() ?? ""))
                         .Select(d => d.kv.Key)
                         .ToList();
                _allsegmenttokens.Add(i, mylist);
            }
        }

        /// <summary>
        /// Classifies each row in _sm. ExType C rows go to the cash list. For every other row,
        /// series XX rows are grouped by exchange and InstType and sorted into futures or options
        /// and into the NSE, BSE or MCX list; AssetClass CUR rows go to the currency list; and rows
        /// with a non-zero underlying are added to _under. ExType D rows also feed Cifo and
        /// Cifoidx. An exception stops the pass and is logged, leaving the lists partly filled.
        /// </summary>
        private static void BuildUnderlyingAndCashTokens()
        {
            _under = new Dictionary<int, List<int>[]>(2000);
            _cmTokens = new List<int>(2000);
            _foDerivative = new List<int>();
            _bsEfoDerivative = new List<int>();
            _curDerivative = new List<int>();
            _mcXfoderivative = new List<int>();
            _futTokens = new List<int>();
            _optTokens = new List<int>();

            value = new Dictionary<int, List<int>>();

            try
            {
                foreach (KeyValuePair<int, DataRow> kv in _sm)
                {
                    DataRow tt = kv.Value;
                    string extype = tt["ExType"].ToString();
                    string series = tt["Series"].ToString();
                    string assetclass = tt["AssetClass"].ToString();
                    string optionType = tt["OPType"].ToString();
                    var exchange = tt["Exchange"].ToString();
                    var stype = tt["SType"].ToString();
                    if (extype == "D")
                    {
                        int und;
                        int.TryParse(tt["Underlying"].ToString(), out und);
                        // Cifo takes only underlyings of SType S rows and Cifoidx takes all of
                        // them; these static lists survive reloads, so Contains keeps each
                        // underlying once.
                        if (stype == "S" && und != 0 && !Cifo.Contains(und))
                            Cifo.Add(und);
                        if (und != 0 && !Cifoidx.Contains(und))
                            Cifoidx.Add(und);
                    }
                    if (extype == "C")
                    {
                        _cmTokens.Add(kv.Key);
                    }
                    else
                    {
                        if (series == "XX")
                        {
                            if (!_instrumentTokens.TryGetValue(exchange, out value))
                            {
                                value = new Dictionary<int, List<int>>();
                                _instrumentTokens[exchange] = value;
                            }

                            int inst;
                            int.TryParse(tt["InstType"].ToString(), out inst);
                            if (!value.ContainsKey(inst))
                                value[inst] = new List<int>();

                            value[inst].Add(kv.Key);

                            switch (optionType)
                            {
                                case "XX":
                                    _futTokens.Add(kv.Key);
                                    break;
                                case "CE":
                                case "PE":
                                    _optTokens.Add(kv.Key);
                                    break;
                            }

                            switch (exchange)
                            {
                                case "NSE":
                                    _foDerivative.Add(kv.Key);
                                    break;
                                case "BSE":
                                    _bsEfoDerivative.Add(kv.Key);
                                    break;
                                case "MCX":
                                    _mcXfoderivative.Add(kv.Key);
                                    break;
                            }
                        }
                        if (assetclass == "CUR")
                        {
                            _curDerivative.Add(kv.Key);
                        }
                        int und2, token;
                        int.TryParse(tt["Underlying"].ToString(), out und2);
                        if (int.TryParse(tt["Token"].ToString(), out token) && und2 != 0)
                        {
                            // For an existing underlying the token goes to slot 0 when OPType is
                            // XX and to slot 1 otherwise; a new underlying gets both slots created
                            // first.
                            if (_under.ContainsKey(und2))
                                ((tt["OPType"]?.ToString() ?? "") == "XX" ? _under[und2][0] : _under[und2][1]).Add(token);
                            else
                            {
                                List<int>[] value2 = new List<int>[2];
                                value2[0] = new List<int>();
                                value2[1] = new List<int>();
                                if (optionType == "XX")
                                    value2[0].Add(token);
                                else
                                    value2[1].Add(token);
                                _under.Add(und2, value2);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                AppLogs.Logs.Write(exc.ToString());
            }
        }

        /// <summary>
        /// Projects 13 columns from _dtScrip into dtSSelAll (all rows) and _dtSSel (rows whose
        /// Series starts with E, Q, B, X, N, I, S or M). CopyToDataTable throws
        /// InvalidOperationException on an empty result; the catch then leaves _dtSSel as the
        /// unfiltered projection and dtSSelAll at its earlier value.
        /// </summary>
        private static void BuildScripSelectionTable()
        {
            DataView dv = new DataView(_dtScrip);
            _dtSSel = dv.ToTable(false, "Ticker", "Name", "Exchange", "ExType", "Series", "StrikePrice",
                             "OPType", "ExpDate", "Token", "Segment", "InstType", "FOMonth", "ExtSeries");

            EnumerableRowCollection<DataRow> query =
                 from m in _dtSSel.AsEnumerable()
                 select m;

            EnumerableRowCollection<DataRow> query1 =
               from m in _dtSSel.AsEnumerable()
               where (Regex.IsMatch(m["Series"]?.ToString() ?? "", "^[EQBXNISM]"))
               select m;
            try
            {
                _dtSSel = query1.CopyToDataTable();
                dtSSelAll = query.CopyToDataTable();
            }
            catch (InvalidOperationException)
            {
            }
            dv.Dispose();

        }

        /// <summary>
        /// Builds the quick-search table from five columns plus Instrument and a blank-named column
        /// that holds Add. Rows are copied filter by filter, so the table is grouped as NSE
        /// InstType 1 to 7, then BSE 1 to 5, then MCX 4, 5, 8 and 9; rows that match no filter are
        /// left out. For InstType 1 rows Name is replaced by Ticker, and Instrument comes from
        /// GetNameByID, so 3 gives OPTSTK.
        /// </summary>
        private static void BuildQsScripSelectionTable()
        {
            DataView dv = new DataView(_dtScrip);
            DataTable t = dv.ToTable(false, "Ticker", "Name", "Exchange", "Token", "InstType");
            List<Func<DataRow, bool>> filters = new List<Func<DataRow, bool>>
            {
                r => r.Field<int>("InstType") == 1 && r.Field<string>("Exchange") == "NSE",
                r => r.Field<int>("InstType") == 2 && r.Field<string>("Exchange") == "NSE",
                r => r.Field<int>("InstType") == 3 && r.Field<string>("Exchange") == "NSE",
                r => r.Field<int>("InstType") == 4 && r.Field<string>("Exchange") == "NSE",
                r => r.Field<int>("InstType") == 5 && r.Field<string>("Exchange") == "NSE",
                r => r.Field<int>("InstType") == 6 && r.Field<string>("Exchange") == "NSE",
                r => r.Field<int>("InstType") == 7 && r.Field<string>("Exchange") == "NSE",
                r => r.Field<int>("InstType") == 1 && r.Field<string>("Exchange") == "BSE",
                r => r.Field<int>("InstType") == 2 && r.Field<string>("Exchange") == "BSE",
                r => r.Field<int>("InstType") == 3 && r.Field<string>("Exchange") == "BSE",
                r => r.Field<int>("InstType") == 4 && r.Field<string>("Exchange") == "BSE",
                r => r.Field<int>("InstType") == 5 && r.Field<string>("Exchange") == "BSE",
                r =>
                    {
                        int insType = r.Field<int>("InstType");
                        return r.Field<string>("Exchange") == "MCX" && (insType == 4 || insType == 5 || insType == 8 || insType == 9);
                    }
            };
            _dtScripQS = t.Clone();
            _dtScripQS.Columns.Add("Instrument", typeof(String));
            _dtScripQS.Columns.Add(" ", typeof(String));

            foreach (Func<DataRow, bool> filter in filters)
            {
                foreach (DataRow rw in t.AsEnumerable().Where(filter))
                {
                    DataRow r = _dtScripQS.NewRow();
                    r.ItemArray = rw.ItemArray;
                    int insType = rw.Field<int>("InstType");
                    r["Instrument"] = GetNameByID(insType.ToString());
                    if (insType == 1)
                        r["Name"] = rw["Ticker"].ToString();
                    r[" "] = "Add";
                    _dtScripQS.Rows.Add(r);
                }
            }
            dv.Dispose();
        }

        /// <summary>
        /// Fills the text-key maps from each row in _sm. The ISIN, original-token, name and ticker
        /// maps keep the first token inserted for a key, while the per-market NTOMSSymbol map keeps
        /// the last token written.
        /// </summary>
        private static void UpdateTickerTokenMap()
        {
            foreach (KeyValuePair<int, DataRow> kv in _sm)
            {
                string exch = kv.Value["Exchange"]?.ToString() ?? "";
                String tic = kv.Value["Ticker"]?.ToString() ?? "";
                String nam = kv.Value["Name"]?.ToString() ?? "";
                String ser = kv.Value["Series"]?.ToString() ?? "";
                String tok = kv.Value["Token"]?.ToString() ?? "";
                String isin = kv.Value["ISIN"]?.ToString() ?? "";
                String tokenoriginal = kv.Value["TokenOriginal"]?.ToString() ?? "";
                String NEstsymbol = kv.Value["NTOMSSymbol"]?.ToString() ?? "";
                // Rows are grouped by the market id that Core.UC.GetMarketID returns for the
                // exchange text.
                int mid = Core.UC.GetMarketID(exch);
                if (!_nestSymbolToken.ContainsKey(mid))
                    _nestSymbolToken.Add(mid, new Dictionary<string, int>());
                int tk;
                int.TryParse(tok, out tk);
                String nest;
                // For Name ABC, Series EQ and Exchange NSE the key is ABC.EQ-NSE.
                String tickerserkey = nam.Trim() + "." + ser + "-" + exch;
                if (!ISINToken.ContainsKey(isin + exch))
                {
                    ISINToken.Add(isin + exch, kv.Key);
                }
                if (!_tokenISIN.ContainsKey(kv.Key))
                    _tokenISIN.Add(kv.Key, isin);
                if (!OrgtokenTicker.ContainsKey(tokenoriginal))
                    OrgtokenTicker.Add(tokenoriginal, tic);
                if (!OrgtokenToken.ContainsKey(tokenoriginal))
                    OrgtokenToken.Add(tokenoriginal, tk);
                if (!_allscripsToken.ContainsKey(tickerserkey))
                    _allscripsToken.Add(tickerserkey, kv.Key);

                // _allScripTokenList gets one MasterSymbol per distinct Name; for InstType 1 rows
                // the Ticker is also added as a name key when not already present.
                if (!_allscripMasterNameToken.ContainsKey(kv.Value["Name"].ToString()))
                {
                    _allScripTokenList.Add(new MasterSymbol(kv.Value["Name"].ToString(), kv.Value["Ticker"].ToString(), exch, kv.Value["InstType"].ToString(), tk));
                    _allscripMasterNameToken.Add(kv.Value["Name"].ToString(), tk);
                    if (kv.Value["InstType"].ToString() == "1")
                        if (!_allscripMasterNameToken.ContainsKey(kv.Value["Ticker"].ToString()))
                            _allscripMasterNameToken.Add(kv.Value["Ticker"].ToString(), tk);
                }

                if (ser == "XX")
                {
                    String ot = kv.Value["OPType"]?.ToString() ?? "";
                    String tickerserexp;
                    // The futures key leaves out OPType and StrikePrice, and the options key
                    // appends both, in the same order that Token(exchange, ...) concatenates them.
                    if (ot == "XX")
                        tickerserexp = tic + ser + exch + kv.Value["ExpDate"]?.ToString();
                    else
                        tickerserexp = tic + ser + exch + kv.Value["ExpDate"]?.ToString() + kv.Value["OPType"]?.ToString() + kv.Value["StrikePrice"]?.ToString();
                    nest = NEstsymbol;
                    _nestSymbolToken[mid][nest] = tk;
                    if (!_tickerToken.ContainsKey(tickerserexp))
                        _tickerToken.Add(tickerserexp, kv.Key);
                    // Among derivative rows, only MCX futures enter _scripToken.
                    if (exch.ToUpper() == "MCX" && ser.ToUpper() == "XX" && ot.ToUpper() == "XX" && !_scripToken.ContainsKey(tickerserkey))
                        _scripToken.Add(tickerserkey, kv.Key);

                }
                else
                {
                    if (exch == "BSE")
                        nest = tic;
                    else
                        nest = tic + "-" + ser;
                    // The NTOMSSymbol column becomes the per-market key that TokenNest reads.
                    nest = NEstsymbol;
                    _nestSymbolToken[mid][nest] = tk;
                    String tickerser = tic + ser + exch;
                    // Collects every series seen for a ticker on an exchange under the key
                    // ticker+exchange; the same series can be added more than once.
                    if (_seriesTicker.ContainsKey(tic + exch))
                        _seriesTicker[tic + exch].Add(ser);
                    else
                        _seriesTicker.Add(tic + exch, new List<string> { ser });
                    if (!_tickerToken.ContainsKey(tickerser))
                        _tickerToken.Add(tickerser, kv.Key);
                    if (!_scripToken.ContainsKey(tickerserkey))
                        _scripToken.Add(tickerserkey, kv.Key);
                }
            }
            _tikerTokenList = _tickerToken;
            _scripTokenList = _scripToken;
            _allscripsTokenList = _allscripsToken;
        }
        /// <summary>
        /// Groups cash (ExType C) tokens by positive PeerGroup and Sector ids and by non-empty
        /// BSEGroup text, appending in _sm order.
        /// </summary>
        private static void GroupsUpdate()
        {
            _peerGroup = new Dictionary<int, List<int>>();
            _sector = new Dictionary<int, List<int>>();
            _bseGroup = new Dictionary<string, List<int>>();
            foreach (DataRow r in _sm.Select(kv => kv.Value).Where(r => (r["ExType"]?.ToString() ?? "") == "C"))
            {
                int t;
                int.TryParse(r["Token"]?.ToString() ?? "", out t);

                int p, s;
                int.TryParse(r["PeerGroup"]?.ToString() ?? "", out p);
                int.TryParse(r["Sector"]?.ToString() ?? "", out s);

                String b = r["BSEGroup"]?.ToString() ?? "";

                if (p > 0)
                {
                    if (_peerGroup.ContainsKey(p))
                        _peerGroup[p].Add(t);
                    else
                    {
                        List<int> value = new List<int> { t };
                        _peerGroup.Add(p, value);
                    }
                }
                if (s > 0)
                {
                    if (_sector.ContainsKey(s))
                        _sector[s].Add(t);
                    else
                    {
                        List<int> value = new List<int> { t };
                        _sector.Add(s, value);
                    }
                }
                if (b != "")
                {
                    if (_bseGroup.ContainsKey(b))
                        _bseGroup[b].Add(t);
                    else
                    {
                        List<int> value = new List<int> { t };
                        _bseGroup.Add(b, value);
                    }
                }
            }
        }

        /// <summary>
        /// Loads each active broker market's file. With an OmsKeyMaster other than nokey the name
        /// includes the lower-cased key, so market 1 with key ABC loads 1.MasterCmp-abc.txt;
        /// otherwise it loads 1.MasterMxCmp.txt.
        /// </summary>
        private static void BuildRowData()
        {
            for (int i = 0; i < Core.UC.GetBrokerMktCount(); i++)
            {
                int mid = Core.UC.GetBrokerMktID(i);
                if (!Core.UC.IsActiveMarket(mid))
                    continue;

                if (!string.IsNullOrEmpty(Core.FeatureMaster.OmsKeyMaster) && Core.FeatureMaster.OmsKeyMaster.ToLower() != "nokey")
                {
                    LoadScripDT(mid + ".MasterCmp-" + Core.FeatureMaster.OmsKeyMaster.ToLower() + ".txt");
                }
                else
                    LoadScripDT(mid + ".MasterMxCmp.txt");
            }
        }

        /// <summary>
        /// Column order matters because LoadXmlData falls back to Columns[1] as the primary key,
        /// which is Token here. ExType and SType are Char columns, so their source text must be a
        /// single character.
        /// </summary>
        private static void BuildColumns()
        {
            DataColumn[] c =
                {
                    new DataColumn("IID", Type.GetType("System.String")),
                    new DataColumn("Token", Type.GetType("System.Int32")),
                    new DataColumn("Underlying", Type.GetType("System.Int32")),
                    new DataColumn("Ticker", Type.GetType("System.String")),
                    new DataColumn("Name", Type.GetType("System.String")),
                    new DataColumn("Exchange", Type.GetType("System.String")),
                    new DataColumn("ExType", Type.GetType("System.Char")),
                    new DataColumn("Series", Type.GetType("System.String")),
                    new DataColumn("StrikePrice", Type.GetType("System.Single")),
                    new DataColumn("MktLot", Type.GetType("System.Int32")),
                    new DataColumn("OPType", Type.GetType("System.String")),
                    new DataColumn("ExpDate", Type.GetType("System.Int32")),
                    new DataColumn("T2T", Type.GetType("System.String")),
                    new DataColumn("SType", Type.GetType("System.Char")),
                    new DataColumn("Segment", Type.GetType("System.Int32")),
                    new DataColumn("TokenOriginal", Type.GetType("System.Int32")),
                    new DataColumn("AssetClass", Type.GetType("System.String")),
                    new DataColumn("InstType", Type.GetType("System.Int32")),
                    new DataColumn("FOMonth", Type.GetType("System.Int32")),
                    new DataColumn("Ticksize", Type.GetType("System.String")),
                    new DataColumn("ISIN", Type.GetType("System.String")),
                    new DataColumn("ExtSeries", Type.GetType("System.String")),
                    new DataColumn("NTOMSSymbol", Type.GetType("System.String"))
                };
            _dtScrip.Columns.AddRange(c);
            _dtScrip.PrimaryKey = new[] { c[1] };

        }

        /// <summary>
        /// Downloads the file first, then reads whatever copy is on disk, so a failed download
        /// falls back to an earlier copy and a missing file adds no rows for that market. Each
        /// decompressed line goes through InsertData, and a line that throws is logged and skipped.
        /// </summary>
        private static void LoadScripDT(String fname)
        {
            String fpath = SPath + fname;

            MasterDownload(fname);
            if (!File.Exists(fpath))
                return;
            var d = X.Pack.Compression.Decompress(File.ReadAllBytes(fpath));
            using (var reader = new StringReader(d))
            {
                while (reader.ReadLine() is { } line)
                {
                    try
                    {
                        InsertData(line);
                    }
                    catch (Exception ex)
                    {
                        AppLogs.Logs.Write(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Fetches the file over HTTPS from the data server's IM folder into SPath; an empty
        /// response leaves any local copy untouched. A WebException is logged and shown to the
        /// user, worded by whether the server answered with a protocol error; other exception types
        /// reach the caller.
        /// </summary>
        private static void MasterDownload(String fname)
        {
            var fpath = "https://" + Core.LoginManager.DataServerIP + "/IM/" + fname;
            using (var webClient = new Core.CWC())
            {
                try
                {
                    Core.EventManager.Invoke("ShowStatus", "Downloading master...");
                    var formsAuth = webClient.DownloadData(new Uri(fpath));
                    if (formsAuth != null && formsAuth.Length > 0)
                    {
                        File.WriteAllBytes(SPath + fname, formsAuth);
                    }
                }
                catch (WebException exception)
                {
                    Core.EventManager.Invoke("HideStatus", null);
                    AppLogs.Logs.Write(exception, fpath);
                    String errorMsg;
                    if (exception.Status == WebExceptionStatus.ProtocolError)
                        errorMsg = "Error occured while downloading the scrip master files...\r\nRequested scrip master is not available on the server...\r\nPlease contact the system administrator...";
                    else
                        errorMsg = "Error occured while downloading the scrip master files...\r\nPlease check the network connectivity and re-start the application...\r\n";
                    Core.ConfirmBox.Show(errorMsg, Core.ConfirmBox.Buttons.OK, Core.ConfirmBox.Icons.Error);
                }
            }
        }

        /// <summary>
        /// Adds the parsed row unless drow rejects the line or a row with that token already
        /// exists; Rows.Contains depends on Token being the primary key.
        /// </summary>
        private static void InsertData(String line)
        {
            DataRow dr = drow(line, _dtScrip.NewRow());
            if (dr == null) return;
            int token;
            int.TryParse(dr["Token"]?.ToString() ?? "", out token);
            if (_dtScrip.Rows.Contains(token))
                return;
            _dtScrip.Rows.Add(dr);
        }

        /// <summary>
        /// Writes the line into the existing row with drow; drow's return value is not checked
        /// here.
        /// </summary>
        private static void UpdateData(String line, DataRow dr)
        {
            drow(line, dr);
        }

        /// <summary>
        /// Fields by position: 0 IID, 1 Token, 2 Underlying, 3 Ticker, 4 Name, 5 Exchange, 6
        /// ExType, 7 Series, 8 StrikePrice, 9 MktLot, 10 OPType, 11 ExpDate, 12 T2T, 13 SType, 14
        /// Segment, 15 TokenOriginal, 16 AssetClass, 17 InstType, 18 FOMonth, 19 Ticksize, 20 ISIN,
        /// 21 ExtSeries, 22 NTOMSSymbol. Returns null for fewer than 23 fields, a Segment below 1,
        /// an unparsable Token or Underlying, or a MktLot that is not positive.
        /// </summary>
        private static DataRow drow(String line, DataRow dr)
        {
            string[] f = line.Split(new string[] { "|" }, System.StringSplitOptions.None);
            if (f.Length < 23)
                return null;
            int token, ul, segment;
            int.TryParse(f[14], out segment);
            if (segment < 1)
                return null;
            if (int.TryParse(f[1], out token) && int.TryParse(f[2], out ul))
            {
                dr["IID"] = f[0];
                dr["Token"] = token;
                dr["Underlying"] = ul;
                dr["Ticker"] = f[3];
                dr["Name"] = f[4];
                dr["Exchange"] = f[5];
                dr["ExType"] = f[6];
                dr["Series"] = f[7];
                dr["StrikePrice"] = f[8];
                int mktLot;
                int.TryParse(f[9], out mktLot);
                if (mktLot <= 0) return null;
                dr["MktLot"] = mktLot;
                dr["OPType"] = f[10];
                int expiryDt;
                // An unparsable ExpDate becomes 0, and RemoveExpiredContracts never removes rows
                // with ExpDate 0.
                int.TryParse(f[11], out expiryDt);
                dr["ExpDate"] = expiryDt;
                dr["T2T"] = f[12];
                // An empty SType is stored as Z.
                dr["SType"] = (f[13] == "" ? "Z" : f[13]);
                dr["Segment"] = segment;
                int tko;
                int.TryParse(f[15], out tko);
                dr["TokenOriginal"] = tko;
                dr["AssetClass"] = f[16];
                int inst;
                int.TryParse(f[17], out inst);
                dr["InstType"] = inst;
                int month;
                int.TryParse(f[18], out month);
                dr["FOMonth"] = month;
                dr["Ticksize"] = f[19];
                dr["ISIN"] = f[20];
                dr["ExtSeries"] = f[21];
                dr["NTOMSSymbol"] = f[22];
                return dr;
            }

            return null;
        }

        /// <summary>
        /// Maps InstType text 1 to 9 to its instrument code; any other text gives an empty string.
        /// </summary>
        private static String GetNameByID(String insType)
        {
            string typeName = "";
            switch (insType)
            {
                case "1":
                    typeName = "EQUITY";
                    break;
                case "2":
                    typeName = "FUTSTK";
                    break;
                case "3":
                    typeName = "OPTSTK";
                    break;
                case "4":
                    typeName = "FUTIDX";
                    break;
                case "5":
                    typeName = "OPTIDX";
                    break;
                case "6":
                    typeName = "FUTCUR";
                    break;
                case "7":
                    typeName = "OPTCUR";
                    break;
                case "8":
                    typeName = "FUTCOM";
                    break;
                case "9":
                    typeName = "OPTCOM";
                    break;
            }
            return typeName;
        }

        /// <summary>
        /// Quick-search form of drow for a table with Instrument and Addsymbol columns; it needs 21
        /// fields and a Segment of at least 1, and fills only Token, Ticker, Name, Exchange,
        /// InstType, Instrument and Addsymbol.
        /// </summary>
        private static DataRow drowQS(String line, DataRow dr)
        {
            string[] f = line.Split(new string[] { "|" }, System.StringSplitOptions.None);
            if (f.Length < 21)
                return null;
            int token, ul, segment;
            int.TryParse(f[14], out segment);
            if (segment < 1)
                return null;
            if (int.TryParse(f[1], out token) && int.TryParse(f[2], out ul))
            {
                dr["Token"] = token;
                dr["Ticker"] = f[3];
                dr["Name"] = f[4];
                dr["Exchange"] = f[5];
                int inst;
                int.TryParse(f[17], out inst);
                dr["InstType"] = inst;
                dr["Instrument"] = GetNameByID(inst.ToString());
                dr["Addsymbol"] = "Add";
                return dr;
            }

            return null;
        }
        /// <summary>
        /// Returns the DefaultView of the filtered table, which every caller shares, so a sort or
        /// filter set by one caller is seen by the others.
        /// </summary>
        public static DataView ScripMasterView()
        {
            return _dtSSel.DefaultView;
        }

        /// <summary>
        /// For each active broker market, reads the compressed mid.Multiplier.txt already in SPath
        /// (nothing is downloaded here) into _commContractInfo line by line; bad lines are logged
        /// and skipped.
        /// </summary>
        private static void BuildContractInfo()
        {
            for (int i = 0; i < Core.UC.GetBrokerMktCount(); i++)
            {
                int mid = Core.UC.GetBrokerMktID(i);
                if (!Core.UC.IsActiveMarket(mid))
                    continue;

                var fpath = SPath + mid + ".Multiplier.txt";
                if (File.Exists(fpath))
                {
                    var masterfile = File.ReadAllBytes(fpath);
                    var d = X.Pack.Compression.Decompress(masterfile);
                    using (var reader = new StringReader(d))
                    {
                        while (reader.ReadLine() is { } line)
                        {
                            try
                            {
                                InsertMultiplier(line);
                            }
                            catch (Exception ex)
                            {
                                AppLogs.Logs.Write(ex);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Needs at least 20 non-empty pipe fields. Token is field 0, fields 1 and 2 are amounts, 7
        /// the multiplier, 8 points, 15 a step amount, 16 a quantity per unit and 18 a minimum lot
        /// value. Fields 4 and 9 to 14 are yyyyMMdd dates stored as dd-MM-yyyy text, and unparsable
        /// ones become DateTime.MinValue. Only the first line per token is stored.
        /// </summary>
        private static void InsertMultiplier(String line)
        {
            if (String.IsNullOrEmpty(line)) return;
            var fields = line.Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            if (fields.Length < 20) return;
            int token;
            int.TryParse(fields[0], out token);
            float amt, amtDec;
            float.TryParse(fields[1], out amt);
            float.TryParse(fields[2], out amtDec);
            int multiplier;
            int.TryParse(fields[7], out multiplier);

            String unit = fields[5] + " " + fields[6];
            DateTime.TryParseExact(fields[4], new string[] { "yyyyMMdd" }, null, DateTimeStyles.None, out DateTime start_date);
            DateTime.TryParseExact(fields[9], new string[] { "yyyyMMdd" }, null, DateTimeStyles.None, out DateTime start_date1);
            DateTime.TryParseExact(fields[10], new string[] { "yyyyMMdd" }, null, DateTimeStyles.None, out DateTime start_date2);
            DateTime.TryParseExact(fields[11], new string[] { "yyyyMMdd" }, null, DateTimeStyles.None, out DateTime start_date3);
            DateTime.TryParseExact(fields[12], new string[] { "yyyyMMdd" }, null, DateTimeStyles.None, out DateTime start_date4);
            DateTime.TryParseExact(fields[13], new string[] { "yyyyMMdd" }, null, DateTimeStyles.None, out DateTime start_date5);
            DateTime.TryParseExact(fields[14], new string[] { "yyyyMMdd" }, null, DateTimeStyles.None, out DateTime start_date6);
            float stepamt;
            float.TryParse(fields[15], out stepamt);
            float qtyByUnit;
            float.TryParse(fields[16], out qtyByUnit);
            float floatMinLoy;
            float.TryParse(fields[18], out floatMinLoy);
            float points;
            float.TryParse(fields[8], out points);

            // qty stays 1 unless fields 16 and 18 are both positive; for example step 10, per-unit
            // 2, amounts 100 and 1 and multiplier 5 give (10/2)*(100/1)*5 = 2500.
            float qty = 1;
            if (qtyByUnit > 0 && floatMinLoy > 0)
                qty = (stepamt / qtyByUnit) * (amt / amtDec) * multiplier;
            if (!_commContractInfo.ContainsKey(token))
            {
                _commContractInfo.Add(token,
                    new Contractinfo("1", points, 0, "XX", fields[5], fields[3], unit, fields[6], fields[19],
                        start_date.ToString("dd-MM-yyyy"), start_date1.ToString("dd-MM-yyyy"),
                        start_date2.ToString("dd-MM-yyyy"), start_date3.ToString("dd-MM-yyyy"),
                        start_date4.ToString("dd-MM-yyyy"), start_date5.ToString("dd-MM-yyyy"),
                        start_date6.ToString("dd-MM-yyyy"), qty, multiplier));
            }
        }

        /// <summary>
        /// Reads DPR.txt lines of the form token,low,high, where high may contain # characters. The
        /// token is shifted by 5000000 and both prices are divided by 100 into N2 text, so
        /// 7,10050,11000# stores key 5000007 as 100.50 - 110.00. A later line replaces an earlier
        /// one with the same key, and a line that float.Parse rejects ends the read with the error
        /// logged.
        /// </summary>
        public static void BuildDPR()
        {
            try
            {
                var spath = Core.LoginManager.AllUsersPath + "\\" + "Data" + "\\" + "DPR.txt";
                if (File.Exists(spath))
                {
                    var lines = File.ReadAllLines(spath);
                    foreach (var line in lines)
                    {
                        var dataArray = line.Split(new[] { ',' }, StringSplitOptions.None);
                        if (dataArray.Length >= 3)
                        {
                            int dtoken;
                            int.TryParse(dataArray[0], out dtoken);
                            dtoken = dtoken + 5000000;
                            string chk = dataArray[2].Replace("#", "");
                            string dpr = ((float.Parse(dataArray[1])) / 100).ToString("N2") + " - " + ((float.Parse(chk)) / 100).ToString("N2");
                            if (dtoken > 0 && !CommDprInfo.ContainsKey(dtoken))
                                CommDprInfo.Add(dtoken, dpr);
                            else
                            {
                                CommDprInfo[dtoken] = dpr;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }
        }

        /// <summary>
        /// Forwards to Groups with the market id and ticker unchanged.
        /// </summary>
        public static String BSEScripCode(int mid, String tickerName)
        {
            return Groups.ScripCode(mid, tickerName);
        }

        public static String ReusterCode(int mid, String tickerName)
        {
            return Groups.GetReusterCode(mid, tickerName);
        }

        public static Dictionary<string, int> TickerTokenList
        {
            get { return _tikerTokenList; }
        }
        public static Dictionary<string, int> AllScripsTokenList
        {
            get { return _allscripsTokenList; }
        }
        public static List<MasterSymbol> AllScripsMasterTokenList
        {
            get { return _allScripTokenList; }
        }
        public static Dictionary<string, int> AllScripsMasterTickerTokenList
        {
            get { return _allscripMasterNameToken; }
        }

        /// <summary>
        /// Looks up a Name, or an equity Ticker, in the name map; 0 for null, empty or unknown
        /// input.
        /// </summary>
        public static int scriptoken(string Symname)
        {
            if (!string.IsNullOrEmpty(Symname))
            {
                if (_allscripMasterNameToken.ContainsKey(Symname))
                    return _allscripMasterNameToken[Symname];
            }
            return 0;
        }

        public static Dictionary<string, int> ScripTokenList
        {
            get { return _scripTokenList; }
        }
        public static Dictionary<string, int> TickerforOMSNse
        {
            get { return _TickerForOMSNse; }
        }
        public static Dictionary<string, int> TickerforOMSBse
        {
            get { return _TickerForOMSbse; }
        }
        /// <summary>
        /// Needs DoInit to have run, because _sm is null before that.
        /// </summary>
        public static int Count()
        {
            return _sm.Count;
        }
        private static Dictionary<int, List<int>> _allsegmenttokens;
        /// <summary>
        /// Scratch out-target for the per-exchange lookups in BuildUnderlyingAndCashTokens; it
        /// carries no meaning between calls.
        /// </summary>
        private static Dictionary<int, List<int>> value;
        private static Dictionary<string, int> _TickerForOMSbse;

        public static List<int> SegmentTokens(int segment)
        {
            return _allsegmenttokens.ContainsKey(segment) ? _allsegmenttokens[segment] : null;
        }

        /// <summary>
        /// Null when no loaded derivative names this token as its underlying; otherwise the live
        /// futures list, not a copy.
        /// </summary>
        public static List<int> UnderlyingFutures(int token)
        {
            return !_under.ContainsKey(token) ? null : _under[token][0];
        }

        /// <summary>
        /// True when some non-cash row names this token as its underlying, whether through futures
        /// or options.
        /// </summary>
        public static bool IsUnderlyingFutures(int token)
        {
            return  _under.ContainsKey(token) ; 
        }

        public static List<int> UnderlyingOptions(int token)
        {
            return !_under.ContainsKey(token) ? null : _under[token][1];
        }

        /// <summary>
        /// Live list of ExType C tokens for every exchange.
        /// </summary>
        public static List<int> CashTokens()
        {
            return _cmTokens;
        }

        /// <summary>
        /// Series XX rows whose OPType is XX.
        /// </summary>
        public static List<int> FutureTokens()
        {
            return _futTokens;
        }

        /// <summary>
        /// Series XX rows whose OPType is CE or PE.
        /// </summary>
        public static List<int> OptionTokens()
        {
            return _optTokens;
        }

        /// <summary>
        /// Filters cash tokens by fixed ranges: mid 1 takes tokens below 2000000, mid 2 takes
        /// 4000000 to 4999999 and mid 3 takes 5000000 to 5999999; any other mid gets an empty list.
        /// A new list is built on each call.
        /// </summary>
        public static List<int> CashTokens(int mid)
        {
            var ctkns = new List<int>();
            if (_cmTokens == null)
                return ctkns;
            foreach (int ctkn in _cmTokens)
            {
                if (mid == 1 && ctkn < 2000000)
                    ctkns.Add(ctkn);
                if (mid == 2 && (ctkn >= 4000000 && ctkn < 5000000))
                    ctkns.Add(ctkn);
                if (mid == 3 && (ctkn >= 5000000 && ctkn < 6000000))
                    ctkns.Add(ctkn);
            }
            return ctkns;
        }
        public static List<int> FODerivative()
        {
            return _foDerivative;
        }

        /// <summary>
        /// mid 1, 2 and 3 return the live NSE, BSE and MCX series XX lists; 0 or below gives null
        /// and any other value an empty list.
        /// </summary>
        public static List<int> FODerivative(int mid)
        {
            if (mid <= 0) return null;
            var tokens = new List<int>();
            switch (mid)
            {
                case 1:
                    tokens = _foDerivative;
                    break;
                case 2:
                    tokens = _bsEfoDerivative;
                    break;
                case 3:
                    tokens = _mcXfoderivative;
                    break;
            }
            return tokens;
        }

        public static List<int> CURDerivative()
        {
            return _curDerivative;
        }

        /// <summary>
        /// Reads any column by name for a token; empty text when _sm is not built, the token is
        /// unknown or the column does not exist.
        /// </summary>
        public static String Info(int token, String field)
        {
            if (_sm == null)
                return "";
            if (_sm.ContainsKey(token))
            {
                DataRow r = _sm[token];
                if (r.Table.Columns.Contains(field))
                    return r[field]?.ToString() ?? "";
            }
            return "";
        }

        /// <summary>
        /// The argument must be the ISIN followed by the exchange text, matching how
        /// UpdateTickerTokenMap stores keys; 0 when absent.
        /// </summary>
        public static int TokenISIN(String isin)
        {
            return ISINToken.ContainsKey(isin) ? ISINToken[isin] : 0;
        }

        public static String GetISINByToken(int token)
        {
            return _tokenISIN.ContainsKey(token) ? _tokenISIN[token] : "";
        }

        /// <summary>
        /// Maps TokenOriginal text to the Ticker of the first row loaded with it; empty for null,
        /// empty or unknown input.
        /// </summary>
        public static String SymbolName(string orgtoken)
        {
            if (!string.IsNullOrEmpty(orgtoken))
            {
                if (OrgtokenTicker.ContainsKey(orgtoken))
                    return OrgtokenTicker[orgtoken];
            }
            return "";
        }

        public static String IndeMapName(string IdxName)
        {
            if (!string.IsNullOrEmpty(IdxName))
            {
                if (_indexNameMap.ContainsKey(IdxName))
                    return _indexNameMap[IdxName];
            }
            return "";
        }

        /// <summary>
        /// Token of the first row loaded with that TokenOriginal text; 0 for null, empty or unknown
        /// input.
        /// </summary>
        public static int GetTokenByOrgToken(string orgtoken)
        {
            if (!string.IsNullOrEmpty(orgtoken))
            {
                if (OrgtokenToken.ContainsKey(orgtoken))
                    return OrgtokenToken[orgtoken];
            }
            return 0;
        }

        /// <summary>
        /// Tries ticker+series+exchange in _tickerToken first, then ticker.series-exchange in
        /// _allscripsToken, whose keys are built from Name rather than Ticker. For a mid named NSE,
        /// ABC with EQ tries ABCEQNSE and then ABC.EQ-NSE. Returns 0 when the maps are not built or
        /// nothing matches.
        /// </summary>
        public static int Token(int mid, String ticker, String series)
        {
            string exch = Core.UC.GetMarketName(mid);
            String tickerserExch = ticker + series + exch;
            int token = 0;
            if (_tickerToken == null)
                return 0;
            if (_tickerToken.ContainsKey(tickerserExch))
                return _tickerToken[tickerserExch];
            tickerserExch = ticker + "." + series + "-" + exch;
            if (_allscripsToken.ContainsKey(tickerserExch))
                return _allscripsToken[tickerserExch];
            if (series == "EQ")
            {
                tickerserExch = ticker + series + exch;
                if (_tickerToken.ContainsKey(tickerserExch))
                    return _tickerToken[tickerserExch];
                tickerserExch = ticker + "." + series + "-" + exch;
                if (_allscripsToken.ContainsKey(tickerserExch))
                    token = _allscripsToken[tickerserExch];
            }
            return token;
        }

        /// <summary>
        /// Uses the plain concatenation stored for series XX rows: pass empty optionType and
        /// strikePrice for futures, and the strike as the Single StrikePrice column prints it, so
        /// 100 rather than 100.00.
        /// </summary>
        public static int Token(string exchange, String ticker, String series, String expiry, String optionType, String strikePrice)
        {
            String tickerserexp = ticker + series + exchange + expiry + optionType + strikePrice;
            if (!_tickerToken.ContainsKey(tickerserexp))
                return 0;
            return _tickerToken[tickerserexp];
        }

        /// <summary>
        /// Looks up a prebuilt key. If the map is empty or not built, it shows a warning, logs out
        /// and ends the process with exit code 0 instead of returning.
        /// </summary>
        public static int Token(String midTickerSeries)
        {
            if (_tickerToken == null || _tickerToken.Count <= 0)
            {
                Core.ConfirmBox.Show("Scrip information not loaded\r\nPlease re-connect the application later", Core.ConfirmBox.Buttons.OK, Core.ConfirmBox.Icons.Warning);
                Core.WebProcess.Logout();
                Environment.Exit(0);
            }
            return !_tickerToken.ContainsKey(midTickerSeries)
                       ? 0
                       : _tickerToken[midTickerSeries];
        }

        /// <summary>
        /// TICKER still reads the Ticker column, because DataRow column lookup falls back to a
        /// case-insensitive match.
        /// </summary>
        public static String Ticker(int token)
        {
            if (_sm == null)
                return "";
            return !_sm.ContainsKey(token) ? "" : _sm[token]["TICKER"]?.ToString() ?? "";
        }

        /// <summary>
        /// Clears before adding, so a repeated DoInit does not raise duplicate-key errors from Add.
        /// </summary>
        private static void AddIndexnameMap()
        {
            _indexNameMap.Clear();
            _indexNameMap.Add("NIFTY", "NIFTY 50");
            _indexNameMap.Add("BANKNIFTY", "NIFTY BANK");
            _indexNameMap.Add("MIDCPNIFTY", "NIFTY MID SELECT");
            _indexNameMap.Add("FINNIFTY", "NIFTY FIN SERVICE");
            _indexNameMap.Add("NIFTYNXT50", "NIFTY NEXT 50");
        }

        public static String NestSymbolName(int token)
        {
            if (_sm == null)
                return "";
            return !_sm.ContainsKey(token) ? "" : _sm[token]["NTOMSSymbol"]?.ToString() ?? "";
        }

        /// <summary>
        /// Same result as NestSymbolName from the NTOMSSymbol column, using a single TryGetValue
        /// lookup.
        /// </summary>
        public static String KambalaSymbolName(int token)
        {
            if (_sm == null)
                return "";
            return _sm.TryGetValue(token, out var symbol) ? symbol["NTOMSSymbol"]?.ToString() ?? "" : "";


        }

        public static List<int> SpreadTokens()
        {
            return Spreadtokens;
        }

        /// <summary>
        /// Needs ProcessSpreadMaster to have run, because _spreadMasterdata is null before that.
        /// </summary>
        public static bool IsSpreadToken(int token)
        {
            return _spreadMasterdata.ContainsKey(token);
        }

        public static String SpreadName(int tok)
        {
            if (_spreadMasterdata == null || !_spreadMasterdata.ContainsKey(tok))
                return "";
            return _spreadMasterdata[tok].SymbolName;
        }

        public static SpreadSymbolInfo SpreadSymbolData(int tok)
        {
            return _spreadMasterdata.ContainsKey(tok) ? _spreadMasterdata[tok] : null;
        }

        /// <summary>
        /// Looks up by spread symbol name; the prices on this entry are the unscaled values that
        /// ProcessSpreadMaster stores.
        /// </summary>
        public static SpreadSymbolInfo SpreadSymbolval(string symname)
        {
            return _spreadMasterdataname.ContainsKey(symname) ? _spreadMasterdataname[symname] : null;
        }

        /// <summary>
        /// 0 when the market has no map or the NTOMSSymbol is not known for that market.
        /// </summary>
        public static int TokenNest(int mid, String nestSymbolName)
        {
            if (!_nestSymbolToken.ContainsKey(mid))
                return 0;
            if (!_nestSymbolToken[mid].ContainsKey(nestSymbolName))
                return 0;
            return !_nestSymbolToken[mid].ContainsKey(nestSymbolName)
                       ? 0
                       : _nestSymbolToken[mid][nestSymbolName];
        }

        /// <summary>
        /// Returns the live row, so changes made through it alter the master table itself.
        /// </summary>
        public static DataRow SymbolDetails(int token)
        {
            if (_sm == null)
                return null;
            return !_sm.ContainsKey(token)
                       ? null
                       : _sm[token];
        }

        public static bool Exist(int token)
        {
            return _sm != null && _sm.ContainsKey(token);
        }

        public static String Name(int token)
        {
            if (_sm == null)
                return "";
            return !_sm.ContainsKey(token) ? "" : _sm[token]["Name"]?.ToString() ?? "";
        }

        /// <summary>
        /// Any ExpDate other than 0 takes Name with every FUT removed. An unknown token has an
        /// empty ExpDate, takes the same branch and returns an empty Name.
        /// </summary>
        public static String DisplayName(int token)
        {
            if (ExpDate(token) != "0")
                return Name(token).Replace("FUT", "");
            return Ticker(token);
        }

        /// <summary>
        /// Turns yyyyMMdd text into a two-digit year plus the current culture's month abbreviation,
        /// and 0 into empty text. The input needs at least six characters that form a valid date,
        /// otherwise Substring or the DateTime constructor throws.
        /// </summary>
        private static string GetDisplayDate(string p)
        {
            if (p == "0")
                return "";
            int month, year, day;
            int.TryParse(p.Substring(0, 4), out year);
            int.TryParse(p.Substring(4, 2), out month);
            int.TryParse(p.Substring(6), out day);

            DateTime dt = new DateTime(year, month, day);
            return dt.ToString("yyMMM");

        }
        public static String MarketName(int token)
        {
            if (_sm == null)
                return "";
            return !_sm.ContainsKey(token) ? "" : _sm[token]["Exchange"]?.ToString() ?? "";
        }

        /// <summary>
        /// Market id resolved from the row's Exchange text; 0 for an unknown token.
        /// </summary>
        public static int MarketID(int token)
        {
            if (_sm == null)
                return 0;
            return !_sm.ContainsKey(token)
                       ? 0
                       : Core.UC.GetMarketID(_sm[token]["Exchange"]?.ToString() ?? "");
        }
        public static String ExType(int token)
        {
            if (_sm == null)
                return "";
            return !_sm.ContainsKey(token) ? "" : _sm[token]["ExType"]?.ToString() ?? "";
        }

        /// <summary>
        /// Returns the stored list itself, sorted in place, so callers share it and can change it;
        /// an unknown exchange gives a new empty list.
        /// </summary>
        public static List<String> AllSeries(String exchange)
        {
            List<String> allseries = new List<string>();

            if (ExchangeSeries == null)
                return allseries;
            if (ExchangeSeries.ContainsKey(exchange))
            {
                allseries = ExchangeSeries[exchange];
            }
            allseries.Sort();
            return allseries;
        }

        public static String Series(int token)
        {
            if (_sm == null)
                return "";
            return !_sm.ContainsKey(token) ? "" : _sm[token]["Series"]?.ToString() ?? "";
        }

        /// <summary>
        /// Reads ExtSeries, not Series.
        /// </summary>
        public static string ExchSeries(int token)
        {
            if (_sm == null)
                return "";
            return !_sm.ContainsKey(token) ? "" : _sm[token]["ExtSeries"]?.ToString() ?? "";
        }

        public static String StrikePrice(int token)
        {
            if (_sm == null)
                return "";
            return !_sm.ContainsKey(token) ? "" : _sm[token]["StrikePrice"]?.ToString() ?? "";
        }

        /// <summary>
        /// Unparsable text is treated as 0, which prints as 0.00 for two-decimal segments.
        /// </summary>
        public static string FormatPriceForSegment(int token, string value)
        {
            double.TryParse(value, out double price);
            return FormatPriceForSegment(token, price);
        }

        /// <summary>
        /// A segment 1 token with value 123450 gives 1234.50; a segment 3 token with the same value
        /// gives 12.3450.
        /// </summary>
        public static string FormatPriceForSegment(int token, double value)
        {
            int segment = Segment(token);
            return (value / Mult[segment]).ToString(Format[segment]);
        }

        public static string PriceFormatString(int token)
        {
            int segment = Segment(token);
            return Format[segment];
        }
        public static float SegmentMultiplier(int token)
        {
            int segment = Segment(token);
            return Mult[segment];
        }

        /// <summary>
        /// Like the other text getters here, returns empty text when _sm is not built or the token
        /// is unknown.
        /// </summary>
        public static String MktLot(int token)
        {
            if (_sm == null)
                return "";
            return !_sm.ContainsKey(token) ? "" : _sm[token]["MktLot"]?.ToString() ?? "";
        }

        public static String OPType(int token)
        {
            if (_sm == null)
                return "";
            return !_sm.ContainsKey(token) ? "" : _sm[token]["OPType"]?.ToString() ?? "";
        }

        public static String ExpDate(int token)
        {
            if (_sm == null)
                return "";
            return !_sm.ContainsKey(token) ? "" : _sm[token]["ExpDate"]?.ToString() ?? "";
        }

        public static String T2T(int token)
        {
            if (_sm == null)
                return "";
            return !_sm.ContainsKey(token) ? "" : _sm[token]["T2T"]?.ToString() ?? "";
        }

        public static String SType(int token)
        {
            if (_sm == null)
                return "";
            return !_sm.ContainsKey(token) ? "" : _sm[token]["SType"]?.ToString() ?? "";
        }

        /// <summary>
        /// Resolves the token's ticker and forwards it to Groups with the market id.
        /// </summary>
        public static int PeerGroupId(int mid, int token)
        {
            String ticker = Ticker(token);
            return Groups.PeerGroupId(mid, ticker);
        }

        public static List<int> PeerGroupList(int mid, int peerGroupId)
        {
            return Groups.PeerGroupList(mid, peerGroupId);
        }

        /// <summary>
        /// Underlying token as text; drow only accepts rows whose Underlying parsed, so a known
        /// token always gives digits.
        /// </summary>
        public static String UnderLyingToken(int token)
        {
            if (_sm == null)
                return "";
            return !_sm.ContainsKey(token) ? "" : _sm[token]["Underlying"]?.ToString() ?? "";
        }

        public static String AssetClass(int token)
        {
            if (_sm == null)
                return "";
            return !_sm.ContainsKey(token) ? "" : _sm[token]["AssetClass"]?.ToString() ?? "";
        }

        /// <summary>
        /// Underlyings of stock derivatives within fixed ranges: mid 1 takes 1000000 to 3999999,
        /// mid 2 takes 4000000 to 4999999 and mid 3 takes 5000000 to 5999999; any other mid gives
        /// an empty list.
        /// </summary>
        public static List<int> CashInFO(int mid)
        {
            var cash = new List<int>();
            foreach (int tk in Cifo)
            {
                if (mid == 1 && (tk >= 1000000 && tk < 4000000))
                        cash.Add(tk);
                if (mid == 2 && (tk >= 4000000 && tk < 5000000))
                        cash.Add(tk);
                if (mid == 3 && (tk >= 5000000 && tk < 6000000))
                    cash.Add(tk);
            }
            return cash;
        }


        /// <summary>
        /// Same ranges over Cifoidx, which holds underlyings of every derivative, not just stock
        /// ones.
        /// </summary>
        public static List<int> CashInFOwithIndex(int mid)
        {
            var cash = new List<int>();
            foreach (int tk in Cifoidx)
            {
                if (mid == 1 && (tk >= 1000000 && tk < 4000000))
                    cash.Add(tk);
                if (mid == 2 && (tk >= 4000000 && tk < 5000000))
                    cash.Add(tk);
                if (mid == 3 && (tk >= 5000000 && tk < 6000000))
                    cash.Add(tk);
            }
            return cash;
        }

        /// <summary>
        /// Returns the sorted tickers of underlyings found only in Cifoidx first, then the sorted
        /// stock underlyings. For mid 3 the stock part uses Name instead of Ticker, and names
        /// containing NSETEST or empty text are skipped. An exception is logged and the list is
        /// returned as far as it was built.
        /// </summary>
        public static List<string> CashInFoWithIndexTickerLists(int mid)
        {
            List<string> tickerList = new List<string>();

            try
            {
                List<int> idxtokenlist = CashInFOwithIndex(mid);
                List<int> Caslist = CashInFO(mid);

                List<int> excpeccashlist = idxtokenlist.Except(Caslist).ToList();

                List<string> idxtickersym = new List<string>();
                List<string> casspeclist = new List<string>();

                foreach (int token in Caslist)
                {
                    string tikr = mid == 3 ? Name(token) : Ticker(token);

                    if (!string.IsNullOrEmpty(tikr))
                    {
                        if (!tikr.Contains("NSETEST"))
                        {
                            idxtickersym.Add(tikr);

                        }

                    }
                }
                idxtickersym.Sort();

                foreach (int camtk in excpeccashlist)
                {
                    string exceccashsym = Ticker(camtk);
                    if (!string.IsNullOrEmpty(exceccashsym))
                    {
                       casspeclist.Add(exceccashsym);
                        
                    }
                }
                casspeclist.Sort();
                tickerList.AddRange(casspeclist);
                tickerList.AddRange(idxtickersym);
            }
            catch(Exception ex)
            {
                AppLogs.Logs.Error(ex);
            }

            return tickerList;
        }


        /// <summary>
        /// Months below 3 and month 3 both select futures (OPType XX) with that FOMonth; 99 selects
        /// CE and PE options with FOMonth 99; any other month gives an empty list. mid must be 1 or
        /// more, because FODerivative returns null for 0 or below.
        /// </summary>
        public static List<int> FutMonthToks(int mid, int month)
        {
            var futtoks = new List<int>();
            var foDerivative = FODerivative(mid);
            if (month < 3)
            {
                futtoks = foDerivative.Where(t => FOMonth(t) == month && OPType(t) == "XX").ToList();
            }
            else if (month == 3)
            {
                futtoks = foDerivative.Where(t => FOMonth(t) == month && OPType(t) == "XX").ToList();
            }
            else if (month == 99)
            {
                futtoks = foDerivative.Where(t => FOMonth(t) == month && (OPType(t) == "CE" || OPType(t) == "PE")).ToList();
            }
            return futtoks;
        }

        /// <summary>
        /// Null when the exchange or the InstType has no series XX rows; otherwise the live list.
        /// </summary>
        public static List<int> GetInstrumentTokens(string exchange, int instrument)
        {
            if (_instrumentTokens.ContainsKey(exchange) && _instrumentTokens[exchange].ContainsKey(instrument))
                return _instrumentTokens[exchange][instrument];
            return null;
        }
        /// <summary>
        /// Tokens 2700001 to 2799999 return 2 and 3700001 to 3799999 return 3 without a lookup; any
        /// other token gets its Segment column, or 0 when _sm is not built or the token is unknown.
        /// </summary>
        public static int Segment(int token)
        {
            int seg = 0;
            if (token > 2700000 && token < 2800000) //bse equity
                return 2;
            if (token > 3700000 && token < 3800000) //bse derivative
                return 3;
            if (_sm == null)
                return 0;
            if (_sm.TryGetValue(token, out DataRow sm))
                int.TryParse(_sm[token]["Segment"]?.ToString() ?? "", out seg);
            return seg;
        }

        /// <summary>
        /// InstType of the row, or 0 when it is unknown or does not parse.
        /// </summary>
        public static int InstrumentType(int token)
        {
            int instype = 0;
            if (_sm == null)
                return 0;
            if (_sm.TryGetValue(token, out DataRow sm))
                int.TryParse(_sm[token]["InstType"]?.ToString() ?? "", out instype);
            return instype;
        }

        public static int TokenOriginal(int token)
        {
            int tokenOriginal = 0;
            if (_sm == null)
                return 0;
            if (_sm.TryGetValue(token, out DataRow sm))
                int.TryParse(_sm[token]["TokenOriginal"]?.ToString() ?? "", out tokenOriginal);
            return tokenOriginal;
        }

        /// <summary>
        /// FOMonth of the row, or 0 when the token is unknown.
        /// </summary>
        public static int FOMonth(int token)
        {
            int foMonth = 0;
            if (_sm == null || _sm.Count < 19)
                return 0;
            if (_sm.TryGetValue(token, out DataRow sm))
                int.TryParse(_sm[token]["FOMonth"]?.ToString() ?? "", out foMonth);
            return foMonth;
        }

        /// <summary>
        /// Queries _dtScrip directly, doubling single quotes in each value; ExpDate is compared
        /// against the integer column, so pass yyyyMMdd digits. Returns the first matching row's
        /// FOMonth, or 0 when no row matches or the table is empty.
        /// </summary>
        public static int FOMonth(string exchange, String ticker, String expiryDate)
        {
            if (_dtScrip == null || _dtScrip.Rows.Count <= 0)
                return 0;
            DataRow[]? row = _dtScrip.Select("Ticker = '" + (ticker ?? "").Replace("'", "''") + "' AND ExpDate = '" + (expiryDate ?? "").Replace("'", "''") + "' AND Exchange = '" + (exchange ?? "").Replace("'", "''") + "'");
            if (row.Length == 0)
                return 0;
            int.TryParse(row[0]["FOMonth"]?.ToString() ?? "", out int foMonth);
            return foMonth;
        }

        /// <summary>
        /// Ticksize is stored as text and parsed here; 0 when it is missing or unparsable.
        /// </summary>
        public static double Ticksize(int token)
        {
            if (_sm == null)
                return 0;

            double ticksize = 0;

            if (_sm.TryGetValue(token, out DataRow sm))
                double.TryParse(_sm[token]["Ticksize"]?.ToString() ?? "", out ticksize);

            return ticksize;
        }

        /// <summary>
        /// insid 1 gives EQUITY and 10 gives FUTIRD; 0, negative values or anything above 10 give
        /// empty text.
        /// </summary>
        public static String insname(int insid)
        {
            String insName = "";
            if (insid - 1 < Instrumentname.Length && insid > 0)
                insName = Instrumentname[insid - 1];
            return insName;
        }

        /// <summary>
        /// The key is the ticker followed by the exchange, such as ABCNSE; returns a copy as an
        /// array, or null when the key is unknown.
        /// </summary>
        public static String[] GetSeriesTicker(String tickermarketname)
        {
            return _seriesTicker.ContainsKey(tickermarketname) ? _seriesTicker[tickermarketname].ToArray() : null;
        }

        /// <summary>
        /// Name of the Instrument enum member whose value equals InstType; empty text for 0 or
        /// below, and null from Enum.GetName when no member has that value.
        /// </summary>
        public static String GetInstrumentName(int token)
        {
            int instype = InstrumentType(token);
            if (instype <= 0)
                return "";
            return Enum.GetName(typeof(Instrument), instype);
        }

        /// <summary>
        /// 0 when the token has no contract info; otherwise the stored MinLotQty.
        /// </summary>
        public static int CommodityQuatationUnit(int token)
        {
            if (!_commContractInfo.ContainsKey(token))
                return 0;
            return _commContractInfo[token].MinLotQty;
        }

        public static string CommodityDeliverUnit(int token)
        {
            if (!_commContractInfo.ContainsKey(token))
                return "";
            return _commContractInfo[token].DeliverUnit;
        }

        /// <summary>
        /// Returns the stored QtyFreeze text, or empty text when the token has no contract info.
        /// </summary>
        public static string CommodityPriceUnit(int token)
        {
            if (!_commContractInfo.ContainsKey(token))
                return "";
            return _commContractInfo[token].QtyFreeze;
        }

        public static string CommodityQuantityUnit(int token)
        {
            if (!_commContractInfo.ContainsKey(token))
                return "";
            return _commContractInfo[token].QtyUnit;
        }

        public static Contractinfo CommodityInfo(int token)
        {
            if (_commContractInfo.ContainsKey(token))
                return _commContractInfo[token];
            return null;
        }

        /// <summary>
        /// The key includes the 5000000 offset added in BuildDPR; empty text when there is no band.
        /// </summary>
        public static String GetDpr(int token)
        {
            if (!CommDprInfo.ContainsKey(token))
                return "";
            return CommDprInfo[token];
        }
        /// <summary>
        /// 1 when the token has no contract info, so multiplying by the result leaves a value
        /// unchanged.
        /// </summary>
        public static double CommodityMultiplier(int token)
        {
            return _commContractInfo.ContainsKey(token) ? _commContractInfo[token].Multiplier : 1;
        }

        public static String CommodityStartDt(int token)
        {
            if (!_commContractInfo.ContainsKey(token))
                return "";
            return _commContractInfo[token].DelStartDate;
        }

        public static String CommodityEndDt(int token)
        {
            if (!_commContractInfo.ContainsKey(token))
                return "";
            return _commContractInfo[token].DelEndDate;
        }

        /// <summary>
        /// Maps the instrument name to one letter: stock and index derivatives give D, EQUITY gives
        /// E, currency codes and FUTIRD give C, commodity codes give M, and any other name gives
        /// empty text.
        /// </summary>
        public static String GetSegmentName(int token)
        {
            string instname = GetInstrumentName(token);
            string segmentname = "";
            switch (instname.ToUpper())
            {
                case "OPTSTK":
                case "OPTIDX":
                case "FUTSTK":
                case "FUTIDX":
                    segmentname = "D";
                    break;
                case "EQUITY":
                    segmentname = "E";
                    break;
                case "FUTCUR":
                case "OPTCUR":
                case "FUTIRD":
                    segmentname = "C";
                    break;
                case "FUTCOM":
                case "OPTFUT":
                case "OPTCOM":
                    segmentname = "M";
                    break;

            }
            return segmentname;

        }
        /// <summary>
        /// Series accepted by IsValidSearchSeries, matched exactly and case-sensitively by the
        /// default string comparer.
        /// </summary>
        public static readonly HashSet<string> ValidSearchSeries = new() { "EQ", "BE", "BZ", "SM", "ST", "SO" };


        public static bool IsValidSearchSeries(String series)
        {
            return ValidSearchSeries.Contains(series);
        }
    }

}
