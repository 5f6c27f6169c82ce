/*
 * Sends authentication and data requests to a remote server over HTTP and returns the reply text.
 * Each auth call joins its fields with commas, encodes them into capital letters through Encode,
 * and passes the result as the x query parameter of the NAuth page. When LoginManager.IsOMSValid
 * is set, auth requests return an empty string without sending anything. All failures come back as
 * an empty string, and the exception is kept in the static _err and exposed through Errors. Login
 * must run first, because it alone fills the shared _macaddress.
 */
using System;
using System.Net.NetworkInformation;

namespace Core
{
    public class WebProcess
    {
        /// <summary>
        /// Set only on failure, so after a later success Errors still returns the older exception.
        /// </summary>
        static Exception _err;
        static string _macaddress = "";

        /// <summary>
        /// Requests sent before the first login carry an empty MAC field.
        /// </summary>
        public static string Login(string userName, string password)
        {
            _macaddress = GetMACAddress();
            return ProcessReq('T', userName, password, "0");
        }

        public static string Changepassword(string newPassword)
        {
            return ProcessReq('C', LoginManager.UserName, newPassword, "0");
        }

        public static string Logout()
        {
            if (LoginManager.IsOMSValid)
            {
                // With a valid OMS session the logout goes through TradeFactory, and no web
                // request is sent.
                TradeFactory.Logout();
                return "";
            }

            return ProcessReq('X', LoginManager.UserName, LoginManager.TempNewPassword, LoginManager.CurrentPubIP);
        }

        public static string SendHeartbeat()
        {
            return ProcessReq('H', LoginManager.UserName, LoginManager.TempNewPassword, LoginManager.CurrentPubIP);
        }

        public static string GetMessage(string url)
        {
            return ProcessReq(url);
        }

        public static string GetData(string url)
        {
            return ProcessReq(url);
        }

        static string ProcessReq(char authType, string userName, string password, string pub)
        {
            if (LoginManager.IsOMSValid)
                return "";

            // Field order is user, password, type, product+version, pub, mac; e.g. Login("u","p")
            // builds "u,p,T,<product><version>,0,<mac>".
            string encrypted = userName + "," + password + "," + authType + "," + LoginManager.SystemProduct + LoginManager.Version + "," + pub + "," + _macaddress;
            encrypted = Encode(encrypted);

            string url = LoginManager.HttpProtocal + LoginManager.AuthenticationIP + "/NAuth/NAuth.aspx" + "?x=" + encrypted;
            // This one host is always reached over https, whatever HttpProtocal holds.
            if (LoginManager.AuthenticationIP == "secure-auth.example")
            {
                url = "https://" + LoginManager.AuthenticationIP + "/NAuth/NAuth.aspx" + "?x=" + encrypted;
            }

            string outputStr;
            using (CWC webClient = new CWC())
            {
                webClient.RequestTimeout = 40000;
                try
                {
                    outputStr = webClient.DownloadString(new Uri(url));
                }
                catch (Exception ex)
                {
                    // Any failure becomes an empty string, so callers must check Errors to tell a
                    // failure from an empty reply.
                    outputStr = "";
                    _err = ex;
                }
            }
            return outputStr;
        }

        static string ProcessReq(string url)
        {
            string outputStr;
            using (CWC webClient = new CWC())
            {
                webClient.RequestTimeout = 40000;
                try
                {
                    outputStr = webClient.DownloadString(new Uri(url));
                }
                catch (Exception ex)
                {
                    outputStr = "";
                    _err = ex;
                }
            }
            return outputStr;
        }

        public static Exception Errors
        {
            get { return _err; }
        }

        static string Encode(string stringToEncode)
        {
            string str = "";
            for (int i = 0; i < stringToEncode.Length; i++)
            {
                // The cast keeps only the low 8 bits, so characters above 255 lose their high
                // byte.
                byte byteval = (byte)stringToEncode[i];
                int x = (byteval >> 4) & 0x0f;
                int y = (byteval & 0x0f);

                //add 'A' to each x and y to make it readable
                str += (char)(x + (int)'A');
                // Each nibble 0–15 maps to 'A'–'P', which doubles the length; 'a' (0x61) gives
                // "GB", so "ab" becomes "GBGC".
                str += (char)(y + (int)'A');
            }
            return str;
        }

        #region getMACAddress
        private static string GetMACAddress()
        {
            string toReturn = "";
            NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
            string sMacAddress = string.Empty;
            // Uses the first adapter in enumeration order, whatever its type or state. The check
            // is always true on the first pass, and the loop then breaks. The result is empty when
            // there are no adapters.
            foreach (NetworkInterface adapter in nics)
            {
                if (sMacAddress == string.Empty)
                {
                    adapter.GetIPProperties();
                    sMacAddress = adapter.GetPhysicalAddress().ToString();
                    break;
                }
            }
            toReturn = sMacAddress;
            return toReturn;
        }
        #endregion
    }
}
