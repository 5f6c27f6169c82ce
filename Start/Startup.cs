using System;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using Core;
using Symbols;

namespace Start
{
    /// <summary>
    /// What the program loads after sign-in, before the main window, on the UI thread: the user's
    /// folder and settings, the symbol master of the session's markets and their index lists, the
    /// end-of-day and scanner files, then the window that hands feed updates to the windows, the
    /// tick queries, the news poll and the general-messages timer.
    /// </summary>
    internal static class Startup
    {
        public static void Run()
        {
            LoginManager.LoadAppData();
            // The feed server in use is the first of the session's ("CF" lines); nothing else in
            // the program picks one.
            LoginManager.CurrentPubIP = LoginManager.CFSIPs.FirstOrDefault();

            // No cached master (cver 0) and no update lines: each active market's master is
            // downloaded from the data server.
            Symbols.Symbols.DoInit(new[] { "!", "!", "!", "!" }, 0);
            Symbols.Symbols.ProcessSpreadMaster();
            // The index lists and their members ("M" indices, "S", "P", "OG"), from the data
            // server; "!" where it has none keeps what the last session saved.
            foreach (int mid in UC.ActiveMarket)
            {
                SIMap.IdxInit(mid, Download(mid + ".Idx.txt"));
                SIMap.UpdateAssociation(mid, new[] { "M", "S", "P", "OG" }.Select(g => Download(mid + ".Sian." + g + ".txt")).ToArray());
            }

            ExData.EODDatas.LoadData();
            ExData.LiveScannerData.LoadData();
            ExData.LoadASMGSMData.LoadData();
            ExData.IndexTokenList.Init();

            // Both make their window on first use: here, on the UI thread.
            RuntimeHelpers.RunClassConstructor(typeof(UpCalls).TypeHandle);
            TQData.Trades.Init();
            DJNews.DowJonesNewsReq.StartProcess();
            Controls.TPFnewsReq.StartProcess();
            Anns.Commonthread.StartProcess();
            Anns.Announcements.StartProcess();
        }

        /// <summary>A packed text file of the data server's /IM/ folder; "!" when it can't be had.</summary>
        private static string Download(string name)
        {
            string url = "https://" + LoginManager.DataServerIP + "/IM/" + name;
            try
            {
                using (var client = new CWC())
                    return X.Pack.Compression.Decompress(client.DownloadData(url));
            }
            catch (WebException ex) when ((ex.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.NotFound)
            {
                return "!";
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex, url);
                return "!";
            }
        }
    }
}
