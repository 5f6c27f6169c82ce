/*
 * Downloads daily price history for one symbol token or one index name, along with its underlying
 * futures, and stores it as local chart files. Both ProcessSymbol overloads record the request in
 * static fields, create the per-market folder tree, and call Process, which validates the input
 * and resolves ticker, series and market name. Process then sets _isdownloading and starts a
 * background thread. On that thread Run shows a status message and calls DownloadHistoryBySym,
 * which builds one service URL per token and hands each to DownloadAndUpdateLocal. That method
 * fetches LZ4-compressed text, and ProcessHistData filters its lines, passes them through
 * LocalDataCryptoExtension.Crypt and lets WriteHistfile save them under CM or an F folder. Because
 * every step reads and rewrites the same static fields, only one download can run at a time, and
 * _isdownloading enforces this.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using AppLogs;
using Core;
using ExData;
using Symbols;

namespace Controls
{
    /// <summary>
    /// In this class downloading the history of symbol data based on following inputs:
    /// 1. Symbol-token
    /// 2. Market Id and Indicator name
    /// </summary>
    public class DwdHistbySymbol
    {
        #region Static variables

        private static readonly string Burl = "https://" + LoginManager.DataServerIP;        
        private static string _cmpath;
        /// <summary>
        /// Root of the chart data tree; CheckPath appends the market id and
        /// "\DHistory\&lt;folder&gt;\" to it.
        /// </summary>
        private static readonly string Path = LoginManager.AllUsersPath + "\\Data\\Charts\\";
        private static string _f1Path;
        private static string _f2Path;
        private static string _f3Path;
        private static string _f4Path;
        private static string _f5Path;
        private static string _f6Path;
        private static string _indName;
        private static string _f7Path;
        private static string _f8Path;
        private static string _f9Path;
        private static string _f10Path;
        private static string _f11Path;
        private static string _f12Path;
        /// <summary>
        /// Set in Process just before the worker thread starts and cleared in Run's finally block;
        /// while it is true, both ProcessSymbol overloads return without doing anything.
        /// </summary>
        private static bool _isdownloading;
        private static int _mid;
        /// <summary>
        /// Rewritten during the futures loops, so by the end of a run it holds the last future
        /// processed rather than the requested token.
        /// </summary>
        private static int _token;
        /// <summary>
        /// 0 selects token mode and 1 selects index-name mode in Process.
        /// </summary>
        private static int _compare;
        /// <summary>
        /// File name of every .dat written during a run, including the futures files; in index mode
        /// it equals the index name.
        /// </summary>
        private static string _tic;
        private static string _sym;
        private static string _series;
        private static string _exg;
        #endregion

        #region Process public methods

        /// <summary>
        /// Take the two input arguments such as Market id and Token.
        /// CheckPath() - Check and create the file directories, if not exists for the market ids.
        /// Process()   - process the symbol based history data download.
        /// </summary>
        /// <param name="m">market id</param>
        /// <param name="tok">token</param>
        public static void ProcessSymbol(int m, int tok)
        {
            // Returns before touching any static field, so a running download keeps the values it
            // started with.
            if (_isdownloading) return;
            _mid = m;
            _token = tok;
            _indName = "";
            _compare = 0;
            CheckPath();
            Process();
        }
        /// <summary>
        /// Take the two input arguments such as Market id and Indicator name.
        /// CheckPath() - Check and create the file directories if not exists for the market ids.
        /// Process()   - process the Indicator based history data download.
        /// </summary>
        /// <param name="m">market id</param>
        /// <param name="ind">indicator name</param>
        public static void ProcessSymbol(int m, string ind)
        {
            if (_isdownloading) return;
            _mid = m;
            _indName = ind;
            // A zero token makes DownloadHistoryBySym take the index branch, and makes
            // ProcessHistData write the first download to the CM folder (mar 0).
            _token = 0;
            _compare = 1;
            CheckPath();
            Process();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Create Directory path if not exists for the individual market ID.
        /// </summary>
        private static void CheckPath()
        {
            // With market id 5, for example, this gives Path + "5\DHistory\CM\"; the F1 to F12
            // paths follow the same pattern, and CreateDirectory also creates any missing parent
            // folders.
            _cmpath = Path + _mid.ToString() + "\\DHistory\\CM\\";
            _f1Path = Path + _mid.ToString() + "\\DHistory\\F1\\";
            _f2Path = Path + _mid.ToString() + "\\DHistory\\F2\\";
            _f3Path = Path + _mid.ToString() + "\\DHistory\\F3\\";
            _f4Path = Path + _mid.ToString() + "\\DHistory\\F4\\";
            _f5Path = Path + _mid.ToString() + "\\DHistory\\F5\\";
            _f6Path = Path + _mid.ToString() + "\\DHistory\\F6\\";
            _f7Path = Path + _mid.ToString() + "\\DHistory\\F7\\";
            _f8Path = Path + _mid.ToString() + "\\DHistory\\F8\\";
            _f9Path = Path + _mid.ToString() + "\\DHistory\\F9\\";
            _f10Path = Path + _mid.ToString() + "\\DHistory\\F10\\";
            _f11Path = Path + _mid.ToString() + "\\DHistory\\F11\\";
            _f12Path = Path + _mid.ToString() + "\\DHistory\\F12\\";

            if (!Directory.Exists(_cmpath)) Directory.CreateDirectory(_cmpath);
            if (!Directory.Exists(_f1Path)) Directory.CreateDirectory(_f1Path);
            if (!Directory.Exists(_f2Path)) Directory.CreateDirectory(_f2Path);
            if (!Directory.Exists(_f3Path)) Directory.CreateDirectory(_f3Path);
            if (!Directory.Exists(_f4Path)) Directory.CreateDirectory(_f4Path);
            if (!Directory.Exists(_f5Path)) Directory.CreateDirectory(_f5Path);
            if (!Directory.Exists(_f6Path)) Directory.CreateDirectory(_f6Path);
            if (!Directory.Exists(_f7Path)) Directory.CreateDirectory(_f7Path);
            if (!Directory.Exists(_f8Path)) Directory.CreateDirectory(_f8Path);
            if (!Directory.Exists(_f9Path)) Directory.CreateDirectory(_f9Path);
            if (!Directory.Exists(_f10Path)) Directory.CreateDirectory(_f10Path);
            if (!Directory.Exists(_f11Path)) Directory.CreateDirectory(_f11Path);
            if (!Directory.Exists(_f12Path)) Directory.CreateDirectory(_f12Path);
        }

        /// <summary>
        /// IsDownloading refers temporily freeze the click event until process has been finished.
        /// Downloading source data and render the data in the screen based on the
        /// boolean comparison using compare variable.
        /// 0. Token based processing
        /// 1. Indicator based processing
        /// </summary>
        private static void Process()
        {
            if (!_isdownloading)
            {
                if (_compare == 0)
                {
                    // Rejected before the flag is set, so nothing needs to be reset on this path.
                    if (_token <= 0)
                    {
                        Core.ConfirmBox.Show("Historical data not found");
                        return;
                    }
                    _tic = _series = "";
                    _isdownloading = true;
                    _tic = Symbols.Symbols.Ticker(_token);
                    _sym = Symbols.Symbols.Name(_token);
                    // The series is kept with a leading dot only for display text, such as
                    // "<name>.<series>-<market>" in the status and result messages.
                    _series = "." + Symbols.Symbols.Series(_token);
                    _exg = Symbols.Symbols.MarketName(_token);
                }
                else
                {
                    if (_indName == "")
                    {
                        Core.ConfirmBox.Show("Historical data not found");
                        return;
                    }
                    _tic = _series = "";
                    _isdownloading = true;
                    _tic = _sym = _indName;
                    _series = "";
                    _exg = UC.GetMarketName(_mid);
                }
                // No thread will start on this path, so the flag set above is cleared here or
                // every later request would be ignored.
                if (_tic == null || _tic.Trim() == "")
                {
                    _isdownloading = false;
                    Core.ConfirmBox.Show("Please Enter Symbol/Indics");
                    return;
                }

                // Runs as a background thread so the download stays off the calling thread and
                // does not keep the process alive at exit.
                new Thread(Run) { Name = "HistoryDataBySymbol", IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// Waits one second, shows the status message and downloads the history.
        /// The status is hidden again when the download has finished.
        /// </summary>
        private static void Run()
        {
            Thread.Sleep(1000);
            try
            {
                EventManager.Invoke("ShowStatus", "Downloading historical data for " + _sym + _series + "-" + _exg);
                DownloadHistoryBySym();
            }
            finally
            {
                // Runs even when the download throws, so the status bar is hidden and new requests
                // are accepted again.
                EventManager.Invoke("HideStatus", null);
                _isdownloading = false;
            }
        }


        /// <summary>
        /// Builds a service URL from the token or index name, the start date from
        /// LoginManager.HstartDtFromFM and today's server date. It downloads the main instrument,
        /// then each underlying future one by one on this worker thread, and finishes with a
        /// completion message.
        /// </summary>
        private static void DownloadHistoryBySym()
        {
            string tsUrl;
            // The end date is the server's date for this market, formatted as year, month and day
            // with no separators.
            DateTime cDate = LoginManager.GetLTDateFromServer(_mid);
            
            var todayDate = cDate.ToString("yyyyMMdd");
            if (_token > 0)
            {
                // Series "XX" uses the hdcf command; every other series uses hdly.
                var cmd = Symbols.Symbols.Series(_token) == "XX" ? "hdcf" : "hdly";
                tsUrl = "https://" + LoginManager.DataServerIP + "/IdDataService/diDataservice.aspx?cmd=" + cmd + "&t="
                       + _token + "&sd=" + LoginManager.HstartDtFromFM + "&ed=" + todayDate + "&r=1";

                string tname = Symbols.Symbols.MarketName(_token).ToUpper();
                int segment = Symbols.Symbols.Segment(_token);
          
                // When the market name is "MCX" or the segment is 3, the main token is not
                // downloaded; only its underlying futures are.
                if (tname != "MCX" && segment != 3)
                {
                    DownloadAndUpdateLocal(tsUrl);
                    AppLogs.Logs.Debug("Download History Url:\t" + tsUrl);
                }
                var toks = Symbols.Symbols.UnderlyingFutures(_token);
                if (toks == null || toks.Count < 0)
                {
                    ConfirmBox.Show("History updated for " + _sym + _series + "-" + _exg);
                    return;
                }

                foreach (var tok in toks)
                {
                    // _token is switched to each future so DownloadAndUpdateLocal and
                    // ProcessHistData look up that future's name, series and month. _tic is left
                    // as is, so each future is saved as the requested ticker's file inside its own
                    // month folder.
                    _token = tok;
                    cmd = Symbols.Symbols.Series(tok) == "XX" ? "hdcf" : "hdly";
                    tsUrl = "https://" + LoginManager.DataServerIP + "/IdDataService/diDataservice.aspx?cmd=" + cmd + "&t="
                        + tok + "&sd=" + LoginManager.HstartDtFromFM + "&ed=" + todayDate + "&r=1";
                    DownloadAndUpdateLocal(tsUrl);
                    AppLogs.Logs.Debug("Download History Url:\t" + tsUrl);
                }
                ConfirmBox.Show("History updated for " + _sym + _series + "-" + _exg);
            }
            else
            {
                // In index mode the index name itself is sent as the t parameter, and the hdly
                // command is always used.
                tsUrl = "https://" + LoginManager.DataServerIP + "/IdDataService/diDataservice.aspx?cmd=hdly&t="
                        + _indName + "&sd=" + LoginManager.HstartDtFromFM + "&ed=" + todayDate + "&r=1";
                DownloadAndUpdateLocal(tsUrl);
                AppLogs.Logs.Debug("Download History Url:\t" + tsUrl);

                // The index name is mapped to a token only to find its underlying futures; the
                // index data itself was already fetched by name above.
                var toks = Symbols.Symbols.UnderlyingFutures(IndexTokenList.GetIdxToken(_indName));
                if (toks == null || toks.Count < 0)
                {
                    ConfirmBox.Show("History updated for " + _sym + _series + "-" + _exg);
                    return;
                }

                foreach (var tok in toks)
                {
                    _token = tok;
                    var cmd = Symbols.Symbols.Series(tok) == "XX" ? "hdcf" : "hdly";
                    tsUrl = "https://" + LoginManager.DataServerIP + "/IdDataService/diDataservice.aspx?cmd=" + cmd + "&t="
                        + tok + "&sd=" + LoginManager.HstartDtFromFM + "&ed=" + todayDate + "&r=1";
                    DownloadAndUpdateLocal(tsUrl);
                    AppLogs.Logs.Debug("Download History Url:\t" + tsUrl);
                }
                ConfirmBox.Show("History updated for " + _sym + _series + "-" + _exg);
            }
        }

        /// <summary>
        /// Download the url and update to the individual local directory path
        /// Using try catch to avoid application hangs.
        /// </summary>
        private static void DownloadAndUpdateLocal(string tsUrl)
        {
            // Stays empty on every failure path, and that empty value selects the "History not
            // updated" message at the end.
            string rec = "";
            using (var wc = new CWC())
            {
                try
                {
                    // Name and series of the token being fetched, used only in the messages below.
                    var tic = Symbols.Symbols.Name(_token);
                    var series = Symbols.Symbols.Series(_token);
                    // The timeout is 60000 ms, that is 60 seconds per request.
                    wc.RequestTimeout = 60000;
                    // This header is sent with the request, and the body is decompressed with LZ4
                    // below.
                    wc.Headers.Add("X-Comp", "1");
                    byte[] crypted = wc.DownloadData(new Uri(tsUrl));
                    // An empty body shows a message only for series other than "XX"; it always
                    // logs the URL, and it returns before the final message.
                    if (crypted.Length == 0)
                    {
                        if (series != "XX")
                            ConfirmBox.Show("Historical data not found for " + tic);
                        Logs.Write("Historical data not found for the url:\t" + tsUrl);
                        // Clearing the flag here lets a new request start while this thread is
                        // still finishing the remaining futures; Run's finally clears it again
                        // anyway.
                        _isdownloading = false;
                        return;
                    }
                    Logs.Instance.Trace("History url:\t" + tsUrl);
                    var decrypted = LZ4Compression.Decompress(crypted);
                    rec = Encoding.ASCII.GetString(decrypted);
                    // The service marks "no data" with a leading "!", so such a response is
                    // discarded before parsing.
                    if (rec.StartsWith("!"))
                    {
                        ConfirmBox.Show("Historical data not found");
                        _isdownloading = false;
                        return;
                    }
                }
                catch (WebException ex)
                {
                    rec = "";
                    Logs.Write(ex);
                    var tic = Symbols.Symbols.Name(_token);
                    // For an HTTP error status rec stays empty and the "History not updated"
                    // message below is shown. Other web failures show a connection message
                    // instead. Other exceptions are logged below and leave rec empty.
                    if (ex.Status != WebExceptionStatus.ProtocolError)
                    {
                        ConfirmBox.Show("There was issue on the connection while downloading the historical data for " + tic + "-" +
                                  _exg + "...\r\nTry again...");
                        _isdownloading = false;
                        return;
                    }
                }
                catch (Exception ex)
                {
                    rec = "";
                    Logs.Write(ex);
                }
            }
            // Only non-empty text is parsed and announced through the "HistoryUpdated" event; the
            // early returns above skip both this branch and the message.
            if (rec != "")
            {
                ProcessHistData(rec);
                EventManager.Invoke("HistoryUpdated", null);
            }
            else { ConfirmBox.Show("History not updated for " + _sym + _series + "-" + _exg); }
        }

        /// <summary>
        /// Splits the text into blocks on "||" and skips blocks that are empty or just "!". Within
        /// each block it keeps only lines with more than three comma-separated fields and no "!".
        /// For example "a,b,c" is dropped and "a,b,c,d" is kept with a CRLF added. The kept text is
        /// passed through Crypt and saved for the current token's month. Any exception is logged
        /// and ends the processing.
        /// </summary>
        private static void ProcessHistData(string d)
        {
            try
            {
                if (string.IsNullOrEmpty(d)) return;
                var spos = d.Trim().Split(new[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                for (int s = 0; s < spos.Length; s++)
                {
                    string data = "";
                    spos[s] = spos[s].Trim();
                    if (spos[s] == "" || spos[s] == "!") { continue; }
                    using (var newstring = new StringReader(spos[s]))
                    {
                        string newline;
                        while ((newline = newstring.ReadLine()) != null)
                        {
                            if (newline.Contains("!")) { continue; }
                            if (newline.Trim() == "") { continue; }
                            if (newline.Split(',').Length > 3)
                            {
                                data = data + newline + "\r\n";
                            }
                        }
                        data = LocalDataCryptoExtension.Crypt(data);
                        // A zero or negative token maps to 0, the CM folder; otherwise FOMonth of
                        // the current token chooses the F folder.
                        var mar = _token <= 0 ? 0 : Symbols.Symbols.FOMonth(_token);
                        WriteHistfile(data, mar);

                    }

                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Write the data into individual directory path based on the input available
        /// character period Histfile(1,Histfile(2.., 
        /// </summary>
        /// <param name="symdata">decrypted data value</param>
        /// <param name="mar">string character period value</param>
        private static void WriteHistfile(string symdata, int mar)
        {
            try
            {
                // Months 13 to 98 are folded into F12. A value of 99 or more, or a negative value,
                // falls to the default branch, which creates a folder on demand: 99 gives "F99\"
                // and -1 gives "F-1\".
                if(mar > 12 && mar < 99)
                mar = 12;
                string expDayNearExpPath;
                switch (mar)
                {
                    case 0:
                        // The second argument false makes every write replace an existing file of
                        // the same ticker rather than append to it.
                        using (StreamWriter swSym = new StreamWriter(_cmpath + _tic + ".dat", false))
                        {
                            swSym.Write(symdata);
                        }
                        break;
                    case 1:
                        using (StreamWriter swSym = new StreamWriter(_f1Path + _tic + ".dat", false))
                        {
                            swSym.Write(symdata);
                        }
                        break;
                    case 2:
                        using (StreamWriter swSym = new StreamWriter(_f2Path + _tic + ".dat", false))
                        {
                            swSym.Write(symdata);
                        }
                        break;
                    case 3:
                        using (StreamWriter swSym = new StreamWriter(_f3Path + _tic + ".dat", false))
                        {
                            swSym.Write(symdata);
                        }
                        break;
                    case 4:
                        using (StreamWriter swSym = new StreamWriter(_f4Path + _tic + ".dat", false))
                        {
                            swSym.Write(symdata);
                        }
                        break;
                    case 5:
                        using (StreamWriter swSym = new StreamWriter(_f5Path + _tic + ".dat", false))
                        {
                            swSym.Write(symdata);
                        }
                        break;
                    case 6:
                        using (StreamWriter swSym = new StreamWriter(_f6Path + _tic + ".dat", false))
                        {
                            swSym.Write(symdata);
                        }
                        break;
                    case 7:
                        using (StreamWriter swSym = new StreamWriter(_f7Path + _tic + ".dat", false))
                        {
                            swSym.Write(symdata);
                        }
                        break;
                    case 8:
                        using (StreamWriter swSym = new StreamWriter(_f8Path + _tic + ".dat", false))
                        {
                            swSym.Write(symdata);
                        }
                        break;
                    case 9:
                        using (StreamWriter swSym = new StreamWriter(_f9Path + _tic + ".dat", false))
                        {
                            swSym.Write(symdata);
                        }
                        break;
                    case 10:
                        using (StreamWriter swSym = new StreamWriter(_f10Path + _tic + ".dat", false))
                        {
                            swSym.Write(symdata);
                        }
                        break;
                    case 11:
                        using (StreamWriter swSym = new StreamWriter(_f11Path + _tic + ".dat", false))
                        {
                            swSym.Write(symdata);
                        }
                        break;
                    case 12:
                        using (StreamWriter swSym = new StreamWriter(_f12Path + _tic + ".dat", false))
                        {
                            swSym.Write(symdata);
                        }
                        break;
                    default:                       
                        // Built directly here because CheckPath only prepares CM and F1 to F12.
                        expDayNearExpPath = Path + _mid.ToString() + "\\DHistory\\F" + mar.ToString() + "\\";
                        if (!Directory.Exists(expDayNearExpPath)) Directory.CreateDirectory(expDayNearExpPath);
                        using (StreamWriter swSym = new StreamWriter(expDayNearExpPath + _tic + ".dat", false))
                        {
                            swSym.Write(symdata);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        #endregion

    }
}
