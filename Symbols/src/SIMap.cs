/*
 * Holds per-market index data in a static array of SIData slots, one per market id: Idx maps a
 * group code to index names, siData maps an index name to symbol strings, and imap maps an index
 * name to integer tokens. IdxInit fills Idx from a text payload or from a binary cache file, then
 * loads siData from its own cache file. UpdateAssociation merges new text into siData, rebuilds
 * imap from it and writes both caches back. The Indices, IndicesExchange and MappedTokens methods
 * only read these maps, most of them filtering names by token count against
 * FeatureMaster.TotalSymbol. IdxInit must create a market's slot before UpdateAssociation runs for
 * that market, because UpdateAssociation does not check for a null slot.
 */
using AppLogs;
using Core;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;

namespace Symbols
{
    public class SIMap
    {
        /// <summary>
        /// Indexed by market id; a slot stays null until IdxInit creates it.
        /// </summary>
        private static readonly SIData[] MsiData;
        /// <summary>
        /// Cache folder; file names are the market id plus a suffix, so mid 2 reads and writes
        /// "2.Idx.dat" and "2.Sian.dat" here.
        /// </summary>
        private static readonly string Path = LoginManager.AllUsersPath + "\\Data\\Syms\\";
        /// <summary>
        /// Number of market slots, so IdxInit accepts mid values 0 to 4 and ignores the rest.
        /// </summary>
        private const int N = 5;

        static SIMap()
        {
            MsiData = new SIData[N];
        }

        /// <summary>
        /// Kept separately from the per-market maps; stays null until UpdateCustomIndexList first
        /// adds a name.
        /// </summary>
        public static List<string> CustomIndex { get; set; }

        /// <summary>
        /// The payload is split into blocks by "||" and each block into lines by CRLF. The first
        /// tab field of a block's first line is the group key, and the first tab field of every
        /// later line, uppercased, is an index name. For example, "M\r\nnifty\tx\r\nbank||S\r\nabc"
        /// gives Idx["M"] = [NIFTY, BANK] and Idx["S"] = [ABC].
        /// </summary>
        public static void IdxInit(int mid, string idata)
        {
            // Market ids past the end of the array are ignored without error.
            if (MsiData.Length <= mid)
                return;
            if (MsiData[mid] == null)
                MsiData[mid] = new SIData();

            // An empty payload or "!" means no fresh list was sent, so the cached Idx file is
            // loaded instead.
            if (string.IsNullOrEmpty(idata) || (idata == "!"))
                LoadIdx(mid);
            else
            {
                // A fresh payload replaces the whole Idx map rather than merging into it.
                MsiData[mid].Idx.Clear();

                string[] parts = idata.Split(new string[] { "||" },
                    StringSplitOptions.RemoveEmptyEntries);

                foreach (string part in parts)
                {
                    string[] indexes = part.Split(new string[] { "\r\n" },
                        StringSplitOptions.RemoveEmptyEntries);
                    // A block with no non-empty lines adds nothing.
                    if (indexes.Length == 0)
                        continue;
                    string[] sector = indexes[0].Split('\t');
                    string key = "";
                    if (sector.Length > 0)
                        key = sector[0].Trim();
                    for (int j = 1; j < indexes.Length; j++)
                    {
                        string[] sector1 = indexes[j].Split('\t');
                        if (sector1.Length == 0)
                            continue;
                        // Names are not deduplicated: a repeated line, or two blocks with the same
                        // key, append to the same list.
                        if (MsiData[mid].Idx.ContainsKey(key))
                            MsiData[mid].Idx[key].Add(sector1[0].ToUpper());
                        else
                        {
                            List<string> lst = new List<string> { sector1[0].ToUpper() };
                            MsiData[mid].Idx.Add(key, lst);
                        }
                    }
                }
            }
            
            // Runs after both branches, so siData always comes from its cache file, whichever
            // source filled Idx.
            ReadData(mid);
        }

