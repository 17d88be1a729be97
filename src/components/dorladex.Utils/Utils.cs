/*
 * Logs errors to the console and the trace file, and converts objects to and from XML with
 * XmlSerializer. Both public serializers go through one private writer, so the output is always
 * indented UTF-8 with no byte order mark. The clean variant also leaves out the XML declaration
 * and the xsi/xsd namespace attributes.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace dorladex.Utils
{
    public static class Utils
    {
        public static bool ShowError(string message, string title)
        {
            Console.WriteLine($"{title}: {message}");
            TraceUtils.WriteLine($"{title}: {message}", true);
            return false;
        }

        public static string Serialize(object value)
        {
            return Serialize(value, new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) }, null);
        }

        public static string XmlCleanSerialize(object value)
        {
            var namespaces = new XmlSerializerNamespaces();
            // Mapping an empty prefix to an empty namespace stops the serializer from adding
            // xmlns:xsi and xmlns:xsd.
            namespaces.Add(string.Empty, string.Empty);

            return Serialize(value, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true, Encoding = new UTF8Encoding(false) }, namespaces);
        }

        private static string Serialize(object value, XmlWriterSettings settings, XmlSerializerNamespaces namespaces)
        {
            using (var stream = new MemoryStream())
            {
                using (var writer = XmlWriter.Create(stream, settings))
                {
                    // Uses the runtime type of value, so a derived object is written as itself and
                    // a null value throws here.
                    new XmlSerializer(value.GetType()).Serialize(writer, value, namespaces);
                }

                // Runs after the writer is disposed, so all buffered output is in the stream
                // before it is decoded.
                return settings.Encoding.GetString(stream.ToArray());
            }
        }

        public static T Deserialize<T>(string xml)
        {
            using (var reader = new StringReader(xml))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}
