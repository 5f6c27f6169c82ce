/*
 * Loads, for each active market, a Base64-encoded, tab-separated list of index tokens and names
 * into a static map, shifting each token by a per-market offset. Init must run first; until then
 * every lookup returns 0, false or an empty list. The lookups translate between token, name and
 * Data.Index position. GetIndexNearOptions combines them with Symbols to pick the current-month
 * options whose strikes lie nearest the index's current value, caching the result per name.
 */
using AppLogs;
using Core;
using Data;
using Symbols;
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Text;

namespace ExData
{
    public class IndexTokenList
    {
        private static string path = LoginManager.AllUsersPath + "\\Data\\";
        private static Dictionary<int, String> IndexToken;
        private static Dictionary<string, List<int>> NearOptionsTokens;
        private static string[] split = new string[] { "\r\n" };
        static IndexTokenList()
        {
            IndexToken = new Dictionary<int, string>();
            NearOptionsTokens = new Dictionary<string, List<int>>();
        }
        public static void Init() { Process(); }
        private static void Process()
        {
            try
            {
                for (int k = 0; k < UC.GetActiveMktCount(); k++)
                {
                    int mID = UC.GetAciveMktID(k);
                    string idxTknlst = path + mID + ".Idxtknlst.txt";
                    if (File.Exists(idxTknlst))
                    {
                        using (StreamReader sr = new StreamReader(idxTknlst))
                        {
                            // The whole file is decoded from Base64 as ASCII, then split on CRLF
                            // with empty lines dropped.
                            foreach (string s in Decode(sr.ReadToEnd().Trim()).Split(split, StringSplitOptions.RemoveEmptyEntries))
                            {
                                string[] sarr = s.Trim().Split('\t');

                                if (sarr.Length >= 2)
                                {
                                    // A first field that fails to parse leaves indtok at 0, and it
                                    // still receives the market offset below.
                                    int indtok; int.TryParse(sarr[0],out indtok);
                                    // Market 1 adds 1000000, market 2 adds 4000000 and market 3
                                    // adds 5000000, so raw token 26000 in market 2 becomes
                                    // 4026000; other market IDs keep the raw token.
                                    if(mID == 1)
                                    {
                                        indtok = indtok + 1000000;
                                    }
                                    if (mID == 2)
                                    {
                                        indtok = indtok + 4000000;
                                    }
                                    if (mID == 3)
                                    {
                                        indtok = indtok + 5000000;
                                    }
                                    // On a duplicate key the first name read is kept.
                                    if (!IndexToken.ContainsKey(indtok))
                                    {
                                        IndexToken.Add(indtok, sarr[1]);
                                    }

                                }
                            }
                        }
                    }

                }
            }
            catch (Exception p)
            {
                // An exception stops all remaining lines and markets, and entries already added
                // stay in the map.
                Logs.Write(p);
            }
        }

        private static string Decode(string s) { return Encoding.ASCII.GetString(Convert.FromBase64String(s)); }

        /// <summary>
        /// Trimmed, case-insensitive linear search by name that returns the first matching key in
        /// dictionary order, or 0 when none matches.
        /// </summary>
        public static int GetIdxToken(string s)
        {
            foreach (var p in IndexToken.Keys)
            {
                if (IndexToken[p].ToUpper().Trim() == s.ToUpper().Trim())
                {
                    return p;
                }
            }
            return 0;
        }
        public static int GetIndexPosition(int tok)
        {
            if (IndexToken.ContainsKey(tok))
            {
                return Index.IndexPosition(IndexToken[tok]);
            }
            return 0;
        }

        public static int GetIndexToken(int pos)
        {
            string indName = Index.Name(pos);
            if (indName == null || indName.Trim() == "") return 0;
            // Unlike GetIdxToken, this compares the name exactly, without trimming or case
            // folding.
            foreach (var p in IndexToken.Keys)
            {
                if (IndexToken[p] == indName)
                {
                    return p;
                }
            }
            return 0;
        }

        public static bool IsIndexAvailable(int tok)
        {
            if (IndexToken.ContainsKey(tok))
            {
                return true;
            }
            return false;
        }

        public static List<int> GetIndexNearOptions(string indexName)
        {
            // Results are cached per name, empty lists included, and the empty placeholder is
            // added before the result is computed.
            if (NearOptionsTokens.ContainsKey(indexName))
            {
                return NearOptionsTokens[indexName];
            }
            else
            {
                NearOptionsTokens.Add(indexName, new List<int>());
                int idxToken = GetIdxToken(indexName);
                List<int> opts = Symbols.Symbols.UnderlyingOptions(idxToken);

                // Strike candidates come only from current-month (FOMonth 1) CE contracts.
                // Unparsable or non-positive strikes are dropped, and the rest are deduplicated
                // and sorted ascending, which GetClosestStrike relies on.
                List<float> strikePrices = opts.Where(t => Symbols.Symbols.FOMonth(t) == 1 && Symbols.Symbols.OPType(t) == "CE")
                    .Select(t => { float sp; return (float.TryParse(Symbols.Symbols.StrikePrice(t), out sp)) ? sp : 0; })
                    .Where(sp => sp > 0)
                    .Distinct()
                    .OrderBy(sp => sp)
                    .ToList();

                List<float> closestStrikes = GetClosestStrike(strikePrices, idxToken);

                // The result holds every current-month option, of any type, whose strike is in the
                // chosen set.
                List<int> opttokens = opts.Where(t =>
                {
                    float sp;
                    return (Symbols.Symbols.FOMonth(t) == 1 && float.TryParse(Symbols.Symbols.StrikePrice(t), out sp) && closestStrikes.Contains(sp));
                })
                    .ToList();
                NearOptionsTokens[indexName] = opttokens;

                return opttokens;
            }


        }

        /// <summary>
        /// Takes up to 25 strikes above the current index value, then as many strikes just below it
        /// as were taken above, limited by how many exist. For example, with strikes 100 to 200 in
        /// steps of 10 and a value of 145, the six strikes 150 to 200 are taken, 150 sits at
        /// position 5, firstElemPos is 4, n is min(6, 5) = 5, and 140 down to 100 are added. The
        /// list is empty when no strike lies above the value.
        /// </summary>
        private static List<float> GetClosestStrike(List<float> strikePrices, int ulTok)
        {
            List<float> closestStrikes = new List<float>();
            int noOfStrike = 25;
            // If the value fails to parse, the price is 0, so the lowest 25 strikes are taken and
            // none below.
            float indexPrice = ((float.TryParse(Data.Index.Value(GetIndexPosition(ulTok), "INDEX_CURRENTVALUE"), out indexPrice)) ? indexPrice : 0);
            List<float> takeStrikes = strikePrices.Where(sp => sp > indexPrice).Take(noOfStrike).ToList();
            if (!takeStrikes.Any())
            {
                return closestStrikes;
            }
            else
            {
                closestStrikes.AddRange(takeStrikes);
            }

            int firstElemPos = strikePrices.IndexOf(takeStrikes.First()) - 1;
            for (int k = 0, n = Math.Min(takeStrikes.Count, firstElemPos + 1); k < n; k++)
            {
                float strike = strikePrices[firstElemPos - k];
                if (strike > 0)
                    closestStrikes.Add(strike);
            }

            return closestStrikes.Distinct().OrderBy(x => x).ToList();
        }
    }
}
