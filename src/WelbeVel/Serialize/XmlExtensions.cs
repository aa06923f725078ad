using System.IO;
using System.Xml.Serialization;

namespace WelbeVel.Serialize
{
    /// <summary>
    /// XML text of a value and back, with XmlSerializer.
    /// </summary>
    public static class XmlExtensions
    {
        public static string XmlSerializeToString<T>(this T value)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, value);
                return writer.ToString();
            }
        }

        /// <summary>
        /// Empty text gives the default (null for a class), so callers can fall back with ??.
        /// </summary>
        public static T XmlDeserializeFromString<T>(this string xml)
        {
            if (string.IsNullOrEmpty(xml))
            {
                return default(T);
            }

            using (var reader = new StringReader(xml))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}
