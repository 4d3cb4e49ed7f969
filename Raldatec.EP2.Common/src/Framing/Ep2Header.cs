using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Raldatec.EP2.Common.Interfaces;
using Raldatec.EP2.Common.Types;

namespace Raldatec.EP2.Common.Framing
{
    /// <summary>
    /// ep2 header. Wire layout, numbers big-endian:
    /// total length (4), header length (2), header version (1), spec version (1 length byte + bytes),
    /// encoding information (1), sender identifier type (1) and identifier (1 length byte + ASCII),
    /// key owner identifier type (1) and identifier (1 length byte + ASCII), public key index (1),
    /// session key cryptogram (2 length bytes + bytes), MAC present flag (1) and MAC (8, zero when absent).
    /// The header length does not depend on whether a MAC is set, so Length can be set before the MAC.
    /// </summary>
    public class Ep2Header : IEp2Header
    {
        public const int MacLength = 8;
        private const int FixedPartLength = 4 + 2 + 1 + 1 + 1 + 1 + 1 + 1 + 1 + 1 + 2 + 1 + MacLength;

        public Ep2Header(Ep2HeaderVersion headerVersion)
        {
            HeaderVersion = headerVersion;
        }

        public int Length { get; set; }

        public Ep2HeaderVersion HeaderVersion { get; }

        public byte[] VersionNumber { get; set; }

        public Ep2EncodingInformation EncodingInformation { get; set; }

        public Ep2SenderIdentifierType SenderIdentifierType { get; set; }

        public string SenderIdentifier { get; set; }

        public Ep2KeyOwnerIdentifierType PublicKeyOwnerIdentifierType { get; set; }

        public string PublicKeyOwnerIdentifier { get; set; }

        public int PublicKeyIndex { get; set; }

        public byte[] SessionKeyCryptogram { get; set; }

        public byte[] MAC { get; set; }

        public int HeaderLength
        {
            get
            {
                return FixedPartLength
                       + (VersionNumber?.Length ?? 0)
                       + Encoding.ASCII.GetByteCount(SenderIdentifier ?? string.Empty)
                       + Encoding.ASCII.GetByteCount(PublicKeyOwnerIdentifier ?? string.Empty)
                       + (SessionKeyCryptogram?.Length ?? 0);
            }
        }

        public byte[] ToByteArray()
        {
            if (MAC != null && MAC.Length != MacLength)
                throw new InvalidOperationException($"MAC must be {MacLength} bytes.");

            using (var ms = new MemoryStream())
            {
                WriteInt(ms, Length, 4);
                WriteInt(ms, HeaderLength, 2);
                ms.WriteByte((byte)HeaderVersion);
                WriteBytes(ms, VersionNumber ?? new byte[0], 1);
                ms.WriteByte((byte)EncodingInformation);
                ms.WriteByte((byte)SenderIdentifierType);
                WriteBytes(ms, Encoding.ASCII.GetBytes(SenderIdentifier ?? string.Empty), 1);
                ms.WriteByte((byte)PublicKeyOwnerIdentifierType);
                WriteBytes(ms, Encoding.ASCII.GetBytes(PublicKeyOwnerIdentifier ?? string.Empty), 1);
                ms.WriteByte(checked((byte)PublicKeyIndex));
                WriteBytes(ms, SessionKeyCryptogram ?? new byte[0], 2);
                ms.WriteByte(MAC == null ? (byte)0 : (byte)1);
                ms.Write(MAC ?? new byte[MacLength], 0, MacLength);
                return ms.ToArray();
            }
        }

        public void Send(Stream stream)
        {
            var data = ToByteArray();
            stream.Write(data, 0, data.Length);
            stream.Flush();
        }

        /// <summary>
        /// Reads one header from the stream. A stream that ends early or a header that does not
        /// hold together gives an Ep2ErrorException with HeaderInvalid.
        /// </summary>
        public static async Task<IEp2Header> ParseAsync(Stream stream, CancellationToken cancellationToken)
        {
            var start = new byte[6];
            if (await stream.ReadBytesAsync(start, 0, start.Length, cancellationToken) != start.Length)
                throw new Ep2ErrorException(ErrorCode.HeaderInvalid, "Stream ended before the ep2 header.");

            var length = ReadInt(start, 0, 4);
            var headerLength = ReadInt(start, 4, 2);
            if (headerLength < FixedPartLength || length < headerLength)
                throw new Ep2ErrorException(ErrorCode.HeaderInvalid, $"Invalid header length {headerLength} (total length {length}).");

            var rest = new byte[headerLength - start.Length];
            if (await stream.ReadBytesAsync(rest, 0, rest.Length, cancellationToken) != rest.Length)
                throw new Ep2ErrorException(ErrorCode.HeaderInvalid, "Stream ended inside the ep2 header.");

            try
            {
                var reader = new BinaryReader(new MemoryStream(rest));
                var header = new Ep2Header((Ep2HeaderVersion)reader.ReadByte())
                {
                    Length = length,
                    VersionNumber = reader.ReadBytes(reader.ReadByte()),
                    EncodingInformation = (Ep2EncodingInformation)reader.ReadByte(),
                    SenderIdentifierType = (Ep2SenderIdentifierType)reader.ReadByte(),
                };
                header.SenderIdentifier = Encoding.ASCII.GetString(reader.ReadBytes(reader.ReadByte()));
                header.PublicKeyOwnerIdentifierType = (Ep2KeyOwnerIdentifierType)reader.ReadByte();
                header.PublicKeyOwnerIdentifier = Encoding.ASCII.GetString(reader.ReadBytes(reader.ReadByte()));
                header.PublicKeyIndex = reader.ReadByte();
                var cryptogramLength = (reader.ReadByte() << 8) | reader.ReadByte();
                header.SessionKeyCryptogram = reader.ReadBytes(cryptogramLength);
                var hasMac = reader.ReadByte() != 0;
                var mac = reader.ReadBytes(MacLength);
                if (mac.Length != MacLength || header.HeaderLength != headerLength)
                    throw new EndOfStreamException();
                header.MAC = hasMac ? mac : null;
                return header;
            }
            catch (EndOfStreamException ex)
            {
                throw new Ep2ErrorException(ErrorCode.HeaderInvalid, ex);
            }
        }

        private static void WriteInt(Stream stream, int value, int size)
        {
            for (var i = size - 1; i >= 0; i--)
                stream.WriteByte((byte)(value >> (8 * i)));
        }

        private static void WriteBytes(Stream stream, byte[] data, int lengthSize)
        {
            if (data.Length >= 1 << (8 * lengthSize))
                throw new InvalidOperationException($"Header field of {data.Length} bytes is too long.");
            WriteInt(stream, data.Length, lengthSize);
            stream.Write(data, 0, data.Length);
        }

        private static int ReadInt(byte[] data, int offset, int size)
        {
            var value = 0;
            for (var i = 0; i < size; i++)
                value = (value << 8) | data[offset + i];
            return value;
        }
    }
}
