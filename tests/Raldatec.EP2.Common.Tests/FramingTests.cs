using System.IO;
using System.Threading;
using System.Xml.Linq;
using Raldatec.EP2.Common.Framing;
using Raldatec.EP2.Common.Types;
using Xunit;

namespace Raldatec.EP2.Common.Tests
{
    public class FramingTests
    {
        [Fact]
        public void HeaderAndMessageComeBackFromTheWire()
        {
            var message = new Ep2XmlMessage(XDocument.Parse("<ep2:message xmlns:ep2=\"http://www.eftpos2000.ch\" specversion=\"0730\"><ep2:sessstart msgnum=\"1\"/></ep2:message>"), "0730");
            var header = new Ep2Header(Ep2HeaderVersion.Version3)
            {
                VersionNumber = new byte[] { 0x07, 0x30 },
                EncodingInformation = Ep2EncodingInformation.Encrypted,
                SenderIdentifierType = Ep2SenderIdentifierType.Terminal,
                SenderIdentifier = "00001234",
                PublicKeyOwnerIdentifierType = Ep2KeyOwnerIdentifierType.Acquirer,
                PublicKeyOwnerIdentifier = "00000001234",
                PublicKeyIndex = 1,
                SessionKeyCryptogram = new byte[256],
            };
            header.Length = header.HeaderLength + message.Length;
            header.MAC = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };
            var wire = new MemoryStream();
            header.Send(wire);
            message.Send(wire);
            wire.Position = 0;

            var received = Ep2Header.ParseAsync(wire, CancellationToken.None).Result;
            var receivedMessage = new Ep2XmlMessage { Ep2Version = "0730" };
            receivedMessage.Parse(wire, received.Length - received.HeaderLength);

            Assert.Equal(header.MAC, received.MAC);
            Assert.Equal("00000001234", received.PublicKeyOwnerIdentifier);
            Assert.Equal(Ep2EncodingInformation.Encrypted, received.EncodingInformation);
            Assert.Equal(message.ComputeHash(), receivedMessage.ComputeHash());
            Assert.Equal(32, receivedMessage.ComputeHash().Length); // SHA-256 from 7.0
            Assert.Equal(wire.Length, wire.Position);
        }

        [Fact]
        public void HeaderWithoutMacAndCutOffHeader()
        {
            var header = new Ep2Header(Ep2HeaderVersion.Version2) { SenderIdentifier = "1", PublicKeyOwnerIdentifier = "2", SessionKeyCryptogram = new byte[10] };
            header.Length = header.HeaderLength;
            var bytes = header.ToByteArray();

            Assert.Null(Ep2Header.ParseAsync(new MemoryStream(bytes), CancellationToken.None).Result.MAC);
            var cutOff = new MemoryStream(bytes, 0, bytes.Length - 1);
            var ex = Assert.Throws<System.AggregateException>(() => Ep2Header.ParseAsync(cutOff, CancellationToken.None).Result);
            Assert.Equal(ErrorCode.HeaderInvalid, Assert.IsType<Ep2ErrorException>(ex.InnerException).ErrorCode);
        }
    }
}
