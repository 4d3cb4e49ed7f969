using Raldatec.EP2.Common.Security.KeyManagement;
using System.Linq;
using System;
using System.Security.Cryptography;
using System.Numerics;

namespace Raldatec.EP2.Common.Security
{
    /// <summary>
    /// Common EP2 cryptography operations.
    /// </summary>
    public class Ep2Cryptography : IEp2Cryptography
    {
        /// <summary>
        /// All block-aligned checks, padding and unpadding use this DES/3DES block size of 8 bytes.
        /// </summary>
        private const int BLOCK_SIZE = 8;
        /// <summary>
        /// MGF1 refuses masks longer than this count times the hash length; the constant is a long
        /// so the product cannot overflow int.
        /// </summary>
        private const long MASK_LEN_MAX = 4294967296; // 2^32

        /// <summary>
        /// Null when built as Ep2ServerCryptography, so the key-identifier overload of RsaEncrypt
        /// cannot be used there.
        /// </summary>
        private readonly IEp2ServerKeyStore serverKeyStore;

        private readonly IEp2ClientKeyStore clientKeyStore;

        public Ep2Cryptography(IEp2ClientKeyStore clientKeyStore, 
            IEp2ServerKeyStore serverKeyStore)
        {
            this.clientKeyStore = clientKeyStore;
            this.serverKeyStore = serverKeyStore;
        }

        /// <summary>
        /// Encrypt pin.
        /// </summary>
        /// <param name="pin">Pin digits (up to 12).</param>
        /// <param name="pan">Primary account number.</param>
        /// <param name="key">Key.</param>
        /// <remarks>
        /// EP2 Specification 6.1.10.
        /// </remarks>
        public byte[] EncryptPin(RandomNumberGenerator randomNumberGenerator, string pin, string pan, byte[] key)
        {
            if (randomNumberGenerator == null)
            {
                throw new ArgumentNullException(nameof(randomNumberGenerator));
            }
            if (pin == null)
            {
                throw new ArgumentNullException(nameof(pin));
            }
            if (pin.Length > 12)
            {
                throw new ArgumentException("Allowed PIN range: [0-9]{0,12}.", nameof(pin));
            }
            if (pin.Any(x => (x < '0' || x > '9')))
            {
                throw new ArgumentException("allowed pin characters: [0-9]{0,12}.", nameof(pin));
            }
            if (pan == null)
            {
                throw new ArgumentNullException(nameof(pan));
            }
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }

            // The block is always 8 bytes, so ECB with no padding gives exactly one cipher block.
            byte[] pinBlock = GetPinBlock(randomNumberGenerator, pin, pan);

            using (TripleDESCryptoServiceProvider tripleDes = new TripleDESCryptoServiceProvider())
            {
                tripleDes.Mode = CipherMode.ECB;
                tripleDes.Padding = PaddingMode.None;

                // A null IV is accepted here because ECB does not use it; the key must be a valid
                // 16 or 24 byte 3DES key or the provider throws.
                using (ICryptoTransform encryptor = tripleDes.CreateEncryptor(key, null))
                {
                    return encryptor.TransformFinalBlock(pinBlock, 0, pinBlock.Length);
                }
            }
        }

