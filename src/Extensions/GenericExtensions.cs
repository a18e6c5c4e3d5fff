using ADFSCustomAuth.Helpers;

namespace ADFSCustomAuth.Extensions
{
    /// <summary>
    /// Generic extensions
    /// </summary>
    public static class GenericExtensions
    {
        /// <summary>
        /// Serializes an object into a string using the Json Helper class
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string Serialize(this object item)
        {
            // The second argument is passed as false on every call made through this extension.
            return JsonHelper.Instance.SerializeObject(item, false);
        }

        /// <summary>
        /// Deserializes a string into an object using the Json Helper already initialized
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static T Deserialize<T>(this object obj)
        {
            // Any failure inside the helper is swallowed, and the caller gets default(T). That is
            // null for reference types and zero or false for value types, so callers cannot tell a
            // failure from an empty result.
            try
            {
                return JsonHelper.Instance.DeserializeObject<T>(obj);
            }
            catch { }
            return default;
        }
    }
}
