/*
 * Holds one client-side security session. The constructor creates a random session key, 24 bytes
 * from version 700 on and 16 bytes before that. It packs that key, an 8-character sender
 * identifier and the component secret into a block and RSA-encrypts it with the receiver key as
 * SessionKeyCryptogram. Each later operation derives a key variant for its purpose from the
 * session key via SessionKeyHelper.GetVariant and hands the actual encryption, PIN block or MAC
 * work to IEp2Cryptography.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Raldatec.EP2.Common.Security.Helpers;
using Raldatec.EP2.Common.Security.KeyManagement;
using Raldatec.EP2.Common.Types;

namespace Raldatec.EP2.Common.Security
{
    public class Ep2ClientSecuritySession : IEp2ClientSecuritySession, IDisposable
    {
        private const int MacLength = 8;
        private const int SenderIdentifierLength = 8;
        private readonly byte[] sessionKey;
        private readonly byte[] componentSecret;
        private readonly string senderIdentifier;
        private readonly Ep2KeyIdentifier keyIdentifier;
        private readonly IEp2Cryptography ep2Cryptography;
        private readonly RandomNumberGenerator randomNumberGenerator;
        public int Ep2Version { get; }
        public byte[] SessionKeyCryptogram { get; private set; }
        /// <summary>
        /// Internal, so sessions are created through Ep2ClientSecuritySessionFactory, which checks
        /// componentSecret and senderIdentifier for null or empty before calling this.
        /// </summary>
        internal Ep2ClientSecuritySession(int ep2Version, Ep2KeyIdentifier keyIdentifier, byte[] componentSecret, string senderIdentifier, IEp2Cryptography ep2Cryptography, RandomNumberGenerator randomNumberGenerator)
        {
            this.Ep2Version = ep2Version;
            this.ep2Cryptography = ep2Cryptography ?? throw new ArgumentNullException(nameof(ep2Cryptography));
            this.randomNumberGenerator = randomNumberGenerator ?? throw new ArgumentNullException(nameof(randomNumberGenerator));
            this.componentSecret = componentSecret;
            this.keyIdentifier = keyIdentifier ?? throw new ArgumentNullException(nameof(keyIdentifier));
            // The key length depends on the version and is fixed for the life of the session.
            sessionKey = Ep2Version >= 700 ? new byte[24] : new byte[16];
            randomNumberGenerator.GetBytes(sessionKey);
            // Forces exactly 8 characters: "123" becomes "00000123", and "ABCDEFGHIJ" keeps its
            // last 8, "CDEFGHIJ".
            var paddedSenderIdentifier = senderIdentifier.PadLeft(SenderIdentifierLength, '0');
            this.senderIdentifier = paddedSenderIdentifier.Substring(paddedSenderIdentifier.Length - SenderIdentifierLength, SenderIdentifierLength);

            // Computed once here, so the cryptogram always carries the key used by every later
            // operation on this session.
            SessionKeyCryptogram = CreateSessionKeyCryptogram();
        }

        /// <summary>
        /// Same as the three-argument overload with padding switched on.
        /// </summary>
        public byte[] Encrypt(byte[] data, Ep2SessionKeyVariant sessionKeyVariant)
        {
            return this.Encrypt(data, sessionKeyVariant, true);
        }


        public byte[] Encrypt(byte[] data, Ep2SessionKeyVariant sessionKeyVariant, bool doPadding)
        {
            var variant = SessionKeyHelper.GetVariant(this.ep2Cryptography, this.Ep2Version, sessionKeyVariant, this.sessionKey);
            return this.ep2Cryptography.TripleDesEncrypt(data, variant, doPadding);
        }

        public byte[] EncryptPIN(string pin, string pan)
        {
            var variant = SessionKeyHelper.GetVariant(this.ep2Cryptography, this.Ep2Version, Ep2SessionKeyVariant.PIN, this.sessionKey);
            return ep2Cryptography.EncryptPin(this.randomNumberGenerator, pin, pan, variant);
        }

        /// <summary>
        /// A null mac returns true without any calculation. Otherwise the result comes from
        /// VerifyMac.
        /// </summary>
        public bool VerifyIncoming(byte[] mac, byte[] hash)
        {
            return mac == null || VerifyMac(mac, hash);
        }

        /// <summary>
        /// Signs the DOL bytes with the TC variant of the session key.
        /// </summary>
        public byte[] GenerateTC(byte[] dol)
        {
            if (dol == null)
                throw new ArgumentNullException(nameof(dol));

            return this.InternalGenerateMac(Ep2SessionKeyVariant.TC, dol);
        }
        /// <summary>
        /// MACs an outgoing hash with the MacSend variant. Incoming MACs are checked with
        /// MacReceive instead, so the two directions use different keys.
        /// </summary>
        public byte[] Outgoing(byte[] hash)
        {
            return this.InternalGenerateMac(Ep2SessionKeyVariant.MacSend, hash);
        }

        private bool VerifyMac(byte[] mac, byte[] digest)
        {
            if (digest == null)
                throw new ArgumentNullException(nameof(digest));
            if (mac == null)
                throw new ArgumentNullException(nameof(mac));
            // Only an 8-byte MAC is accepted; any other length throws rather than returning false.
            if (mac.Length != MacLength)
                throw new ArgumentException($"mac.Length is not {MacLength}", nameof(mac));

            // Recomputes the MAC over the digest and compares it byte by byte with the one
            // received.
            var calculatedMac = this.InternalGenerateMac(Ep2SessionKeyVariant.MacReceive, digest);
            return calculatedMac.SequenceEqual(mac);
        }

        private byte[] GenerateMac(byte[] digest)
        {
            return this.InternalGenerateMac(Ep2SessionKeyVariant.MacSend, digest);
        }

        public void Dispose()
        {
        }

        private byte[] CreateSessionKeyCryptogram()
        {
            var sessionKeyData = this.GetSessionKeyData();
            var eksk = this.ep2Cryptography.RsaEncrypt(sessionKeyData, this.keyIdentifier, this.randomNumberGenerator, this.Ep2Version);
            return eksk;
        }

        private byte[] InternalGenerateMac(Ep2SessionKeyVariant variant, byte[] digest)
        {
            var key = SessionKeyHelper.GetVariant(this.ep2Cryptography, this.Ep2Version, variant, this.sessionKey);
            return this.ep2Cryptography.GenerateMac(digest, key);
        }

        

        /// <summary>
        /// Layout: 0x7F, the 8 sender-identifier bytes, the 16- or 24-byte session key, then the
        /// component secret.
        /// </summary>
        private byte[] GetSessionKeyData()
        {
            byte[] data;
            using (var ms = new MemoryStream())
            {
                ms.WriteByte(0x7F);
                // We need to send this 8 byte!
                var senderIdentifierBytes = Encoding.Default.GetBytes(this.senderIdentifier);
                ms.Write(Encoding.Default.GetBytes(this.senderIdentifier), 0, senderIdentifierBytes.Length);
                ms.Write(sessionKey, 0, sessionKey.Length);
                ms.Write(componentSecret, 0, componentSecret.Length);
                data = ms.ToArray();
            }
            return data;
        }
    }
}
