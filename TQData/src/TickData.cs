/*
 * Keeps per-token tick histories for charts, polls the server for new ticks on a background
 * thread, and stores each history as a tab-separated .dat file under Data\TQ. InitTokenForChart or
 * InitToken reference-counts a token in TokMain and seeds its list from disk, and only after that
 * can AddTqToken put it on the polling list. The worker appends each batch to FData under Locker
 * and raises "TickQuery" through Ctrl. RemoveToken saves the list to disk when the last reference
 * goes, and MarketOpen clears both the files and memory.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using Core;
using Symbols;
using System.IO;
using System.Text;
using System.Linq;
using System.Threading;
using AppLogs;

namespace TQData
{
    /// <summary>
    /// One trade tick. All values are raw integers: prices are formatted only later, in Value.
    /// </summary>
    public class TickData // Time based price-vol
    {
        public int time;        // Time in seconds (s) Milliseconds (ms)
        public int tprice;      // Trade Price
        public int qty;         // Trade Qty
        public int openint;   // Open Interest on this trade
        /// <summary>
        /// Only the five-argument constructor sets this; every other tick keeps 0.
        /// </summary>
        public int tdate; //setting tdate

        public TickData(int t, int tp, int qt, int oi)
        {
            time = t;
            tprice = tp;
            qty = qt;
            openint = oi;
        }
        public TickData(int t, int tp, int qt, int oi, int date) // override for date
            : this(t, tp, qt, oi)
        {
            tdate = date;
        }
    }

    public class Trades
    {
        /// <summary>
        /// Reference count per registered token. Each InitToken call on a known token adds one, and
        /// RemoveToken takes one away.
        /// </summary>
        private static readonly Dictionary<string, int> TokMain = new Dictionary<string, int>();
        /// <summary>
        /// Tokens the worker thread polls. A token is added here only after it is already in
        /// TokMain.
        /// </summary>
        private static readonly List<string> Tokens = new List<string>();
        /// <summary>
        /// In-memory tick list per token. Batches are appended, so a list is not kept in time
        /// order; readers that need order sort a copy.
        /// </summary>
        private static readonly Dictionary<string, List<TickData>> FData = new Dictionary<string, List<TickData>>();
        private static readonly string Path = LoginManager.AllUsersPath + "\\Data\\TQ\\";
        private static readonly object Locker = new object();
        private static readonly object InitLocker = new object();
        /// <summary>
        /// Per-token switch that lets the worker skip a token while its history is being seeded or
        /// reloaded.
        /// </summary>
        private static readonly Dictionary<string, bool> TokStartTq = new Dictionary<string, bool>();

        private static int _tickReqInterval;
        private static Thread _t = null;

        private delegate void DelegateTqUpcall(object tk);

        /// <summary>
        /// Marshals "TickQuery" events from the worker thread to the thread that ran the static
        /// constructor, which is where the handle is created.
        /// </summary>
        private static readonly Control Ctrl = new Control();
        /// <summary>
        /// Last cumulative volume per token, fed back into Request so the next batch is differenced
        /// against it.
        /// </summary>
        private static readonly Dictionary<string, int> PrevVolume = new Dictionary<string, int>();

        static Trades()
        {
            Ctrl.CreateControl();
        }
        /// <summary>
        /// Each call subscribes MarketOpen again and starts another polling thread.
        /// </summary>
        public static void Init()
        {
            EventManager.Add("MarketOpen", MarketOpen);
            _tickReqInterval = LoginManager.TickRequestInterval;
            AppLogs.Logs.Trace($"Tick Request Interval:{_tickReqInterval}");
            StartThreadProcess();
        }

        private static void MarketOpen(object obj)
        {
            // With no cache folder there are no files to delete, so only the tick lists are
            // dropped; PrevVolume and the charts are left as they are.
            if (!Directory.Exists(Path))
            {
                lock (Locker)
                {
                    FData.Clear();
                }
                return;
            }
            GC.Collect();
            GC.WaitForPendingFinalizers();
            DeleteTqFolderFiles();
            lock (Locker)
            {
                FData.Clear();
                PrevVolume.Clear();
            }
            EventManager.Invoke("ResetCharts", null);
        }
        /// <summary>
        /// A file that cannot be deleted is overwritten with an empty StringBuilder, which
        /// truncates it to zero length. A failure in that step too is logged, and the loop moves on
        /// to the next file.
        /// </summary>
        private static void DeleteTqFolderFiles()
        {
            string[] files = Directory.GetFiles(Path);
            foreach (var file in files)
            {
                try
                {

                    try
                    {
                        File.Delete(file);
                    }
                    catch
                    {
                        StringBuilder sb = new StringBuilder();
                        WriteFile(file, sb);
                    }
                }
                catch (Exception ex)
                {
                    AppLogs.Logs.Write(ex);
                }
            }
        }

        private static void StartThreadProcess()
        {
            _t = new Thread(StartRequest) { IsBackground = true, Name = "TQData" };
            _t.Start();
        }

        /// <summary>
        /// Runs forever on the background thread. While disconnected it checks again every 2 s;
        /// otherwise it polls each enabled token once and then waits _tickReqInterval ms.
        /// </summary>
        private static void StartRequest()
        {
            while (true)
            {
                if (LoginManager.DisConnect == true)
                {
                    Thread.Sleep(2000);
                }
                else
                {
                    if (Tokens.Count > 0)
                    {
                        try
                        {
                            for (int i = 0; i < Tokens.Count; i++)
                            {
                                string tk = Tokens[i];
                                if (tk == "0") continue;
                                // Any exception in this loop, including a token missing from
                                // TokStartTq, ends the current pass for the remaining tokens until
                                // the next interval.
                                if (TokStartTq[tk] == false) continue;
                                int range = GetRange(tk);
                                // The stored volume is copied out, updated by Request, and written
                                // back only when the batch is not null.
                                int pvol = GetPrevVolume(tk);
                                List<TickData> all = Request.GetServerData(tk, range, LoginManager.LTDatePart, ref pvol);
                                if (all != null)
                                {
                                    lock (Locker)
                                    {
                                        PrevVolume[tk] = pvol;
                                        if (FData.ContainsKey(tk))
                                        {
                                            FData[tk].AddRange(all);
                                        }
                                        else
                                        {
                                            var list = new List<TickData>();
                                            list.AddRange(all);
                                            FData[tk] = list;
                                        }
                                    }
                                    // Asynchronous, so the worker does not wait for chart handlers
                                    // before polling the next token.
                                    Ctrl.BeginInvoke(new DelegateTqUpcall(TQUpdate), tk);
                                }
                            }
                        }
                        catch (Exception Ex)
                        {
                            AppLogs.Logs.Write(Ex, "Tick query");
                        }
                    }
                    Thread.Sleep(_tickReqInterval);
                }
            }
        }

        private static void TQUpdate(object tk)
        {
            EventManager.Invoke("TickQuery", tk);
        }

        /// <summary>
        /// Seeds a token's history file from the server before registering it. Polling for the
        /// token is paused first. If no .dat file exists yet, the full history is fetched with
        /// range 0 and volume 0, sorted by time, and written as "time\tprice\tqty\toi" lines that
        /// VerifyLocalData can read back.
        /// </summary>
        public static void InitTokenForChart(object toks)
        {
            lock (InitLocker)
            {
                if (toks is int)
                {
                    if (!IsValidToken((int)toks))
                        return;
                }

                if (!Directory.Exists(Path))
                    Directory.CreateDirectory(Path);

                TokStartTq[toks?.ToString()??""] = false;
                string fname = Path + toks + ".dat";
                if (!File.Exists(fname))
                {
                    int pvol = 0;
                    List<TickData> all = Request.GetServerData(toks?.ToString() ?? "", 0, LoginManager.LTDatePart, ref pvol);
                    if (all != null)
                    {
                        StringBuilder sb = new StringBuilder();
                        var oList = all.OrderBy(t => t.time).ToList();
                        for (int i = 0; i < oList.Count; i++)
                        {
                            string t = oList[i].time.ToString() ?? "";
                            string p = oList[i].tprice.ToString() ?? "";
                            string q = oList[i].qty.ToString() ?? "";
                            string oi = oList[i].openint.ToString() ?? "";
                            string str = t + "\t" + p + "\t" + q + "\t" + oi;
                            sb.AppendLine(str);
                        }
                        WriteFile(fname, sb);
                    }
                }

                if (toks is int)
                {
                    InitToken(int.Parse(toks?.ToString() ?? ""));
                }
                else
                {
                    InitToken(toks?.ToString() ?? "");
                }
            }
        }

        public static void InitToken(int toks)
        {
            if (!IsValidToken(toks))
                return;

            InitToken(toks.ToString() ?? "");

        }
        /// <summary>
        /// The first call for a token disables polling, discards any in-memory list, reloads it
        /// from the .dat file, sets the count to 1 and enables polling again. Later calls only add
        /// one to the count, and they also re-enable polling that InitTokenForChart switched off.
        /// </summary>
        public static void InitToken(string toks)
        {
            var t = toks;

            if (t == null || t == "0") return;

            TokStartTq[t] = true;

            if (TokMain.ContainsKey(t))
            {
                TokMain[t] = (TokMain[t] + 1);
                return;
            }

            TokStartTq[t] = false;
            if (FData.ContainsKey(t))
                FData.Remove(t);

            VerifyLocalData(t);

            TokMain.Add(t, 1);
            TokStartTq[t] = true;
        }

        /// <summary>
        /// Registration must come first: a token that is not in TokMain is silently ignored.
        /// Non-numeric tokens parse to 0 and so skip the subscription check.
        /// </summary>
        public static void AddTqToken(string tok)
        {
            int.TryParse(tok, out int tk);
            if (tk > 0)
            {
                if (!IsValidToken(tk))
                {
                    return;
                }
            }
            

            if (!Tokens.Contains(tok))
            {
                if (TokMain.ContainsKey(tok))
                    Tokens.Add(tok);
            }
        }

        private static bool IsValidToken(int tok)
        {
            return UC.SegmentSubscription(Symbols.Symbols.Segment(tok));
        }

        /// <summary>
        /// The value is the stored tick count times the record size of the active layout, for
        /// example 25 ticks × 10 bytes = 250. It includes ticks that were loaded from the file.
        /// </summary>
        private static int GetRange(string tok)
        {
            if (tok == null) return 0;
            if (!FData.ContainsKey(tok)) return 0;
            int span = Core.FeatureMaster.Intradayfolder == "TLN" ? 16 : 10;
            return FData[tok].Count * span;
        }

        /// <summary>
        /// An unknown token gets a 0 entry, so its first batch is differenced from zero volume.
        /// </summary>
        private static int GetPrevVolume(string tok)
        {
            if (string.IsNullOrEmpty(tok))
                return 0;
            if (PrevVolume.ContainsKey(tok))
            {
                return PrevVolume[tok];
            }
            PrevVolume[tok] = 0;
            return 0;
        }

        /// <summary>
        /// Parses each tab-separated line. A field that fails to parse becomes 0, while a line with
        /// fewer than four fields throws; that exception is logged and leaves the token with no
        /// list. The quantities are summed into PrevVolume, so files holding qty 100 and 250 give
        /// 350.
        /// </summary>
        private static void VerifyLocalData(string tok)
        {
            if (FData.ContainsKey(tok))
                return;

            try
            {
                var fname = Path + tok + ".dat";
                if (!File.Exists(fname))
                    return;

                List<TickData> fdata = new List<TickData>();
                using (StreamReader sr = new StreamReader(fname))
                {
                    string str;
                    int vol = 0;
                    while (true)
                    {
                        str = sr.ReadLine();
                        if (str == null) break;
                        string[] strLine = str.Split('\t');

                        int.TryParse(strLine[0], out int time);
                        int.TryParse(strLine[1], out int lprice);
                        int.TryParse(strLine[2], out int lastqty);
                        int.TryParse(strLine[3], out int oi);

                        vol += lastqty;
                        fdata.Add(new TickData(time, lprice, lastqty, oi));
                    }
                    var oList = fdata.OrderBy(t => t.time).ToList();
                    FData.Add(tok, oList);
                    PrevVolume[tok] = vol;
                }
            }
            catch (Exception Ex)
            {
                AppLogs.Logs.Write(Ex, "Tick query file reading");
            }
        }


        public static string Value(int toks, int row, string id)
        {
            return Value(toks.ToString() ?? "", row, id);
        }
        /// <summary>
        /// An unknown token, "0" or an unknown id returns "". A row outside the list throws.
        /// </summary>
        public static string Value(string toks, int row, string id)
        {
            var t = toks;
            if (t == null || t == "0") return "";
            if (!FData.ContainsKey(t)) return "";
            List<TickData> data = FData[t];

            switch (id)
            {
                case "SYMBOL_TIME": return DTConverter.TradeTime(data[row].time);
                case "SYMBOL_TIME_INT": return data[row].time.ToString() ?? "";

                case "SYMBOL_TPRICE":
                    // Numeric tokens use their segment's price formatting. Other tokens divide by
                    // 100 with two decimals, so 12345 becomes "123.45".
                    return int.TryParse(t, out int token)
                        ? Symbols.Symbols.FormatPriceForSegment(token, data[row].tprice)
                        : (data[row].tprice / 100.00F).ToString("f2");
                case "SYMBOL_VOLUME": return data[row].qty.ToString() ?? "";
                case "SYMBOL_OI": return data[row].openint.ToString() ?? "";
                default: return "";
            }
        }

        /// <summary>
        /// Returns Trade-Priceetc.. Data from this relative position. Returns null if not available
        /// </summary>
        /// <param name="sym">Token</param>
        /// <param name="fromCount">Start Relative Position</param>
        /// <returns>Data</returns>
        public static List<TickData> GetTickData(string sym, int fromCount)
        {
            if (!FData.ContainsKey(sym))
                return null;
            lock (Locker)
            {
                var data = FData[sym];
                data = data.OrderBy(t => t.time).ToList();
                return (data.Count > fromCount) ? data.Skip(fromCount).ToList() : null;
            }
        }

        public static int Count(object toks)
        {
            string tok = toks.ToString();
            if (string.IsNullOrEmpty(tok) || tok == "0") return 0;
            return FData.ContainsKey(tok) ? FData[tok].Count : 0;
        }

        public static void RemoveToken(int toks) //overload added for DV
        {
            RemoveToken(toks.ToString() ?? "");
        }
        /// <summary>
        /// Only the last reference removes the token from polling and saves its list to disk before
        /// dropping it. Earlier calls just lower the count.
        /// </summary>
        public static void RemoveToken(string toks)
        {
            string tok = toks;
            if (string.IsNullOrEmpty(tok) || tok == "0")
                return;

            if (!TokMain.ContainsKey(tok))
            {
                return;
            }

            if (TokMain[tok] == 1)
            {
                if (Tokens.Contains(tok))
                    Tokens.Remove(tok);

                if (TokStartTq.ContainsKey(tok))
                    TokStartTq.Remove(tok);

                TokMain.Remove(tok);
                lock (Locker)
                {
                    if (FData.ContainsKey(tok))
                    {
                        WriteData(tok); //write to path
                        FData.Remove(tok);
                    }
                }
            }
            else
                TokMain[tok] = TokMain[tok] - 1;
            GC.Collect();
        }

        /// <summary>
        /// Uses the same line format as InitTokenForChart and replaces the whole file. The caller
        /// must hold Locker and make sure the token has a list.
        /// </summary>
        private static void WriteData(string tok)
        {
            if (!Directory.Exists(Path))
                Directory.CreateDirectory(Path);

            string fname = Path + tok + ".dat";
            StringBuilder sb = new StringBuilder();
            var oList = FData[tok].OrderBy(t => t.time).ToList();
            for (int i = 0; i < oList.Count; i++)
            {
                string t = oList[i].time.ToString() ?? "";
                string p = oList[i].tprice.ToString() ?? "";
                string q = oList[i].qty.ToString() ?? "";
                string oi = oList[i].openint.ToString() ?? "";
                string str = t + "\t" + p + "\t" + q + "\t" + oi;
                sb.AppendLine(str);
            }
            WriteFile(fname, sb);
        }

        private static readonly object FileLocker = new object();
        /// <summary>
        /// FileLocker serialises every write. Passing false to StreamWriter overwrites any existing
        /// file rather than appending to it.
        /// </summary>
        private static void WriteFile(string fpath, StringBuilder sb)
        {
            lock (FileLocker)
            {
                using (StreamWriter sw = new StreamWriter(fpath, false))
                {
                    sw.Write(sb);
                }
            }
        }

        /// <summary>
        /// ASCII-encodes the string and returns the Base64 of those bytes. Characters outside ASCII
        /// become '?'.
        /// </summary>
        private static string Encode(string s)
        {
            return Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(s));
        }

        /// <summary>
        /// Reverses Encode by decoding the Base64 into bytes and reading them back as ASCII.
        /// </summary>
        private static string Decode(string s)
        {
            return System.Text.Encoding.ASCII.GetString(Convert.FromBase64String(s));
        }
    }
}
