/*
 * Provides extension helpers for membership tests, empty-array checks, moving an XmlReader between
 * elements, converting between System.Xml and LINQ to XML types, and exact-length async stream
 * reads. ReadInt32Async and ReadByteAsync both rely on ReadBytesAsync, which keeps calling
 * ReadAsync until the requested count arrives or the stream ends. Those two callers turn a short
 * result into EndOfStreamException. The helpers hold no state.
 */
using Raldatec.EP2.Common.Types;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;

namespace Raldatec.EP2.Common
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Returns false for a null values array; otherwise Array.IndexOf compares with default
        /// equality, so a null val matches a null entry.
        /// </summary>
        public static bool IsInList<T>(this T val, params T[] values)
        {
            if (values == null)
                return false;
            return Array.IndexOf(values, val) >= 0;
        }

        public static bool IsNullOrEmpty<T>(this T[] val)
        {
            return (val == null || val.Length == 0);
        }

        /// <summary>
        /// Always advances at least once, so a reader already on an element moves to the next one;
        /// returns false when input ends before another element.
        /// </summary>
        public static bool ReadToNextElement(this XmlReader reader)
        {
            bool result = true;
            do
            {
                result = reader.Read();
            } while (result && reader.NodeType != XmlNodeType.Element);

            return result;
        }

        public static System.Xml.XmlDocument ToXmlDocument(this System.Xml.Linq.XDocument xDocument)
        {
            var xmlDocument = new System.Xml.XmlDocument();
            using (var xmlReader = xDocument.CreateReader())
                xmlDocument.Load(xmlReader);
            return xmlDocument;
        }

        public static System.Xml.Linq.XDocument ToXDocument(this System.Xml.XmlDocument xmlDocument)
        {
            using (var nodeReader = new System.Xml.XmlNodeReader(xmlDocument))
            {
                // Skips the declaration and any leading whitespace or comments so loading starts
                // at the root element.
                nodeReader.MoveToContent();
                return System.Xml.Linq.XDocument.Load(nodeReader);
            }
        }

        public static System.Xml.XmlElement ToXmlElement(this System.Xml.Linq.XElement el)
        {
            var xDoc = new System.Xml.XmlDocument();
            xDoc.Load(el.CreateReader());
            return xDoc.DocumentElement;
        }

        /// <summary>
        /// Serializes the node to markup and parses it back, so the result is a detached copy.
        /// </summary>
        public static System.Xml.Linq.XElement ToXElement(this System.Xml.XmlNode xmlElement)
        {
            return System.Xml.Linq.XElement.Parse(xmlElement.OuterXml);
        }

        public static byte[] ConvertHexStringToByteArray(this string s)
        {
            return Conversion.HexStringToByteArray(s);
        }

        public static async Task<int> ReadInt32Async(this Stream stream, CancellationToken cancellationToken)
        {
            var buffer = new byte[4];
            if (await stream.ReadBytesAsync(buffer, 0, buffer.Length, cancellationToken) < buffer.Length)
                throw new EndOfStreamException();
            // BitConverter uses the machine's byte order.
            return BitConverter.ToInt32(buffer, 0);
        }

        public static async Task<byte> ReadByteAsync(this Stream stream, CancellationToken cancellationToken)
        {
            var buffer = new byte[1];
            if (await stream.ReadBytesAsync(buffer, 0, buffer.Length, cancellationToken) < buffer.Length)
                throw new EndOfStreamException();
            return buffer[0];
        }

        /// <summary>
        /// Returns the number of bytes actually read, which is less than count only when the stream
        /// ends.
        /// </summary>
        public static async Task<int> ReadBytesAsync(this Stream stream, byte[] buffer, int offset, int count, CancellationToken cancellationToken)
        {
            int read;
            int position = 0;
            do
            {
                // ReadAsync may return fewer bytes than asked, so each pass fills from offset +
                // position; for example, count 4 answered by 3 then 1 reaches 4, while a zero
                // return ends the loop early.
                read = await stream.ReadAsync(buffer, offset + position, count - position, cancellationToken);
                position += read;
            } while (position < count && read > 0);

            return position;
        }
    }
}
