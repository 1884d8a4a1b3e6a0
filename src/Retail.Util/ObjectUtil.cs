using System;
using System.IO;
using System.Xml.Serialization;

namespace Retail.Util
{
    /// <summary>
    /// Reflection and XML helpers for value objects.
    /// </summary>
    public class ObjectUtil
    {
        public static ObjectUtil Instance { get; } = new ObjectUtil();

        /// <summary>
        /// The value of the named public property, or null when there is no such property.
        /// </summary>
        public object GetPropertyByName(object data, string name)
        {
            return data.GetType().GetProperty(name)?.GetValue(data, null);
        }

        public object ConvertXmlString(Type type, string xml)
        {
            using (StringReader reader = new StringReader(xml))
            {
                return new XmlSerializer(type).Deserialize(reader);
            }
        }

        /// <summary>
        /// A deep copy made through the object's XML form.
        /// </summary>
        public object CopyObject(object data)
        {
            using (StringWriter writer = new StringWriter())
            {
                new XmlSerializer(data.GetType()).Serialize(writer, data);
                return ConvertXmlString(data.GetType(), writer.ToString());
            }
        }
    }
}
