using System;
using System.Security.Cryptography;
using Core;

namespace Login
{
    /// <summary>
    /// One sign-in through the broker's sign-in server (OAuth authorization code): the page the
    /// sign-in window opens, the address the server sends the code back to, the address that
    /// exchanges the code for tokens, and a fresh random state the answer must carry back. The
    /// server is the authentication server of the settings (LoginManager.AuthenticationIP).
    /// </summary>
    public class AuthorizeRequest
    {
        public AuthorizeRequest()
        {
            string server = LoginManager.HttpProtocal + LoginManager.AuthenticationIP;
            AuthorizeEndpoint = server + "/oauth/authorize";
            TokenEndpoint = server + "/oauth/token";
            RedirectUri = server + "/oauth/callback";
            var bytes = new byte[16];
            using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(bytes);
            State = BitConverter.ToString(bytes).Replace("-", "");
        }

        public string AuthorizeEndpoint { get; }
        public string TokenEndpoint { get; }
        public string RedirectUri { get; }
        public string State { get; }

        /// <summary>The sign-in page's address.</summary>
        public string Url =>
            AuthorizeEndpoint + "?response_type=code&redirect_uri=" + Uri.EscapeDataString(RedirectUri) + "&state=" + State;

        /// <summary>True for the server's answer: an address on the redirect address.</summary>
        public bool IsRedirect(string uri)
        {
            return Uri.TryCreate(uri, UriKind.Absolute, out var u)
                && string.Equals(u.GetLeftPart(UriPartial.Path), RedirectUri, StringComparison.OrdinalIgnoreCase);
        }
    }
}
