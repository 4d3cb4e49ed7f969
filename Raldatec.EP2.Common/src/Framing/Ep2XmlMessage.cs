using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Raldatec.EP2.Common.Types;

namespace Raldatec.EP2.Common.Framing
{
    /// <summary>
    /// An ep2 XML message as sent after the header: the UTF-8 bytes of the document. The hash the
    /// MAC is computed over is taken from these bytes (SHA-1, from spec version 7.0 on SHA-256).
    /// </summary>
    public class Ep2XmlMessage
    {
        private byte[] data;

        public Ep2XmlMessage()
        {
        }

        public Ep2XmlMessage(XDocument document, string ep2Version)
        {
            Ep2Version = ep2Version;
            Data = document;
            using (var ms = new MemoryStream())
            {
                using (var writer = XmlWriter.Create(ms, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
                {
                    document.Save(writer);
                }
                data = ms.ToArray();
            }
        }

        public string Ep2Version { get; set; }

        public XDocument Data { get; private set; }

        public int Length => data?.Length ?? 0;

        public byte[] ComputeHash()
        {
            return ComputeHash(data ?? new byte[0], Ep2Version);
        }

        public void Send(Stream stream)
        {
            stream.Write(data, 0, data.Length);
            stream.Flush();
        }

        /// <summary>
        /// Reads exactly length bytes and parses them. Too few bytes give IncorrectMessageLength,
        /// bytes that are no XML MessageDataCanNotBeInterpreted.
        /// </summary>
        public void Parse(Stream stream, int length)
        {
            var buffer = new byte[length];
            var read = 0;
            while (read < length)
            {
                var count = stream.Read(buffer, read, length - read);
                if (count == 0)
                    throw new Ep2ErrorException(ErrorCode.IncorrectMessageLength, $"Expected {length} message bytes, got {read}.");
                read += count;
            }

            try
            {
                using (var ms = new MemoryStream(buffer))
                {
                    Data = XDocument.Load(ms);
                }
            }
            catch (XmlException ex)
            {
                throw new Ep2ErrorException(ErrorCode.MessageDataCanNotBeInterpreted, ex);
            }
            data = buffer;
        }

        internal static ShaVersion GetShaVersion(string ep2Version)
        {
            return int.TryParse(ep2Version, out var version) && version >= 700 ? ShaVersion.Sha256 : ShaVersion.Sha1;
        }

        private static byte[] ComputeHash(byte[] bytes, string ep2Version)
        {
            using (HashAlgorithm algorithm = GetShaVersion(ep2Version) == ShaVersion.Sha256 ? (HashAlgorithm)SHA256.Create() : SHA1.Create())
            {
                return algorithm.ComputeHash(bytes);
            }
        }
    }
}
