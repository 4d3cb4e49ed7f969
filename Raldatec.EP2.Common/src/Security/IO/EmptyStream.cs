/*
 * A write-only sink that accepts and discards every byte written to it, while reads, seeks,
 * length, position and resizing all throw NotSupportedException. ShaHashStream uses it as the
 * target of a write-mode CryptoStream, so only the hash computed along the way is kept.
 */
using System;
using System.IO;

namespace Raldatec.EP2.Common.Security.IO
{
    class EmptyStream : Stream
    {
        public override void Flush()
        {
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
        }

        public override bool CanRead { get { return false; } }

        public override bool CanSeek { get { return false; } }

        /// <summary>
        /// Must stay true, because a write-mode CryptoStream rejects a target that cannot be
        /// written.
        /// </summary>
        public override bool CanWrite { get { return true; } }

        public override long Length { get { throw new NotSupportedException();} }

        public override long Position
        {
            get { throw new NotSupportedException(); } 
            set { throw new NotSupportedException(); }
        }
    }
}
