// Stand-in for the order-management vendor behind Core.TradeFactory: the broker's order server,
// which places orders on other machines and is not rebuilt here. This plain stand-in answers as
// a vendor that is not connected: every window it is asked to open (order entry, books,
// positions, account pages) gets the message "Order management is not connected" through the
// caller's callback, and every other request answers false or an empty list. It holds no
// trading data.

using System;
using System.Collections.Generic;

namespace OrderManagement
{
    public static class OrderServer
    {
        public const string NotConnected = "Order management is not connected";

        public static bool IsConnected
        {
            get { return false; }
        }

        /// <summary>
        /// Opens one of the vendor's windows, for a token (-1: none chosen). Not connected: the
        /// message goes to show and nothing opens.
        /// </summary>
        public static bool Open(string window, int token, Action<string> show)
        {
            show?.Invoke(NotConnected);
            return false;
        }

        /// <summary>A request without a window (sign-out, reconnect, downloads …): not done.</summary>
        public static bool Request(string request)
        {
            return false;
        }

        /// <summary>The user's saved baskets, name and id: none without a connection.</summary>
        public static List<KeyValuePair<string, string>> Baskets()
        {
            return new List<KeyValuePair<string, string>>();
        }
    }
}
