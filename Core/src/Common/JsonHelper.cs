using Newtonsoft.Json;

namespace Core.Common
{
    /// <summary>JSON text of the program's requests and answers.</summary>
    public static class JsonHelper
    {
        public static string Serialize(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public static T Deserialize<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
