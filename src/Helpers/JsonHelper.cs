/*
 * Wraps Newtonsoft.Json with fixed settings and lets no exception escape: deserializing falls back
 * to a new T, and serializing falls back to an empty string. Both ignore reference loops instead
 * of throwing on them.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;

namespace ADFSCustomAuth.Helpers
{
    public class JsonHelper : Singleton<JsonHelper>
    {
        /// <summary>
        /// obj is turned into text with Convert.ToString, so a string holding JSON is parsed
        /// directly. Null input or any parse failure yields Activator.CreateInstance&lt;T&gt;(),
        /// which needs a public parameterless constructor on T.
        /// </summary>
        public T DeserializeObject<T>(object obj)
        {
            if (obj != null)
            {
                var jsonSettings = new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore };
                string strObjText = Convert.ToString(obj);
                try { return JsonConvert.DeserializeObject<T>(strObjText, jsonSettings); } catch { }
            }

            return Activator.CreateInstance<T>();
        }

        /// <summary>
        /// Output is always indented. isCamelCase only changes property names, e.g. UserName
        /// becomes userName.
        /// </summary>
        public string SerializeObject(object obj, bool isCamelCase = false)
        {
            try
            {
                if (isCamelCase)
                {
                    return JsonConvert.SerializeObject(obj, Formatting.Indented, new JsonSerializerSettings
                    {
                        ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                        ContractResolver = new CamelCasePropertyNamesContractResolver()
                    });
                }
                else
                {
                    return JsonConvert.SerializeObject(obj, Formatting.Indented, new JsonSerializerSettings
                    {
                        ReferenceLoopHandling = ReferenceLoopHandling.Ignore
                    });
                }

            }
            catch { }

            return string.Empty;
        }
    }

}
