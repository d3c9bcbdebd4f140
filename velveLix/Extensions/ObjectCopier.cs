/*
 * Deep-copies an object by serializing it to JSON and back. Null gives default, and the Replace
 * setting makes deserialized collections replace the ones a constructor created rather than add to
 * them.
 */
using Newtonsoft.Json;

namespace velveLix.Extensions
{
    public static class ObjectCopier
    {
        public static T CloneJson<T>(this T source)
        {
            if (source == null) return default(T);
            var deserializeSettings = new JsonSerializerSettings { ObjectCreationHandling = Newtonsoft.Json.ObjectCreationHandling.Replace };
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(source), deserializeSettings);
        }
    }
}
