/*
 * Holds user settings as a key/value map that is loaded lazily and guarded by one lock, and writes
 * the whole map back after every Insert. The file is read once, on first use. Read and write
 * errors are swallowed, so a missing or unreadable file simply starts an empty map.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Core
{
    /// <summary>
    /// The user's saved choices of the windows (last market, index, layout …), one line
    /// "key=value" each in Store.txt in the user's folder. Get gives "" for a key never inserted.
    /// </summary>
    public static class Store
    {
        private static Dictionary<string, string> _values;
        private static readonly object Locker = new object();

        private static string FilePath => Path.Combine(LoginManager.UserPath ?? "", "Store.txt");

        private static Dictionary<string, string> Values
        {
            get
            {
                if (_values != null) return _values;
                var values = new Dictionary<string, string>();
                try
                {
                    if (File.Exists(FilePath))
                        foreach (var line in File.ReadAllLines(FilePath))
                        {
                            int eq = line.IndexOf('=');
                            // Lines with no '=' or a leading '=' are skipped. Only the first '='
                            // splits, so "a=b=c" stores value "b=c" under key "a". A later
                            // duplicate key overwrites an earlier one.
                            if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
                        }
                }
                catch (Exception)
                {
                }
                // Whatever was read, even after a failure, is cached, and the file is not read
                // again in this process.
                return _values = values;
            }
        }

        public static string Get(string key)
        {
            lock (Locker)
                return Values.TryGetValue(key, out var value) ? value : "";
        }

        public static void Insert(string key, string value)
        {
            lock (Locker)
                Values[key] = value ?? "";
            // Save runs after Insert's lock is released and takes the lock again, so every Insert
            // rewrites the whole file.
            Save();
        }

        public static void Save()
        {
            lock (Locker)
            {
                var lines = new List<string>();
                foreach (var pair in Values) lines.Add(pair.Key + "=" + pair.Value);
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
                    File.WriteAllLines(FilePath, lines);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
