/*
 * Passes every trading action the program offers on to OrderServer, naming each one by a string
 * key. Actions that show a window go through Open with that key and a symbol token, or -1 when
 * there is none. The few commands that open no window, such as downloads, logout, reconnect,
 * session, positions and clean-ups, go through OrderServer.Request by name. The basket list comes
 * back just as OrderServer.Baskets gives it. The only state is OmsVendorInitialized, so the other
 * calls need no set order, and the key string is all that tells one action from another.
 */
using System.Collections.Generic;
using OrderManagement;

namespace Core
{
    /// <summary>The order-management vendor the program trades through.</summary>
    public enum OmsVendor
    {
        /// <summary>
        /// Members are told apart by exact name, and some differ only in letter case (ODIN, Odin).
        /// A case-insensitive parse or compare of these names would not tell such members apart.
        /// </summary>
        Default, DOTEX, Enrich, FOCONNECT, HostOmsSocket, INTELLECT, KOTAKVENDOR, NOW, NorenBrokerOms,
        OBLERIA, ODIN, ODINVENDOR, Obroria, Odin, SAMCOVENDOR, SOLLEZAFinance, spectrum
    }

    /// <summary>
    /// The program's door to the order-management vendor: order windows, books, positions and
    /// funds. Each call is handed on to the vendor's order server (OrderManagement.OrderServer);
    /// a window it cannot open is answered with its message in a box. No vendor is signed in
    /// here, so the vendor is Default. A token of -1 means no symbol chosen.
    /// </summary>
    public static class TradeFactory
    {
        /// <summary>
        /// Starts at Default, and nothing in this class reads or changes it; it is set and read
        /// from outside.
        /// </summary>
        public static OmsVendor OmsVendorInitialized { get; set; } = OmsVendor.Default;

        /// <summary>
        /// The default token of -1 means no symbol. The account, funds and page windows below rely
        /// on it by passing no token.
        /// </summary>
        private static void Open(string window, int token = -1)
        {
            // OrderServer receives a callback that puts any text it sends into ConfirmBox. Per the
            // class summary, that text is the message for a window that could not be opened.
            OrderServer.Open(window, token, text => ConfirmBox.Show(text));
        }

        /// <summary>The user's saved baskets: name and id (as text), in the vendor's order.</summary>
        public static List<KeyValuePair<string, string>> LoadBasketDeatils()
        {
            // Each pair holds the basket name as Key and its id as text as Value. Because this is
            // a list of pairs and not a dictionary, the same name may appear more than once.
            return OrderServer.Baskets();
        }

        /// <summary>
        /// Opens the window keyed BasketOrder, which is a separate key from BasketOrderBuy and
        /// BasketOrderSell below.
        /// </summary>
        public static void BasketOrder(int token, string basketName, int basketId) { Open("BasketOrder", token); }

        /// <summary>Fetches the day's files the vendor hands the program after sign-in.</summary>
        public static void GetDownloads() { OrderServer.Request("GetDownloads"); }

        /// <summary>
        /// Unlike Open, these Request calls pass only the command name, with no token and no
        /// callback for a message.
        /// </summary>
        public static void Logout() { OrderServer.Request("Logout"); }

        public static void Reconnect() { OrderServer.Request("Reconnect"); }

        public static void Getsessionid() { OrderServer.Request("Getsessionid"); }

        /// <summary>Asks for the positions of one symbol, which the vendor then publishes.</summary>
        public static void GetScripwisePositions(int token) { OrderServer.Request("GetScripwisePositions"); }

        /// <summary>
        /// Like the commands above, this one only sends its name; no window or token is involved.
        /// </summary>
        public static void CloseOrderRelatedWindows() { OrderServer.Request("CloseOrderRelatedWindows"); }

        public static void ClearLocalPositionPersistence() { OrderServer.Request("ClearLocalPositionPersistence"); }

        // Order entry for a symbol.
        public static void BuyOrder(int token) { Open("BuyOrder", token); }
        /// <summary>
        /// Each order window gets the caller's token, and passing -1 opens it with no symbol
        /// chosen.
        /// </summary>
        public static void SellOrder(int token) { Open("SellOrder", token); }
        public static void BracketOrderBuy(int token) { Open("BracketOrderBuy", token); }
        public static void BracketOrderSell(int token) { Open("BracketOrderSell", token); }
        public static void CoverOrderBuy(int token) { Open("CoverOrderBuy", token); }
        public static void CoverOrderSell(int token) { Open("CoverOrderSell", token); }
        /// <summary>
        /// GTT, offline, basket and spread entry each have a separate buy and sell key, except
        /// SpreadOrder, which has one key for both sides.
        /// </summary>
        public static void GTTOrderBuy(int token) { Open("GTTOrderBuy", token); }
        public static void GTTOrderSell(int token) { Open("GTTOrderSell", token); }
        public static void OfflineBuyOrder(int token) { Open("OfflineBuyOrder", token); }
        public static void OfflineSellOrder(int token) { Open("OfflineSellOrder", token); }
        public static void BasketOrderBuy(int token) { Open("BasketOrderBuy", token); }
        public static void BasketOrderSell(int token) { Open("BasketOrderSell", token); }
        public static void SpreadOrder(int token) { Open("SpreadOrder", token); }

