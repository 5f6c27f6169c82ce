/*
 * Maintains user-defined indexes whose value is the total market capitalisation of a set of
 * instrument tokens, scaled by a base value over the base-date capitalisation. The static
 * constructor loads saved definitions from an XML file in the user folder and fetches the
 * traded-date list from the data server. It also starts a one-second timer that recomputes live
 * values from last prices, and after five seconds it rebuilds each index's daily history file.
 * AddCustomIndex validates and stores a new or edited definition, refreshes previous-day values,
 * saves the XML and writes or rebuilds the history CSV. The timer, saving and history rebuild
 * reach the shared dictionary through Locker, while the traded-date list is filled before use and
 * read without locking.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Timers;
using System.Xml.Serialization;
using Core;
using Data;
using ExData;
using Net;
using Newtonsoft.Json;
using Symbols;
using static Core.ConfirmBox;
using static Prog.CustomIndexManager;

namespace Prog
{
    /// <summary>
    /// Instances carry no state of their own; InitAlerts creates one so that its finalizer can save
    /// the indexes.
    /// </summary>
    public class CustomIndexManager
    {
        /// <summary>
        /// Keys are index names compared without regard to case, so "Bank" and "BANK" name the same
        /// index. Values are mutable CustomIndexData objects that the timer and GetPrevDayMktCap
        /// update in place.
        /// </summary>
        private static Dictionary<string, CustomIndexData> _CustomIndexDataDict =
    new Dictionary<string, CustomIndexData>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Returns the live dictionary, not a copy; the manager's own threads take Locker before
        /// touching it.
        /// </summary>
        public static Dictionary<string, CustomIndexData> CustomIndexDataDict
        {
            get { return _CustomIndexDataDict; }
            set { _CustomIndexDataDict = value; }
        }
        public delegate void CustomIndexManagerHandler();
        /// <summary>
        /// Raised from the timer thread with no arguments, once for every index on each tick,
        /// before the new values are written back into the dictionary.
        /// </summary>
        public static event CustomIndexManagerHandler OnCustomIndexRaised;
        private static double _givenBase = 1000;

        /// <summary>
        /// Guards CustomIndexDataDict across the timer thread, the startup task and UI calls;
        /// _tradedDates is not covered by it.
        /// </summary>
        private static readonly object Locker = new object();
        private static CustomIndexManager toCallDistructor;
        /// <summary>
        /// Folder for per-index history files: "&lt;name&gt;.dat" holds sorted "yyyyMMdd,value"
        /// lines, and "&lt;name&gt;.tmp" is the staging file used while rewriting it.
        /// </summary>
        private static readonly string Path =
    $"{LoginManager.AllUsersPath}\\Data\\Charts\\CustomIndex\\DHistory\\";
        /// <summary>
        /// Traded dates as "yyyyMMdd" strings, kept in ascending order by Sort, so Last() gives the
        /// latest traded date, which ends the history downloads.
        /// </summary>
        private static List<string> _tradedDates = new List<string>();

        public static int ChartCount = 0;
        /// <summary>
        /// Definitions and traded dates are loaded before the timer is enabled, so the first tick
        /// already sees the saved indexes.
        /// </summary>
        static CustomIndexManager()
        {
            // The timer fires every second on a thread-pool thread. The handler reads and writes
            // the shared dictionary under Locker.
            var alertTimer = new System.Timers.Timer(1000); // 1000 ms = 1 second
            alertTimer.Elapsed += alertTimer_Elapsed;
            LoadCustomIndexes();
            GetTradedDates();

            // Fire-and-forget: after a five-second delay, this rebuilds every index's history from
            // its stored file on a pool thread. Exceptions from this task are not observed.
            _ = Task.Run(async () =>
            {
                await Task.Delay(5000);
                UpdateEodMktCap(false, "");
            });
            alertTimer.Enabled = true;
        }

        /// <summary>
        /// Creating the instance forces the static constructor to run if it has not yet, and parks
        /// the object in toCallDistructor so that its finalizer can later save the indexes.
        /// </summary>
        public static void InitAlerts()
        {
            toCallDistructor = new CustomIndexManager();
        }

        /// <summary>
        /// Saves the index definitions when the finalizer runs, unless
        /// LoginManager.IsClearPersistance is set.
        /// </summary>
        ~CustomIndexManager()
        {
            if (!LoginManager.IsClearPersistance)
                SaveCustomIndex();
        }

        /// <summary>
        /// Asks the data server for traded dates covering MaxCusIndexHisYears * 365 days and
        /// appends the newline-separated reply to _tradedDates. An empty reply leaves the list as
        /// it was. Each call appends, so AddCustomIndex calls it only when the list is empty.
        /// </summary>
        private static void GetTradedDates()
        {
            var url = $"https://{{0}}/DataService/imservice.aspx?cmd=TDate&m={{1}}&n={{2}}";
            object[] param = new object[] { LoginManager.DataServerIP, 1, FeatureMaster.MaxCusIndexHisYears * 365 };
            var tradedDatesRes = EndPointService.GetHandlerData(url, param, false);
            if (string.IsNullOrEmpty(tradedDatesRes))
                return;

            // Splitting on both "\r\n" and "\n" accepts either line ending, and RemoveEmptyEntries
            // drops a trailing blank line.
            var tradedDates = tradedDatesRes.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            _tradedDates.AddRange(tradedDates);
            // Eight-digit yyyyMMdd strings sort in date order, e.g. "20240131" before "20240201".
            _tradedDates.Sort();
        }

        /// <summary>
        /// Each tick copies the dictionary under Locker and recomputes every index from live last
        /// prices without holding the lock. The results are then copied back under Locker into the
        /// entries that still exist.
        /// </summary>
        private static void alertTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                var calcObj = new Dictionary<string, CustomIndexData>();
                List<KeyValuePair<string, CustomIndexData>> snapshot;
                lock (Locker)
                    snapshot = CustomIndexDataDict.ToList();
                foreach (var item in snapshot)
                {
                    var tokens = item.Value.Tokens;
                    float currentPrice = 0;
                    float totalMktCap = 0;
                    foreach (var token in tokens)
                    {
                        // A missing or unparsable price leaves currentPrice at 0, so that token
                        // adds nothing to the market cap for this tick.
                        float.TryParse(Data.Symbol.Value(token, "SYMBOL_TPRICE"), out currentPrice);

                        var price = Groups.GetTotalShares(Symbols.Symbols.MarketID(token),
                            Symbols.Symbols.Ticker(token)) * currentPrice;
                        // Market cap is shares times price divided by 10,000,000. Base,
                        // previous-day and history values use the same scaling, so it cancels out
                        // in the index ratio.
                        price /= 10000000;
                        totalMktCap += price;
                    }
                    // Index = current cap * BaseValue / BaseDateMktCap; e.g. base cap 500, base
                    // value 1000 and current cap 550 give 1100.
                    var indexValue = CalculateEquivalentValue(item.Value.BaseDateMktCap, totalMktCap, item.Value.BaseValue); //baseDateMktCap - baseValue => currentMktCap - ?
                    var change = (float)(indexValue - item.Value.PrevIndexValue);
                    // Percentage against the previous day's index value: prev 1000 and current
                    // 1100 give change 100 and 10%. A zero PrevIndexValue makes the double
                    // division give infinity or NaN instead of throwing.
                    var changePer = (float)(change / Math.Abs(item.Value.PrevIndexValue) * 100);
                    var customIndex = new CustomIndexData() { TotalMktCap = totalMktCap, IndexValue = indexValue, Change = change, ChangePer = changePer };

                    if (!calcObj.ContainsKey(item.Key))
                    {
                        calcObj.Add(item.Key, customIndex);
                    }
                    else
                    {
                        calcObj[item.Key] = customIndex;
                    }

                    if (OnCustomIndexRaised != null)
                    {
                        OnCustomIndexRaised();
                    }
                }
                // Keys removed while the values were being computed are skipped rather than
                // re-added.
                lock (Locker)
                foreach (var item in calcObj)
                {
                    if (!CustomIndexDataDict.ContainsKey(item.Key))
                        continue;
                    var customIndexData = CustomIndexDataDict[item.Key];
                    customIndexData.IndexValue = item.Value.IndexValue;
                    customIndexData.TotalMktCap = item.Value.TotalMktCap;
                    customIndexData.Change = item.Value.Change; 
                    customIndexData.ChangePer = item.Value.ChangePer;
                    CustomIndexDataDict[item.Key] = customIndexData;
                }

                // Raised once per tick after all entries are updated, unlike OnCustomIndexRaised.
                EventManager.Invoke("CustomIndexUpdate", null);
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }
        }

        /// <summary>
        /// Scales targetValue by givenBase/baseValue; a zero baseValue yields infinity or NaN
        /// because the operands are doubles.
        /// </summary>
        private static double CalculateEquivalentValue(double baseValue, double targetValue, float givenBase)
        {
            return (targetValue * givenBase) / baseValue;
        }

        /// <summary>
        /// The body contains no await, so despite async void it runs synchronously and blocks its
        /// caller through the per-token downloads. Any exception is caught and logged at the end.
        /// </summary>
        public static async void AddCustomIndex(string name, float value, List<int> tokens, double baseTotMktCap, DateTime startDate, CreateCustomIndexNew createCustomIndex, bool isEdit, Dictionary<int, string> symbolInfo)
        {
            try
            {
                if (!isEdit)
                {
                    // A duplicate name is rejected only for a new index; with isEdit the existing
                    // entry of that name is overwritten below. The name comparison ignores case.
                    if (_CustomIndexDataDict.ContainsKey(name))
                    {
                        ConfirmBox.Show("Index name already exist", Buttons.OK, Icons.Error, createCustomIndex.ParentForm);
                        return;
                    }
                }
                // Ensure trade dates are available
                string startDateStr = startDate.ToString("yyyyMMdd");
                // Traded dates are reloaded only when none were loaded yet; if they still cannot
                // be loaded, or the start date is not among them, the method stops with a message.
                if (_tradedDates.Count <= 0)
                {
                    GetTradedDates();
                    if (_tradedDates.Count <= 0)
                    {
                        ConfirmBox.Show("The traded dates could not be loaded properly. \r\nPlease select a valid traded date", Buttons.OK, Icons.Error, createCustomIndex.ParentForm);
                        return;
                    }
                    if (!_tradedDates.Contains(startDateStr))
                    {
                        ConfirmBox.Show($"The selected date is not a traded date.", Buttons.OK, Icons.Error);
                        return;
                    }
                }

                if (!isEdit)
                {
                    // Enforce maximum index creation limit
                    if (_CustomIndexDataDict.Count == FeatureMaster.MaxCusIndexCount)
                    {
                        ConfirmBox.Show($"You have exceeded the maximum number of allowed indices.\r\n " +
                                        $"The maximum allowed index count is {FeatureMaster.MaxCusIndexCount}.", Buttons.OK, Icons.Error, createCustomIndex.ParentForm);
                        return;
                    }
                }

                // When the index starts today, the base cap uses previous-day closes from
                // EODDatas; otherwise the closes for the start date are downloaded one token at a
                // time.
                bool useCurrentEod = startDate == DateTime.Now.Date;
                // Add or update the custom index in the dictionary
                double baseDayMktCap = useCurrentEod
                    ? CalCulatePDayMktCap(tokens)
                    : CalCulateBaseDayMktCap(tokens, startDateStr);
                var indexData = new CustomIndexData()
                {
                    BaseValue = value,
                    Tokens = tokens,
                    SymbolInfo = symbolInfo,
                    BaseDateMktCap = baseDayMktCap,
                    IndexStartDate = startDateStr,
                    StartDate = startDate,
                    IsUpdateRequired = false
                };

                // Only a new name is registered with SIMap; an edited entry just has its data
                // replaced.
                if (_CustomIndexDataDict.ContainsKey(name))
                {
                    lock (Locker) _CustomIndexDataDict[name] = indexData;
                }
                else
                {
                    // Add to dictionary
                    lock (Locker) _CustomIndexDataDict.Add(name, indexData);
                    SIMap.UpdateCustomIndexList(name);
                }

                // After storing, previous-day values are recomputed for every index and the whole
                // set is written to CustomIndex.dat.
                EventManager.Invoke("CustomIndex",null);

                GetPrevDayMktCap();
                SaveCustomIndex();

                Dictionary<string, double> dictMktCap = new Dictionary<string, double>();
                // The history file is reset to one line holding the base value: on the latest
                // traded date for an index starting today, otherwise on the start date, e.g.
                // "20240102,1000".
                string closeDate = useCurrentEod ? _tradedDates.Last() : startDateStr;
                dictMktCap.Add(closeDate, value);
                WriteFileToLocal(name, dictMktCap);

                // For a past start date the history is rebuilt from that date up to the latest
                // traded date.
                if (!useCurrentEod)
                {
                    UpdateEodMktCap(true, name);
                }

                if (ConfirmBox.Show($"{name} custom index successfully {(isEdit ? "updated..." : "created...")}",
                    Buttons.OK, Icons.Information,createCustomIndex.ParentForm) == System.Windows.Forms.DialogResult.OK)
                {
                    // The form may be reached from a non-UI thread, so closing is marshalled
                    // through Invoke when required.
                    if (createCustomIndex.InvokeRequired)
                    {
                        createCustomIndex.Invoke(new Action(() => { createCustomIndex.CloseWindow(); }));

                    }
                    else
                    {
                        createCustomIndex.CloseWindow();
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }
        }

        /// <summary>
        /// Reads CustomIndex.dat from the user folder, creating it empty if absent; an empty file
        /// leaves the dictionary unchanged.
        /// </summary>
        private static void LoadCustomIndexes()
        {
            FileStream fs = new FileStream(LoginManager.UserPath + "\\CustomIndex.dat", FileMode.OpenOrCreate);
            if (fs.Length == 0)
            {
                fs.Close();
                return;
            }

            XmlSerializer xmlser1 = new XmlSerializer(typeof(CustomIndexItems[]),
                new XmlRootAttribute { ElementName = "items" });
            try
            {
                // The deserialized array becomes a new dictionary built by ToDictionary with its
                // default key comparer. A duplicate name throws, and the catch logs it and leaves
                // the previous dictionary in place.
                _CustomIndexDataDict =
                    ((CustomIndexItems[])xmlser1.Deserialize(fs)).ToDictionary(i => i.name, i => i.value);

                foreach (var key in _CustomIndexDataDict.Keys)
                {
                    SIMap.UpdateCustomIndexList(key);
                }

                foreach (var data in _CustomIndexDataDict.Values)
                {
                    // XmlSerializer fills only SymbolInfoSerializable, so SymbolInfo is rebuilt
                    // from it here.
                    data.RestoreAfterDeserialization();
                }
            }
            catch (Exception e)
            {
                AppLogs.Logs.Write(e);
            }

            fs.Close();

            var tokensToSub = new List<int>();
            var needFixSave = false;
            foreach (var item in _CustomIndexDataDict)
            {
                var id = item.Value;
                var updateSymName = false;
                // Saved entries without symbol names get them filled from the current tickers, and
                // the file is re-saved once after the loop.
                if (id.SymbolInfo == null || id.SymbolInfo.Count <= 0)
                {
                    id.SymbolInfo = new Dictionary<int, string>();
                    updateSymName = true;
                    needFixSave = true;
                }
                foreach (var token in id.Tokens)
                {
                    string sym = Symbols.Symbols.Ticker(token);
                    if (updateSymName && !id.SymbolInfo.ContainsKey(token))
                    {
                        
                        id.SymbolInfo.Add(token, sym);
                    }
                    // A token whose ticker cannot be resolved marks its index as needing an
                    // update.
                    if(string.IsNullOrEmpty(sym))
                    {
                        _CustomIndexDataDict[item.Key].IsUpdateRequired = true;
                    }
                    tokensToSub.Add(token);
                }
                if (updateSymName)
                {
                    _CustomIndexDataDict[item.Key].SymbolInfo = id.SymbolInfo;
                }
            }

            if (needFixSave)
                SaveCustomIndex();
            // All tokens of all indexes, duplicates included, are passed in one call to
            // AddOnDemandFnOTokens.
            if (tokensToSub.Count > 0)
                DataParseSnap.AddOnDemandFnOTokens(tokensToSub);
            AppLogs.Logs.Instance.Trace("Custom Index tokens Subscription: " + "," + tokensToSub);

            // Runs after loading so that the timer has a PrevIndexValue to measure change against.
            GetPrevDayMktCap();
        }

        /// <summary>
        /// Sets each index's PrevIndexValue to the level implied by previous-day closes; e.g. base
        /// cap 500, base value 1000 and previous-day cap 540 give 1080.
        /// </summary>
        private static void GetPrevDayMktCap()
        {
            lock (Locker)
            foreach (var ci in _CustomIndexDataDict)
            {
                double prevDay = CalCulatePDayMktCap(ci.Value.Tokens);
                double pDayValue = CalculateEquivalentValue(ci.Value.BaseDateMktCap, prevDay, ci.Value.BaseValue);
                _CustomIndexDataDict[ci.Key].PrevIndexValue = pDayValue;
            }
        }

        /// <summary>
        /// Sums shares times previous-day close from EODDatas, scaled by 10,000,000 like the live
        /// calculation.
        /// </summary>
        private static double CalCulatePDayMktCap(List<int> tokens)
        {
            double mktCap = 0;
            foreach (int token in tokens)
            {
                double currPrice = EODDatas.GetPDayClose(token);
                double price = Groups.GetTotalShares(Symbols.Symbols.MarketID(token), Symbols.Symbols.Ticker(token)) * currPrice;
                price /= 10000000;
                mktCap += price;
            }
            return mktCap;
        }

        /// <summary>
        /// Tokens missing from the download add nothing. Tokens whose reply could not be parsed are
        /// stored as 0 by DownloadFromServer, so they add nothing either.
        /// </summary>
        private static double CalCulateBaseDayMktCap(List<int> tokens, string date)
        {
            var tokenPrices = DownloadFromServer(tokens, date);
            double mktCap = 0;
            foreach (int token in tokens)
            {
                if (tokenPrices.ContainsKey(token))
                {
                    double currPrice = tokenPrices[token];
                    double price = Groups.GetTotalShares(Symbols.Symbols.MarketID(token),
                                      Symbols.Symbols.Ticker(token))
                                  * currPrice;
                    price /= 10000000;
                    mktCap += price;
                }
            }
            return mktCap;
        }

        /// <summary>
        /// Rebuilds daily history files. With isRecompute false it runs for every index and extends
        /// the existing file; with true it runs only for indexName and starts from just the base
        /// value at the start date.
        /// </summary>
        public static void UpdateEodMktCap(bool isRecompute, string indexName)
        {
            if (!Directory.Exists(Path))
                Directory.CreateDirectory(Path);

            List<string> indices = new List<string>();
            if (!isRecompute)
            {
                lock (Locker) indices = CustomIndexDataDict.Keys.ToList();
            }            
            else
            {
                indices = new List<string>();
                indices.Add(indexName);
            }
            foreach (var index in indices)
            {
                if (string.IsNullOrEmpty(index))
                    continue;
                CustomIndexData item;
                lock (Locker) item = CustomIndexDataDict[index];

                var tokens = item.Tokens;
                var localData = new Dictionary<string, double>();
                string date = item.StartDate.ToString("yyyyMMdd");
                if (!isRecompute)
                {
                    // LoadLocalData may call this method with isRecompute true to create a missing
                    // file; that path does not read the file, so it cannot loop back here.
                    localData = LoadLocalData(index);
                    if (localData == null)
                        continue;
                    // Makes sure the base value on the start date is present in the stored data.
                    if ((localData != null || localData.Count == 0) && !localData.ContainsKey(date))
                    {
                        localData.Add(date, item.BaseValue);
                    }
                }
                else
                {
                    localData.Add(date, item.BaseValue);
                }

            var startDate = item.StartDate;
                DateTime ltd;
                // ltd is the latest traded date. A failed parse, including one on an empty list,
                // leaves DateTime.MinValue, whose year 1 fails the 2020 check and skips the index.
                DateTime.TryParseExact(_tradedDates.LastOrDefault(), "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out ltd);
                if(ltd.Year < 2020)
                {
                    AppLogs.Logs.Debug("Custom Index manager, LTD date wrong: "  + ltd.ToString());
                    continue;
                }
                // The latest stored date opens the download range, so only newer closes are
                // fetched; in recompute mode it is the start date itself.
                var firstLocalEntry = localData.OrderByDescending(kvp => kvp.Key).FirstOrDefault();
                startDate.AddDays(1);
                var serverLocalDate = firstLocalEntry.Key;
                // Download remote data from last local date to LTD
                string fromDate = ltd.ToString("yyyyMMdd");
                // The loop bound is exclusive. When ltd equals LastTradeDateTime, the bound moves
                // one day past ltd so that ltd itself is rebuilt; for a start day S this covers
                // S+1 through ltd.
                DateTime startDownloadDate = LoginManager.LastTradeDateTime.Date == ltd.Date ? ltd.AddDays(1) : ltd;
                if(startDownloadDate.Date < LoginManager.LastTradeDateTime.Date)
                {
                    // The bound is never earlier than LastTradeDateTime.
                    startDownloadDate = LoginManager.LastTradeDateTime;
                }
                var remoteData = DownloadFromServerBatch(tokens, serverLocalDate, fromDate);
                // DownloadFromServerBatch maps every requested token, so this check fails only for
                // an index with no tokens, and remoteData[token] below cannot throw.
                if (remoteData != null && remoteData.Count > 0)
                {
                    // Days start after the start date, which already holds the base value.
                    // Non-traded days, and when extending also days already stored, are skipped.
                    DateTime d = startDate.AddDays(1);
                    while (d.Date < startDownloadDate.Date)
                    {
                        string dateStr = d.ToString("yyyyMMdd");
                       
                        d = d.AddDays(1);
                        if (!isRecompute && localData.ContainsKey(dateStr))
                            continue;
                        if (!_tradedDates.Contains(dateStr))
                            continue;
                        double mktCap = 0;
                        foreach (int token in tokens)
                        {
                            if (remoteData[token].ContainsKey(dateStr))
                            {
                                var dPrice = remoteData[token][dateStr];
                                var price = Groups.GetTotalShares(Symbols.Symbols.MarketID(token), Symbols.Symbols.Ticker(token)) * dPrice;
                                price /= 10000000;
                                mktCap += price;
                            }
                        }
                        // A day with no close for any token is skipped rather than stored as zero.
                        if (mktCap <= 0)
                            continue;

                        # region Custom Index
                      
                        var indexValue = CalculateEquivalentValue(item.BaseDateMktCap, mktCap, item.BaseValue);
                        if (indexValue > 0)
                        {
                            if (!localData.ContainsKey(dateStr))
                            {
                                localData.Add(dateStr, indexValue);
                            }
                            else
                            {
                                localData[dateStr] = indexValue;
                            }
                        }
                        #endregion 

                    }

                    // Collects each token's close on the start date into SymCloseAtStartDt. A
                    // token with no positive close that day falls back to its earliest positive
                    // close up to ltd.
                    var remoteData1 = DownloadFromServerBatch(tokens, date, date);
                    Dictionary<int, float> data = new Dictionary<int, float>();
                    List<int> remainingTokens = new List<int>();

                    foreach (var entry in remoteData1)
                    {
                        int token = entry.Key;
                        var priceData = entry.Value;

                        if (priceData == null || priceData.Count == 0)
                        {
                            remainingTokens.Add(token);
                            continue;
                        }

                        var firstEntry = priceData.OrderBy(x => x.Key).FirstOrDefault();
                        double price = firstEntry.Value;

                        if (price > 0)
                        {
                            data[token] = (float)price;
                        }
                        else
                        {
                            remainingTokens.Add(token);
                        }
                    }

                    var remoteData2 = DownloadFromServerBatch(remainingTokens, date, fromDate);

                    foreach (var entry in remoteData2)
                    {
                        int token = entry.Key;
                        var priceData = entry.Value;

                        if (priceData == null || priceData.Count == 0)
                            continue;

                        var firstValidEntry = priceData
                            .Where(x => x.Value > 0)
                            .OrderBy(x => x.Key)
                            .FirstOrDefault();

                        // A default KeyValuePair has a null key, which is how an empty filter
                        // result is detected.
                        if (firstValidEntry.Key != null)
                        {
                            data[token] = (float)firstValidEntry.Value;
                        }
                    }
                    item.SymCloseAtStartDt = data;
                    // Create a new dictionary sorted by key ascending.
                    var ordered = localData.OrderBy(entry => entry.Key)
                                              .ToDictionary(entry => entry.Key, entry => entry.Value);

                    // Build csv string with rows in ascending date order.
                    WriteFileToLocal(index, ordered);
                }
            }
        }
        /// <summary>
        /// Writes date-sorted lines to a temp file and then replaces the final file. Errors are
        /// printed to the console, not thrown, so callers cannot tell whether the write happened.
        /// </summary>
        private static void WriteFileToLocal(string indexName, Dictionary<string, double> localData)
        {
            if (string.IsNullOrWhiteSpace(indexName))
            {
                Console.WriteLine("Invalid indexName provided.");
                return;
            }
            if (localData == null || localData.Count == 0)
            {
                Console.WriteLine("No data to write.");
                return;
            }
            try
            {
                StringBuilder csvBuilder = new StringBuilder();
                foreach (var kvp in localData.OrderBy(kvp => kvp.Key))
                {
                    // Format each row as "date,mktCap".
                    csvBuilder.AppendLine($"{kvp.Key},{kvp.Value}");
                }
                string csvContent = csvBuilder.ToString();

                // Define the temporary and final file paths.
                string tempFilePath = Path + $"{indexName}.tmp";
                string finalFilePath = Path + $"{indexName}.dat";

                // Write the CSV content to the temporary file.
                using (FileStream fs = new FileStream(tempFilePath, FileMode.Create, FileAccess.Write, FileShare.None))
                using (StreamWriter writer = new StreamWriter(fs))
                {
                    writer.Write(csvContent);
                }

                // Safely replace the old file with the new one.
                if (File.Exists(finalFilePath))
                    File.Delete(finalFilePath);
                // File.Move throws when the target exists, hence the delete first.
                File.Move(tempFilePath, finalFilePath);

                Console.WriteLine($"File written successfully: {finalFilePath}");
            }
            catch (IOException ioEx)
            {
                Console.WriteLine("IO Exception while writing the file: " + ioEx.Message);
            }
            catch (UnauthorizedAccessException unauthEx)
            {
                Console.WriteLine("Access denied to the file: " + unauthEx.Message);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Unexpected error: " + ex.Message);
            }
        }

        /// <summary>
        /// Reads the fifth comma-separated field of the reply as a double, returning 0 for a null
        /// reply or an unparsable value.
        /// </summary>
        private static double DownloadFromServer(int token, string sd, string ed)
        {
            var res = EndPointService.GetHandlerData("https://{0}/IdDataService/diDataService.aspx?cmd=hdly&bar=d&t={1}&sd={2}&ed={3}&r=1",
                new object[] { LoginManager.DataserverIp, token, sd, ed }, false);
            if (res == null)
                return 0;
            var data = res.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);

            var price = data[4];
            double parsedPrice;
            double.TryParse(price, out parsedPrice);
            return parsedPrice;
        }

        /// <summary>
        /// Sends one request per token for the single date; sd and ed both take {2}, so the fourth
        /// argument is not used by the format. An empty reply leaves the token out, while a short
        /// or unparsable reply records 0.
        /// </summary>
        private static Dictionary<int, double> DownloadFromServer(List<int> tokens,  string date)
        {
            var res1 = "https://{0}/IdDataService/diDataService.aspx?cmd=hdly&bar=d&t={1}&sd={2}&ed={2}&r=1";

            Dictionary<int, double> data = new Dictionary<int, double>();
            foreach (var token in tokens)
            {
                var res = EndPointService.GetHandlerData(res1,
              new object[] { LoginManager.DataserverIp, token, date, date }, false);
                if (!string.IsNullOrEmpty(res))
                {
                    var dataSplit = res.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    if (dataSplit.Length >= 5 &&
                        double.TryParse(dataSplit[4], out double parsedPrice))
                    {
                        data[token] = parsedPrice;
                    }
                    else
                    {
                        data[token] = 0;
                    }
                }
            }

            return data;
        }

        private static Dictionary<int, Dictionary<string, double>> DownloadFromServerBatch(List<int> tokens, string sd, string ed)
        {
            var url = "https://{0}/IdDataService/diDataService.aspx?cmd=hdly&bar=d&t={1}&sd={2}&ed={3}&r=1";
            // This dictionary will map each token to its dictionary of date-price values.
            var result = new Dictionary<int, Dictionary<string, double>>();

            foreach (var token in tokens)
            {
                // Request historical data for the token. The result is a string
                // where each line is formatted as "date,open,high,low,close,...".
                var res = EndPointService.GetHandlerData(url,
                    new object[] { LoginManager.DataserverIp, token, sd, ed }, false, 15);
                // A null reply is retried up to three more times, so each token gets at most four
                // calls. A reply that is still null yields an empty map, but the token is still
                // listed in the result.
                int retryCount = 0;
                while (res == null && retryCount < 3)
                {
                    res = EndPointService.GetHandlerData(url,
                    new object[] { LoginManager.DataserverIp, token, sd, ed }, false, 15);
                    if (res == null)
                        retryCount++;
                    else
                        retryCount = 0;
                }
                var lines = (res ?? string.Empty).Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);

                // Dictionary to hold date-close mappings for this token.
                var tokenData = new Dictionary<string, double>();

                foreach (var line in lines)
                {
                    // Split each line by comma.
                    var parts = line.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length >= 5)
                    {
                        // Extract the date from the first element.
                        var dateStr = parts[0];

                        // Try to extract the close price from the fifth element.
                        double price;
                        if (double.TryParse(parts[4], out price))
                        {
                            // A repeated date keeps the close from the later line.
                            tokenData[dateStr] = price;
                        }
                    }
                }

                // Map this token to its date-close values.
                result[token] = tokenData;
            }

            return result; // Example: { token -> { "20250206" -> 3469.75, "20250207" -> 3453.65 } }
        }


        /// <summary>
        /// Returns the stored date-to-value pairs for one index, or null when the file is missing
        /// even after a rebuild or cannot be read. For a repeated date the first line wins, and
        /// lines with an unparsable value are reported and skipped.
        /// </summary>
        public static Dictionary<string, double> LoadLocalData(string indexName)
        {
            // Define the dictionary that will hold the parsed local data.
            var localData = new Dictionary<string, double>();

            // Construct the full file path.
            string filePath = Path + $"{indexName}.dat";

            // If the file does not exist, rebuild it; return null if it still does not exist.
            if (!File.Exists(filePath))
            {
                // Recompute mode never calls back into this method, so the rebuild cannot recurse.
                UpdateEodMktCap(true, indexName);

                if (!File.Exists(filePath))
                {
                    return null;
                }
            }

            try
            {
                // Open the file for reading.
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (StreamReader reader = new StreamReader(fs))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // Split the line by comma (assumes CSV format: "date,mktCap").
                        var parts = line.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        if (parts.Length >= 2)
                        {
                            double mktCap;
                            if (double.TryParse(parts[1], out mktCap))
                            {
                                if (!localData.ContainsKey(parts[0]))
                                    localData.Add(parts[0], mktCap);
                            }
                            else
                            {
                                Console.WriteLine("Invalid mktCap value: " + parts[1]);
                            }
                        }
                    }
                }
            }
            catch (IOException ioEx)
            {
                Console.WriteLine("IO Exception while reading the file: " + ioEx.Message);
                return null;
            }
            catch (UnauthorizedAccessException unauthEx)
            {
                Console.WriteLine("Access denied to the file: " + unauthEx.Message);
                return null;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Unexpected error: " + ex.Message);
                return null;
            }

            return localData;
        }

        /// <summary>
        /// Overwrites CustomIndex.dat with every index. PrepareForSerialization first copies each
        /// SymbolInfo into its list form, because XmlSerializer cannot write dictionaries.
        /// </summary>
        public static void SaveCustomIndex()
        {
            try
            {
                FileStream fs = new FileStream(LoginManager.UserPath + "\\CustomIndex.dat", FileMode.Create);
                XmlSerializer xmlser = new XmlSerializer(typeof(CustomIndexItems[]),
                new XmlRootAttribute { ElementName = "items" });
                lock (Locker)
                foreach (var data in CustomIndexDataDict.Values)
                {
                    data.PrepareForSerialization();
                }
                lock (Locker)
                xmlser.Serialize(fs, (from kv in CustomIndexDataDict select new CustomIndexItems { name = kv.Key, value = kv.Value }).ToArray());
                fs.Close();
            }
            catch (Exception e)
            {
                AppLogs.Logs.Write(e);
            }
        }

        /// <summary>
        /// With no traded dates loaded, every date counts as traded; otherwise the "yyyyMMdd"
        /// string must be in the list, e.g. "20240106" is rejected when absent.
        /// </summary>
        public static bool IsTradedDate(string date)
        {
            if (_tradedDates.Count > 0 && !_tradedDates.Contains(date))
               return false;
            return true;

        }
    }
    /// <summary>
    /// Holds one index definition plus its live figures. BaseValue and BaseDateMktCap fix the scale
    /// and Tokens lists the members, while IndexValue, Change, ChangePer and TotalMktCap are
    /// refreshed by the timer.
    /// </summary>
    public class CustomIndexData
    {
        public float BaseValue { get; set; }
        public List<int> Tokens { get; set; }
        public double TotalMktCap { get; set; }
        public double BaseDateMktCap { get; set; }
        public double IndexValue { get; set; }
        /// <summary>
        /// Saved to XML, but recomputed from previous-day closes on load and after each add.
        /// </summary>
        public double PrevIndexValue { get; set; }
        public float Change { get; set; }
        public float ChangePer { get; set; }
        public string IndexStartDate { get; set; }
        public DateTime StartDate { get; set; }
        public bool IsUpdateRequired { get; set; }
        [XmlIgnore]
        public Dictionary<int, string> SymbolInfo { get; set; } = new Dictionary<int, string>();

        // This is the serializable representation
        [XmlElement("SymbolInfo")]
        public List<SerializableKeyValuePair> SymbolInfoSerializable { get; set; } = new List<SerializableKeyValuePair>();

        // When saving, convert the dictionary to a list
        public void PrepareForSerialization()
        {
            SymbolInfoSerializable = SymbolInfo.Select(pair => new SerializableKeyValuePair
            {
                Key = pair.Key,
                Value = pair.Value
            }).ToList();
        }

        // When loading, convert the list back to a dictionary
        public void RestoreAfterDeserialization()
        {
            // A repeated key in the list makes ToDictionary throw, and LoadCustomIndexes catches
            // and logs it.
            SymbolInfo = SymbolInfoSerializable.ToDictionary(pair => pair.Key, pair => pair.Value);
        }
        /// <summary>
        /// Filled by UpdateEodMktCap with closes at the start date and never saved, so it is empty
        /// after each load until a history rebuild.
        /// </summary>
        [XmlIgnore]
        public Dictionary<int, float> SymCloseAtStartDt { get; set; } = new Dictionary<int, float>();
    }

    /// <summary>
    /// Array element of the XML file, pairing an index name with its data, because the dictionary
    /// itself cannot be serialized.
    /// </summary>
    public class CustomIndexItems
    {
        public string name;
        public CustomIndexData value;
    }

    /// <summary>
    /// Token-to-ticker pair in a form XmlSerializer can write, since KeyValuePair's read-only
    /// properties are not serialized.
    /// </summary>
    public class SerializableKeyValuePair
    {
        [XmlElement("Key")]
        public int Key { get; set; }
        [XmlElement("Value")]
        public string Value { get; set; }
    }
}
