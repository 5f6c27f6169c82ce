/*
 * Deletes locally stored chart data after the user confirms, using a background thread for each of
 * two kinds of data. CleanUp builds the two intraday paths in the shared static CleanPath array
 * before it starts the thread, and Run reads that array. For that reason the assignments must come
 * before Start. Each worker waits one second, raises ShowStatus and deletes the data. Its finally
 * block then raises HideStatus and shows a completion box. A failure on one path is logged, and
 * the loop moves on to the next path.
 */
using Core;
using System;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using AppLogs;
namespace Controls
{
    public static class CleanChartIntraData
    {
        /// <summary>
        /// Slot 0 holds the TQ folder and slot 1 holds the intraday chart folder. CleanUp writes
        /// both slots, and the worker thread reads them in Run.
        /// </summary>
        private static readonly string[] CleanPath = new string[2];


        public static void CleanUp()
        {
            try
            {
                if (ConfirmBox.Show("Are you sure want to clear the intra day chart data in local?") == System.Windows.Forms.DialogResult.Yes)
                {
                 
                    CleanPath[0] = LoginManager.AllUsersPath + "\\Data\\TQ";

                    // When FeatureMaster.Intradayfolder is "TLN", the target is
                    // Data\Charts\IntraN\; any other value gives Data\Charts\Intra\.
                    CleanPath[1] = LoginManager.AllUsersPath + "\\Data\\Charts\\" + (
                                                                                     FeatureMaster.Intradayfolder == "TLN" ? "IntraN\\" : "Intra\\"); 

                    // The deletion runs off the calling thread. Because IsBackground is set, the
                    // thread does not keep the process alive when the application exits.
                    Thread t = new Thread(Run);
                    t.Name = "CleanupIntradayData";
                    t.IsBackground = true;
                    t.Start();
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the confirmation or from starting the thread are logged, not
                // rethrown.
                Logs.Write(ex);
            }
        }

        private static void CleanupProcess(string[] cleanPath)
        {
            foreach (var path in cleanPath)
            {
                try
                {
                    if (Directory.Exists(path))
                    {
                        // The recursive flag removes the folder together with all its files and
                        // subfolders. Without it, Delete throws for a directory that is not empty.
                        Directory.Delete(path, true);
                    }
                }
                catch (Exception ex)
                {
                    Logs.Write(ex);
                }
            }
        }

        private static void Run()
        {
            Thread.Sleep(1000);
            try
            {
                // The status message is shown only after the one-second wait above.
                EventManager.Invoke("ShowStatus", "Clean up the Intra day chart data...");
                CleanupProcess(CleanPath);
            }
            finally
            {
                // Runs even when the cleanup throws, so the status indicator is always hidden and
                // the completion box always appears.
                EventManager.Invoke("HideStatus");
                ConfirmBox.Show("Intra day chart data clean up is completed...", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Information);
            }
        }

        public static void CleanUpEodData()
        {
            try
            {
                if (ConfirmBox.Show("Are you sure want to clear the daily chart data in local?") == System.Windows.Forms.DialogResult.Yes)
                {
                    var dailyDateClearTask = new Thread(RunDailyDataClean);
                    
                    dailyDateClearTask.Name = "CleanupDailyData";
                    dailyDateClearTask.IsBackground = true;
                    dailyDateClearTask.Start();
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        private static void RunDailyDataClean()
        {
            Thread.Sleep(1000);
            try
            {
                EventManager.Invoke("ShowStatus", "Clean up the daily chart data in progress...");
                List<string>    dailyChartFolderPath = new List<string>();
                // Each active market adds seven folders under Data\Charts\<mktId>\DHistory\: CM
                // and F1 to F6. For example, two active markets, 3 and 5, give 14 paths.
                for (int i = 0; i < UC.GetActiveMktCount(); i++)
                {
                    int  mktId = UC.GetAciveMktID(i);
                    string chartDailyPath = LoginManager.AllUsersPath + "\\Data\\Charts\\" + mktId.ToString() + "\\DHistory\\";

                    dailyChartFolderPath.Add(chartDailyPath + "CM");
                    dailyChartFolderPath.Add(chartDailyPath + "F1");
                    dailyChartFolderPath.Add(chartDailyPath + "F2");
                    dailyChartFolderPath.Add(chartDailyPath + "F3");
                    dailyChartFolderPath.Add(chartDailyPath + "F4");
                    dailyChartFolderPath.Add(chartDailyPath + "F5");
                    dailyChartFolderPath.Add(chartDailyPath + "F6");
                }

                foreach (var path in dailyChartFolderPath)
                {
                    // Errors are handled per folder. A failing delete logs the error and skips the
                    // remaining files in that folder, but the next folder is still processed.
                    try
                    {
                        if (Directory.Exists(path))
                        {
                            // Only the files directly in each folder are deleted. The folders and
                            // any subfolders remain, unlike the intraday cleanup, which removes
                            // whole trees.
                            var files = Directory.GetFiles(path);
                            foreach (var file in files)
                            {
                                File.Delete(file);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logs.Write(ex);
                    }
                }
            }
            finally
            {
                EventManager.Invoke("HideStatus");
                ConfirmBox.Show("Daily chart data clean up is completed...", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Information);
            }
        }
    }
}
