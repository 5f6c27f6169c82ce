using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Core
{
    /// <summary>
    /// The user's session as the sign-in hands it over, one field a line (two-letter code, value):
    /// ST status (OK when accepted, else the reason), UN user, PR product, PK entitlement, ED
    /// subscription expiry and CD today (yyyyMMdd), MI default market id, XC the exchanges, MK
    /// markets, DS data servers, CF feed servers. The broker's markets are the "MK" lines
    /// (id, name, expiry yyyyMMdd, status, flags) in their order; a market is active when its
    /// status is "A", the "XC" line lists it and it has not expired.
    /// </summary>
    public static class UC
    {
        private class MarketInfo
        {
            public int Id;
            public string Name;
            public bool Active;
        }

        private static readonly List<MarketInfo> Markets = new List<MarketInfo>();

        /// <summary>Reads the session string into LoginManager and the markets; false when the
        /// sign-in was not accepted or the subscription has expired.</summary>
        public static bool GetAuthentication(string session, IWin32Window owner)
        {
            var lines = (session ?? "").Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries)
                .Select(l => l.Trim()).Where(l => l.Length >= 2).ToList();
            if (!lines.Any(l => l == "STOK"))
            {
                string error = lines.FirstOrDefault(l => l.StartsWith("ST"));
                ConfirmBox.Show(error == null ? "Sign-in failed." : error.Substring(2), ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error, owner);
                return false;
            }

            DateTime today = DateTime.Today;
            var exchanges = new HashSet<int>();
            var marketLines = new List<string[]>();
            var feedServers = new List<string>();
            foreach (var line in lines)
            {
                string code = line.Substring(0, 2), value = line.Substring(2).Trim();
                switch (code)
                {
                    case "UN": LoginManager.UserName = value; break;
                    case "PR": LoginManager.UserProduct = value; break;
                    case "PK": if (int.TryParse(value, out int pk)) LoginManager.Entitlement = pk; break;
                    case "MI": if (int.TryParse(value, out int mi)) LoginManager.MessageId = mi; break;
                    case "ED": LoginManager.ExpiryDate = ParseDate(value); break;
                    case "CD": today = ParseDate(value); LoginManager.CurrentDate = today; break;
                    case "XC":
                        foreach (var id in value.Split(','))
                            if (int.TryParse(id, out int mid)) exchanges.Add(mid);
                        break;
                    case "MK": marketLines.Add(value.Split(',')); break;
                    case "DS": LoginManager.DADIPs = value.Split(','); break;
                    case "CF": feedServers.AddRange(value.Split(',')); break;
                }
            }
            LoginManager.CFSIPs = feedServers.ToArray();

            Markets.Clear();
            foreach (var f in marketLines)
            {
                if (f.Length < 4 || !int.TryParse(f[0], out int id)) continue;
                Markets.Add(new MarketInfo
                {
                    Id = id,
                    Name = f[1],
                    Active = f[3] == "A" && exchanges.Contains(id) && ParseDate(f[2]) >= today,
                });
            }

            if (LoginManager.ExpiryDate < today)
            {
                ConfirmBox.Show("Your subscription expired on " + LoginManager.ExpiryDate.ToString("dd-MMM-yyyy") + ".", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error, owner);
                return false;
            }
            return true;
        }

        private static DateTime ParseDate(string yyyymmdd)
        {
            return DateTime.TryParseExact(yyyymmdd, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date)
                ? date
                : DateTime.MinValue;
        }

        public static int GetBrokerMktCount() => Markets.Count;

        public static int GetBrokerMktID(int index) => Markets[index].Id;

        public static int GetActiveMktCount() => Markets.Count(m => m.Active);

        public static int GetAciveMktID(int index) => Markets.Where(m => m.Active).ElementAt(index).Id;

        public static IEnumerable<int> ActiveMarket => Markets.Where(m => m.Active).Select(m => m.Id).ToList();

        public static bool IsActiveMarket(int marketId) => Markets.Any(m => m.Id == marketId && m.Active);

        /// <summary>Markets are the program's segments, so a segment is subscribed when its
        /// market is active.</summary>
        public static bool IsActiveSegment(int segment) => IsActiveMarket(segment);

        public static bool SegmentSubscription(int segment) => IsActiveMarket(segment);

        public static string GetMarketName(int marketId) => Markets.FirstOrDefault(m => m.Id == marketId)?.Name ?? "";

        /// <summary>The id of the market of that name (any case); 0 when there is none.</summary>
        public static int GetMarketID(string name) =>
            Markets.FirstOrDefault(m => string.Equals(m.Name, name?.Trim(), StringComparison.OrdinalIgnoreCase))?.Id ?? 0;
    }
}