        /// <summary>
        /// A missing or unreadable cache file ends the process after logging out and showing a
        /// message, so callers never continue with an unset Idx.
        /// </summary>
        private static void LoadIdx(int mid)
        {
            
            string fname = Path + mid + ".Idx.dat";
            if (mid > N)
                return;
            if(!File.Exists(fname))
            {
                WebProcess.Logout();
                ConfirmBox.Show("Indices information not loaded\r\nPlease re-connect the application later");
                Environment.Exit(0);
            }
            try
            {
                using (FileStream readStream = new FileStream(fname, FileMode.Open, FileAccess.Read))
                {
                    var objStream = new BinaryFormatter { Binder = new DictionaryBinder<string, List<string>>() };
                    // The "as" cast leaves Idx null if the file holds some other type.
                    MsiData[mid].Idx = objStream.Deserialize(readStream)
                        as Dictionary<string, List<string>>;
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
                // The corrupt file is removed, or renamed with "_Unuse" if deletion fails, so it
                // is not read again under its own name.
                try
                {
                    File.Delete(fname);
                }
                catch
                {
                    File.Move(fname, fname + "_Unuse");
                }
                WebProcess.Logout();
                ConfirmBox.Show("Indices information file corrupted\r\nPlease re-connect the application");
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// A missing file leaves siData as it was. Errors are only logged, so a bad file also
        /// leaves siData as it was or null.
        /// </summary>
        private static void ReadData(int mid)
        {
            try
            {
                string fname = Path + mid + ".Sian.dat";
                if (!File.Exists(fname))
                    return;
                using (var readStream = new FileStream(fname, FileMode.Open, FileAccess.Read))
                {
                    var objStream = new BinaryFormatter { Binder = new DictionaryBinder<string, List<string>>() };
                    MsiData[mid].siData = objStream.Deserialize(readStream)
                        as Dictionary<string, List<string>>;
                }
                // Keys are uppercased on load so that lookups match the uppercased names in Idx;
                // "nifty" and "NIFTY" collapse into one key, and the later one wins.
                var siData1 = new Dictionary<string, List<string>>();
                if (MsiData[mid].siData != null)
                {
                    var keys = MsiData[mid].siData.Keys;
                    foreach (var key in keys)
                    {
                        siData1[key.ToUpper()] = MsiData[mid].siData[key];
                    }
                    MsiData[mid].siData.Clear();
                    MsiData[mid].siData = siData1;
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Each position in adata feeds one group: 0 is M, 1 is S, 2 is P and 3 is OG. MkMap and
        /// WriteData run even when adata is null, so the token map and both caches are refreshed in
        /// every case.
        /// </summary>
        public static void UpdateAssociation(int mid, string[] adata)
        {
            string[] masters = { "M", "S", "P", "OG" };
            if (adata != null)
            {
                for (int i = 0; i < adata.Length; i++)
                {
                    // A skipped entry, one that is empty or "!" or whose group has no Idx list,
                    // leaves that group's siData untouched.
                    if (!string.IsNullOrEmpty(adata[i]) && (adata[i].Trim() != "!"))
                        if (MsiData[mid].Idx.ContainsKey(masters[i]))
                        {
                            // Clearing every index of the group first makes the new text a full
                            // replacement for those indexes rather than an addition to them.
                            MsiData[mid].Idx[masters[i]].ForEach(s =>
                            {
                                if (MsiData[mid].siData.ContainsKey(s))
                                    MsiData[mid].siData.Remove(s);
                            });
                            UpdateData(mid, adata[i], masters[i]);
                        }
                }
            }
            MkMap(mid);
            WriteData(mid);
        }

        /// <summary>
        /// FileMode.Create truncates any existing file, so both caches always hold the current
        /// in-memory maps.
        /// </summary>
        private static void WriteData(int mid)
        {
            if (MsiData.Length <= mid)
                return;
            if (!Directory.Exists(Path))
                Directory.CreateDirectory(Path);
            
            using (FileStream stream = new FileStream(Path + mid + ".Sian.dat", FileMode.Create, FileAccess.Write))
            {
                BinaryFormatter obj = new BinaryFormatter();
                obj.Serialize(stream, MsiData[mid].siData);
            }
            using (FileStream stream = new FileStream(Path + mid + ".Idx.dat", FileMode.Create, FileAccess.Write))
            {
                BinaryFormatter obj = new BinaryFormatter();
                obj.Serialize(stream, MsiData[mid].Idx);
            }
        }

        /// <summary>
        /// Each CRLF line is tab-separated. The first field becomes the siData key, and the value
        /// stored under it is the second field joined to an exchange code. For OG lines the code is
        /// "MF" when the key is "MF" and "EQ" otherwise; for other groups it is the third field.
        /// For example, "NIFTY\tABC\tNSE" adds "ABCNSE" under NIFTY.
        /// </summary>
        private static void UpdateData(int mid, string r, string gp)
        {
            if (r == null || r.Trim() == "!" || r.Trim() == "")
                return;

            string[] parts = r.Split(new string[] { "\r\n" },
                StringSplitOptions.RemoveEmptyEntries);

            foreach (string part in parts)
            {
                string[] values = part.Split('\t');
                string token;
                string sec;
                string exch;

                if (gp == "OG")
                {
                    // Lines with too few fields are skipped rather than failing the whole update.
                    if (values.Length < 2)
                        continue;
                    token = values[0].Trim();
                    sec = values[1].Trim();
                    exch = token == "MF" ? token : "EQ";
                }
                else
                {
                    if (values.Length < 3)
                        continue;
                    token = values[0].Trim();
                    sec = values[1].Trim();
                    exch = values[2].Trim();
                }

                // Keys are stored as given here, not uppercased; MkMap uppercases them when it
                // builds imap.
                if (MsiData[mid].siData.ContainsKey(token))
                {
                    // Duplicate entries under a key are not added twice.
                    if (!MsiData[mid].siData[token].Contains(sec + exch))
                        MsiData[mid].siData[token].Add(sec + exch);
                }
                else
                {
                    var tmp = new List<string> { sec + exch };
                    MsiData[mid].siData.Add(token, tmp);
                }
            }
        }

        /// <summary>
        /// Rebuilds imap from siData. Each stored string, with the market name appended, is looked
        /// up through Symbols.Token, and only positive tokens are kept, so an index whose symbols
        /// all fail still gets an empty list.
        /// </summary>
        private static void MkMap(int mid)
        {
            if (MsiData.Length <= mid)
                return;
            if (MsiData[mid].imap == null)
                return;
            MsiData[mid].imap.Clear();
            if (MsiData[mid].siData == null)
                return;
            string market = UC.GetMarketName(mid);
            foreach (var data in MsiData[mid].siData)
            {
                var lst = new List<int>();
                if (data.Value != null)
                {
                    for (int i = 0; i < data.Value.Count; i++)
                    {
                        int token = Symbols.Token(data.Value[i] + market);
                        if (token > 0)
                            lst.Add(token);
                    }
                    // When two siData keys differ only in case, the first one reached keeps the
                    // imap entry.
                    var key = data.Key.ToUpper();
                    if (!MsiData[mid].imap.ContainsKey(key))
                        MsiData[mid].imap.Add(key, lst);
                }
            }
        }

        /// <summary>
        /// Concatenates the M group names of every active market whose slot is loaded; null rather
        /// than an empty array when nothing is found.
        /// </summary>
        public static string[] Indices()
        {
            var idxs = new List<string>();
            for (int i = 0; i < UC.GetActiveMktCount(); i++)
            {
                var index = UC.GetAciveMktID(i);
                if (MsiData.Length > index)
                {
                    if (MsiData[index] != null && MsiData[index].Idx.ContainsKey("M"))
                    {
                        idxs.AddRange(MsiData[index].Idx["M"]);
                    }
                }
            }

            if (idxs.Count > 0)
                return idxs.ToArray();
            return null;
        }

        /// <summary>
        /// Like Indices(), but each entry is "marketId,name", for example "2,NIFTY".
        /// </summary>
        public static string[] IndicesExchange()
        {
            var idxs = new List<string>();
            for (int i = 0; i < UC.GetActiveMktCount(); i++)
            {
                var index = UC.GetAciveMktID(i);
                if (MsiData.Length > index && MsiData[index] != null && MsiData[index].Idx.ContainsKey("M"))
                {
                    List<string> lstIdx = new List<string>();
                    lstIdx.AddRange(MsiData[index].Idx["M"]);
                    for (int j = 0; j < lstIdx.Count; j++)
                    {

                        idxs.Add(index + "," + lstIdx[j]);
                    }
                }
            }

            if (idxs.Count > 0)
                return idxs.ToArray();
            return null;
        }

        /// <summary>
        /// Single-market form of IndicesExchange; null when the slot or its M group is missing.
        /// </summary>
        public static string[] IndicesExchange(string marketName)
        {
            var idxs = new List<string>();

            var index = UC.GetMarketID(marketName);

            if (MsiData[index] == null)
                return null;
            if (!MsiData[index].Idx.ContainsKey("M"))
                return null;

            List<string> lstIdx = new List<string>();
            lstIdx.AddRange(MsiData[index].Idx["M"]);
            for (int j = 0; j < lstIdx.Count; j++)
            {
                idxs.Add(index + "," + lstIdx[j]);
            }

            if (idxs.Count > 0)
                return idxs.ToArray();
            return null;
        }

        /// <summary>
        /// Returns names in the group that have at most FeatureMaster.TotalSymbol tokens. If the
        /// group is absent and type is "SR", sector names from Groups.Sectors are filtered the same
        /// way. Any other missing type gives an empty array.
        /// </summary>
        public static string[] Indices(int mid, string type)
        {
            if (mid == 5)
                return null;

            if (MsiData[mid] == null)
                return null;

            var idxs = new List<string>();
            if (MsiData[mid].Idx.ContainsKey(type))
            {
                var idxList = MsiData[mid].Idx[type].ToArray();
                foreach (var idx in idxList)
                {
                    if (!string.IsNullOrEmpty(idx))
                    {
                        var strLst = MappedTokensList(mid, idx);

                        // A null token list keeps the name in this branch, while the SR branch
                        // below drops it.
                        if ((strLst == null) || (strLst.Count <= FeatureMaster.TotalSymbol))
                        {
                            idxs.Add(idx);
                        }
                    }
                }
                return idxs.ToArray();
            }

            if (type == "SR")
            {
                var arr = Groups.Sectors(mid);
                foreach (var ss in arr)
                {
                    if (!string.IsNullOrEmpty(ss))
                    {
                        var int32List = MappedTokensList(mid, ss);
                        if ((int32List != null) && (int32List.Count <= FeatureMaster.TotalSymbol))
                        {
                            idxs.Add(ss);
                        }
                    }
                }
                return idxs.ToArray();
            }
           
            return new string[0];
        }

        /// <summary>
        /// With isrestrict false, every non-empty name is returned unfiltered. With true, a name
        /// needs a non-null token list within the symbol limit. Unlike Indices(int, string), mid 5
        /// is not rejected here.
        /// </summary>
        public static string[] Indices(bool isrestrict, int mid, string type)
        {          

            if (MsiData[mid] == null)
                return null;

            var idxs = new List<string>();
            if (MsiData[mid].Idx.ContainsKey(type))
            {
                var idxList = MsiData[mid].Idx[type].ToArray();
                foreach (var idx in idxList)
                {
                    if (!string.IsNullOrEmpty(idx))
                    {
                        if (isrestrict)
                        {
                            var strLst = MappedTokensList(mid, idx);

                            if ((strLst != null) && (strLst.Count <= FeatureMaster.TotalSymbol))
                            {
                                idxs.Add(idx);
                            }
                        }
                        else
                        {
                            idxs.Add(idx);
                        }
                    }
                }
                return idxs.ToArray();
            }

            if (type == "SR")
            {
                var arr = Groups.Sectors(mid);
                foreach (var ss in arr)
                {
                    if (!string.IsNullOrEmpty(ss))
                    {
                        if (isrestrict)
                        {
                            var int32List = MappedTokensList(mid, ss);
                            if ((int32List != null) && (int32List.Count <= FeatureMaster.TotalSymbol))
                            {
                                idxs.Add(ss);
                            }
                        }
                        else
                        {
                            idxs.Add(ss);
                        }
                    }
                }
                return idxs.ToArray();
            }
            return new string[0];
        }

        /// <summary>
        /// For OG on BSEFO, returns the OG names followed by Groups.BSEGroupId with no filtering or
        /// empty check. If the BSEFO OG list is absent, the method falls through to the empty array
        /// and skips the SR branch. All other cases filter like the restricted overload.
        /// </summary>
        public static string[] Indices(int mid, string type, bool isBSEGrp)
        {
            if (mid == 5)
                return null;

            if (MsiData[mid] == null)
                return null;
            if ((type == "OG") && (mid == (int)MODULE.BSEFO))
            {
                if (MsiData[mid].Idx.ContainsKey(type))
                {
                    var idxList = MsiData[mid].Idx[type].ToArray();
                    var gidx = Groups.BSEGroupId();
                    var arr = new string[idxList.Length + gidx.Length];
                    int l = 0;
                    for (; l < idxList.Length; l++)
                        arr[l] = idxList[l];
                    for (int k = 0; k < gidx.Length; k++)
                    {
                        arr[l] = gidx[k];
                        l++;
                    }
                    return arr;
                }
            }
            else
            {
                var idxs = new List<string>();
                if (MsiData[mid].Idx.ContainsKey(type))
                {
                    var idxList = MsiData[mid].Idx[type].ToArray();
                    foreach (var idx in idxList)
                    {
                        if (!string.IsNullOrEmpty(idx))
                        {
                            var strLst = MappedTokensList(mid, idx);

                            if ((strLst != null) && (strLst.Count <= FeatureMaster.TotalSymbol))
                            {
                                idxs.Add(idx);
                            }
                        }
                    }
                    return idxs.ToArray();
                }

                if (type == "SR")
                {
                    var arr = Groups.Sectors(mid);
                    foreach (var ss in arr)
                    {
                        if (!string.IsNullOrEmpty(ss))
                        {
                            var int32List = MappedTokensList(mid, ss);
                            if ((int32List != null) && (int32List.Count <= FeatureMaster.TotalSymbol))
                            {
                                idxs.Add(ss);
                            }
                        }
                    }
                    return idxs.ToArray();
                }
            }
            return new string[0];
        }

        /// <summary>
        /// Picks the index-th name from the filtered M list, so positions depend on the TotalSymbol
        /// filter; returns "" when that list is null.
        /// </summary>
        public static string Indices(int mid, int index)
        {
            var indexes = Indices(mid, "M");
            if (indexes != null)
                return indexes[index];
            return "";
        }

        /// <summary>
        /// The lookup is case-insensitive because imap keys are uppercase; the result is a copy,
        /// and null means the index is unknown.
        /// </summary>
        public static int[] MappedTokens(int mid, string indexName)
        {
            indexName = indexName.ToUpper();
            if (MsiData[mid] != null && MsiData[mid].imap.ContainsKey(indexName))
                return MsiData[mid].imap[indexName].ToArray();
            return null;
        }

        /// <summary>
        /// Returns the stored list itself, so changes a caller makes show up in imap. Names not in
        /// imap fall back to Groups.SectorialList with the original casing.
        /// </summary>
        public static List<int> MappedTokensList(int mid, string indexName)
        {
            var iName = indexName.ToUpper();
            if ((MsiData[mid] != null) && (MsiData[mid].imap.ContainsKey(iName)))
                return MsiData[mid].imap[iName];
            return Groups.SectorialList(mid, indexName);
        }

        /// <summary>
        /// Same lookup as the two-argument form, but the fallback is Groups.MCXCashSecList.
        /// </summary>
        public static List<int> MappedTokensList(int mid, string indexName, string Sector)
        {
            var iName = indexName.ToUpper();
            if ((MsiData[mid] != null) && (MsiData[mid].imap.ContainsKey(iName)))
                return MsiData[mid].imap[iName];
            return Groups.MCXCashSecList(mid, indexName);
        }

        /// <summary>
        /// Returns the first market whose M group holds the uppercased name, matching the
        /// uppercased names IdxInit stores. If none does, it returns NSECASH.
        /// </summary>
        public static int IndexMarketID(string indexName)
        {
            var iName = indexName.ToUpper();
            for (int i = 0; i < MsiData.Length; i++)
            {
                if (MsiData[i] != null && MsiData[i].Idx != null && MsiData[i].Idx.ContainsKey("M") && MsiData[i].Idx["M"].Contains(iName))
                {
                    return i;
                }
            }
            return (int)MODULE.NSECASH;
        }

        /// <summary>
        /// Adds the name only once; the check is case-sensitive.
        /// </summary>
        public static void UpdateCustomIndexList(string name)
        {
            if (CustomIndex == null)
                CustomIndex = new List<string>();
            if (!CustomIndex.Contains(name))
                CustomIndex.Add(name);
        }

        /// <summary>
        /// Nothing happens if the list was never created or the name is absent.
        /// </summary>
        public static void DeleteCustomIndexList(string name)
        {
            if (CustomIndex == null)
                return;
            if (CustomIndex.Contains(name))
                CustomIndex.Remove(name);
        }
    }
}
