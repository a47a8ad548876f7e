/*
 * Adds string and object extension methods that round-trip values through Json.NET, treating null
 * or empty JSON text as the default of T.
 */
using Newtonsoft.Json;

namespace yUtil
{
    /// <summary>
    /// JSON 序列化与反序列化
    /// </summary>
    public static class Json
    {
        public static T FromJSON<T>(this string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return default(T);
            }
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static string ToJSON(this object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }
    }
}
