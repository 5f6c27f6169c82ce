using System;
using System.Collections.Generic;
using System.IO;

namespace Prog
{
    /// <summary>
    /// Reads a market's top-stock history file ("&lt;mid&gt;.TSH.txt" in the data folder, packed
    /// text as TSHistory stores the server's copy) for the TSHistory window. Its first line holds
    /// eleven dates, comma-separated: the last day (the "To" date), then the first days of 1 week,
    /// 1 month, 3 months, 6 months and 1 year, then those of week, month, quarter, year and last
    /// expiry to date. Each later line is ticker, series, last close and the change in percent
    /// over those ten periods, in the same order. Rows whose ticker has no
    /// token are skipped; several markets' files add up.
    /// </summary>
    public class TSHFileRead
    {
        public readonly Dictionary<int, TSHItem> TSHHistory = new Dictionary<int, TSHItem>();
        public string[] Date = new string[0];

        public void FileRead(string path, int mid)
        {
            try
            {
                if (!File.Exists(path)) return;
                var lines = X.Pack.Compression.Decompress(File.ReadAllBytes(path)).Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                if (lines.Length < 1) return;
                Date = lines[0].Split(',');
                for (int i = 1; i < lines.Length; i++)
                {
                    var f = lines[i].Split(',');
                    if (f.Length < 13) continue;
                    int token = Symbols.Symbols.Token(mid, f[0].Trim(), f[1].Trim());
                    if (token <= 0) continue;
                    var v = new float[11];
                    for (int k = 0; k < 11; k++)
                        float.TryParse(f[k + 2], System.Globalization.NumberStyles.Float,
                            System.Globalization.CultureInfo.InvariantCulture, out v[k]);
                    TSHHistory[token] = new TSHItem
                    {
                        LClose = v[0], WkChgp = v[1], MnChgp = v[2], TMChgp = v[3], SMChgp = v[4], YChgp = v[5],
                        WDChgp = v[6], MDChgp = v[7], QDChgp = v[8], YDChgp = v[9], LDChgp = v[10]
                    };
                }
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }
        }
    }

    /// <summary>A symbol's last close and its change in percent over each period of the history file.</summary>
    public class TSHItem
    {
        public float LClose;
        public float WkChgp, MnChgp, TMChgp, SMChgp, YChgp;
        public float WDChgp, MDChgp, QDChgp, YDChgp, LDChgp;
    }
}
