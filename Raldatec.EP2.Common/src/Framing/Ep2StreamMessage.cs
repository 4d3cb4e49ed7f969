using System.IO;
using Raldatec.EP2.Common.Security.IO;

namespace Raldatec.EP2.Common.Framing
{
    /// <summary>
    /// An ep2 message taken from a seekable stream (large submissions) from its current position
    /// to its end, sent and hashed without loading it whole.
    /// </summary>
    public class Ep2StreamMessage
    {
        private readonly Stream stream;
        private readonly long start;

        public Ep2StreamMessage(Stream stream, string ep2Version)
        {
            this.stream = stream;
            Ep2Version = ep2Version;
            start = stream.Position;
        }

        public string Ep2Version { get; set; }

        public int Length => checked((int)(stream.Length - start));

        public byte[] ComputeHash()
        {
            stream.Position = start;
            var hashStream = new ShaHashStream(ShaHashStream.Mode.HashDuringRead, stream, Ep2XmlMessage.GetShaVersion(Ep2Version));
            hashStream.ReadToPosition((int)stream.Length);
            var hash = hashStream.GetHash();
            stream.Position = start;
            return hash;
        }

        public void Send(Stream target)
        {
            stream.Position = start;
            stream.CopyTo(target);
            target.Flush();
            stream.Position = start;
        }
    }
}
