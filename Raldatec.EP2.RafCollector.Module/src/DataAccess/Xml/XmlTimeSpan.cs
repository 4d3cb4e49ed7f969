/*
 * Wraps a TimeSpan so text such as 00:05:00 round-trips through TimeSpan.Parse and ToString.
 * Implicit conversions let it stand in for TimeSpan in both directions.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Raldatec.EP2.RafCollector.Module.DataAccess.Xml
{
    /// <summary>
    /// <see cref="TimeSpan"/> with <see cref="IXmlSerializable"/> used for the data access layer with xml files.
    /// </summary>
    public struct XmlTimeSpan : IXmlSerializable
    {
        private TimeSpan _value;

        public static implicit operator XmlTimeSpan(TimeSpan value)
        {
            return new XmlTimeSpan { _value = value };
        }

        public static implicit operator TimeSpan(XmlTimeSpan value)
        {
            return value._value;
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // Also moves the reader past the end tag, as the surrounding deserializer expects.
            _value = TimeSpan.Parse(reader.ReadElementContentAsString());
        }

        public void WriteXml(XmlWriter writer)
        {
            // Writes only the content, because the serializer writes the enclosing element.
            writer.WriteValue(_value.ToString());
        }
    }
}
