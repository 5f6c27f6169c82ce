using System.Collections.Generic;

namespace Core
{
    /// <summary>The order-management vendor the program trades through.</summary>
    public enum OmsVendor
    {
        Default, DOTEX, Enrich, FOCONNECT, HostOmsSocket, INTELLECT, KOTAKVENDOR, NOW, NorenBrokerOms,
        OBLERIA, ODIN, ODINVENDOR, Obroria, Odin, SAMCOVENDOR, SOLLEZAFinance, spectrum
    }

    /// <summary>
    /// The program's door to the order-management vendor: order windows, books, positions and
    /// funds. No vendor is signed in here, so the vendor is Default.
    /// </summary>
    public static class TradeFactory
    {
        public static OmsVendor OmsVendorInitialized { get; set; } = OmsVendor.Default;

        /// <summary>The user's saved baskets: name and id (as text), in the vendor's order.</summary>
        public static List<KeyValuePair<string, string>> LoadBasketDeatils()
        {
            return new List<KeyValuePair<string, string>>();
        }

        public static void BasketOrder(int token, string basketName, int basketId)
        {
        }

        /// <summary>Fetches the day's files the vendor hands the program after sign-in.</summary>
        public static void GetDownloads()
        {
        }

        public static void Logout()
        {
        }
    }
}
