/*
 * Packs every top-level file of the user's folder into one binary bundle and unpacks such a bundle
 * back into that folder. SaveUserSettings gathers file paths into the shared datafilenames array,
 * and WriteFile then streams them out, so the two must run in that order. ReadUserSettings reads
 * the same layout on its own. Names are stored without their directories, and on restore each must
 * be a plain file name before its bytes replace the file of that name.
 */
using System;
using System.IO;

namespace Core
{
    public static class ExportImportUserSettings
    {
        /// <summary>
        /// Set fresh on every save before WriteFile reads it.
        /// </summary>
        static string[] datafilenames;
        public static void SaveUserSettings(string strFileName)
        {
            // File names are collected only for a .usf target. Otherwise the bundle is written
            // empty.
            datafilenames = new string[0];
            // The suffix check ignores case, so ".USF" also qualifies.
            if (strFileName.EndsWith(".usf", true, null))
            {                
                string fileDestPath = LoginManager.UserPath;
                if (Directory.Exists(fileDestPath))
                {
                    datafilenames = Directory.GetFiles(fileDestPath, "*.*", SearchOption.TopDirectoryOnly);
                }
            }
            WriteFile(strFileName);
        }
        /// <summary>
        /// Bundle layout: Int32 count, then per file a length-prefixed name, an Int32 byte length
        /// and the raw bytes. An error reaches the caller; files restored before it remain written.
        /// </summary>
        public static void ReadUserSettings(string strFileName)
        {
            try
            {
                using (FileStream stream = new FileStream(strFileName, FileMode.Open))
                {
                    using (BinaryReader wr = new BinaryReader(stream))
                    {
                        int cnt = wr.ReadInt32();
                        for (int i = 0; i < cnt; i++)
                        {
                            string k = wr.ReadString();
                            int cntx = wr.ReadInt32();
                            // The bytes are read before the name check so that a skipped entry
                            // still consumes its data and the next entry starts at the right
                            // position.
                            byte[] t = wr.ReadBytes(cntx);
                            if (!IsPlainFileName(k))
                            {
                                continue;
                            }
                            // FileMode.Create replaces an existing file of the same name.
                            using (BinaryWriter wr2 = new BinaryWriter(new FileStream(LoginManager.UserPath + "\\" + k, FileMode.Create)))
                            {
                                wr2.Write(t);
                            }
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Rejects empty names, "." and "..", and any name holding a character invalid in file
        /// names, which includes path separators, so each restored file lands directly in the user
        /// folder.
        /// </summary>
        private static bool IsPlainFileName(string name)
        {
            return !string.IsNullOrEmpty(name)
                && name != "."
                && name != ".."
                && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }
        private static void WriteFile(string filename)
        {
            string filenameonly = "";
            try
            {
                using (FileStream stream = new FileStream(filename, FileMode.Create, FileAccess.ReadWrite))
                {
                    using (BinaryWriter wr = new BinaryWriter(stream))
                    {
                        wr.Write(datafilenames.Length);
                        for (int i = 0; i < datafilenames.Length; i++)
                        {
                            // Keeps only the part after the last backslash, so the bundle holds
                            // bare names.
                            string[] a = datafilenames[i].ToString().Split('\\');
                            int l = a.Length;
                            filenameonly = a[l - 1];
                            FileInfo fi = new FileInfo(datafilenames[i]);
                            long flen = fi.Length;
                            byte[] fc = new byte[flen];
                            using (BinaryReader rd = new BinaryReader(new FileStream(datafilenames[i], FileMode.Open)))
                            {
                                // The length passes through a string to int.Parse, so a file
                                // longer than Int32.MaxValue bytes makes the parse throw and the
                                // save stops.
                                fc = rd.ReadBytes(int.Parse(flen.ToString()));
                            }
                            // BinaryWriter writes the string with a length prefix, which
                            // BinaryReader.ReadString expects on restore.
                            wr.Write(filenameonly);
                            wr.Write(int.Parse(flen.ToString()));
                            wr.Write(fc);
                            filenameonly = "";
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
