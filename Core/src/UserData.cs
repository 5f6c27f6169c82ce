/*
 * Backs up and restores the user's data folder as one packed file, and asks the app's savers to
 * flush their files. The packed format is a run of records: a 20-byte zero-padded name, a 2-byte
 * big-endian length, and that many content bytes. post writes this format and Get reads it back
 * into the folder. BackUpPortfolio and RestorePortfolio reuse the same two methods by pointing the
 * shared _filepath at a sibling Portfolio folder and restoring it afterwards. The path and name
 * fields are read from LoginManager once, when the class is first used.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Strings;

namespace Core
{
    public class UserData
    {
        private static readonly string Url = "https://" + LoginManager.DataServerIP + "/Instrument/";
        private static readonly string Foldername = Core.Res.Strings.Get("APPTITLE");
        /// <summary>
        /// Static initialisers run only once. A later change to LoginManager.UserName or UserPath
        /// is therefore not seen here, apart from the temporary path swaps and the name reset in
        /// BackUpPortfolio.
        /// </summary>
        private static string _downloadfn = LoginManager.UserName;
        private static string _filepath = LoginManager.UserPath;
        private static string _upfilename = LoginManager.UserName + "PF";

        public static void Get()
        {
            // Only a file with exactly this name is accepted, which is the same default name post
            // offers when saving a backup.
            String fname = _upfilename + ".dat";
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Title = "Select the Portfolio File";
                ofd.Filter = "DAT Files (*.dat)|*.dat|All Files (*.*)|*.*";
                ofd.CheckFileExists = true;

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    string selectedFile = ofd.FileName;

                    // Check if the selected file matches the expected filename
                    if (Path.GetFileName(selectedFile) != fname)
                    {
                        ConfirmBox.Show("Invalid file selected. Expected: " + fname, ConfirmBox.Buttons.OK, ConfirmBox.Icons.Exclamation);
                        return;
                    }

                    try
                    {
                        // Read the selected DAT file
                        byte[] packedData = File.ReadAllBytes(selectedFile);

                        // An empty file holds no records, so it is rejected before parsing starts.
                        if (packedData == null || packedData.Length == 0)
                        {
                            ConfirmBox.Show("The selected file is empty.", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
                            return;
                        }

                        // Process the packed data
                        int pos = 0;
                        while (pos < packedData.Length)
                        {
                            // Extract the filename from packedData
                            int endIndex = pos + 20;
                            String filename = "";

                            // Zero bytes are dropped, which removes the padding post leaves after
                            // names shorter than 20 characters.
                            int tmp = pos;
                            while (tmp < endIndex)
                            {
                                int ascii = packedData[tmp];
                                if (ascii > 0)
                                {
                                    filename = filename + ((char)ascii).ToString();
                                }
                                tmp++;
                            }

                            // Extract the length from packedData (2 bytes)
                            int start = endIndex + 2;
                            // The two bytes after the name field are the high byte and then the
                            // low byte. For example, 0x01 followed by 0x02 gives 258 content
                            // bytes, read from offset pos + 22. A file cut off mid-record pushes
                            // an index out of range, and the catch below reports that error.
                            int length = packedData[tmp++] << 8;
                            length += packedData[tmp];

                            // Extract the file content from packedData
                            pos = start + length;
                            byte[] xlfile = new byte[length];
                            int j = 0;
                            for (int i = start; i < pos; i++)
                            {
                                xlfile[j] = packedData[i];
                                j++;
                            }

                            // Save the file in the user folder using the filename and file content
                            if (!IsInsideFolder(_filepath, filename))
                            {
                                continue;
                            }
                            File.WriteAllBytes(_filepath + "\\" + filename, xlfile);
                        }

                        ConfirmBox.Show("Data loaded successfully!", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Information);
                    }
                    catch (Exception ex)
                    {
                        ConfirmBox.Show("An error occurred while processing the file: " + ex.Message, ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
                    }
                }
                else
                {
                    ConfirmBox.Show("No file was selected.", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Exclamation);
                }
            }
        }

        /// <summary>
        /// Resolves both paths to full form, then requires the target to be longer than the base
        /// directory and to start with it, compared case-insensitively. For folder C:\U, the name
        /// x.dat gives C:\U\x.dat and passes. The name ..\y.dat resolves to C:\y.dat and fails.
        /// </summary>
        private static bool IsInsideFolder(string folder, string filename)
        {
            if (string.IsNullOrEmpty(filename)) return false;
            string baseDir = Path.GetFullPath(folder + "\\");
            string target = Path.GetFullPath(folder + "\\" + filename);
            return target.Length > baseDir.Length && target.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Flushes table and theme state first, then triggers a save only for files already present
        /// in the user folder. Three known names call their own savers; the listed others are
        /// raised as SaveUserData with the file name. If the folder is missing, only the table and
        /// theme steps run.
        /// </summary>
        public static void SaveLUserData()
        {
            Core.Table.TableManagers.Save();
            LoginManager.ThemeId = Core.Table.Themes.CurrentThemeId();

            if (!Directory.Exists(_filepath)) return;

            DirectoryInfo DI = new DirectoryInfo(_filepath);
            FileInfo[] files = DI.GetFiles();

            foreach (FileInfo info in files)
            {
                string file = info.Name;
                switch (file)
                {
                    case "Dnuostsuc.dat":
                        Sound.SaveSoundFilePath();
                        break;
                    case "pwsl.dat":
                        Store.Save();
                        break;
                    case "App.dat":
                        LoginManager.SaveAppData();
                        break;
                    case "Inds.dat":
                    case "opplis.dat":
                    case "cws.dat":
                    case "Alerts.dat":
                    case "WatchLists.cwl":
                    case "arsno.dat":
                    case "uslist.dat":
                        EventManager.Invoke("SaveUserData", file);
                        break;
                }
            }
        }


        /// <summary>
        /// Runs post off the calling thread. The worker's DoWork starts its own thread for the
        /// dialog work.
        /// </summary>
        public static void BackUpFile()
        {
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += bw_DoWork;

            if (!bw.IsBusy) bw.RunWorkerAsync();
        }

        static void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            // SaveFileDialog needs a single-threaded apartment thread, which BackgroundWorker's
            // pool thread is not. post therefore runs on a dedicated STA thread, and the worker
            // waits for it with Join.
            Thread t = new Thread(post);
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
        }

        static void post()
        {
            if (!Directory.Exists(_filepath)) return;

            EventManager.Invoke("ShowStatus", "Preparing User Data for Backup...");
            DirectoryInfo StokData = new DirectoryInfo(_filepath);
            FileInfo[] files = StokData.GetFiles();

            if (files.Length == 0) return;

            Dictionary<string, byte[]> fileDictionary = new Dictionary<string, byte[]>();
            for (int i = 0; i < files.Length; i++)
            {
                string file = files[i].Name;
                // These two files are left out of the backup by name. Names over 20 characters and
                // contents over 65535 bytes are skipped because they would not fit the record's
                // 20-byte name field or its 2-byte length.
                if (file == "Portfolio_Details.dat" || file == "NoTransP_details.dat") continue;
                if (file.Length > 20) continue;

                byte[] inputData = File.ReadAllBytes(_filepath + "\\" + file);
                if (inputData.Length > 65535) continue;

                if (!fileDictionary.ContainsKey(file))
                {
                    fileDictionary.Add(file, inputData);    // Uploading files as standard DAT files
                }
            }

            int finaldatasize = 0;
            foreach (var kvp in fileDictionary.Values)
            {
                // Each record costs 22 header bytes plus its content. Files of 100 and 300 bytes
                // need 22 + 100 + 22 + 300 = 444 bytes.
                finaldatasize += 20 + 2 + kvp.Length;
            }

            byte[] packedData = new byte[finaldatasize];
            int l = 0;

            foreach (KeyValuePair<string, byte[]> KVP in fileDictionary)
            {
                String toWriteKey = new StringReader(KVP.Key).ReadToEnd();
                if (!(toWriteKey == null))
                {
                    // Each character is written as its low byte, and the rest of the 20 bytes are
                    // skipped. Those bytes stay zero from the array's allocation, and Get drops
                    // the zeros when it reads the name back.
                    int len = 20 - toWriteKey.Length;
                    foreach (char ch in toWriteKey)
                    {
                        packedData[l] = (byte)ch;
                        l++;
                    }
                    for (int k = 0; k < len; k++)
                    {
                        l++;
                    }
                }

                // The length is written high byte first, matching the order Get reads it. A length
                // of 258 becomes 0x01, 0x02.
                packedData[l++] = (byte)((KVP.Value.Length >> 8) & 255);
                packedData[l++] = (byte)(KVP.Value.Length & 255);
                for (int i = 0; i < KVP.Value.Length; i++)
                {
                    packedData[l] = KVP.Value[i];
                    l++;
                }
            }

            // Every way out of the dialog, including an exception, hides the status message shown
            // when packing began.
            try
            {
                using (var dlg = new SaveFileDialog())
                {
                    dlg.Title = "Save Backup File";
                    dlg.Filter = "Backup Files (*.dat)|*.dat|All Files (*.*)|*.*";
                    dlg.FileName = _upfilename + ".dat"; // Set the default filename

                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // Save the file to the chosen location
                        File.WriteAllBytes(dlg.FileName, packedData);
                        EventManager.Invoke("HideStatus");
                        ConfirmBox.Show("Backup Completed. File saved at: " + dlg.FileName, ConfirmBox.Buttons.OK, ConfirmBox.Icons.Information);
                    }
                    else
                    {
                        EventManager.Invoke("HideStatus");
                        ConfirmBox.Show("Backup was canceled.", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Exclamation);
                    }
                }
            }
            catch (Exception ex)
            {
                EventManager.Invoke("HideStatus");
                ConfirmBox.Show("Backup Failed: " + ex.Message, ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
            }
        }

        public static void BackUpPortfolio()
        {
            // _filepath is shared by post and Get, so it is swapped for this call and put back in
            // finally even if the backup throws. For C:\App\User1, the backup reads
            // C:\App\Portfolio.
            string savedPath = _filepath;
            try
            {
                _filepath = _filepath.Substring(0, _filepath.LastIndexOf("\\"));
                _filepath += "\\Portfolio";
                // Resets the save name to the portfolio default before post offers it in the
                // dialog.
                _upfilename = LoginManager.UserName + "PF";
                post();
            }
            finally
            {
                _filepath = savedPath;
            }
        }

        public static void RestorePortfolio()
        {
            // This is the same path swap as BackUpPortfolio, wrapped around Get. Get still expects
            // a file named after _upfilename plus .dat.
            string savedPath = _filepath;
            try
            {
                _filepath = _filepath.Substring(0, _filepath.LastIndexOf("\\"));
                _filepath += "\\Portfolio";
                _downloadfn = LoginManager.UserName + "PF";
                Get();
            }
            finally
            {
                _filepath = savedPath;
            }
        }
    }

}
