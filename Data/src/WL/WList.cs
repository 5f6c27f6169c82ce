using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AppLogs;
using Core;
using X.Pack;

namespace WL
{
    /// <summary>
    /// The user's own watch lists: a name and its items in order, saved in the user's folder
    /// (LoginManager.UserPath\WatchList.dat). An item of 1000 or more is a token; a smaller one is
    /// an empty row, kept as its own row index. A user starts with "My Watch1". A list holds at
    /// most FeatureMaster.TotalSymbol items. Also holds the broker's recommended lists (read from
    /// the data folder) and the user's pivot formulas.
    /// </summary>
    public static class WList
    {
        public const string DefaultList = "My Watch1";

        private static readonly object Locker = new object();
        private static Dictionary<string, List<int>> _items;
        private static string _loadedFrom;
        private static Dictionary<string, List<int>> _brokerLists;

        /// <summary>
        /// The user's own formulas for the pivot levels, level name (PP, RL1 … SL3) to a postfix
        /// formula over O, H, L, C and earlier levels; empty when the user has none.
        /// </summary>
        public static Dictionary<string, string> DynFrmlPFData = new Dictionary<string, string>();

        private static string FilePath
        {
            get
            {
                var path = LoginManager.UserPath;
                return string.IsNullOrEmpty(path) ? null : path + "\\WatchList.dat";
            }
        }

        /// <summary>The lists by name, read from the user's file on first use.</summary>
        public static Dictionary<string, List<int>> wlItems
        {
            get
            {
                lock (Locker)
                {
                    var file = FilePath;
                    if (_items == null || _loadedFrom != file) Load(file);
                    return _items;
                }
            }
        }

        private static void Load(string file)
        {
            _loadedFrom = file;
            _items = new Dictionary<string, List<int>>();
            try
            {
                if (file != null && File.Exists(file))
                {
                    using (var reader = new BinaryReader(File.OpenRead(file)))
                    {
                        int lists = reader.ReadInt32();
                        for (int i = 0; i < lists; i++)
                        {
                            string name = reader.ReadString();
                            int count = reader.ReadInt32();
                            var items = new List<int>(count);
                            for (int j = 0; j < count; j++) items.Add(reader.ReadInt32());
                            _items[name] = items;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "Watch lists");
            }
            if (_items.Count == 0) _items.Add(DefaultList, new List<int>());
        }

        private static void Save()
        {
            var file = FilePath;
            if (file == null) return;
            try
            {
                using (var writer = new BinaryWriter(File.Create(file)))
                {
                    writer.Write(_items.Count);
                    foreach (var list in _items)
                    {
                        writer.Write(list.Key);
                        writer.Write(list.Value.Count);
                        foreach (var t in list.Value) writer.Write(t);
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "Watch lists");
            }
        }

        public static string[] GetWL()
        {
            lock (Locker) return wlItems.Keys.ToArray();
        }

        /// <summary>Makes an empty list; false when the name is empty or already taken.</summary>
        public static bool AddWL(string name)
        {
            lock (Locker)
            {
                if (string.IsNullOrWhiteSpace(name) || wlItems.ContainsKey(name)) return false;
                _items.Add(name, new List<int>());
                Save();
                return true;
            }
        }

        public static void DeleteWL(string name)
        {
            lock (Locker)
            {
                if (name == null || !wlItems.Remove(name)) return;
                Save();
            }
        }

        /// <summary>The list itself (changes through this class show in it); null for no list.</summary>
        public static List<int> GetWLItems(string name)
        {
            lock (Locker) return name != null && wlItems.TryGetValue(name, out var items) ? items : null;
        }

        /// <summary>
        /// Puts the items not yet in the list after the selected token (at the end when it is not
        /// in the list), as far as the list's limit allows; returns the items added. When it adds
        /// any, the list's open windows reload ("WLUpdated" with the list's name).
        /// </summary>
        public static List<int> AddWLItems(string name, List<int> tokens, int selectedToken)
        {
            var added = new List<int>();
            lock (Locker)
            {
                if (name == null || tokens == null || !wlItems.TryGetValue(name, out var items)) return added;
                int at = items.IndexOf(selectedToken) + 1;
                if (at == 0) at = items.Count;
                foreach (var t in tokens.Distinct())
                {
                    if (items.Contains(t)) continue;
                    if (items.Count >= FeatureMaster.TotalSymbol) break;
                    items.Insert(at++, t);
                    added.Add(t);
                }
                if (added.Count > 0) Save();
            }
            if (added.Count > 0) EventManager.Invoke("WLUpdated", name);
            return added;
        }

        public static void RemoveItem(string name, int token)
        {
            lock (Locker)
            {
                if (name == null || !wlItems.TryGetValue(name, out var items) || !items.Remove(token)) return;
                Save();
            }
        }

        public static void RemoveAll(string name)
        {
            lock (Locker)
            {
                if (name == null || !wlItems.TryGetValue(name, out var items)) return;
                items.Clear();
                Save();
            }
        }

        /// <summary>Takes the rows as the window shows them now, in that order (not saved yet).</summary>
        public static void UpdateWLItems(string name, List<int> tokens)
        {
            lock (Locker) Replace(name, tokens);
        }

        /// <summary>Takes the rows as the window shows them and saves the lists.</summary>
        public static void StoreWLItems(string name, List<int> tokens)
        {
            lock (Locker)
            {
                if (Replace(name, tokens)) Save();
            }
        }

        private static bool Replace(string name, List<int> tokens)
        {
            if (name == null || tokens == null || !wlItems.TryGetValue(name, out var items)) return false;
            var rows = tokens.ToList();
            items.Clear();
            items.AddRange(rows);
            return true;
        }

        /// <summary>
        /// The broker's recommended lists, from the data folder's BkrWL.txt (packed text, one list
        /// a line: name, then its tokens, comma-separated); none when the file is not there.
        /// </summary>
        private static Dictionary<string, List<int>> BrokerLists
        {
            get
            {
                lock (Locker)
                {
                    if (_brokerLists != null) return _brokerLists;
                    var lists = new Dictionary<string, List<int>>();
                    var file = LoginManager.AllUsersPath + "\\Data\\BkrWL.txt";
                    try
                    {
                        if (File.Exists(file))
                        {
                            foreach (var line in Compression.Decompress(File.ReadAllBytes(file))
                                         .Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
                            {
                                var f = line.Split(',');
                                if (f[0].Trim().Length == 0) continue;
                                lists[f[0].Trim()] = f.Skip(1).Select(s => int.TryParse(s, out int t) ? t : 0)
                                    .Where(t => t > 0).ToList();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logs.Write(ex, "Broker watch lists");
                    }
                    return _brokerLists = lists;
                }
            }
        }

        public static string[] GetBkrWL()
        {
            return BrokerLists.Keys.ToArray();
        }

        public static List<int> GetBrWLItems(string name)
        {
            return name != null && BrokerLists.TryGetValue(name, out var items) ? items.ToList() : new List<int>();
        }
    }
}
