/*
 * Checks that Ep2MessagePeeker reads the spec version and the first message element's name and
 * prefix from a PeekableStream. It must leave the stream back at position 0 so a full XML load can
 * follow. It must reject input lacking the version, the namespace prefix or well-formed XML with
 * the matching ep2 error code.
 */
using System.IO;
using System.Text;
using System.Xml.Linq;
using Raldatec.EP2.Common.IO;
using Raldatec.EP2.Common.Types;
using Xunit;

namespace Raldatec.EP2.Common.Tests
{
    public class Ep2MessagePeekerTests
    {
        [Fact]
        public void PeekReadsVersionAndMessageAndRewinds()
        {
            var stream = Peekable("<ep2:message xmlns:ep2=\"http://www.eftpos2000.ch\" specversion=\"0730\"><ep2:sessstart msgnum=\"1\"/></ep2:message>");

            var result = Ep2MessagePeeker.Peek(stream);

            Assert.Equal("0730", result.Ep2Version);
            Assert.Equal("sessstart", result.MessageName);
            Assert.Equal("ep2", result.MessagePrefix);
            // Position 0 after Peek is what lets the full XDocument load below still see the whole
            // message.
            Assert.Equal(0, stream.Position);
            Assert.Equal("sessstart", ((XElement)XDocument.Load(stream).Root.FirstNode).Name.LocalName);
        }

        /// <summary>
        /// The three cases are, in order: specversion missing, no ep2 prefix, and XML cut off
        /// mid-tag.
        /// </summary>
        [Theory]
        [InlineData("<ep2:message xmlns:ep2=\"http://www.eftpos2000.ch\"><ep2:sessstart/></ep2:message>", ErrorCode.MissingMandatoryElementsInMessage)]
        [InlineData("<message specversion=\"0730\"><sessstart/></message>", ErrorCode.MessageDataCanNotBeInterpreted)]
        [InlineData("<ep2:message xmlns:ep2=\"http://www.eftpos2000.ch\" specversion=\"0730\"><ep2:sess", ErrorCode.MessageDataCanNotBeInterpreted)]
        public void PeekRefusesMessagesWithoutVersionPrefixOrWellFormedXml(string xml, ErrorCode errorCode)
        {
            var ex = Assert.Throws<Ep2ErrorException>(() => Ep2MessagePeeker.Peek(Peekable(xml)));

            Assert.Equal(errorCode, ex.ErrorCode);
        }

        /// <summary>
        /// Encodes the text as UTF-8 into a memory stream and wraps it in a PeekableStream, the
        /// type Peek expects.
        /// </summary>
        private static PeekableStream Peekable(string xml) => new PeekableStream(new MemoryStream(Encoding.UTF8.GetBytes(xml)));
    }
}
