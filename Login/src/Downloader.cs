using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Core;

namespace Login
{
    /// <summary>
    /// Fetches an update into the Updates folder beside the program: first the update server's
    /// Amendment.txt (one line per changed file: version, tab, -, tab, file name, tab, -), then
    /// each file changed after the running version. The program's update comes from the update
    /// server (Login.AutoupdateIP, folder AutoUpdateIM), the order module's from the
    /// authentication server (folder AutoUpdateIMTcpOrder). Progress is reported per file, with
    /// the user state { file name, index, count }.
    /// </summary>
    public class Downloader
    {
        private readonly bool _isOrder;

        public event DownloadProgressChangedEventHandler OnProgressChanged;

        public Downloader(bool isOrder)
        {
            _isOrder = isOrder;
        }

        /// <summary>
        /// Downloads the files changed after version <paramref name="cver"/>; Login.dll only when
        /// <paramref name="withLogin"/> (the running login cannot replace itself in a program
        /// update). True when every file arrived.
        /// </summary>
        public bool DownloadFiles(string cver, string nver, bool withLogin)
        {
            var dir = Application.StartupPath + @"\Updates";
            string source = _isOrder
                ? LoginManager.HttpProtocal + LoginManager.AuthenticationIP + "/AutoUpdateIMTcpOrder/"
                : "https://" + Login.AutoupdateIP + "/AutoUpdateIM/";
            try
            {
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
                Directory.CreateDirectory(dir);
                int.TryParse(cver, out int current);
                using (var wc = new CWC())
                {
                    wc.DownloadFile(new Uri(source + "Amendment.txt"), dir + "\\Amendment.txt");
                    var files = new List<string>();
                    foreach (var line in File.ReadAllLines(dir + "\\Amendment.txt"))
                    {
                        var fields = line.Split('\t');
                        if (fields.Length != 4 || !int.TryParse(fields[0].Trim(), out int version) || version <= current) continue;
                        string name = fields[2].Trim();
                        if (!withLogin && name.ToLower() == "login.dll") continue;
                        if (!files.Contains(name)) files.Add(name);
                    }

                    wc.DownloadProgressChanged += (s, e) => OnProgressChanged?.Invoke(this, e);
                    for (int i = 0; i < files.Count; i++)
                        Download(wc, new Uri(source + files[i]), dir + "\\" + files[i], new[] { files[i], i.ToString(), files.Count.ToString() });
                }
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
                return false;
            }
        }

        /// <summary>Downloads one file, keeping the window answering (and the progress shown) meanwhile.</summary>
        private static void Download(WebClient wc, Uri uri, string path, string[] state)
        {
            AsyncCompletedEventArgs result = null;
            AsyncCompletedEventHandler done = (s, e) => result = e;
            wc.DownloadFileCompleted += done;
            try
            {
                wc.DownloadFileAsync(uri, path, state);
                while (result == null)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
            }
            finally
            {
                wc.DownloadFileCompleted -= done;
            }
            if (result.Error != null) throw result.Error;
        }
    }
}
