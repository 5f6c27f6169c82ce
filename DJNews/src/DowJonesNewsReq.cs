/*
 * Polls a data server over HTTP on a background thread for news records. It splits each reply into
 * records and keeps them in a list of all news and in a dictionary keyed by the integer in each
 * record's seventh field. StartProcess starts that thread and hooks the MarketOpen event, which
 * deletes the on-disk cache folder. DetailedNews returns one item's full text, read from a
 * compressed cache file when present and otherwise downloaded and written there. Both the poll and
 * DetailedNews fetch through GetNewsResponse, and the public lookups read the same list and
 * dictionary the poll thread fills.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using X.Pack;
using AppLogs;
namespace DJNews
{
    public class DowJonesNewsReq
    {
        /// <summary>
        /// Shared by the poll thread and by whatever thread calls DetailedNews.
        /// </summary>
        static Core.CWC webClient;
        static Thread newsthread;
        /// <summary>
        /// Cache folder for detailed news; it ends in a backslash so a news number plus ".rdy" can
        /// be appended directly.
        /// </summary>
        static string path = Core.LoginManager.AllUsersPath + @"\DowjonesNews\";
        static string murl = @"http://" + Core.LoginManager.DataServerIP;
        /// <summary>
        /// Starts at 0, so the first poll asks with count 0; after that it holds the first field of
        /// the last record received.
        /// </summary>
        static int NewsCount = 0;
        static string NewsInfo = "";
        public static Dictionary<int, List<string>> BSEScripCode = new Dictionary<int, List<string>>();
        public static List<string> AllNews = new List<string>();
        /// <summary>
        /// The thread is built here but only started by StartProcess; as a background thread it
        /// does not keep the process alive.
        /// </summary>
        static DowJonesNewsReq()
        {
            webClient = new Core.CWC();
            newsthread = new Thread(new ThreadStart(CheckNews));
            newsthread.Name = "Dow Jones News";
            newsthread.IsBackground = true;
        }
        public static void StartProcess()
        {
            try
            {
                Core.EventManager.Add("MarketOpen", new Core.EventManager.CommandEventHandler(MarketOpen));
                newsthread.Start();
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "DowJonesNews Startprocess");
            }
        }
        /// <summary>
        /// Removes the whole cache folder recursively, so later DetailedNews calls download again;
        /// the in-memory list and dictionary are left as they are.
        /// </summary>
        private static void MarketOpen(object obj)
        {
            if (Directory.Exists(path))
            {
                Directory.Delete(path, true);
            }
        }

        /// <summary>
        /// Waits 30 seconds before the first poll, then polls every 60 seconds forever. An
        /// exception is logged and the loop goes on after the usual sleep. Replies starting with
        /// "Failed", equal to "IDLE" or empty add nothing and leave NewsCount unchanged.
        /// </summary>
        public static void CheckNews()
        {
            Thread.Sleep(30000);
            while (true)
            {
                try
                {
                    NewsInfo = NewsCheck(NewsCount.ToString());
                    // "!" is the data server's answer when it has nothing.
                    if (!NewsInfo.Trim().StartsWith("!"))
                    {
                        if (!NewsInfo.Trim().StartsWith("Failed"))
                        {
                            if (!NewsInfo.Trim().Equals("IDLE"))
                            {
                                if (!NewsInfo.Trim().Equals(""))
                                {
                                    // Records in the response are separated by "EOP"; the fields
                                    // of a record by "~~~~~", as the news panel reads them.
                                    string[] temparr = NewsInfo.Trim().Split(new string[] { "EOP" }, StringSplitOptions.None);
                                    for (int i = 0; i < temparr.Length; i++)
                                    {
                                        BSECodeNEWS(temparr[i]);
                                        AllNews.Add(temparr[i]);
                                        // True only for the last record, so NewsCount becomes the
                                        // first field of the newest record and is sent on the
                                        // next poll.
                                        if (i > (temparr.Length - 2))
                                        {
                                            // For a reply "101~~~~~a...EOP102~~~~~b..." both
                                            // records are stored and NewsCount becomes 102.
                                            NewsCount = int.Parse(temparr[i].Split(new string[] { "~~~~~" }, StringSplitOptions.None)[0].Trim());
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logs.Write(ex, "DowJones Check news");
                }
                Thread.Sleep(60000);
            }
        }
        /// <summary>
        /// With a count of 0 this requests the server address followed by "/NewsCount/0".
        /// </summary>
        static string NewsCheck(string CurCount)
        {
            return GetNewsResponse(murl + "/NewsCount/" + CurCount);
        }
        /// <summary>
        /// The first 8 characters of NewsNumber name the server folder: "12345678X" fetches
        /// /news/12345678/12345678X.xml. A shorter number makes Substring throw, which is logged
        /// and yields "". An empty download returns "" and is not cached.
        /// </summary>
        public static string DetailedNews(string NewsNumber)
        {
            try
            {
                string NewsInfo = path + NewsNumber + ".rdy";
                string strResult = "";
                if (File.Exists(NewsInfo))
                {
                    strResult = Compression.Decompress(File.ReadAllBytes(NewsInfo));
                }
                else
                {
                    strResult = GetNewsResponse(murl + "/news/" + NewsNumber.Substring(0, 8) + "/" + NewsNumber + ".xml");
                    if (strResult == "")
                    {
                        return "";
                    }
                    if (!Directory.Exists(path))
                    {
                        DirectoryInfo sreslt = Directory.CreateDirectory(path);
                    }
                    byte[] CompressedData = Compression.Compress(strResult);
                    using (FileStream fsw = new FileStream(NewsInfo, FileMode.OpenOrCreate, FileAccess.Write))
                    {
                        fsw.Write(CompressedData, 0, CompressedData.Length);
                    }
                }
                return strResult;
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "DowJonesNews DetailedNews");
                return "";
            }
        }
        /// <summary>
        /// A failed download is logged and becomes ""; decompression sits outside the try, so its
        /// exceptions reach the caller's own handler.
        /// </summary>
        static string GetNewsResponse(string url)
        {
            byte[] NewsResponse = null;
            try
            {
                NewsResponse = webClient.DownloadData(url);
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
            if (NewsResponse == null)
            {
                return "";
            }
            return Compression.Decompress(NewsResponse).Trim();
        }
        /// <summary>
        /// Files a record under the code in its seventh field, and skips empty records, records
        /// with fewer than 8 fields, and codes that are zero or do not parse.
        /// </summary>
        static void BSECodeNEWS(string ndetails)
        {
            if (ndetails == null || ndetails == "")
            {
                return;
            }

            string[] Arrnews = ndetails.Split(new string[] { "~~~~~" }, StringSplitOptions.None);
            if ( Arrnews.Length < 8)
            {
                return;
            }

            int ncount = 0;
            // A failed parse leaves ncount at 0, so the single zero check below rejects both
            // unparsable and zero codes.
            bool s= Int32.TryParse(Arrnews[6],out ncount);
            if (ncount == 0)
            {
                return;
            }
            
            List<string> tmepnews = new List<string>();
            // The stored list is changed in place, so records for a code pile up in arrival order.
            if (BSEScripCode.ContainsKey(ncount))
            {
                tmepnews = BSEScripCode[ncount];
                tmepnews.Add(ndetails);
                return;
            }
            else
            {
                tmepnews.Add(ndetails);
                BSEScripCode.Add(ncount, tmepnews);
            }

        }

        /// <summary>
        /// Gives the same list the poll thread appends to, so callers see later additions.
        /// </summary>
        public static List<string> DowJonesAllNews
        {
            get { return AllNews; }
        }
        public static Dictionary<int, List<string>> DowJonesScrips
        {
            get { return BSEScripCode; }
        }
        /// <summary>
        /// Returns null, not an empty list, for a code with no records.
        /// </summary>
        public static List<string> DowJonesScripCode(int t)
        {
            if (BSEScripCode.ContainsKey(t))
            {
                return BSEScripCode[t];
            }
            else
            {
                return null;
            }
        }
        public static bool IsDowJonesScripCode(int t)
        {
            if (BSEScripCode.ContainsKey(t))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Counts distinct codes, not records.
        /// </summary>
        public static int DowJonesScripCodeCount
        {
            get { return BSEScripCode.Count; }
        }
    }
}
