using System.Collections.Generic;

namespace Prog
{
    public partial class FrmTrendScanner
    {
        /// <summary>
        /// Positions in TrendProcess's bullish, bearish and open-interest lists of the rows this
        /// window shows (drawn newest first).
        /// </summary>
        private readonly List<int> _bullish = new List<int>();
        private readonly List<int> _bearish = new List<int>();
        private readonly List<int> _others = new List<int>();

        /// <summary>The distinct tokens of the selected tab, as LoadUniqueSymbolList last built them.</summary>
        private readonly List<int> UniToks = new List<int>();
    }
}
