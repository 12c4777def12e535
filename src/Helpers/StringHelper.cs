/*
 * Extension helpers for JSON round trips with the framework serializer and for flattening
 * exception chains. The JSON helpers swallow errors and return an empty string or a default value.
 */
using System;
using System.Web.Script.Serialization;

namespace WDTeenyInstaller.Helpers
{
    public static class StringHelper
    {
        public static string ToJson(this object obj)
        {
            try
            {
                var serializer = new JavaScriptSerializer();
                // Registering the converter makes serialized output skip null properties.
                serializer.RegisterConverters(new JavaScriptConverter[] { new NullPropertiesConverter() });
                return serializer.Serialize(obj);
            }
            catch
            {
                return string.Empty;
            }
        }

        public static T DeserializeJson<T>(this string json)
        {
            try
            {
                var serializer = new JavaScriptSerializer();
                return serializer.Deserialize<T>(json);
            }
            catch
            {
                // Malformed JSON yields null for reference types, or the default value for
                // structs, instead of an exception.
                return default(T);
            }
        }

        public static string GetFullError(this Exception ex)
        {
            Exception inner = ex;
            string full = string.Empty;
            while (inner != null)
            {
                // Messages are appended outermost first, each followed by a newline, so an
                // exception wrapping one inner exception gives two lines.
                full += inner.Message + Environment.NewLine;
                inner = inner.InnerException;
            }

            return full;
        }
    }
}
