using Newtonsoft.Json;

namespace Login
{
    /// <summary>The sign-in server's answer to the code exchange (OAuth token response).</summary>
    public class TokenResponse
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }
    }
}