        // Books and positions.
        public static void ShowOrderBook(int token) { Open("OrderBook", token); }
        /// <summary>
        /// The book windows also take a token, so a caller can open them on a symbol or pass -1 for
        /// none.
        /// </summary>
        public static void ShowTradeBook(int token) { Open("TradeBook", token); }
        public static void ShowNetPosition(int token) { Open("NetPosition", token); }
        public static void ShowGTTOrderBook(int token) { Open("GTTOrderBook", token); }
        /// <summary>
        /// The key here is SpreadOrderBook, while SpreadOrder above opens the entry window, so the
        /// method name and the key differ.
        /// </summary>
        public static void ShowSpreadOrder(int token) { Open("SpreadOrderBook", token); }
        public static void ShowActivityOrderbook(int token) { Open("ActivityOrderBook", token); }
        /// <summary>
        /// From here on the windows are opened without a token, so Open sends -1.
        /// </summary>
        public static void ShowViewHolding() { Open("Holding"); }
        public static void ShowViewLimits() { Open("Limits"); }
        public static void ShowAlertLog() { Open("AlertLog"); }
        public static void ShowSystemMessages() { Open("SystemMessages"); }
        public static void ShowTraderViewWorkSpace() { Open("TraderView"); }
        /// <summary>
        /// Opens the ClientMapping window with the default token of -1.
        /// </summary>
        public static void ClientMappingScreen(string client) { Open("ClientMapping"); }

        // Account.
        public static void ChangePassword(string userId, string oldPassword, string newPassword, string confirmPassword)
        {
            // Both ChangePassword overloads open the same ChangePassword window.
            Open("ChangePassword");
        }

        public static void ChangePassword(string userId, string oldPassword, string newPassword, string confirmPassword, bool forced)
        {
            Open("ChangePassword");
        }

        /// <summary>
        /// The key sent here is 2FAQuestions, which is not the method name.
        /// </summary>
        public static void Modify2FaQuestions() { Open("2FAQuestions"); }
        public static void Preference() { Open("Preference"); }

        // Funds.
        public static void FundTransfer() { Open("FundTransfer"); }
        /// <summary>
        /// Each funds and margin method opens its own key, and none of them passes a token.
        /// </summary>
        public static void Addfunds() { Open("AddFunds"); }
        public static void WithdrawFunds() { Open("WithdrawFunds"); }
        public static void UPI() { Open("UPI"); }
        public static void SpanMargin() { Open("SpanMargin"); }
        public static void Mcxmargin() { Open("McxMargin"); }
        public static void Nfomargin() { Open("NfoMargin"); }

        // The vendor's other pages.
        public static void IPO() { Open("IPO"); }
        /// <summary>
        /// IPO and ShowIPO open the same key, and MutualFunds and ShowMutualFunds also share one,
        /// so either name of a pair gives the same window.
        /// </summary>
        public static void ShowIPO() { Open("IPO"); }
        public static void MutualFunds() { Open("MutualFunds"); }
        public static void ShowMutualFunds() { Open("MutualFunds"); }
        public static void BackOfficeDashBoard() { Open("BackOffice"); }
        public static void LiveLevel() { Open("LiveLevel"); }
        public static void LiveTip() { Open("LiveTip"); }
        public static void KnowledgeCenter() { Open("KnowledgeCenter"); }
        /// <summary>
        /// From here down the keys often differ from the method names; for example, ObroriaAnn
        /// opens Announcements. To trace a window, search for its key, not the method.
        /// </summary>
        public static void EnrichAcademy() { Open("Academy"); }
        public static void ReferClient() { Open("ReferClient"); }
        public static void PlusAIWhatsappBot() { Open("ChatBot"); }
        public static void ObroriaPluscoins() { Open("Coins"); }
        public static void ObroriaReKYC() { Open("ReKYC"); }
        public static void ObroriaFeedback() { Open("Feedback"); }
        public static void ObroriaBackup() { Open("Backup"); }
        public static void ObroriaReportBot() { Open("ReportBot"); }
        public static void ObroriaPartnerTools() { Open("PartnerTools"); }
        public static void ObroriaAnn() { Open("Announcements"); }
    }
}
