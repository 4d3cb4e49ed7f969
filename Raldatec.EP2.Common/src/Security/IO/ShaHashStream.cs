/*
 * Wraps another stream and computes a SHA-1 or SHA-256 hash of the bytes that pass through it, on
 * reads or on writes depending on the mode. Each transfer goes to the wrapped stream first, and
 * the same bytes are then pushed through a CryptoStream whose output is dropped. Seek and Position
 * pass straight through without touching the hash, so the digest covers bytes in the order they
 * were transferred. Re-read bytes are hashed again.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using Raldatec.EP2.Common.Types;

namespace Raldatec.EP2.Common.Security.IO
{
    public class ShaHashStream : Stream
    {
        public enum Mode
        {
            HashDuringRead,
            HashDuringWrite,
        }

        private readonly HashAlgorithm shaHashAlgorithm;
        /// <summary>
        /// Writes to this stream exist only to feed bytes through shaHashAlgorithm. Its EmptyStream
        /// target throws away the transformed output.
        /// </summary>
        private readonly CryptoStream cryptoStream;
        private readonly Stream underlyingStream;
        private readonly Mode mode;

        public ShaHashStream(Mode mode, Stream stream, ShaVersion shaVersion)
        {
            this.mode = mode;
            underlyingStream = stream;
            // Only Sha1 and Sha256 are accepted. Any other ShaVersion value throws before the
            // CryptoStream is built.
            switch (shaVersion)
            {
                case ShaVersion.Sha1:
                    shaHashAlgorithm = new SHA1Managed();
                    break;
                case ShaVersion.Sha256:
                    shaHashAlgorithm = new SHA256Managed();
                    break;
                default:
                    throw new NotSupportedException("Unknown SHA Version");
            }

            var emptyStream = new EmptyStream();
            cryptoStream = new CryptoStream(emptyStream, shaHashAlgorithm, CryptoStreamMode.Write);
        }

        public override void Flush()
        {
            underlyingStream.Flush();
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            return underlyingStream.Seek(offset, origin);
        }

        public override void SetLength(long value)
        {
            underlyingStream.SetLength(value);
        }

        public virtual byte[] GetHash()
        {
            // Finalization happens once. The first call finishes the digest, and later calls
            // return that same value without hashing anything further.
            if (!cryptoStream.HasFlushedFinalBlock)
            {
                cryptoStream.FlushFinalBlock();
            }
            return shaHashAlgorithm.Hash;
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            // Only bytesRead bytes are hashed, not count. A short read hashes just what arrived,
            // and a read at end of stream returns 0 and adds nothing.
            var bytesRead = underlyingStream.Read(buffer, offset, count);
            if (mode == Mode.HashDuringRead)
            {
                cryptoStream.Write(buffer, offset, bytesRead);
            }
            return bytesRead;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            underlyingStream.Write(buffer, offset, count);
            if (mode == Mode.HashDuringWrite)
            {
                cryptoStream.Write(buffer, offset, count);
            }
        }

        public override bool CanRead
        {
            get { return underlyingStream.CanRead; }
        }

        public override bool CanSeek
        {
            get { return underlyingStream.CanSeek; }
        }

        public override bool CanWrite
        {
            get { return underlyingStream.CanWrite; }
        }

        public override long Length
        {
            get { return underlyingStream.Length; }
        }

        public override long Position
        {
            get { return underlyingStream.Position; }
            set { underlyingStream.Position = value; }
        }

        #region IDisposible methods

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            base.Dispose();
        }

        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                // clean up managed resources
                shaHashAlgorithm.Clear();
            }
        }

        #endregion

        /// <summary>
        /// Reads forward until Position reaches position, discarding the data but hashing it in
        /// HashDuringRead mode, and returns the number of bytes consumed. Reads go in chunks of at
        /// most 65535 bytes: from Position 100 to 70000 the first read asks for 65535 and the
        /// second for 4365. It returns 0 if already at or past position, and it stops early when a
        /// read returns 0.
        /// </summary>
        public int ReadToPosition(Int32 position)
        {
            Int32 bytesRead = 0;
            if (Position < position)
            {
                var internalBuffer = new byte[UInt16.MaxValue];
                do
                {
                    var readLength = (int)(position - Position);
                    if (readLength > internalBuffer.Length)
                    {
                        readLength = internalBuffer.Length;
                    }
                    var read = Read(internalBuffer, 0, readLength);
                    if (read == 0)
                    {
                        break;
                    }
                    bytesRead += read;
                } while (Position < position);

            }
            return bytesRead;
        }
    }
}