        /// <summary>
        /// Generates a MAC checksum as defined for the EP2 protocol.
        /// </summary>
        /// <param name="data">Data.</param>
        /// <param name="key">Key.</param>
        /// <remarks>
        /// EP2 Sec Spec. 6.1.8, PKCS#7
        /// </remarks>
        public byte[] GenerateMac(byte[] data, byte[] key)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }

            // AddPadding always appends at least one byte, so the CBC pass below gets a whole
            // number of blocks even for empty data.
            var paddedData = AddPadding(data);
            // Keys shorter than 16 bytes give a short keyB, which DES rejects when the Key
            // property is set.
            var keyA = key.Take(8).ToArray();

            // Triple-DES-EDE2 is a keying option with two separate keys (keyA and keyB).
            var cryptoProviderA = DES.Create();
            cryptoProviderA.Key = keyA;
            cryptoProviderA.Mode = CipherMode.CBC;
            cryptoProviderA.Padding = PaddingMode.None;
            cryptoProviderA.IV = new byte[8];

            // ep2 sec spec. 6.1.8
            var keyB = key.Skip(8).Take(8).ToArray();
            var cryptoProviderB = DES.Create();
            cryptoProviderB.Key = keyB;
            cryptoProviderB.Mode = CipherMode.CBC;
            cryptoProviderB.Padding = PaddingMode.None;
            cryptoProviderB.IV = new byte[8];

            // Triple-DES-EDE3 is a keying option with three separate keys (keyA, keyB and keyC).
            DES cryptoProviderC = null;
            if (key.Length == 24)
            {
                // Bytes 16 to 23, used only for a 24 byte key; any other length falls back to
                // reusing keyA as the third key.
                var keyC = key.Skip(8).Skip(8).Take(8).ToArray(); // keyC
                cryptoProviderC = DES.Create();
                cryptoProviderC.Key = keyC;
                cryptoProviderC.Mode = CipherMode.CBC;
                cryptoProviderC.Padding = PaddingMode.None;
                cryptoProviderC.IV = new byte[8];
            }

            // Full CBC over all padded data with keyA; only the last cipher block carries the
            // chained result and feeds the next step.
            var encryptLeft = cryptoProviderA.CreateEncryptor().TransformFinalBlock(
                paddedData,
                0,
                paddedData.Length);

            // Decrypts just the final 8 byte block with keyB; with one block and a zero IV, CBC
            // here equals a single DES operation.
            var decryptMid = cryptoProviderB.CreateDecryptor().TransformFinalBlock(
                encryptLeft,
                encryptLeft.Length - 8,
                8);

            byte[] mac = null;
            if (cryptoProviderC != null)
            {
                mac = cryptoProviderC.CreateEncryptor().TransformFinalBlock(
                    decryptMid,
                    0,
                    8);
            }
            else
            {
                // Two-key case: the final encrypt reuses keyA, giving EDE with keys A, B, A.
                mac = cryptoProviderA.CreateEncryptor().TransformFinalBlock(
                    decryptMid,
                    0,
                    8);
            }
            return mac;
        }

        /// <summary>
        /// OAEP-Pad
        /// </summary>
        /// <param name="message">Message</param>
        /// <param name="seed">Seed for the MGF</param>
        /// <param name="publicKey">RSA Publickey</param>
        /// <remarks>
        /// http://tools.ietf.org/html/rfc2437#section-7.1.1
        /// </remarks>
        public byte[] OAEPPad(byte[] message, byte[] seed, IRSAKey publicKey)
        {
            // hLen is 32 for SHA-256, so the seed must be 32 bytes and the message at most k - 66
            // bytes, e.g. 190 bytes for a 256 byte modulus.
            var cryptoProvider = new SHA256Managed();
            var hLen = cryptoProvider.HashSize / 8;
            if (seed.Length != hLen)
            {
                throw new ArgumentOutOfRangeException("seed", "Seed length must match hash length");
            }
            if (message.Length > publicKey.Modulus.Length - 2 * hLen - 2)
            {
                throw new ArgumentOutOfRangeException("message", "message too long");
            }

            var kLen = publicKey.Modulus.Length;
            var data = new byte[0];
            // lHash is the hash of an empty label.
            var lHash = cryptoProvider.ComputeHash(data);

            // Zero fill so that lHash + PS + 0x01 + message is exactly k - hLen - 1 bytes, the
            // length of the mask below.
            var paddingString = new byte[kLen - message.Length - 2 * hLen - 2];
            var dbb = lHash.Concat(paddingString).Concat(new byte[] { 1 }).Concat(message).ToArray();

            var dbMask = MGF1(seed, kLen - hLen - 1);

            // .. and then xor with db
            var maskedDB = Xor(dbb, dbMask);

            // Compute mask of maskedDB with MGF1, length hLen
            var seedMask = MGF1(maskedDB, hLen);

            // .. and then xor with seed
            var maskedSeed = Xor(seed, seedMask);
            // Leading 0x00 keeps the encoded value below the modulus; total length is 1 + hLen +
            // (k - hLen - 1) = k.
            return new byte[] { 0 }.Concat(maskedSeed).Concat(maskedDB).ToArray();
        }

        /// <summary>
        /// RSAEncrypt.
        /// </summary>
        /// <param name="data">Data byte array.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <para>
        /// <paramref name="data" /> is null.
        /// </para>
        /// <para>
        /// or
        /// </para>
        /// <para>
        /// <paramref name="publicKey" /> is null.
        /// </para>
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// Data must be padded to the size of the modulus. See ep2 Sec spec.;data
        /// </exception>
        /// <returns></returns>
        public byte[] RsaEncrypt(byte[] data, IRSAKey publicKey)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            if (publicKey == null)
            {
                throw new ArgumentNullException("publicKey");
            }
            if (data.Length != publicKey.Modulus.Length)
            {
                throw new ArgumentException("Data must be padded to the size of the modulus. See ep2 Sec spec.", "data");
            }

            // Protocol bytes are big-endian, BigInteger wants little-endian, so each array is
            // reversed before conversion.
            var msg = data.Reverse().ToArray();
            // An extra trailing zero byte forces a non-negative value even when the top bit of the
            // most significant byte is set.
            var exponent = EnsureLittleEndianIsPositive(publicKey.Exponent.Reverse().ToArray());
            var modulus = EnsureLittleEndianIsPositive(publicKey.Modulus.Reverse().ToArray());

            // The message is extended with a zero byte as well, so a set top bit keeps it
            // non-negative for the range check below.
            var msgBi = new BigInteger(EnsureLittleEndianIsPositive(msg));
            var exponentBi = new BigInteger(exponent);
            var modulusBi = new BigInteger(modulus);
            if (msgBi < 0 || msgBi >= modulusBi)
            {
                throw new ArgumentOutOfRangeException("data", "data larger than modulus. This is not allowed in RSA: PKCS1 2.2 'message representative out of range'.");
            }
            var encrypted = BigInteger.ModPow(msgBi, exponentBi, modulusBi);

            // ToByteArray is little-endian and may add a zero sign byte or drop leading zeros, so
            // the length is corrected to the modulus length.
            byte[] encoded = encrypted.ToByteArray();

            // fixup array
            if (encoded.Length == publicKey.Modulus.Length + 1 && encoded.Last() == 0)
            {
                Array.Resize(ref encoded, encoded.Length - 1);
            }
            // in case there are leading zeros, we need to readd them to maintain the modulus length
            if (encoded.Length < publicKey.Modulus.Length)
            {
                // Resize pads at the end of the little-endian array, which becomes leading zeros
                // after the final reverse.
                Array.Resize(ref encoded, publicKey.Modulus.Length);
            }
            return encoded.Reverse().ToArray();
        }

        public byte[] RsaEncrypt(
            byte[] data,
            Ep2KeyIdentifier keyIdentifier,
            RandomNumberGenerator randomNumberGenerator,
            int ep2Version)
        {
            // Uses the client key store, which must have been supplied to the constructor.
            IEp2Key key = clientKeyStore.GetPublicKey(keyIdentifier);
            if (key == null)
            {
                throw new ArgumentException(
                    string.Format("Public key for {0} not found in {1}.", keyIdentifier, GetType().Name),
                    "keyIdentifier");
            }

            // EP2 Key Management and Security Specification v.8.0, page 78-79
            // As 2006-12-15, the full-length modulus is used. For EP2 protocol versions prior to 7.0, 
            // an additional padding is used to ensure that the encrypted command is the same length as the key modulus.

            if (ep2Version < 700)
            {
                // Random fill to the modulus length; data longer than the modulus makes this
                // length negative and the array allocation throws.
                var remainingLength = key.Modulus.Length - data.Length;
                var padding = new byte[remainingLength];
                randomNumberGenerator.GetBytes(padding);
                data = data.Concat(padding).ToArray();
            }
            else
            {
                // Padding is wrongly defined in the EP2 v.9.0 specification. See page 90:
                // Algorithm	SHA-1		SHA-256
                // Padding option	OAEP-SHA-1	N/A
                // In Protocol v7.0, SHA-256 was added and therefore has to be added here as well

                var seed = new byte[32];
                randomNumberGenerator.GetBytes(seed);
                data = OAEPPad(data, seed, key);
            }

            return RsaEncrypt(data, key);
        }

        public byte[] TripleDesEncrypt(byte[] data, byte[] key, bool doPadding)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
            // 16 or 24 byte keys are expected; the provider itself rejects other lengths.
            if (key.Length < 16)
            {
                throw new ArgumentException("Key length < 16 byte");
            }

            if (!doPadding)
            {
                if (data.Length % BLOCK_SIZE != 0)
                {
                    throw new ArgumentException("Input data is not block size length. Use padding option.");
                }
            }

            byte[] data2;
            if (doPadding)
            {
                data2 = AddPadding(data);
            }
            else
            {
                data2 = data;
            }

            using (TripleDESCryptoServiceProvider tdesProvider = new TripleDESCryptoServiceProvider())
            {
                tdesProvider.Mode = CipherMode.CBC;
                tdesProvider.Padding = PaddingMode.None;

                // Zero IV, matching TripleDesDecrypt so both sides use the same chaining start.
                using (ICryptoTransform encryptor = tdesProvider.CreateEncryptor(key, new byte[8]))
                {
                    return encryptor.TransformFinalBlock(data2, 0, data2.Length);
                }
            }
        }

        /// <summary>
        /// Builds the plain pin block (format 3, random fill digits A-F) combined with the pan.
        /// </summary>
        /// <param name="randomNumberGenerator">Source of the fill digits.</param>
        /// <param name="pin">Pin digits.</param>
        /// <param name="pan">Primary account number.</param>
        /// <returns>8 byte pin block, big-endian.</returns>
        public static byte[] GetPinBlock(RandomNumberGenerator randomNumberGenerator, string pin, string pan)
        {
            // First nibble is the format code 3, the second the PIN length, then the PIN digits
            // and fill, 16 nibbles in all.
            long pinField = 3;
            pinField <<= 4;
            pinField += pin.Length;
            foreach (char digit in pin)
            {
                pinField <<= 4;
                // Each digit fits one nibble; input is limited to 0-9 by the caller.
                pinField += (byte)char.GetNumericValue(digit);
            }

            // fill the remaining digits with random values A-F
            byte[] fill = new byte[14 - pin.Length];
            randomNumberGenerator.GetBytes(fill);
            for (int i = 0; i < 14 - pin.Length; i++)
            {
                pinField <<= 4;
                // Maps each random byte to A through F (10 to 15), giving 14 - pin length fill
                // nibbles.
                pinField += fill[i] % 6 + 10;
            }

            // 12 rightmost digits of the pan, excluding the check digit
            long panField = 0;
            // Skips all but the 13 last characters and takes 12, dropping the final check digit;
            // with shorter PANs the skip count goes negative and fewer digits are taken.
            foreach (char digit in pan.Skip(pan.Length - 1 - 12).Take(12))
            {
                panField <<= 4;
                panField += (byte)char.GetNumericValue(digit);
            }

            // The PAN field occupies the low 12 nibbles, so the format and length nibbles are
            // never changed by the XOR.
            long pinBlock = pinField ^ panField;
            if (BitConverter.IsLittleEndian)
            {
                // Returns big-endian bytes so the first byte holds the format and length nibbles
                // on any platform.
                return BitConverter.GetBytes(pinBlock).Reverse().ToArray();
            }
            return BitConverter.GetBytes(pinBlock);
        }

        private static byte[] AddPadding(byte[] data)
        {
            int dataLength = data.Length;
            // Always yields 1 to 8, so a whole block of padding is added when the length is
            // already a multiple of 8.
            int padCompletingBlock = BLOCK_SIZE - (dataLength % BLOCK_SIZE);
            if (padCompletingBlock == 0)
            {
                padCompletingBlock += BLOCK_SIZE; // this will add a complete block of padding
            }
            byte[] padding = new byte[padCompletingBlock];

            // fill padding
            byte[] paddedData = new byte[dataLength + padding.Length];
            Array.Copy(data, 0, paddedData, 0, dataLength);
            // The marker 0x80 followed by zero bytes; e.g. 5 data bytes become 5 + 0x80 + two
            // zeros.
            paddedData[dataLength] = 0x80;
            return paddedData;
        }

        /// <summary>
        /// DotNet's BigInteger expects last byte to be 0 if positive number needed.
        /// EP2 Spec rsa-sign http://www.emvco.com/specifications.aspx?id=216:
        /// RSASSA-PKCS1-v1_5_SHA-1 OID 2A 86 48 86 F7 0D 01 01 05 11 November 14, 2005
        /// test 2.1.  PKCS #1 v1.5 OIDS - no example in EP2 spec of original byte[] and the expected positive BigInteger 
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private byte[] EnsureLittleEndianIsPositive(byte[] value)
        {
            if (value.Length == 0)
            {
                return value;
            }
            // Appends a zero most significant byte so BigInteger reads the value as non-negative.
            Array.Resize(ref value, value.Length + 1);
            return value;
        }

        /// <summary>
        /// MGF1: Mask generation function
        /// </summary>
        /// <param name="mgfSeed">Seed</param>
        /// <param name="maskLen">Length of the mask</param>
        /// <remarks>
        /// http://tools.ietf.org/html/rfc2437#appendix-B.2.1
        /// </remarks>
        private byte[] MGF1(byte[] mgfSeed, int maskLen)
        {
            var cryptoProvider = new SHA256Managed();
            var hLen = cryptoProvider.HashSize / 8;
            if (maskLen > MASK_LEN_MAX * hLen)
            {
                throw new ArgumentOutOfRangeException("maskLen", "mask too long");
            }
            var T = new byte[0];
            // Number of hash blocks is ceil(maskLen / hLen); e.g. maskLen 223 with hLen 32 needs 7
            // blocks, truncated to 223 bytes.
            for (int i = 0; i < Math.Ceiling((decimal)maskLen / hLen); i++)
            {
                // The counter is appended as a 4 byte big-endian value.
                var C = I2OSP(i);
                var hashedMessage = cryptoProvider.ComputeHash(mgfSeed.Concat(C).ToArray());
                T = T.Concat(hashedMessage).ToArray();
            }
            return T.Take(maskLen).ToArray();
        }

        /// <summary>
        /// int to OctetStringPair
        /// </summary>
        /// <param name="x">integer</param>
        /// <remarks>
        /// http://tools.ietf.org/html/rfc2437#section-4.1
        /// </remarks>
        private byte[] I2OSP(int x)
        {
            // BitConverte on intel platform is little-endian as EP2 specfies it should be big-endian
            var bytes = BitConverter.GetBytes(x);
            // Reverses to big-endian only on little-endian hosts, since GetBytes follows machine
            // order.
            return bytes.Reverse().ToArray();
        }

        private byte[] Xor(byte[] buffer1, byte[] buffer2)
        {
            // Modifies buffer1 in place and returns it; buffer2 must be at least as long as
            // buffer1.
            for (int i = 0; i < buffer1.Length; i++)
            {
                buffer1[i] = (byte)(buffer1[i] ^ buffer2[i]);
            }
            return buffer1;
        }

        /// <summary>
        /// RSADecrypt.
        /// </summary>
        /// <param name="data">Data encrypted by RSAEncrypt.</param>
        /// <param name="keyIdentifier">Identifier of the private key in the server key store.</param>
        /// <returns></returns>
        public byte[] RsaDecrypt(byte[] data, Ep2KeyIdentifier keyIdentifier)
        {
            IRSAKey serverKey = serverKeyStore.GetPrivateKey(keyIdentifier);
            return RsaDecrypt(data, serverKey);
        }

        /// <summary>
        /// RSADecrypt.
        /// </summary>
        /// <param name="data">Data encrypted by RSA.</param>
        /// <param name="privateKey">private keys (D + modulus)</param>
        /// <returns></returns>
        public byte[] RsaDecrypt(byte[] data, IRSAKey privateKey)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            if (privateKey == null)
            {
                throw new ArgumentNullException("privateKey");
            }
            if (privateKey.D == null)
            {
                // D is the private exponent used in the modular power below.
                throw new ArgumentException("Missing private key information; The modulus D is not set.");
            }
            var encryptedByte = data.Reverse().ToArray();
            var privateKeyByte = privateKey.D.Reverse().ToArray();
            var modulusByte = privateKey.Modulus.Reverse().ToArray();

            var encryptedByteF = EnsureLittleEndianIsPositive(encryptedByte);
            var privateKeyByteF = EnsureLittleEndianIsPositive(privateKeyByte);
            var modulusByteF = EnsureLittleEndianIsPositive(modulusByte);

            var encryptedBI = new BigInteger(encryptedByteF);
            var privateKeyBI = new BigInteger(privateKeyByteF);
            var modulusBI = new BigInteger(modulusByteF);
            if (encryptedBI < 0 || encryptedBI >= modulusBI)
            {
                throw new Exception("data larger than modulus. This is not allowed in RSA: PKCS1 2.2 'ciphertext representative out of range'.");
            }
            var decrypted = BigInteger.ModPow(encryptedBI, privateKeyBI, modulusBI);
            var decryptedByte = decrypted.ToByteArray();

            // fixup array
            if (decryptedByte.Length == privateKey.Modulus.Length + 1 && decryptedByte.Last() == 0)
            {
                Array.Resize(ref decryptedByte, decryptedByte.Length - 1);
            }
            // in case there are leading zeros, we need to readd them to maintain the modulus length
            if (decryptedByte.Length < privateKey.Modulus.Length)
            {
                Array.Resize(ref decryptedByte, privateKey.Modulus.Length);
            }
            return decryptedByte.Reverse().ToArray();
        }

        /// <summary>
        /// TripleDesDecrypt
        /// </summary>
        /// <param name="data">data</param>
        /// <param name="key">key</param>
        /// <param name="removePadding">if true: remove the 0x80 padding after decryption</param>
        /// <returns></returns>
        public byte[] TripleDesDecrypt(byte[] data, byte[] key, bool removePadding)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
            if (key.Length < 16)
            {
                throw new ArgumentException("Key length < 16 byte");
            }
            using (var tdesProvider = new TripleDESCryptoServiceProvider())
            {
                tdesProvider.Mode = CipherMode.CBC;
                tdesProvider.Padding = PaddingMode.None;

                using (var decryptor = tdesProvider.CreateDecryptor(key, new byte[8]))
                {
                    // Data length must be a multiple of 8 since padding mode is None.
                    var result = decryptor.TransformFinalBlock(data, 0, data.Length);

                    if (removePadding)
                    {
                        return RemovePadding(result);
                    }
                    else
                    {
                        return result;
                    }
                }
            }
        }

        /// <summary>
        /// Decode pin block. Pan is filled to cryptogram/block length with zeroes.
        /// </summary>
        /// <param name="plainPinBlock">plaintext</param>
        /// <param name="pan">pan</param>
        /// <returns>original pin</returns>
        public byte[] DecodePinBlock(byte[] plainPinBlock, string pan)
        {
            if (pan == null || pan.Length < 13)
            {
                throw new ArgumentException("Pan length must have at least 13 digits including check digit");
            }
            // get the 12 rightmost digits from pan, excluding the check digit
            byte[] panByte = Conversion.HexStringToByteArray(pan.Substring(pan.Length - 13, 12));

            // plain pin block is one block
            if (plainPinBlock == null || plainPinBlock.Length != 8)
            {
                throw new ArgumentException("pin block length must be at least p13 digits");
            }

            // convert to string
            var plainPinBlockHex = Conversion.ByteArrayToHexString(plainPinBlock);

            switch (plainPinBlockHex[0])
            {
                case '0':
                case '3':
                    // get pin length (hex digit), from second digit: 0 2 A1 A2 ..., pinlength = 2   
                    int pinLen = Convert.ToInt32(plainPinBlockHex[1].ToString(), 16);

                    // prepend two zero bytes to panByte: 00 00 A1 A2 A3 A4 A5 A6
                    var extendedPanByte = new byte[8];
                    // Aligns the 12 PAN nibbles with the low 12 nibbles of the 16 nibble block.
                    Array.Copy(panByte, 0, extendedPanByte, 2, 6);

                    // xor to get original pin and fill digits
                    var extendedPanPinByte = new byte[8];
                    for (int i = 0; i < extendedPanByte.Length; i++)
                    {
                        extendedPanPinByte[i] = (byte)(extendedPanByte[i] ^ plainPinBlock[i]);
                    }
                    // convert to hex string
                    byte[] pinByte = Conversion.HexStringToByteArrayRightPadded(Conversion.ByteArrayToHexString(extendedPanPinByte.Skip(1).ToArray()).Substring(0, pinLen), "F");
                    return pinByte;

                default:
                    throw new NotSupportedException(String.Format("Pin block format {0} is not supported", plainPinBlockHex[0]));
            }
        }

        private static byte[] RemovePadding(byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            if (data.Length < BLOCK_SIZE)
            {
                throw new ArgumentException(string.Format("Data lenght smaller than BLOCK_SIZE ({0}). Length: {1}.", BLOCK_SIZE, data.Length));
            }
            if (data.Length % BLOCK_SIZE != 0)
            {
                throw new ArgumentException(string.Format("Data lenght must be a multiple of BLOCK_SIZE ({0}). Length: {1}.", BLOCK_SIZE, data.Length));
            }
            // Takes the last 0x80 in the block, so data bytes equal to 0x80 before the marker are
            // kept.
            int lastPaddingIndex = data.ToList().LastIndexOf(0x80);
            if (lastPaddingIndex < 0)
            {
                throw new ArgumentException("No padding information (0x80) found.");
            }
            return data.Take(lastPaddingIndex).ToArray();
        }

        public byte[] OAEPUnpad(byte[] EM, IRSAKey privateKey)
        {
            var cryptoProvider = new SHA256Managed();
            var kLen = privateKey.Modulus.Length;
            if (EM.Length != kLen)
            {
                Console.WriteLine("too big");
            }
            var hLen = cryptoProvider.HashSize / 8;
            if (kLen < 2 * hLen + 2)
            {
                throw new ArgumentOutOfRangeException("modulus too short for this oaep version");
            }

            var data = new byte[0];
            var lHash = cryptoProvider.ComputeHash(data);

            // the first octet is not checked
            var X = EM[0];

            var maskedSeed = new byte[hLen];
            Array.Copy(EM, 1, maskedSeed, 0, maskedSeed.Length);

            // maskedDB is k - hLen - 1 bytes, the same length as the DB mask.
            var maskedDB = new byte[EM.Length - 1 - maskedSeed.Length];
            Array.Copy(EM, 1 + maskedSeed.Length, maskedDB, 0, maskedDB.Length);

            // calculate mask for maskedDB with length hLen
            var seedMask = MGF1(maskedDB, hLen);

            // unmask seed
            var seed = Xor(maskedSeed, seedMask);

            // calculate mask for seed with kLen-hLen-1
            var dbMask = MGF1(seed, kLen - hLen - 1);

            // unmask db
            var db = Xor(maskedDB, dbMask);

            // lhash should be at the beginning of db
            if (!db.Take(hLen).SequenceEqual(lHash))
            {
                throw new Exception("decryption error: Hash missmatch");
            }

            // zero-octets/01-octer/M
            var pos = hLen;
            // Scans the zero padding after lHash; reaching the end without a 0x01 is an error.
            while (db[pos] == 0)
            {
                pos++;
                if (pos == db.Length)
                {
                    throw new Exception("decryption error: db is all 0x00");
                }
            }
            if (db[pos++] != 1)
            {
                throw new Exception("decryption error: db does not contain 0x01");
            }

            // Everything after the 0x01 separator is the message; it may be empty.
            var message = new byte[db.Length - pos];
            Array.Copy(db, pos, message, 0, message.Length);
            return message;
        }
    }
}
