/*
 * After the user confirms, a thread-pool task waits one second and shows a status message. It then
 * deletes the files directly under the user folder, clears position persistence and resets this
 * assembly's settings. In a finally block it hides the status and asks the user to log out and
 * back in.
 */
using Core;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using AppLogs;

namespace Controls
{
    public class CleanUserPersistance
    {

        public static void CleanUp()
        {
            try
            {
                if (ConfirmBox.Show("Are you sure want to clear the persistence data? \r\n \r\nThis will clear your settings and preferences. ") == System.Windows.Forms.DialogResult.Yes)
                {
                    // StartNew queues Run on the thread pool, and CleanUp returns without waiting
                    // for it.
                    Task.Factory.StartNew(Run);
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        public static void CleanupProcess()
        {
            try
            {
                if (Directory.Exists(LoginManager.UserPath)) {
                    // Subfolders are left in place. If one file fails to delete, the remaining
                    // files are skipped and the error is logged.
                    Array.ForEach(Directory.GetFiles(LoginManager.UserPath), File.Delete);
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }


        public static void ClearLocalPositionPersistence()
        {
            EventManager.Invoke("ClearPositionPersistance", "");
            TradeFactory.ClearLocalPositionPersistence();
   
            // Restores every setting in Controls.Properties.Settings to its default value.
            Controls.Properties.Settings.Default.Reset();
            
        }

        private static void Run()
        {
            Thread.Sleep(1000);
            try
            {
                EventManager.Invoke("ShowStatus", "Clean up the locally persistence data...");
                CleanupProcess();
                // Runs even if file deletion failed, because CleanupProcess catches and logs its
                // own exceptions.
                ClearLocalPositionPersistence();
            }
            finally
            {
                EventManager.Invoke("HideStatus");
                ConfirmBox.Show("Local persistence data clean up is completed...\r\n" +
                                 "Please logout and login again", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Information);
            }
        }
    }
}
