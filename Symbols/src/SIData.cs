using System;
using System.Collections.Generic;

namespace Symbols
{
    /// <summary>
    /// One market's index and sector associations, as SIMap keeps them: Idx maps a group
    /// ("M" indices, "S", "P", "OG" …) to its names; siData maps an index name to the
    /// "ticker+series" entries it holds; imap maps an index name to those entries' tokens.
    /// </summary>
    [Serializable]
    public class SIData
    {
        public Dictionary<string, List<string>> Idx = new Dictionary<string, List<string>>();
        public Dictionary<string, List<string>> siData = new Dictionary<string, List<string>>();
        public Dictionary<string, List<int>> imap = new Dictionary<string, List<int>>();
    }
}
