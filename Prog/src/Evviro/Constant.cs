/*
 * Groups string constants for exchanges, index groups, scanner options, messages and API URL
 * templates used by a volume scanner. The ApiUrl templates are static fields rather than constants
 * because each one starts with Core.LoginManager.HttpProtocal, which is read once when that nested
 * class initializes.
 */
namespace Evviro
{
    internal static class Constant
    {
        public class Exchange
        {
            public const string Nse = "NSE";
            public const string Bse = "BSE";
            public const string Mcx = "MCX";
            public const string WatchList = "Watch List";
        }
        public class ExchangeGroup
        {
            public const string Indices = "Indices";
            public const string Sectors = "Sectors";
            public const string Others = "Others";
        }
        public class ExchangeGroupOthers
        {
            public const string AllMarkets = "All Markets";
            public const string UnderlyingFnoScrips = "Underlying FnO Scrips";
            public const string AllFutures = "All Futures";
            public const string NearFutures = "Near Futures";
            public const string NextFutures = "Next Futures";
            public const string FarFutures = "Far Futures";
        }
        public class Indices
        {
            public const string Nifty50 = "NIFTY 50";
            public const string Bse500 = "BSE500";
            public const string Sensex = "SENSEX";
        }
        public class ApiUrl
        {
            /// <summary>
            /// Placeholder {7} sits right after the protocol prefix, so it takes the host, while
            /// {0} to {6} fill the path segments; a string.Format call needs eight arguments or it
            /// throws FormatException.
            /// </summary>
            public static string IndexGroupApiUrl = string.Concat(Core.LoginManager.HttpProtocal, @"{7}/api/scanner/VolumeScanner/IndexGroup/{0}/{1}/{2}/{3}/{4}/{5}/{6}");
            public static string SectorsGroupApiUrl = string.Concat(Core.LoginManager.HttpProtocal, @"{7}/api/scanner/VolumeScanner/Sector/{0}/{1}/{2}/{3}/{4}/{5}/{6}");
            public static string OthersGroupApiUrl = string.Concat(Core.LoginManager.HttpProtocal, @"{7}/api/scanner/VolumeScanner/Others/{0}/{1}/{2}/{3}/{4}/{5}/{6}");
            /// <summary>
            /// Here {6} is the host and {5} the subscriptionid query value, so seven arguments are
            /// needed.
            /// </summary>
            public static string TokensApiUrl = string.Concat(Core.LoginManager.HttpProtocal, @"{6}/api/scanner/VolumeScanner/Tokens/{0}/{1}/{2}/{3}/{4}?subscriptionid={5}");
            /// <summary>
            /// Only {0}, the host, is filled.
            /// </summary>
            public static string SubscriptionApiUrl = string.Concat(Core.LoginManager.HttpProtocal, @"{0}/api/volume/Subscription/Create");
            /// <summary>
            /// Argument order is reversed: {0} is the username query value and {1} the host.
            /// </summary>
            public static string AuthenticateApiUrl = string.Concat(Core.LoginManager.HttpProtocal, @"{1}/api/users/authenticate?username={0}");
        }
        public class Message
        {
            /// <summary>
            /// By its wording, {0} is the volume multiplier, {1} the bar count and {2} the minutes.
            /// </summary>
            public const string SentenceText = "Scanning for symbols with vol {0} times equal or greater than the avg vol of last {1} bars({2} mins)";
        }
        public class Constants
        {
            public const string VolumeMultiplier = "2";
            public const string MaxCount = "50";
            public const string FormName = "VolumeScanner";
        }
        public class ErrorMessage
        {
            public const string InvalidToken = "Invalid token, please contact administrator";
        }
    }
}
