using System;
using System.Collections.Generic;
using System.IO;

namespace Raldatec.EP2.Common.IO
{
    /// <summary>
    /// Read-only wrapper over a forward-only stream (e.g. a network stream) that keeps every byte
    /// read, so Position can be set back to look at the data again (Ep2MessagePeeker peeks at the
    /// root element and then rewinds).
    /// </summary>
    public class PeekableStream : Stream
    {
        private readonly Stream underlyingStream;
        private readonly List<byte> seekBackBuffer = new List<byte>();
        private long position;

        public PeekableStream(Stream underlyingStream)
        {
            this.underlyingStream = underlyingStream;
        }

        /// <summary>
        /// All bytes read from the underlying stream so far; index = stream position.
        /// </summary>
        public byte[] SeekBackBuffer => seekBackBuffer.ToArray();

        public override int Read(byte[] buffer, int offset, int count)
        {
            if (position < seekBackBuffer.Count)
            {
                var fromBuffer = (int)Math.Min(count, seekBackBuffer.Count - position);
                seekBackBuffer.CopyTo((int)position, buffer, offset, fromBuffer);
                position += fromBuffer;
                return fromBuffer;
            }

            var read = underlyingStream.Read(buffer, offset, count);
            for (var i = 0; i < read; i++)
                seekBackBuffer.Add(buffer[offset + i]);
            position += read;
            return read;
        }

        /// <summary>
        /// Only positions already read can be reached.
        /// </summary>
        public override long Position
        {
            get { return position; }
            set
            {
                if (value < 0 || value > seekBackBuffer.Count)
                    throw new ArgumentOutOfRangeException(nameof(value), "Only positions already read can be reached.");
                position = value;
            }
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            switch (origin)
            {
                case SeekOrigin.Begin:
                    Position = offset;
                    break;
                case SeekOrigin.Current:
                    Position = position + offset;
                    break;
                default:
                    throw new NotSupportedException();
            }
            return position;
        }

        public override bool CanRead => true;

        /// <summary>
        /// False, as the length is unknown; Position and Seek still reach any position already read.
        /// </summary>
        public override bool CanSeek => false;

        public override bool CanWrite => false;

        public override long Length => throw new NotSupportedException();

        public override void Flush()
        {
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }
    }
}
