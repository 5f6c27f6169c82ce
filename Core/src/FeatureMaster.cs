using System.Collections.Generic;

namespace Core
{
    /// <summary>
    /// The subscription check: which features, limits and menus the subscriber has paid for.
    /// Everything starts unpaid (no feature, every limit 0, no menus); nothing in the program
    /// grants one. Accepted tells the user when a feature is not in the subscription.
    /// </summary>
    public static class FeatureMaster
    {
        private static readonly HashSet<string> Features = new HashSet<string>();

        /// <summary>Entitlement levels above which the Gold and Diamond offers apply.</summary>
        public static int UserGold { get; private set; } = int.MaxValue;
        public static int UserDiamond { get; private set; } = int.MaxValue;

        public static int TotalSymbol { get; private set; }
        public static int TotalDetailQuote { get; private set; }
        public static int TotalWatchList { get; private set; }
        public static int TotalMBP { get; private set; }
        public static int TotalHDataYr { get; private set; }
        public static int TotalChart { get; private set; }
        public static int TotalBackLogTrades { get; private set; }
        public static int MaxIndicatorAlert { get; private set; }
        public static int MaxCusIndexCount { get; private set; }
        public static int MaxCusIndexSymbolsCount { get; private set; }
        public static int MaxCusIndexHisYears { get; private set; }
        public static bool IsRnSExportExcelEnabled { get; private set; }
        public static char PEFO { get; private set; }
        public static string OmsKeyMaster { get; private set; } = "";
        public static string Intradayfolder { get; private set; } = "";

        /// <summary>How many windows of each limited kind are open now.</summary>
        public static int DQCount { get; set; }
        public static int MBPCount { get; set; }
        public static int RSCount { get; set; }
        public static int TSales { get; set; }
        public static int TSFilter { get; set; }
        public static int TSSummary { get; set; }
        public static int SymbolMovement { get; set; }
        public static List<string> TsScripsData { get; } = new List<string>();
        public static Dictionary<string, bool> ChartSymbolDict { get; } = new Dictionary<string, bool>();

        public static Dictionary<string, string> MenuLinks { get; } = new Dictionary<string, string>();
        public static Dictionary<string, string> HelpLinks { get; } = new Dictionary<string, string>();
        public static Dictionary<string, string> WebLinks { get; } = new Dictionary<string, string>();
        public static Dictionary<string, string> EnrichURL { get; } = new Dictionary<string, string>();
        public static List<string> BseGroups { get; } = new List<string>();
        public static Dictionary<string, MenuInfo> OrderMenus { get; } = new Dictionary<string, MenuInfo>();
        public static Dictionary<string, MenuInfo> PosistionMenus { get; } = new Dictionary<string, MenuInfo>();
        public static Dictionary<string, MenuInfo> PlusMenus { get; } = new Dictionary<string, MenuInfo>();
        public static Dictionary<string, MenuInfo> Fundtransfer { get; } = new Dictionary<string, MenuInfo>();
        private static readonly List<string> SeriesGroups = new List<string>();

        /// <summary>Whether the feature is subscribed; when not, the user is told so.</summary>
        public static bool Accepted(string feature)
        {
            if (AcceptedSilent(feature)) return true;
            ConfirmBox.Show("This feature is not part of your subscription.", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Information);
            return false;
        }

        public static bool AcceptedSilent(string feature)
        {
            return feature != null && Features.Contains(feature.ToUpperInvariant());
        }

        /// <summary>The exchange series whose symbols the subscription streams.</summary>
        public static List<string> ExchgSeriesGroups()
        {
            return new List<string>(SeriesGroups);
        }

        /// <summary>Counts a chart open for a symbol (add) or closed (remove).</summary>
        public static void UpdateChartSymbol(string key, bool add)
        {
            if (add) ChartSymbolDict[key] = true;
            else ChartSymbolDict.Remove(key);
        }
    }
}
