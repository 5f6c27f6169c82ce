using System.Collections.Generic;
using System.Drawing;

// The program's resource assembly, Res.dll beside the program. Core.Res.Images, Strings and
// BrokerSpecific call it by reflection; AppLogs and Login call it directly. Every server name
// points at this machine; the pictures are blank placeholders.
namespace Res
{
    public static class Strings
    {
        private static readonly Dictionary<string, string> Settings = new Dictionary<string, string>
        {
            { "APPTITLE", "MarketClient" },
            { "AUTHENTICATIONIP", "127.0.0.1" },
            { "DATASERVERIP", "127.0.0.1" },
            { "ANALYTICSIP", "127.0.0.1" },
            { "DISCLOSUREURL", "http://127.0.0.1/disclosure" },
            // No chart licence key is shipped.
            { "CHARTLICENSE", "" },
        };

        public static string Get(string key)
        {
            return key != null && Settings.TryGetValue(key, out var value) ? value : "";
        }
    }

    public static class BrokerSpecific
    {
        public static string Get(string key)
        {
            return Strings.Get(key);
        }
    }

    public static class Images
    {
        public static Icon AppIcon
        {
            get
            {
                using (var bitmap = new Bitmap(32, 32))
                    return Icon.FromHandle(bitmap.GetHicon());
            }
        }

        public static Image Get(string key)
        {
            return new Bitmap(16, 16);
        }

        public static Image GetTransparent(string key)
        {
            var bitmap = new Bitmap(16, 16);
            bitmap.MakeTransparent();
            return bitmap;
        }
    }
}
