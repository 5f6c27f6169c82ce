using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using AppLogs;
using Core;
using ExData;

namespace Prog
{
    /// <summary>
    /// The static data files the flash windows and the top-stock history read from the data
    /// folder (LoginManager.AllUsersPath\Data), and their versions. DrawData holds the versions the
    /// data server lists (Versions.txt, "key=version" a line), LrawData the versions of the copies
    /// here (kept in the same folder); FData says which keys have a newer server copy to fetch.
    /// Keys are market name plus kind ("NSETSH"), or the file's kind alone ("FLASH").
    /// </summary>
    public static class SDManager
    {
        private static readonly string DataPath = LoginManager.AllUsersPath + "\\Data\\";
        private static readonly string Curl = "https://" + LoginManager.DataServerIP;
        private static readonly object Locker = new object();

        public static readonly Dictionary<string, bool> FData = new Dictionary<string, bool>();
        public static readonly Dictionary<string, string> DrawData = new Dictionary<string, string>();
        public static readonly Dictionary<string, string> LrawData = new Dictionary<string, string>();

        /// <summary>The date of the latest FII row (as FII.txt writes it), "" before any.</summary>
        public static string _lastFiiRecordDate = "";

        private static string[] _flash = new string[0];
        private static List<KeyValuePair<string, string>> _rbi = new List<KeyValuePair<string, string>>();

