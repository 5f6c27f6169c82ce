/*
 * Loads compressed end-of-day files for each active market from the shared data folder and turns
 * them into static lookup tables of previous-day prices, volumes, open interest, option prices,
 * pivot-style support and resistance levels and spot prices. LoadData drives everything: for each
 * market it sets the shared _mid, feeds the decompressed EOD text to the cash, F&O and level
 * parsers, then reads the option and weekly/monthly level files. ProcessCashData and
 * ProcessRSIData read _mid rather than a parameter, so it must be set before they run. Most tables
 * keep the first row seen for a key, and the getters return 0, an empty object or null when a key
 * is absent. UpdatePrevOIData, hooked to an event in the static constructor, re-reads the files to
 * push previous-day open interest into Symbol.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using AppLogs;
using Core;
using Data;
using X.Pack;
using WL;
using System.IO;
using System.Runtime.CompilerServices;

namespace ExData
{
    public class EODDatas
    {
        /// <summary>
        /// Folder for every file read here; names are built by appending a market ID and a suffix,
        /// so market 2's daily file is Path + "2.EOD.txt".
        /// </summary>
        private static readonly string Path = LoginManager.AllUsersPath + "\\Data\\";

        /// <summary>
        /// Market ID to ticker key to daily high, low, close and related values. The key is column
        /// 0 with a space and the series appended unless the series is empty or "-", so ticker
        /// "ABC" in series "EQ" is stored as "ABC EQ". Both cash rows and option rows land here
        /// through ProcessRSIData.
        /// </summary>
        private static readonly Dictionary<int, Dictionary<string, rsdata>> DataEod =
            new Dictionary<int, Dictionary<string, rsdata>>();

        /// <summary>
        /// Market ID to formatted daily levels. Keys are the DataEod keys with every space removed
        /// when a series was appended, so the same row is "ABC EQ" in DataEod but "ABCEQ" here;
        /// lookups through GetMRSdata and GetRSValues must use this form.
        /// </summary>
        private static readonly Dictionary<int, Dictionary<string, MRSData>> DataMrs =
            new Dictionary<int, Dictionary<string, MRSData>>();

        /// <summary>
        /// Market ID to option name (column 1 of the options file) to open interest and its change;
        /// the first row for a name is kept.
        /// </summary>
        private static readonly Dictionary<int, Dictionary<string, optdata>> DataEodOpt =
            new Dictionary<int, Dictionary<string, optdata>>();

        /// <summary>
        /// Option name to previous-day open, high, low and close plus open interest. It is not
        /// split by market, so when names repeat across markets the first one loaded wins. Only
        /// rows with more than six columns contribute.
        /// </summary>
        private static readonly Dictionary<string, EODOptionsDataStructute> DataEodOptohlc =
            new Dictionary<string, EODOptionsDataStructute>();

        /// <summary>
        /// Token to previous-day cash row from the first section of each EOD file. ProcessCashData
        /// sets this to null when it fails, which is why the token getters check for null.
        /// </summary>
        private static Dictionary<int, EODDataStructute> _eoddata = new Dictionary<int, EODDataStructute>();

        /// <summary>
        /// Token to spot price, name and month from the single MCX spot file; the first row per
        /// token is kept.
        /// </summary>
        private static Dictionary<int, MCXSpotUpdate> _mcxSpotdata = new Dictionary<int, MCXSpotUpdate>();

        /// <summary>
        /// Raw column-0 ticker to previous-day values from the F&amp;O sections of each EOD file;
        /// keys are not trimmed.
        /// </summary>
        private static readonly Dictionary<string, EODDataStructute> FnOEoddata =
            new Dictionary<string, EODDataStructute>();

        //Below is to get All Eod Tokens

        private static readonly Dictionary<int, List<int>> EodToken = new Dictionary<int, List<int>>();

        /// <summary>
        /// Every token added to _eoddata, across all markets, in load order.
        /// </summary>
        private static readonly List<int> EodMktToken = new List<int>();

        /// <summary>
        /// Market currently being processed. LoadData and UpdatePrevOIData set it inside their
        /// loops; ProcessCashData and ProcessRSIData use it to key their tables and resolve tokens,
        /// so calling them without setting it stores data under whatever market was set last.
        /// </summary>
        private static int _mid;
        /// <summary>
        /// File date from the first line of each market's EOD file, indexed directly by market ID.
        /// LoadData creates it with six slots, so IDs 0 to 5 fit; it is null until LoadData runs.
        /// </summary>
        private static string[] _eodfiledate;
        /// <summary>
        /// Market ID to key to classic levels, where each RslData holds a weekly part filled by
        /// WKRSData and a monthly part filled by MonthRSData.
        /// </summary>
        private static readonly Dictionary<int, Dictionary<string, RslData>> WkMnRslDatas =
            new Dictionary<int, Dictionary<string, RslData>>();

        /// <summary>
        /// Same layout as WkMnRslDatas but filled from the Fibonacci level files.
        /// </summary>
        private static readonly Dictionary<int, Dictionary<string, RslData>> FiboWkMnRslDatas =
            new Dictionary<int, Dictionary<string, RslData>>();

        /// <summary>
        /// Exchange name to market-wide activity totals computed in ProcessCashData. Unlike the
        /// other tables it is a ConcurrentDictionary, and existing entries are updated in place.
        /// </summary>
        private static ConcurrentDictionary<string, MarketActivityForFlashData> mktActivityForNewFlashUi = new ConcurrentDictionary<string, MarketActivityForFlashData>();

        /// <summary>
        /// Runs once before the class is first used, so UpdatePrevOIData is registered even if
        /// LoadData is never called.
        /// </summary>
        static EODDatas()
        {
            Core.EventManager.Add("OnUpdatePrevOI", UpdatePrevOIData);
        }

        /// <summary>
        /// Builds every table in one pass. For each active-market index it resolves the market ID,
        /// and only when that market's EOD file exists does it also read the options and
        /// weekly/monthly level files. Tables are not cleared, so calling it again keeps entries
        /// from the first call wherever a parser adds only absent keys, while _eodfiledate is
        /// recreated empty.
        /// </summary>
        public static void LoadData()
        {
            var actmktcnt = UC.GetActiveMktCount();
            _eodfiledate = new string[6];
            for (var i = 0; i < actmktcnt; i++)
            {
                // Shared state: the parsers called below read _mid, not a parameter.
                _mid = UC.GetAciveMktID(i);
                var eodFile = Path + _mid + ".EOD.txt";
                if (File.Exists(eodFile))
                {
                    // The same decompressed text goes to three parsers, each reading a different
                    // part: the cash parser reads the first "||" section, the F&O parser the later
                    // sections, and the level parser every line.
                    var all = Compression.Decompress(File.ReadAllBytes(eodFile));
                    ProcessCashData(all);
                    ProcessFnOData(all);
                    ProcessRSIData(all);
                    ProcessOptData(_mid);
                    // Weekly levels must load before monthly ones: WKRSData adds only absent keys,
                    // while MonthRSData merges into an existing entry and keeps its weekly part.
                    // In the other order, weekly rows for keys already present would be dropped.
                    ProcessWkRsData(_mid);
                    ProcessMthRsData(_mid);
                }
            }
            // Spot prices come from one file rather than one per market, so this runs once after
            // the loop.
            ProcessMcxSpotData();
        }
        /// <summary>
        /// this procedure in stores all the spot price in memory that are comming from files.
        /// </summary>
        private static void ProcessMcxSpotData()
        {
            // Any exception ends the parse and is logged; rows added before it stay in
            // _mcxSpotdata.
            try
            {
                var eodFile = Path + "MCXSpot.txt";
                if (!File.Exists(eodFile))
                    return;

                var all = Compression.Decompress(File.ReadAllBytes(eodFile));
                // Lines are split on CRLF only, with empty lines dropped, so a file with bare LF
                // endings arrives as a single line and is skipped with row 0.
                var data = all.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                if (data.Length < 1)
                    return;

                // Row 0 is always skipped, as are lines starting with "#"; each remaining row is
                // name, spot price, month.
                for (var i = 1; i < data.Length; i++)
                {
                    if (data[i].StartsWith("#")) continue;
                    var lst = data[i].Split(Spl, StringSplitOptions.None);
                    if (lst.Length < 3) continue;

                    // Series "EQ" is tried first and GetToken then falls back to its other series;
                    // rows whose name resolves to no token are dropped.
                    var token = GetToken(3, lst[0], "EQ");//here we are passing 3 because we are getting only mcx data from file

                    if (token == 0) continue;

                    // An unparsable price is stored as 0, which getMcxSpotPrice cannot tell apart
                    // from a missing token.
                    double.TryParse(lst[1], out var spotprice);

                    var name = lst[0].ToString().Trim();
                    var month = lst[2].ToString().Trim();

                    // Different rows resolving to the same token keep the first.
                    if (_mcxSpotdata.ContainsKey(token))
                        continue;

                    _mcxSpotdata.Add(token, new MCXSpotUpdate(name, spotprice, month));
                }
            }
            catch (Exception ex)
            {
                Logs.Write("An error occurred while processing MCXSpotData: " + ex.Message);
            }
        }

        /// <summary>
        /// Event handler; obj is not read. For each active market with an EOD file it reads column
        /// 10 of every row with at least 11 columns as previous open interest and pushes it to
        /// Symbol under the token of columns 0 and 1. An unparsable value pushes 0.
        /// </summary>
        private static void UpdatePrevOIData(object obj)
        {
            var actmktcnt = UC.GetActiveMktCount();
            for (var i = 0; i < actmktcnt; i++)
            {
                _mid = UC.GetAciveMktID(i);
                var eodFile = Path + _mid + ".EOD.txt";
                if (File.Exists(eodFile))
                {
                    using (var stringReader = new StringReader(Compression.Decompress(File.ReadAllBytes(eodFile))))
                    {
                        // An exception stops reading this file without logging; updates already
                        // pushed stay.
                        try
                        {
                            string strDecompressFileData;
                            while ((strDecompressFileData = stringReader.ReadLine()) != null)
                            {
                                if (string.IsNullOrEmpty(strDecompressFileData)) continue;
                                var lst0 = strDecompressFileData.Trim().Split(',');
                                if (lst0.Length < 11) continue;
                                uint.TryParse(lst0[10].Trim(), out var openInt);
                                Symbol.UpdatePrevOI(Symbols.Symbols.Token(_mid, lst0[0].Trim(), lst0[1].Trim()), openInt);
                            }
                        }
                        catch
                        {
                            // ignored
                        }
                    }
                    // Reruns the option parser for every active market, which also pushes option
                    // open interest. It sits inside the outer loop, so with N markets having EOD
                    // files each option file is parsed N times; tables that add only absent keys
                    // are unchanged by the repeats.
                    for (var j = 0; j < actmktcnt; j++)
                    {
                        ProcessOptData(UC.GetAciveMktID(j));
                    }
                }
            }
        }
        /// <summary>
        /// Section 0 of the "||" split is the cash section handled by ProcessCashData, so F&amp;O
        /// parsing starts at section 1, and with fewer than two sections there is nothing to read.
        /// Rows need 13 columns; columns 2 to 6 give open, high, low, close and volume, and columns
        /// 10 and 11 the last two stored values.
        /// </summary>
        private static void ProcessFnOData(string all)
        {
            var data = all.Split(new[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
            if (data.Length < 2) return;
            for (var i = 1; i < data.Length; i++)
            {
                foreach (var item in data[i].Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var lst = item.Split(Spl, StringSplitOptions.None);
                    if (lst.Length < 13) continue;

                    var ticker = lst[0];
                    double open, high, low, close, volume;
                    double.TryParse(lst[2], out open);
                    double.TryParse(lst[3], out high);
                    double.TryParse(lst[4], out low);
                    double.TryParse(lst[5], out close);
                    double.TryParse(lst[6], out volume);
                    double gddvol, trdqty;
                    double.TryParse(lst[10], out gddvol);
                    double.TryParse(lst[11], out trdqty);
                    if (FnOEoddata.ContainsKey(ticker)) continue;
                    // Passes 0 where ProcessCashData passes change, change percent, open interest
                    // and ATP; the first row for a ticker wins.
                    FnOEoddata.Add(ticker, new EODDataStructute(open, high, low, close, volume, 0, 0, 0, gddvol, trdqty, 0));
                }
            }
        }

        /// <summary>
        /// Reads the market's options file, first running the text through ProcessRSIData in option
        /// mode for daily levels, then re-reading it for open interest and option OHLC.
        /// ProcessRSIData keys by _mid, while this method's own tables use mkid. Rows need six
        /// columns: 1 name, 2 ticker, 3 close, 4 open interest, 5 change in open interest, and
        /// optionally 6 to 8 open, high and low.
        /// </summary>
        public static void ProcessOptData(int mkid)
        {
            var eodOptFile = Path + mkid + ".EODOptions.txt";
            if (!File.Exists(eodOptFile)) return;
            var all = Compression.Decompress(File.ReadAllBytes(eodOptFile));
            if (string.IsNullOrEmpty(all)) return;
            // Deletes every "||" that is immediately followed by a line break, together with that
            // line break, before trimming the ends.
            all = all.Replace("||\r\n", "");
            all = all.Trim();
            ProcessRSIData(all, true);

            using (var stringReader = new StringReader(all))
            {
                try
                {
                    string strDecompressFileData;
                    while ((strDecompressFileData = stringReader.ReadLine()) != null)
                    {
                        if (string.IsNullOrEmpty(strDecompressFileData)) continue;
                        var lst0 = strDecompressFileData.Trim().Split(',');
                        if (lst0.Length < 6) continue;

                        var optitem = new optdata();
                        var ticker = lst0[2].Trim();
                        var name = lst0[1].Trim();
                        var token = Symbols.Symbols.Token(mkid, name.Trim(), ticker);

                        // Unparsable values become 0.
                        float.TryParse(lst0[4].Trim(), out optitem.Openint);
                        float.TryParse(lst0[5].Trim(), out optitem.chgopenint);
                        // Pushed for every row, including later duplicates whose optdata is not
                        // stored because DataEodOpt keeps the first.
                        Symbol.UpdatePrevOI(token, (uint)optitem.Openint);

                        Dictionary<string, optdata> data;
                        if (DataEodOpt.ContainsKey(mkid))
                        {
                            data = DataEodOpt[mkid];
                            if (!data.ContainsKey(name))
                                data.Add(name, optitem);
                        }
                        else
                        {
                            data = new Dictionary<string, optdata> { { name, optitem } };
                            DataEodOpt.Add(mkid, data);
                        }

                        if (lst0.Length > 6)
                        {
                            double.TryParse(lst0[6], out var open);
                            double.TryParse(lst0[7], out var high);
                            double.TryParse(lst0[8], out var low);
                            // Close comes from column 3, ahead of the open, high and low columns.
                            double.TryParse(lst0[3], out var close);

                            if (!DataEodOptohlc.ContainsKey(name))
                            {
                                DataEodOptohlc.Add(name,
                                    new EODOptionsDataStructute(open, high, low, close, optitem.Openint,
                                        optitem.chgopenint));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // One bad row ends the rest of the file; rows already stored stay.
                    Logs.Write(ex);
                }
            }
        }

        private static void ProcessCashData(string all)
        {
            if (string.IsNullOrEmpty(all)) return;
            try
            {
                var exchName = UC.GetMarketName(_mid);
                var data = all.Split(new[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                if (data.Length < 1) return;
                var dt = data[0].Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                if (dt.Length < 1) return;
                // Shared dictionary owned by LoginManager; the line below writes into it, so a
                // date filled in here is visible to every other reader of LTDateFromServer.
                var ltd = LoginManager.LTDateFromServer;
                // The server's last trading day of the market is the day its EOD file is for.
                if (ltd != null && !ltd.ContainsKey(_mid) && DateTime.TryParseExact(dt[0].Trim(), "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var eodDay))
                    ltd[_mid] = eodDay;
                // Reached when there is no server date map or the date line did not parse; loading
                // continues and only _isDateOk records the problem.
                if (ltd == null || !ltd.ContainsKey(_mid))
                {
                    AppLogs.Logs.Write(new Exception(), "Either LTD of Mid(" + _mid + ") not in VT file");
                    _isDateOk = false;
                }
                if (ltd != null && ltd.ContainsKey(_mid))
                {
                    // ltdate comes from DateTime formatting and is never empty, so the check below
                    // fires only when the trimmed date line is empty.
                    var ltdate = ltd[_mid].ToString("yyyyMMdd");
                    var eoddate = dt[0].Trim();
                    if (string.IsNullOrEmpty(ltdate) || string.IsNullOrEmpty(eoddate))
                    {
                        try
                        {
                            AppLogs.Logs.Write("Date Mismatch for LTD:" + ltdate + " , EOD Date:" + eoddate);
                        }
                        catch
                        {
                            AppLogs.Logs.Write("Either LTD not in VT file of LTD not in EOD file");
                        }
                        _isDateOk = false;
                    }
                    try
                    {
                        // Indexed by market ID; an ID of 6 or more throws, is logged here, and
                        // does not stop the row parsing below.
                        _eodfiledate[_mid] = eoddate;
                    }
                    catch (Exception e)
                    {
                        AppLogs.Logs.Write(e);
                    }
                }

                double ttlTrdedQty = 0, gstTrdedQty = 0;
                var eodtokenlist = new List<int>();
                // Columns: 0 ticker, 1 series, 2 to 6 open, high, low, close, volume, 7 change, 8
                // change percent, 9 open interest, 10 to 12 the remaining three values. Rows with
                // fewer than 13 columns or no resolvable token are skipped.
                for (var i = 1; i < dt.Length; i++)
                {
                    var lst = dt[i].Split(Spl, StringSplitOptions.None);

                    if (lst.Length < 13) continue;
                    var token = GetToken(_mid, lst[0], lst[1]);
                    if (token == 0) continue;

                    double open, high, low, close, volume;
                    double.TryParse(lst[2], out open);
                    double.TryParse(lst[3], out high);
                    double.TryParse(lst[4], out low);
                    double.TryParse(lst[5], out close);
                    double.TryParse(lst[6], out volume);
                    double change, chgper, openint;
                    double.TryParse(lst[7], out change);
                    double.TryParse(lst[8], out chgper);
                    double.TryParse(lst[9], out openint);
                    double gddvol, grsDeliv, atp;
                    double.TryParse(lst[10], out gddvol);
                    double.TryParse(lst[11], out grsDeliv);
                    double.TryParse(lst[12], out atp);
                    // The first row per token wins, and only newly stored rows count toward the
                    // totals and token lists.
                    if (_eoddata.ContainsKey(token)) continue;
                    _eoddata.Add(token, new EODDataStructute(open, high, low, close, volume, change, chgper, openint, gddvol, grsDeliv, atp));
                    EodMktToken.Add(token);
                    eodtokenlist.Add(token);
                    // Column 7 is summed into gstTrdedQty, which is published below as the gross
                    // delivered quantity.
                    ttlTrdedQty += volume;
                    gstTrdedQty += change;
                }
                // Percent of the column-7 total over the volume total. Totals of 2,000,000 volume
                // and 500,000 give 25.00, and both totals are then shown divided by 100000 as
                // "20.00" and "5.00". With no rows stored, 0/0 in double gives NaN rather than
                // throwing.
                var delivPerc = (gstTrdedQty / ttlTrdedQty) * 100;
                ttlTrdedQty = ttlTrdedQty / 100000;
                gstTrdedQty = gstTrdedQty / 100000;
                // Keyed by the market's name, so two market IDs with the same name share one
                // entry, the later call overwriting it.
                UpdateNewFlashUIMarketActivityData(exchName, delivPerc.ToString("F2"), ttlTrdedQty.ToString("F2"), gstTrdedQty.ToString("F2"));

                // The first list stored for a market is kept on reload.
                if (!EodToken.ContainsKey(_mid))
                    EodToken.Add(_mid, eodtokenlist);
            }
            catch (Exception ex)
            {
                // Nulling this makes the token getters return 0; EodMktToken and EodToken keep
                // whatever was added before the failure.
                _eoddata = null;
                AppLogs.Logs.Write(ex);
                _isDateOk = false;
            }
        }

        /// <summary>
        /// Creates the entry for a new exchange or overwrites the three totals on the existing
        /// object in place, so a reference returned earlier by GetNewFlashUIMarketActivityData sees
        /// the new values.
        /// </summary>
        public static void UpdateNewFlashUIMarketActivityData(string name, string delivPerc, string ttlTrdedQty, string grossDelivQty)
        {
            var data = mktActivityForNewFlashUi.AddOrUpdate(name, s => new MarketActivityForFlashData
            {
                Exchange = name,
                TotalTradedQty = ttlTrdedQty,
                GrossDelivQty = grossDelivQty,
                DeliveryPercent = delivPerc
            }, (s, oldValue) =>
            {
                oldValue.TotalTradedQty = ttlTrdedQty;
                oldValue.GrossDelivQty = grossDelivQty;
                oldValue.DeliveryPercent = delivPerc;
                return oldValue;
            });
        }

        /// <summary>
        /// Returns null for an exchange name never published.
        /// </summary>
        public static MarketActivityForFlashData GetNewFlashUIMarketActivityData(string key)
        {
            return (mktActivityForNewFlashUi.TryGetValue(key, out var ldp))
                ? ldp
                : null;
        }
        /// <summary>
        /// Turns each line with at least seven columns into daily high/low/close values in DataEod
        /// and formatted pivot levels in DataMrs, both under _mid. Cash mode reads 3 high, 4 low, 5
        /// close, 6 volume and 10 open interest with the key from columns 0 and 1; option mode
        /// reads 7 high, 8 low and 3 close with the key from columns 1 and 2. In both modes open
        /// comes from column 2 and the token from columns 0 and 1.
        /// </summary>
        private static void ProcessRSIData(string eodData, bool option = false)
        {
            if (string.IsNullOrEmpty(eodData)) return;

            // Same marker removal as ProcessOptData; text that is only markers and whitespace
            // returns here.
            eodData = eodData.Replace("||\r\n", "");
            eodData = eodData.Trim();
            if (string.IsNullOrEmpty(eodData)) return;

            using (var stringReader = new StringReader(eodData))
            {
                try
                {
                    string strDecompressFileData;
                    while ((strDecompressFileData = stringReader.ReadLine()) != null)
                    {
                        if (string.IsNullOrEmpty(strDecompressFileData)) continue;
                        var lst0 = strDecompressFileData.Trim().Split(',');
                        if (lst0.Length < 7) continue;

                        var rsvalues = new rsdata();
                        var series = lst0[1].Trim();
                        var ticker = lst0[0].Trim();
                        // Ticker "ABC" with series "EQ" gives key "ABC EQ"; series "-" or empty
                        // leaves "ABC".
                        if (!string.IsNullOrEmpty(series) && series != "-") ticker = ticker + " " + series;

                        if (option)
                        {
                            ticker = lst0[1].Trim();
                            series = lst0[2].Trim();
                            if (!string.IsNullOrEmpty(series) && series != "-") ticker = ticker + " " + series;
                            float.TryParse(lst0[7].Trim(), out rsvalues.high);
                            float.TryParse(lst0[8].Trim(), out rsvalues.low);
                            float.TryParse(lst0[3].Trim(), out rsvalues.close);
                        } else
                        {
                            float.TryParse(lst0[3].Trim(), out rsvalues.high);
                            float.TryParse(lst0[4].Trim(), out rsvalues.low);
                            float.TryParse(lst0[5].Trim(), out rsvalues.close);
                            float.TryParse(lst0[6].Trim(), out rsvalues.volume);
                            float.TryParse(lst0[10].Trim(), out rsvalues.openInterest);
                        }

                        var token = Symbols.Symbols.Token(_mid, lst0[0].Trim(), lst0[1].Trim());
                        // Option mode never sets openInterest, so only cash rows with positive
                        // open interest push a value here.
                        if (rsvalues.openInterest > 0.0f)
                            Symbol.UpdatePrevOI(token, (uint)rsvalues.openInterest);

                        Dictionary<string, rsdata> data;
                        if (DataEod.ContainsKey(_mid))
                        {
                            data = DataEod[_mid];
                            if (!data.ContainsKey(ticker))
                                data.Add(ticker, rsvalues);
                        }
                        else
                        {
                            data = new Dictionary<string, rsdata> { { ticker, rsvalues } };
                            DataEod.Add(_mid, data);
                        }

                        //calCulating MRSData
                        float.TryParse(lst0[2].Trim(), out var open);
                        var high = rsvalues.high;
                        var low = rsvalues.low;
                        var close = rsvalues.close;
                        float sl3 = 0, sl2 = 0, sl1 = 0, pp = 0, rl1 = 0, rl2 = 0, rl3 = 0;

                        double fsl3 = 0, fsl2 = 0, fsl1 = 0,
                            frl1 = 0, frl2 = 0, frl3 = 0;

                        // DataMrs keys drop every space when a series was appended, so they differ
                        // from the DataEod key for the same row.
                        if (!string.IsNullOrEmpty(series) && series != "-")
                            ticker = ticker.Replace(" ", "");

                        MRSData tempdata;
                        // With a zero high or low every level stays 0 and is still stored, so a
                        // lookup finds a record of zeros rather than nothing.
                        if (high != 0 && low != 0)
                        {
                            // A non-empty dynamic-formula set replaces the classic pivot formulas
                            // for every row; the Fibonacci levels below always use the resulting
                            // pp.
                            if (WList.DynFrmlPFData != null && WList.DynFrmlPFData.Count > 0)
                            {
                                CalcRsDynFrml(open, high, low, close, ref sl3, ref sl2, ref sl1, ref pp, ref rl1,
                                    ref rl2, ref rl3);
                            }
                            else
                            {
                                // Classic pivots. With high 110, low 90 and close 100: pp 100, rl1
                                // 110, sl1 90, rl2 120, sl2 80, rl3 130, sl3 70.
                                pp = (high + low + close) / 3;
                                rl1 = 2 * pp - low;
                                sl1 = 2 * pp - high;
                                rl2 = pp - sl1 + rl1;
                                sl2 = pp - (rl1 - sl1);
                                rl3 = high + 2 * (pp - low);
                                sl3 = low - 2 * (high - pp);
                            }

                            // Fibonacci levels at 0.382, 0.618 and 1.0 of the day's range around
                            // pp. With the example above the range is 20, giving fsl1 92.36, fsl2
                            // 87.64, fsl3 80, frl1 107.64, frl2 112.36 and frl3 120.
                            var diff = high - low;
                            fsl1 = pp - 0.382 * diff;
                            fsl2 = pp - 0.618 * diff;
                            fsl3 = pp - 1.000 * diff;
                            frl1 = pp + 0.382 * diff;
                            frl2 = pp + 0.618 * diff;
                            frl3 = pp + 1.000 * diff;
                        }

                        // Levels are stored as strings in the token's price format; GetRSValues
                        // and GetPPValue parse them back, so precision is limited to that format.
                        tempdata = new MRSData
                        {
                            sl3 = sl3.ToString(Symbols.Symbols.PriceFormatString(token)),
                            sl2 = sl2.ToString(Symbols.Symbols.PriceFormatString(token)),
                            sl1 = sl1.ToString(Symbols.Symbols.PriceFormatString(token)),
                            pp = pp.ToString(Symbols.Symbols.PriceFormatString(token)),
                            rl1 = rl1.ToString(Symbols.Symbols.PriceFormatString(token)),
                            rl2 = rl2.ToString(Symbols.Symbols.PriceFormatString(token)),
                            rl3 = rl3.ToString(Symbols.Symbols.PriceFormatString(token)),
                            fsl3 = fsl3.ToString(Symbols.Symbols.PriceFormatString(token)),
                            fsl2 = fsl2.ToString(Symbols.Symbols.PriceFormatString(token)),
                            fsl1 = fsl1.ToString(Symbols.Symbols.PriceFormatString(token)),
                            frl1 = frl1.ToString(Symbols.Symbols.PriceFormatString(token)),
                            frl2 = frl2.ToString(Symbols.Symbols.PriceFormatString(token)),
                            frl3 = frl3.ToString(Symbols.Symbols.PriceFormatString(token))
                        };

                        Dictionary<string, MRSData> mrsdata;
                        if (DataMrs.ContainsKey(_mid))
                        {
                            mrsdata = DataMrs[_mid];

                            // The first row for a key wins.
                            if (!mrsdata.ContainsKey(ticker))
                                mrsdata.Add(ticker, tempdata);
                        }
                        else
                        {
                            mrsdata = new Dictionary<string, MRSData> { { ticker, tempdata } };
                            DataMrs.Add(_mid, mrsdata);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // One failing line ends the rest of this text; entries already stored stay.
                    AppLogs.Logs.Write(ex);
                }
            }
        }

        /// <summary>
        /// Evaluates each formula in WList.DynFrmlPFData as a postfix expression and writes the
        /// result to the level named by its key. Operands push onto a 100-slot stack; each of +, -,
        /// * and / combines the top two values into the lower slot and pops one. The ref levels
        /// change as formulas run, so a formula can use a level set by an earlier one in
        /// enumeration order, while unset levels keep the caller's values.
        /// </summary>
        private static void CalcRsDynFrml(float open, float high, float low, float close, ref float sl3, ref float sl2, ref float sl1, ref float pp, ref float rl1, ref float rl2, ref float rl3)
        {
            // "HLC++3/" pushes high, low and close, adds twice and divides by 3. With 110, 90 and
            // 100 the stack goes 110,90,100 then 110,190 then 300 then 300,3 then 100, so the key
            // gets 100.
            foreach (KeyValuePair<string, string> kp in WList.DynFrmlPFData)
            {
                var key = kp.Key;
                var val = kp.Value;

                var nStack = new float[100];
                var index = -1;
                var tStrVar = "";

                for (var k = 0; k < val.Length; k++)
                {
                    // The formula is read one character at a time; tStrVar carries a partial name
                    // across characters only through the continue branches, which skip the reset
                    // at the end of the loop.
                    var tstrvar = val[k].ToString();

                    // "PP" is built from two P's, and the "RL" and "SL" prefixes wait for a 1 or
                    // 2. Any other character replaces the pending prefix and is handled alone, so
                    // a lone "P", "R" or "S" before another character is dropped.
                    if (tstrvar == "P" && tStrVar == "")
                    { tStrVar += tstrvar; continue; }
                    else if (tstrvar == "P" && tStrVar == "P")
                        tStrVar += tstrvar;
                    else if (tstrvar == "R" && tStrVar == "") { tStrVar += tstrvar; continue; }
                    else if (tstrvar == "L" && tStrVar == "R") { tStrVar += tstrvar; continue; }
                    else if (tstrvar == "S" && tStrVar == "") { tStrVar += tstrvar; continue; }
                    else if (tstrvar == "L" && tStrVar == "S") { tStrVar += tstrvar; continue; }
                    else if ((tstrvar == "1" || tstrvar == "2") && (tStrVar == "RL" || tStrVar == "SL")) { tStrVar += tstrvar; }
                    else
                        tStrVar = tstrvar;

                    switch (tStrVar)
                    {
                        case "O":
                            {
                                nStack[++index] = open;
                                break;
                            }
                        case "H":
                            {
                                nStack[++index] = high;
                                break;
                            }
                        case "L":
                            {
                                nStack[++index] = low;
                                break;
                            }
                        case "C":
                            {
                                nStack[++index] = close;
                                break;
                            }
                        case "+":
                            {
                                nStack[index - 1] += nStack[index];
                                nStack[index] = 0;
                                index--;
                                break;
                            }
                        case "-":
                            {
                                nStack[index - 1] -= nStack[index];
                                nStack[index] = 0;
                                index--;
                                break;
                            }
                        case "*":
                            {
                                nStack[index - 1] *= nStack[index];
                                nStack[index] = 0;
                                index--;
                                break;
                            }
                        case "/":
                            {
                                // Float division by zero gives Infinity or NaN instead of
                                // throwing.
                                nStack[index - 1] /= nStack[index];
                                nStack[index] = 0;
                                index--;
                                break;
                            }
                        case "PP":
                            {
                                nStack[++index] = pp;
                                break;
                            }
                        case "RL1":
                            {
                                nStack[++index] = rl1;
                                break;
                            }
                        case "RL2":
                            {
                                nStack[++index] = rl2;
                                break;
                            }
                        case "RL3":
                            {
                                nStack[++index] = rl3;
                                break;
                            }
                        case "SL1":
                            {
                                nStack[++index] = sl1;
                                break;
                            }
                        case "SL2":
                            {
                                nStack[++index] = sl2;
                                break;
                            }
                        case "SL3":
                            {
                                nStack[++index] = sl3;
                                break;
                            }
                        default:
                            {
                                // Digits 1 to 9 push their value; 0, spaces and other unknown
                                // characters push nothing. Numbers are read digit by digit, so
                                // "12" pushes 1 and then 2.
                                float.TryParse(tStrVar, out var no);
                                if (no > 0)
                                    nStack[++index] = no;
                                break;
                            }
                    }
                    tStrVar = "";
                }
                // The result is the top of the stack after the whole formula, and an unknown key
                // discards it. For a known key the formula must push at least one value, since an
                // index of -1 throws here and the exception reaches ProcessRSIData's handler.
                switch (key)
                {
                    case "PP":
                        {
                            pp = nStack[index];
                            break;
                        }
                    case "RL1":
                        {
                            rl1 = nStack[index];
                            break;
                        }
                    case "RL2":
                        {
                            rl2 = nStack[index];
                            break;
                        }
                    case "RL3":
                        {
                            rl3 = nStack[index];
                            break;
                        }

                    case "SL1":
                        {
                            sl1 = nStack[index];
                            break;
                        }
                    case "SL2":
                        {
                            sl2 = nStack[index];
                            break;
                        }

                    case "SL3":
                        {
                            sl3 = nStack[index];
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Loads classic monthly levels, then Fibonacci monthly levels, each from its own file. The
        /// Fibonacci file is read only when the classic file exists and is non-empty, because the
        /// method returns early otherwise.
        /// </summary>
        private static void ProcessMthRsData(int mid)
        {
            var series = new[] { "EQ" };
            if (mid == 1)
                series = new[] { "BE", "BZ", "SM", "ST", "SO" };
            var frontPath = Path + mid + ".MnRSLevel.txt";
            if (!File.Exists(frontPath))
                return;
            var all = Compression.Decompress(File.ReadAllBytes(frontPath));
            if (string.IsNullOrEmpty(all)) return;
            var data = all.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            MonthRSData(mid, series, data, true);

            var path = Path + mid + ".MnFiboRSLevel.txt";
            if (!File.Exists(path))
                return;
            var alldata = Compression.Decompress(File.ReadAllBytes(path));
            if (string.IsNullOrEmpty(alldata)) return;
            var datam = alldata.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            MonthRSData(mid, series, datam, false);
        }

        /// <summary>
        /// Row columns, as they land in RslData's monthly part: key, pp, rl1, rl2, sl1, sl2, rl3,
        /// sl3 (the local names below follow another order). Unlike weekly rows, later rows for
        /// the same key replace the monthly part while keeping the weekly part already stored.
        /// </summary>
        private static void MonthRSData(int mid, string[] series, string[] data, bool iscalssic)
        {
            foreach (var item in data)
            {
                var lst = item.Split(Spl, StringSplitOptions.None);
                if (lst.Length < 8) continue;
                // The key is column 0 as written, with no series added.
                var key = lst[0].Trim();
                float rl3, rl2, rl1, pp, sl1, sl2, sl3;
                float.TryParse(lst[1], out sl3);
                float.TryParse(lst[2], out sl2);
                float.TryParse(lst[3], out sl1);
                float.TryParse(lst[4], out rl1);
                float.TryParse(lst[5], out rl2);
                float.TryParse(lst[6], out pp);
                float.TryParse(lst[7], out rl3);
                // Classic and Fibonacci rows share this logic and differ only in the target table.
                if (iscalssic)
                {
                    if (WkMnRslDatas.ContainsKey(mid))
                    {
                        var data1 = WkMnRslDatas[mid];
                        if (data1.ContainsKey(key))
                        {
                            var data0 = data1[key];
                            // Copies the seven weekly values from the stored entry and replaces
                            // only the monthly part; a key with no weekly row gets zeros in its
                            // weekly part.
                            data1[key] = new RslData(data0.Wsl3, data0.Wsl2, data0.Wsl1, data0.Wpp, data0.Wrl1, data0.Wrl2, data0.Wrl3, rl3, rl2, rl1, sl3, sl2, sl1, pp);
                        }
                        else
                            data1.Add(key, new RslData(0, 0, 0, 0, 0, 0, 0, rl3, rl2, rl1, sl3, sl2, sl1, pp));
                    }
                    else
                    {
                        var newdata = new Dictionary<string, RslData> { { key, new RslData(0, 0, 0, 0, 0, 0, 0, rl3, rl2, rl1, sl3, sl2, sl1, pp) } };
                        WkMnRslDatas.Add(mid, newdata);
                    }
                }
                else
                {
                    if (FiboWkMnRslDatas.ContainsKey(mid))
                    {
                        var data1 = FiboWkMnRslDatas[mid];
                        if (data1.ContainsKey(key))
                        {
                            var data0 = data1[key];
                            data1[key] = new RslData(data0.Wsl3, data0.Wsl2, data0.Wsl1, data0.Wpp, data0.Wrl1, data0.Wrl2, data0.Wrl3, rl3, rl2, rl1, sl3, sl2, sl1, pp);
                        }
                        else
                            data1.Add(key, new RslData(0, 0, 0, 0, 0, 0, 0, rl3, rl2, rl1, sl3, sl2, sl1, pp));
                    }
                    else
                    {
                        var newdata = new Dictionary<string, RslData> { { key, new RslData(0, 0, 0, 0, 0, 0, 0, rl3, rl2, rl1, sl3, sl2, sl1, pp) } };
                        FiboWkMnRslDatas.Add(mid, newdata);
                    }
                }
            }
        }

        /// <summary>
        /// Same shape as ProcessMthRsData for the weekly classic and Fibonacci files, including the
        /// early return that skips the Fibonacci file when the classic one is missing or empty.
        /// </summary>
        private static void ProcessWkRsData(int mid)
        {
            var series = new[] { "EQ" };
            if (mid == 1)
                series = new[] { "BE", "BZ", "SM", "ST", "SO" };
            var frontPath = Path + mid + ".WkRSLevel.txt";
            if (!File.Exists(frontPath))
                return;
            var all = Compression.Decompress(File.ReadAllBytes(frontPath));
            if (string.IsNullOrEmpty(all)) return;
            var data = all.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            WKRSData(mid, series, data, true);

            var path = Path + mid + ".WkFiboRSLevel.txt";
            if (!File.Exists(path))
                return;
            var alldata = Compression.Decompress(File.ReadAllBytes(path));
            if (string.IsNullOrEmpty(alldata)) return;
            var datam = alldata.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            WKRSData(mid, series, datam, false);
        }

        /// <summary>
        /// Reads the same column order as MonthRSData and stores the values in the weekly part with
        /// the monthly part zeroed. Unlike the monthly merge, a later row for an existing key is
        /// ignored, so the first weekly row wins.
        /// </summary>
        private static void WKRSData(int mid, string[] series, string[] data, bool iscalssic)
        {
            foreach (var item in data)
            {
                var lst = item.Split(Spl, StringSplitOptions.None);
                if (lst.Length < 8) continue;
                var key = lst[0].Trim();
                float rl3, rl2, rl1, pp, sl1, sl2, sl3;
                float.TryParse(lst[1], out sl3);
                float.TryParse(lst[2], out sl2);
                float.TryParse(lst[3], out sl1);
                float.TryParse(lst[6], out pp);
                float.TryParse(lst[4], out rl1);
                float.TryParse(lst[5], out rl2);
                float.TryParse(lst[7], out rl3);
                // iscalssic picks the table, and the market's map is created on first use.
                var temp = iscalssic ? WkMnRslDatas : FiboWkMnRslDatas;
                if (!temp.ContainsKey(mid))
                    temp.Add(mid, new Dictionary<string, RslData>());
                var otherdata = temp[mid];
                if (!otherdata.ContainsKey(key))
                    otherdata.Add(key, new RslData(rl3, rl2, rl1, sl3, sl2, sl1, pp, 0, 0, 0, 0, 0, 0, 0));

            }
        }

        /// <summary>
        /// Returns "" for a market ID beyond the array and null for a market whose date was never
        /// recorded; a negative ID throws, and so does any call before LoadData, since the array is
        /// created there.
        /// </summary>
        public static string GetLTDfromEODfile(int m)
        {
            return _eodfiledate.Length <= m ? "" : _eodfiledate[m];
        }

        /// <summary>
        /// A missing market or ticker returns a freshly constructed rsdata; the key must be in
        /// DataEod form, ticker plus space plus series.
        /// </summary>
        public static rsdata Get(int mkid, string tickerSeries)
        {
            var val = new rsdata();
            if (DataEod == null) return val;
            if (!DataEod.ContainsKey(mkid)) return val;
            if (DataEod[mkid].ContainsKey(tickerSeries))
                val = DataEod[mkid][tickerSeries];
            return val;
        }

        /// <summary>
        /// Returns 0 for a token with no spot row.
        /// </summary>
        public static double getMcxSpotPrice(int token)
        {
            var val = 0.0;
            if (_mcxSpotdata == null) return val;
            if (!_mcxSpotdata.ContainsKey(token)) return val;
            if (_mcxSpotdata.ContainsKey(token))
                val = _mcxSpotdata[token].Spotprice;
            return val;
        }


        /// <summary>
        /// A missing key returns a new MRSData; the ticker must be in DataMrs form, with spaces
        /// removed.
        /// </summary>
        public static MRSData GetMRSdata(int mkid, string ticker)
        {
            var val = new MRSData();
            if (DataMrs == null) return val;
            if (!DataMrs.ContainsKey(mkid)) return val;
            if (DataMrs[mkid].ContainsKey(ticker))
                val = DataMrs[mkid][ticker];
            return val;
        }

        /// <summary>
        /// pp is parsed from its formatted string; when no record exists the freshly constructed
        /// one's pp is parsed instead, and any parse exception becomes 0.
        /// </summary>
        public static float GetPPValue(int mkid, string ticker)
        {
            try
            {
                var val = new MRSData();
                if (DataMrs != null && DataMrs.ContainsKey(mkid) && DataMrs[mkid].ContainsKey(ticker))
                    val = DataMrs[mkid][ticker];

                return float.Parse(val.pp);
            }
            catch (Exception)
            {

                return 0;
            }

        }

        /// <summary>
        /// Period 'D' reads the daily levels, 'W' the weekly and 'M' the monthly; isFibonacci picks
        /// the Fibonacci levels instead of the classic ones. Weekly and monthly expose only PP, RL1,
        /// RL2, SL1 and SL2. An unknown field, period or parse failure returns 0.
        /// </summary>
        public static float GetRSValues(int mkid, string ticker, string fieldId, char period, int tok, bool isFibonacci = false)
        {
            // Daily values are parsed from the strings in DataMrs, so a missing key yields
            // whatever the empty record's fields parse to, or 0 through the catch. PP is the same
            // in both daily modes because the Fibonacci levels are built around the same pivot.
            try
            {
                // Picks the weekly/monthly table once; the 'D' branch reads DataMrs whatever
                // isFibonacci is.
                var wkMn = isFibonacci ? FiboWkMnRslDatas : WkMnRslDatas;
                switch (period)
                {
                    case 'D':
                        {
                            var val = new MRSData();
                            if (DataMrs != null && DataMrs.ContainsKey(mkid) && DataMrs[mkid].ContainsKey(ticker))
                                val = DataMrs[mkid][ticker];
                            switch (fieldId)
                            {
                                case "RL3":
                                    return float.Parse(isFibonacci ? val.frl3 : val.rl3);
                                case "RL2":
                                    return float.Parse(isFibonacci ? val.frl2 : val.rl2);
                                case "RL1":
                                    return float.Parse(isFibonacci ? val.frl1 : val.rl1);
                                case "PP":
                                    return float.Parse(val.pp);
                                case "SL1":
                                    return float.Parse(isFibonacci ? val.fsl1 : val.sl1);
                                case "SL2":
                                    return float.Parse(isFibonacci ? val.fsl2 : val.sl2);
                                case "SL3":
                                    return float.Parse(isFibonacci ? val.fsl3 : val.sl3);
                            }
                        }
                        break;
                    case 'W':
                        {
                            if (wkMn == null || !wkMn.ContainsKey(mkid) ||
                                !wkMn[mkid].ContainsKey(ticker))
                                return 0;
                            // Weekly and monthly values are stored as floats and returned without
                            // parsing.
                            var val = wkMn[mkid][ticker];
                            switch (fieldId)
                            {
                                case "RL2":
                                    return val.Wrl2;
                                case "RL1":
                                    return val.Wrl1;
                                case "PP":
                                    return val.Wpp;
                                case "SL1":
                                    return val.Wsl1;
                                case "SL2":
                                    return val.Wsl2;
                            }

                        }
                        break;
                    case 'M':

                        {
                            if (wkMn == null || !wkMn.ContainsKey(mkid) ||
                                !wkMn[mkid].ContainsKey(ticker))
                                return 0;
                            var val = wkMn[mkid][ticker];
                            switch (fieldId)
                            {
                                case "RL2":
                                    return val.Mrl2;
                                case "RL1":
                                    return val.Mrl1;
                                case "PP":
                                    return val.Mpp;
                                case "SL1":
                                    return val.Msl1;
                                case "SL2":
                                    return val.Msl2;
                            }

                        }
                        break;

                }
            }
            catch (Exception)
            {
            }
            // Reached by every unknown field, unknown period and caught exception.
            return 0;
        }

        /// <summary>
        /// Tries the given series first, then the other series of the fixed list in order,
        /// returning the first positive token. Series "BE" tries BE, then EQ, BZ, BO, SM and ST. A
        /// series outside the list leaves all six as fallbacks.
        /// </summary>
        private static int GetToken(int mkid, string tic, string series)
        {
            string[] seriesvalue = { "EQ", "BE", "BZ", "BO", "SM", "ST" };
            var l = seriesvalue.ToList();
            l.Remove(series);
            seriesvalue = l.ToArray();
            var tok = Symbols.Symbols.Token(mkid, tic, series);
            if (tok == 0)
            {
                foreach (var item in seriesvalue)
                {
                    tok = Symbols.Symbols.Token(mkid, tic, item);
                    if (tok > 0) return tok;
                }
            }
            return string.IsNullOrEmpty(tic) ? 0 : tok;
        }

        /// <summary>
        /// Int overloads read cash rows by token and string overloads F&amp;O rows by raw ticker;
        /// both return 0 when absent.
        /// </summary>
        public static double GetPDayClose(int t)
        {
            if (_eoddata == null) return 0;
            if (_eoddata.ContainsKey(t))
                return _eoddata[t].close;
            return 0;
        }

        public static double GetPDayClose(string name)
        {
            if (FnOEoddata == null) return 0;
            if (FnOEoddata.ContainsKey(name))
                return FnOEoddata[name].close;
            return 0;
        }

        public static double GetPDayOpen(int t)
        {
            if (_eoddata == null) return 0;
            if (_eoddata.ContainsKey(t))
                return _eoddata[t].open;
            return 0;
        }

        public static double GetPDayOpen(string name)
        {
            if (FnOEoddata == null) return 0;
            if (FnOEoddata.ContainsKey(name))
                return FnOEoddata[name].open;
            return 0;
        }

        /// <summary>
        /// Option previous-day prices by option name, with no market separation.
        /// </summary>
        public static double GetOptPDayOpen(string name)
        {
            if (DataEodOptohlc == null) return 0;
            if (DataEodOptohlc.ContainsKey(name))
                return DataEodOptohlc[name].open;
            return 0;
        }

        public static double GetOptPDayHigh(string name)
        {
            if (DataEodOptohlc == null) return 0;
            if (DataEodOptohlc.ContainsKey(name))
                return DataEodOptohlc[name].high;
            return 0;
        }

        public static double GetOptPDayLow(string name)
        {
            if (DataEodOptohlc == null) return 0;
            if (DataEodOptohlc.ContainsKey(name))
                return DataEodOptohlc[name].low;
            return 0;
        }

        public static double GetPDayHigh(int t)
        {
            if (_eoddata == null) return 0;
            if (_eoddata.ContainsKey(t))
                return _eoddata[t].high;
            return 0;
        }

        public static double GetPDayHigh(string name)
        {
            if (FnOEoddata == null) return 0;
            if (FnOEoddata.ContainsKey(name))
                return FnOEoddata[name].high;
            return 0;
        }

        public static double GetPDayLow(int t)
        {
            if (_eoddata == null) return 0;
            if (_eoddata.ContainsKey(t))
                return _eoddata[t].low;
            return 0;
        }

        public static double GetPDayLow(string name)
        {
            if (FnOEoddata == null) return 0;
            if (FnOEoddata.ContainsKey(name))
                return FnOEoddata[name].low;
            return 0;
        }

        public static double GetPDayVol(int t)
        {
            if (_eoddata == null) return 0;
            return _eoddata.ContainsKey(t) ? _eoddata[t].volume : 0;
        }

        public static double GetPDayGDD(int t)
        {
            if (_eoddata == null) return 0;
            return _eoddata.ContainsKey(t) ? _eoddata[t].GrsDeliData : 0;
        }

        public static double GetPDayChg(int t)
        {
            if (_eoddata == null) return 0;
            return _eoddata.ContainsKey(t) ? _eoddata[t].Change : 0;
        }

        public static double GetPDayChgper(int t)
        {
            if (_eoddata == null) return 0;
            return _eoddata.ContainsKey(t) ? _eoddata[t].ChangePer : 0;
        }

        /// <summary>
        /// Reads the F&amp;O table by raw, untrimmed column-0 ticker.
        /// </summary>
        public static double GetPrevDayOpenInt(string name)
        {
            if (FnOEoddata == null) return 0;
            if (FnOEoddata.ContainsKey(name))
                return FnOEoddata[name].Openint;
            return 0;
        }

        /// <summary>
        /// Resolves the token's name and looks it up in the F&amp;O table, so it finds a row only
        /// when that name equals the untrimmed column-0 ticker.
        /// </summary>
        public static double GetPrevDayOpenInt(int token)
        {
            return GetPrevDayOpenInt(Symbols.Symbols.Name(token));
        }

        public static double GetOpenint(int t)
        {
            if (_eoddata == null) return 0;
            if (_eoddata.ContainsKey(t))
                return _eoddata[t].Openint;
            return 0;
        }

        /// <summary>
        /// Sums stored open interest over the tokens, counting absent ones as 0; tokens holding 100
        /// and 250 plus one absent total 350.
        /// </summary>
        public static double GetHistoryCombinedOI(List<int> t)
        {
            return t.Sum(tokens => !_eoddata.ContainsKey(tokens) ? 0 : _eoddata[tokens].Openint);
        }

        public static double Getchginopenint(int t)
        {
            if (_eoddata == null) return 0;
            if (_eoddata.ContainsKey(t))
                return _eoddata[t].chgopenint;
            return 0;
        }

        // Avg Of Gdd for Prev Day
        public static double GetGddAvg(int t)
        {
            if (_eoddata == null) return 0;
            if (_eoddata.ContainsKey(t))
                return _eoddata[t].gddavg;
            return 0;
        }

        /// <summary>
        /// Returns the shared list itself, not a copy, so changes by a caller alter it for
        /// everyone.
        /// </summary>
        public static List<int> GetEODTokens()
        {
            return EodMktToken;
        }

        /// <summary>
        /// Returns null for a market with no stored token list.
        /// </summary>
        public static List<int> GetEODMktData(int mkt)
        {
            return EodToken == null || !EodToken.ContainsKey(mkt) ? null : EodToken[mkt];
        }

        /// <summary>
        /// Returns null when absent; the ticker is the raw column-0 key of the level files.
        /// </summary>
        public static RslData GetWkMnRslData(int mkid, string ticker)
        {
            return (WkMnRslDatas.ContainsKey(mkid) && WkMnRslDatas[mkid].ContainsKey(ticker))
                ? WkMnRslDatas[mkid][ticker]
                : null;
        }
        public static RslData GetFiboWkMnRslData(int mkid, string ticker)
        {
            return (FiboWkMnRslDatas.ContainsKey(mkid) && FiboWkMnRslDatas[mkid].ContainsKey(ticker))
                ? FiboWkMnRslDatas[mkid][ticker]
                : null;
        }

        /// <summary>
        /// Market 3 is looked up by symbol name and other markets by ticker.
        /// </summary>
        public static RslData GetWkMnRslDataByToken(int token)
        {
            var mid = Symbols.Symbols.MarketID(token);
            var tic = mid == 3 ? Symbols.Symbols.Name(token) : Symbols.Symbols.Ticker(token);
            return GetWkMnRslData(mid, tic);
        }
        public static RslData GetFiboWkMnRslDataByToken(int token)
        {
            var mid = Symbols.Symbols.MarketID(token);
            var tic = mid == 3 ? Symbols.Symbols.Name(token) : Symbols.Symbols.Ticker(token);
            return GetFiboWkMnRslData(mid, tic);
        }
        /// <summary>
        /// A single comma with StringSplitOptions.None keeps empty fields, so column positions stay
        /// fixed when a value is blank.
        /// </summary>
        static readonly string[] Spl = { "," };
        /// <summary>
        /// Starts true; ProcessCashData clears it on a missing server date, an empty date line or
        /// any exception during its parse.
        /// </summary>
        private static bool _isDateOk = true;
    }
}
