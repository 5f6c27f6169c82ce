using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Core
{
    /// <summary>
    /// The X-Authz key the data calls carry: the client's address, the user and the rights,
    /// with the time it was made, base64 encoded.
    /// </summary>
    public class TokenGenerator
    {
        public string CreateAuthenticationToken(string ip, string userid, string[] rights)
        {
            string token = string.Join("|", ip, userid, string.Join(",", rights), DateTime.UtcNow.Ticks.ToString());
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(token));
        }
    }

    /// <summary>Asks the sign-in server for the user's JSON web token.</summary>
    public class JWDTokGeneration
    {
        public async Task<string> JwdToken()
        {
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Add("X-Authz", LoginManager.AuthKey ?? "");
                return await client.GetStringAsync(LoginManager.HttpProtocal + LoginManager.AuthenticationIP + "/jwdtoken?user=" + Uri.EscapeDataString(LoginManager.UserName ?? ""));
            }
        }
    }
}
