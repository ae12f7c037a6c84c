/*
 * Adds JSON and dictionary conversions to every object through Newtonsoft.Json; FromJson is the
 * lenient counterpart of ToJson.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;

namespace System
{
    /// <summary>
    /// Object扩展
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// 对象转Json字符串
        /// </summary>
        /// <param name="obj">转换对象</param>
        /// <param name="indented">是否缩进Json</param>
        /// <returns></returns>
        public static string ToJson(this object obj, bool indented = false)
        {
            if (obj == null)
            {
                // Null is returned rather than the text null that the serializer would write.
                return null;
            }
            else
            {
                return JsonConvert.SerializeObject(obj, indented ? Formatting.Indented : Formatting.None);
            }
        }

        /// <summary>
        /// 通过JSON转换对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="input"></param>
        /// <returns></returns>
        public static T FromJson<T>(this string input)
        {
            try
            {
                // With TypeNameHandling.None, $type metadata in the input never chooses the
                // created type.
                return JsonConvert.DeserializeObject<T>(input, new JsonSerializerSettings
                {
                    TypeNameHandling = TypeNameHandling.None
                });
            }
            catch
            {
                // Any failure, including null input or malformed text, yields default(T): null for
                // reference types, 0 for int.
                return default;
            }
        }

        /// <summary>
        /// 转换为字典
        /// </summary>
        /// <param name="source">对象</param>
        /// <returns></returns>
        public static Dictionary<string, object> ToDictionary(this object source)
        {
            var fields = new Dictionary<string, object>();
            if (source != null)
            {
                // Dictionaries are copied entry by entry with keys turned into strings; if two
                // keys give the same text, Add throws ArgumentException.
                if (source is IDictionary dictionary)
                {
                    foreach (DictionaryEntry item in dictionary)
                    {
                        fields.Add(item.Key.ToString(), item.Value);
                    }
                }
                else
                {
                    // Other objects contribute each public instance property, e.g. new { A = 1 }
                    // gives A mapped to 1; a null source gives an empty dictionary.
                    foreach (PropertyInfo propertyInfo in source.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
                    {
                        fields.Add(propertyInfo.Name, propertyInfo.GetValue(source, null));
                    }
                }
            }

            return fields;
        }
    }
}