        static SDManager()
        {
            try
            {
                Read(File.Exists(DataPath + "Versions.txt") ? File.ReadAllLines(DataPath + "Versions.txt") : new string[0], LrawData);
                bool ok;
                byte[] server = GetCompressData(Curl + "/Versions.txt", out ok);
                if (ok && server != null)
                    Read(X.Pack.Compression.Decompress(server).Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries), DrawData);
                foreach (var kv in DrawData)
                    FData[kv.Key] = !LrawData.TryGetValue(kv.Key, out string local) || local != kv.Value;
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "SDManager versions");
            }
        }

        private static void Read(IEnumerable<string> lines, Dictionary<string, string> into)
        {
            foreach (var l in lines)
            {
                int i = l.IndexOf('=');
                if (i > 0) into[l.Substring(0, i).Trim()] = l.Substring(i + 1).Trim();
            }
        }

        /// <summary>Downloads a (compressed) file; ok says whether the server answered.</summary>
        public static byte[] GetCompressData(string url, out bool ok)
        {
            ok = false;
            try
            {
                using (var wc = new CWC { RequestTimeout = 30000 })
                {
                    byte[] data = wc.DownloadData(new Uri(url));
                    ok = true;
                    return data;
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "Download " + url);
                return null;
            }
        }

        /// <summary>Writes a downloaded file into the data folder under that name.</summary>
        public static void WriteBytes(byte[] data, string fileName)
        {
            Directory.CreateDirectory(DataPath);
            File.WriteAllBytes(DataPath + fileName, data);
        }

        /// <summary>Keeps the versions of the copies here for the next session.</summary>
        public static void SaveVersion()
        {
            lock (Locker)
            {
                try
                {
                    Directory.CreateDirectory(DataPath);
                    File.WriteAllLines(DataPath + "Versions.txt", LrawData.Select(kv => kv.Key + "=" + kv.Value).ToArray());
                }
                catch (Exception ex)
                {
                    Logs.Write(ex, "SDManager.SaveVersion");
                }
            }
        }

        /// <summary>
        /// Fetches the flash data (FlashData.txt) when the server has a newer copy, then reads it
        /// and the latest FII date. The flash file holds four sections separated by "||" lines:
        /// FII text, delivery text, world markets (name, last price, change, change % a line,
        /// tab-separated) and RBI rates (name and rate a line, tab-separated); a rate named as a
        /// currency pair of the master (asset class CUR) is that pair's spot rate (RBIRate).
        /// </summary>
        public static void RefreshFlashData()
        {
            try
            {
                if (!FData.TryGetValue("FLASH", out bool stale) || stale)
                {
                    byte[] data = GetCompressData(Curl + "/FlashData/FlashDataXc.txt", out bool ok);
                    if (ok && data != null && data.Length > 0)
                    {
                        WriteBytes(data, "FlashData.txt");
                        if (DrawData.TryGetValue("FLASH", out string v)) LrawData["FLASH"] = v;
                        FData["FLASH"] = false;
                        SaveVersion();
                    }
                }
                string text = File.Exists(DataPath + "FlashData.txt")
                    ? X.Pack.Compression.Decompress(File.ReadAllBytes(DataPath + "FlashData.txt"))
                    : "";
                _flash = text.Split(new[] { "||\r\n" }, StringSplitOptions.None);
                _rbi = _flash.Length < 4 ? new List<KeyValuePair<string, string>>() : Controls.RBIRef.RatesIn(_flash[3]);
                var fii = FiiRows("FII.txt");
                _lastFiiRecordDate = fii.Count > 0 ? fii[0][0] : "";
                foreach (var rate in _rbi)
                {
                    int token = Symbols.Symbols.scriptoken(rate.Key);
                    if (Symbols.Symbols.AssetClass(token) == "CUR")
                        Controls.RBIRate.CurSpotPrice[token] = rate.Value;
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "SDManager.RefreshFlashData");
            }
        }

        /// <summary>
        /// The latest FII or DII net figure of a category ("FIIEquity", "FIIDebt", "DIIEquity"):
        /// the net amount as written and whether it was bought or sold; null when none.
        /// </summary>
        public static FlashFiiData GetNewFlashUIFIIData(string name)
        {
            string file = name.StartsWith("DII") ? "DII.txt" : "FII.txt";
            string category = name.Substring(3);
            var row = FiiRows(file).FirstOrDefault(r => r.Length >= 5 && string.Equals(r[1], category, StringComparison.OrdinalIgnoreCase));
            if (row == null) return null;
            double net = ParseAmount(row[4]);
            return new FlashFiiData { Value = row[4], BuyOrSold = net < 0 ? "SOLD" : "BOUGHT" };
        }

        /// <summary>The day's delivery and traded figures of an exchange, from its EOD file.</summary>
        public static MarketActivityForFlashData GetNewFlashUIMarketActivityData(string exchange)
        {
            return EODDatas.GetNewFlashUIMarketActivityData(exchange);
        }

        /// <summary>The world markets of the flash file, by name; null when the section is missing.</summary>
        public static Dictionary<string, FlashIndexData> GetNewFlashUIGlobalIndicesData()
        {
            if (_flash.Length < 3) return null;
            var result = new Dictionary<string, FlashIndexData>();
            foreach (var l in Lines(_flash[2]))
            {
                var f = l.Split('\t');
                if (f.Length < 4) continue;
                result[f[0].Trim()] = new FlashIndexData { Name = f[0].Trim(), Ltp = f[1].Trim(), Chg = f[2].Trim(), Chgper = f[3].Trim() };
            }
            return result;
        }

        /// <summary>The named RBI rate of the flash file ("Repo Rate" …), "NA" when missing.</summary>
        public static string GetNewFlashUIRBIRatesData(string name)
        {
            foreach (var rate in _rbi)
                if (string.Equals(rate.Key, name, StringComparison.OrdinalIgnoreCase))
                    return rate.Value;
            return "NA";
        }

        private static IEnumerable<string> Lines(string section)
        {
            return section.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>The tab-separated rows of FII.txt or DII.txt (compressed), newest first as the file has them.</summary>
        private static List<string[]> FiiRows(string file)
        {
            var rows = new List<string[]>();
            try
            {
                if (!File.Exists(DataPath + file)) return rows;
                string text = X.Pack.Compression.Decompress(File.ReadAllBytes(DataPath + file));
                string block = text.Split(new[] { "||" }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault() ?? "";
                foreach (var l in Lines(block))
                {
                    var f = l.Split(new[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                    if (f.Length >= 5) rows.Add(f);
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "SDManager " + file);
            }
            return rows;
        }

        /// <summary>An amount as written ("1,234.50", "(1,234.50)" or "-1234.5"); 0 when unreadable.</summary>
        internal static double ParseAmount(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return 0;
            string t = text.Trim();
            bool negative = t.StartsWith("(") && t.EndsWith(")");
            t = t.Trim('(', ')').Replace(",", "");
            if (!double.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out double v)) return 0;
            return negative ? -v : v;
        }
    }

    /// <summary>A net FII or DII figure and whether it was bought or sold.</summary>
    public class FlashFiiData
    {
        public string Value { get; set; }
        public string BuyOrSold { get; set; }
    }

    /// <summary>A world market's last value and change.</summary>
    public class FlashIndexData
    {
        public string Name { get; set; }
        public string Ltp { get; set; }
        public string Chg { get; set; }
        public string Chgper { get; set; }
    }
}
