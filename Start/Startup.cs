using System;
using System.Collections.Generic;
using System.IO;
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
            Core.Table.Themes.LoadTheme(LoginManager.ThemeId);   // the user's saved theme, before any window
            // The feed server in use is the first of the session's ("CF" lines); nothing else in
            // the program picks one.
            LoginManager.CurrentPubIP = LoginManager.CFSIPs.FirstOrDefault();
            LoadData();

            // Both make their window on first use: here, on the UI thread.
            RuntimeHelpers.RunClassConstructor(typeof(UpCalls).TypeHandle);
            TQData.Trades.Init();
            // The alerts, option-combo alerts, indicator alerts and custom indices: loaded and
            // watched from now on, saved when the program ends.
            Prog.Alertmanager.AlertManager.InitAlerts();
            Prog.Alertmanager.IndicatorsAlertManager.InitAlerts();
            Prog.CustomIndexManager.InitAlerts();
            DJNews.DowJonesNewsReq.StartProcess();
            Controls.TPFnewsReq.StartProcess();
            Anns.Commonthread.StartProcess();
            Anns.Announcements.StartProcess();
            Prog.ScanItem.StartProcess();      // the live scanner's feed (day and 52-week highs and lows)
            Prog.TrendProcess.StartProcess();  // the trend scanner's (its tokens, flags and feed events)
        }

        /// <summary>The data server's files of the session's markets, and what the program reads from them.</summary>
        private static void LoadData()
        {
            // The end-of-day, scanner and list files, from the data server's /Data/ folder into
            // the data folder, before the master (its DPR and multipliers) and ExData read them.
            foreach (string name in DataFiles)
                Save(name);

            // No cached master (cver 0) and no update lines: each active market's master is
            // downloaded from the data server.
            Symbols.Symbols.DoInit(new[] { "!", "!", "!", "!" }, 0);
            Groups.Load();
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
        }

        /// <summary>The data folder's files the data server keeps ("{0}": each active market's id),
        /// relative to the data folder.</summary>
        private static readonly string[] Files =
        {
            "{0}.EOD.txt", "{0}.EODOptions.txt", "{0}.WkRSLevel.txt", "{0}.MnRSLevel.txt",
            "{0}.WkFiboRSLevel.txt", "{0}.MnFiboRSLevel.txt", "{0}.LSData.txt", "{0}.EPSList.txt",
            "{0}.sm.txt", "{0}.Idxtknlst.txt", "{0}.STKPERF.txt", "Syms/{0}.Multiplier.txt",
            "Syms/{0}.Company.txt",
            "MCXSpot.txt", "IDXPERF.txt", "BkrWL.txt", "DPR.txt", "newssource.txt", "FII.txt",
            "DII.txt", "DUKMsgXc.txt", "HelpLinks.txt", "Syms/Spreadmaster.txt",
        };

        private static IEnumerable<string> DataFiles =>
            Files.SelectMany(f => f.Contains("{0}") ? UC.ActiveMarket.Select(mid => string.Format(f, mid)) : new[] { f }).Distinct();

        /// <summary>Stores the data server's copy of a data-folder file as it comes (the readers
        /// unpack it); where the server has none, the last session's copy stays.</summary>
        private static void Save(string name)
        {
            byte[] data = Fetch("/Data/" + name);
            if (data == null)
                return;
            string file = Path.Combine(LoginManager.AllUsersPath, "Data", name);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllBytes(file, data);
        }

        /// <summary>A packed text file of the data server's /IM/ folder; "!" when it can't be had.</summary>
        private static string Download(string name)
        {
            byte[] data = Fetch("/IM/" + name);
            try
            {
                return data == null ? "!" : X.Pack.Compression.Decompress(data);
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex, name);
                return "!";
            }
        }

        /// <summary>A file of the data server; null when it has none or can't be reached.</summary>
        private static byte[] Fetch(string path)
        {
            string url = "https://" + LoginManager.DataServerIP + path;
            try
            {
                using (var client = new CWC())
                    return client.DownloadData(url);
            }
            catch (WebException ex) when ((ex.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.NotFound)
            {
                return null;
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex, url);
                return null;
            }
        }
    }
}
