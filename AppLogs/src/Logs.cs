/*
 * Records diagnostics and per-feature usage counts for the signed-in user. Exceptions and messages
 * are appended to a shared daily trace file until it reaches a size cap, and the remaining levels
 * go through an NLog logger. Feature counts live in a static dictionary keyed by trimmed id.
 * ReadFeatureCount fills that dictionary from the server copy or the local file, WriteFeatureCount
 * updates it and rewrites the local file, and UploadFile posts that file back. Any failure in
 * these steps is sent to the trace writer rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using Core;
using NLog;
using X.Pack;

namespace AppLogs
{
    public static class Logs
    {
        public static Logger Instance { get; private set; }
        /// <summary>
        /// Once set, this flag stays set for the life of the process, so both trace writers stop
        /// writing until restart.
        /// </summary>
        private static bool _checkTraceFileSize;
        /// <summary>
        /// 5 × 1024 × 1024 bytes, checked against the trace file's size before each append.
        /// </summary>
        private const int RestrictedFileSize = 5242880;
        private static readonly Dictionary<string, FeatureUtil> FeatureCount = new Dictionary<string, FeatureUtil>();
        /// <summary>
        /// These initializers run when the class is first touched, so LoginManager must already
        /// hold the user's name, paths and server address by then.
        /// </summary>
        private static readonly string Filename = Res.Strings.Get("APPTITLE") + LoginManager.UserName;
        private static readonly string Filepath = LoginManager.UserPathOnly + "\\" + Filename + ".txt";
        private static readonly CWC WebClient = new CWC();
        private static readonly string Url = "https://" + LoginManager.DataServerIP + "/Instrument/";

        /// <summary>
        /// Reconfiguring existing loggers before fetching this class's logger makes Instance pick
        /// up the current NLog configuration.
        /// </summary>
        static Logs()
        {
            LogManager.ReconfigExistingLoggers();
            Instance = LogManager.GetCurrentClassLogger();
        }


        /// <summary>
        /// Holds one feature's saved record: Fdate is kept from the first time the feature was
        /// seen, while Udate and Count change on every use.
        /// </summary>
        private class FeatureUtil
        {
            public readonly string Fdate;
            public string Udate;
            public readonly string Id;
            public int Count;

            public FeatureUtil(string fdate, string udate, string id, int count)
            {
                Fdate = fdate;
                Udate = udate;
                Id = id;
                Count = count;
            }
        }


        public static void Write(Exception e) => Write(e, "");


        public static void Write(Exception e, string source)
        {
            // After the cap trips, the method returns before building the path or opening any
            // file.
            if (_checkTraceFileSize) return;
            var message = "";
            // Builds a name with a two-digit day, then a two-digit month, then a four-digit year,
            // so each calendar day gets its own file under the all-users path.
            var filepath = LoginManager.AllUsersPath + "\\Trace-" + DateTime.Now.ToString("dd") + "-" + DateTime.Now.ToString("MM") + "-" + DateTime.Now.ToString("yyyy") +
                           ".txt";

            StreamWriter writer = null;


            try
            {
                writer = new StreamWriter(filepath, true);
                // The writer opens in append mode, so the length is the file's existing size;
                // reaching the cap skips this write and sets the flag for all later writes.
                if (writer.BaseStream.Length >= RestrictedFileSize)
                {
                    _checkTraceFileSize = true;
                }
                else
                {
                    message += DateTime.Now.ToString(CultureInfo.InvariantCulture) + " : " + source + Environment.NewLine;
                    message += $"{e}" + "\r\n";
                    // The inner exception is appended on its own line; only one level is added
                    // here, beyond whatever the outer exception's ToString already includes.
                    if (e.InnerException != null)
                        message += "Inner Exception : \r\n" + e.InnerException + "\r\n";

                    writer.WriteLine(message);
                }
            }
            catch
            {
            }
            finally
            {
                if (writer != null) writer.Close();
            }
        }


        /// <summary>
        /// Follows the same daily-file and size-cap rules as Write(Exception, string), but writes
        /// the raw text on the line after the timestamp.
        /// </summary>
        public static void Write(string source)
        {
            if (_checkTraceFileSize) return;
            var message = "";
            var filepath = LoginManager.AllUsersPath + "\\Trace-" + DateTime.Now.ToString("dd") + "-" + DateTime.Now.ToString("MM") + "-" + DateTime.Now.ToString("yyyy") + ".txt";
            StreamWriter writer = null;
            try
            {
                writer = new StreamWriter(filepath, true);
                if (writer.BaseStream.Length >= RestrictedFileSize)
                {
                    _checkTraceFileSize = true;
                }
                else
                {

                    message += DateTime.Now.ToString() + " : " + Environment.NewLine;
                    message += source + "\r\n";

                    writer.WriteLine(message);
                }
            }
            catch
            {
            }
            finally
            {
                if (writer != null) writer.Close();
            }
        }


        public static void WriteFeatureCount(string id)
        {
            var filepath = LoginManager.UserPathOnly + "\\" + Filename + ".txt";
            if (FeatureCount == null) return;
            if (LoginManager.IsSafeMode) return;

            try
            {
                var date = LoginManager.LastTradeDate;
                // Uses the first space-separated token of the last trade date, or today as
                // yyyyMMdd when that date is empty.
                date = date == "" ? DateTime.Now.ToString("yyyyMMdd") : date.Split(' ')[0];
                if (FeatureCount.ContainsKey(id.Trim()))
                {
                    FeatureCount[id.Trim()].Udate = date;
                    FeatureCount[id.Trim()].Count += 1;

                }
                else
                {
                    // A new id starts with both dates equal and a count of 1.
                    FeatureCount.Add(id.Trim(), new FeatureUtil(date, date, id.Trim(), 1));
                }
                var content = "";
                foreach (var featureUtil in FeatureCount.Values)
                {
                    content += featureUtil.Fdate + "\t" + featureUtil.Udate + "\t" + featureUtil.Id + "\t" + featureUtil.Count + "\r\n";
                }

                // Opening with append false replaces the file, so it always holds exactly the
                // current dictionary contents.
                using (var stream = new StreamWriter(filepath, false))
                {
                    stream.Write(content);
                }
            }
            catch (Exception e)
            {
                Write(e);
            }
        }


        public static void ReadFeatureCount()
        {
            if (FeatureCount == null) return;
            if (LoginManager.IsSafeMode) return;

            byte[] bytes = null;
            var url = Url + Filename + "Xc.txt";
            var result = "";
            try
            {
                bytes = WebClient.DownloadData(url);

            }
            catch (Exception e)
            {
                Write(e);
            }
            // The server copy is preferred; the local file is read only when the download fails or
            // decompresses to an empty string.
            if (bytes != null)
                result = Compression.Decompress(bytes);
            if (bytes == null || result == "")
            {
                if (File.Exists(Filepath))
                {
                    using (StreamReader sr = new StreamReader(Filepath))
                    {
                        result = sr.ReadToEnd();
                    }
                }
                else
                {
                    // With neither source available, the dictionary stays as it was.
                    return;
                }
            }

            try
            {
                var lines = result.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var l in lines)
                {
                    string[] featureInfo = l.Split(new[] { "\t" }, StringSplitOptions.None);
                    // Lines with fewer than four tab-separated fields are skipped; a repeated id
                    // or a non-numeric count throws, and the catch logs it, keeping the lines
                    // added before that point.
                    if (featureInfo.Length >= 4)
                        FeatureCount.Add(featureInfo[2].Trim(), new FeatureUtil(featureInfo[0].Trim(), featureInfo[1].Trim(), featureInfo[2].Trim(), int.Parse(featureInfo[3].Trim())));
                }
            }
            catch (Exception e)
            {
                Write(e);
            }
        }


        public static void UploadFile()
        {
            if (LoginManager.IsSafeMode) return;
            try
            {
                var fileBody = File.ReadAllText(Filepath);
                var request =
                    (HttpWebRequest)
                    WebRequest.Create(Url + "FU.aspx?fn=" + Filename);
                request.Method = "POST";
                // Encoding.ASCII replaces any non-ASCII character with '?' before sending.
                var data = Encoding.ASCII.GetBytes(fileBody);
                request.ContentLength = data.Length;
                using (var requestStream = request.GetRequestStream())
                {
                    requestStream.Write(data, 0, data.Length);
                }
                // The response is fetched and disposed only to complete the request; its body is
                // not read.
                using (request.GetResponse())
                {
                }
            }
            catch (Exception e)
            {
                Write(e);
            }
        }

        /// <summary>
        /// These pass straight to the NLog logger and are not subject to the trace file's size cap.
        /// </summary>
        public static void Trace(string message) => Instance.Trace(message);
        public static void Error(string message) => Instance.Error(message);
        public static void Error(Exception message) => Instance.Error(message);
        public static void Debug(string message) => Instance.Debug(message);
        public static void Info(string message) => Instance.Info(message);
    }
}
