/*
 * Serializer converter that writes an object as a dictionary of its public properties, dropping
 * any that are null or marked ScriptIgnore. Deserializing through it throws.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Web.Script.Serialization;

namespace WDTeenyInstaller.Helpers
{
    public class NullPropertiesConverter : JavaScriptConverter
    {
        public override object Deserialize(IDictionary<string, object> dictionary, Type type,
                                            JavaScriptSerializer serializer)
        {
            throw new NotImplementedException();
        }

        public override IDictionary<string, object> Serialize(object obj, JavaScriptSerializer serializer)
        {
            var result = new Dictionary<string, object>();
            var props = obj.GetType().GetProperties();
            foreach (var prop in props)
            {
                bool hasScriptIgnore = prop.IsDefined(typeof(ScriptIgnoreAttribute), true);
                var propValue = prop.GetValue(obj, BindingFlags.Public, null, null, null);
                // Nulls are left out of the JSON entirely, so an object with message set and trace
                // null serializes with only a message key.
                if (propValue != null && !hasScriptIgnore)
                {
                    result.Add(prop.Name, propValue);
                }
            }
            return result;
        }

        /// <summary>
        /// Claims every type in this assembly, so the serializer routes each of them through this
        /// converter.
        /// </summary>
        public override IEnumerable<Type> SupportedTypes => GetType().Assembly.GetTypes();
    }
}
