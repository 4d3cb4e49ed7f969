/*
 * Represents an EP2 RSA public key with its owner, index, expiry and hash metadata, and converts
 * it between object form and the EP2 binary record. Parse reads the record field by field with a
 * BinaryReader. Format writes the same fields in the same order, then appends a SHA-1 or SHA-256
 * hash of everything written before it. Both accept Format1, with a one-byte modulus length, or
 * Format2, with a two-byte big-endian modulus length, and the parameterless overloads use Format1.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Raldatec.EP2.Common.Types;
using System.Globalization;

namespace Raldatec.EP2.Common.Security.KeyManagement
{
    public class Ep2Key : RSAKey, IEp2Key
    {
        public byte[] OwnerIdentifier { get; set; }

        public byte PublicKeyIndex { get; set; }

        public DateTime ExpirationDate { get; set; }

        public byte HashAlgorithmIndicator { get; set; }

        public byte PublicKeyAlgoIndicator { get; set; }

        public byte[] Hash { get; set; }

        public PublicKeyFormat PublicKeyFormat { get; set; }

        public Ep2Key()
        {
        }

        /// <summary>
        /// Copies every EP2 field from another key; byte arrays such as OwnerIdentifier and Hash
        /// are assigned by reference, so the copy shares them with the source.
        /// </summary>
        public Ep2Key(IEp2Key ep2Key)
            : base(ep2Key)
        {
            OwnerIdentifier = ep2Key.OwnerIdentifier;
            PublicKeyIndex = ep2Key.PublicKeyIndex;
            ExpirationDate = ep2Key.ExpirationDate;
            HashAlgorithmIndicator = ep2Key.HashAlgorithmIndicator;
            PublicKeyAlgoIndicator = ep2Key.PublicKeyAlgoIndicator;
            Hash = ep2Key.Hash;
            PublicKeyFormat = ep2Key.PublicKeyFormat;
            Modulus = ep2Key.Modulus;
        }

        public static Ep2Key Parse(byte[] publicKey)
        {
            // Parsing as Format1 means the record must carry hash indicator 0x01.
            return Parse(publicKey, PublicKeyFormat.Format1);
        }

        public static Ep2Key Parse(byte[] publicKey, PublicKeyFormat publicKeyFormat)
        {
            if (publicKey == null)
            {
                throw new ArgumentNullException("publicKey");
            }
            try
            {
                var ep2Key = new Ep2Key()
                {
                    PublicKeyFormat = publicKeyFormat
                };
                using (BinaryReader br = new BinaryReader(new MemoryStream(publicKey)))
                {
                    // The fixed header is 5 owner bytes and 1 index byte, followed by BCD month
                    // and BCD year bytes; a month byte 0x12 decodes to 12.
                    ep2Key.OwnerIdentifier = br.ReadBytes(5);
                    ep2Key.PublicKeyIndex = br.ReadByte();
                    var expirationMonth = br.ReadByte();
                    var expirationYear = br.ReadByte();
                    var month = Conversion.BcdToInt(expirationMonth);
                    var year = Conversion.BcdToInt(expirationYear);
                    // The two-digit year is widened to the 2000-2099 range, independent of the
                    // culture's calendar setting.
                    year = 2000 + year;
                    // An impossible month, such as BCD 13, makes the DateTime constructor throw,
                    // and the outer catch wraps that exception.
                    ep2Key.ExpirationDate = new DateTime(year, month, 1);
                    ep2Key.HashAlgorithmIndicator = br.ReadByte();
                    // Format1 accepts only hash indicator 0x01; this NotSupportedException is
                    // wrapped into the ApplicationException below, like every other parse failure.
                    if (publicKeyFormat == PublicKeyFormat.Format1 && ep2Key.HashAlgorithmIndicator != 0x01)
                    {
                        throw new NotSupportedException(String.Format("PublicKeyFormat1 only supports hash algorithm 0x01"));
                    }
                    ep2Key.PublicKeyAlgoIndicator = br.ReadByte();
                    short modulusLength;
                    if (publicKeyFormat == PublicKeyFormat.Format2)
                    {
                        // Format2 stores the modulus length as two big-endian bytes; reversing
                        // them lets BitConverter read them on a little-endian machine, so 01 00
                        // becomes 256.
                        var bigEndianModulusLength = br.ReadBytes(2);
                        Array.Reverse(bigEndianModulusLength);
                        modulusLength = BitConverter.ToInt16(bigEndianModulusLength, 0);
                    }
                    else
                    {
                        modulusLength = br.ReadByte();
                    }
                    var exponentLength = br.ReadByte();
                    // The modulus and exponent take exactly the lengths read before them;
                    // ReadBytes returns a shorter array without throwing if the record ends early.
                    ep2Key.Modulus = br.ReadBytes(modulusLength);
                    ep2Key.Exponent = br.ReadBytes(exponentLength);
                    // The trailing hash length follows the indicator: 20 bytes for 0x01 (SHA-1)
                    // and 32 bytes for 0x02 (SHA-256).
                    switch (ep2Key.HashAlgorithmIndicator)
                    {
                        case 0x01:
                            ep2Key.Hash = br.ReadBytes(20);
                            break;
                        case 0x02:
                            ep2Key.Hash = br.ReadBytes(32);
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Unknown hash algorithm {0}",
                                ep2Key.HashAlgorithmIndicator));
                    }
                }
                return ep2Key;
            }
            catch (Exception ex)
            {
                // Any failure during parsing surfaces as an ApplicationException with the original
                // as its inner exception; only a null input is reported as ArgumentNullException.
                throw new ApplicationException("Failed to parse EP2 public key. The key format might be wrong.", ex);
            }
        }

        /// <summary>
        /// Format public key
        /// </summary>
        /// <returns>Format public key</returns>
        /// <remarks>
        /// EP2 Sec spec 6.1.10 Public Key Format
        /// </remarks>
        public byte[] Format()
        {
            return Format(null);
        }

        public byte[] Format(PublicKeyFormat? publicKeyFormat)
        {
            // Only the first five owner bytes are written, so longer identifiers are truncated and
            // shorter ones are rejected.
            if (OwnerIdentifier.Length < 5)
            {
                throw new NotSupportedException(
                    String.Format("Owner identifier less than 5 bytes ({0} bytes).",
                        OwnerIdentifier.Length));
            }
            if (publicKeyFormat == null)
            {
                publicKeyFormat = PublicKeyFormat.Format1;
            }

            using (var ms = new MemoryStream())
            {
                using (BinaryWriter bw = new BinaryWriter(ms))
                {
                    bw.Write(OwnerIdentifier.Take(5).ToArray());
                    bw.Write(PublicKeyIndex);
                    // Month and two-digit year are written as BCD, the inverse of Parse; the day
                    // is dropped.
                    bw.Write(Conversion.IntToBcd(ExpirationDate.Month));
                    bw.Write(Conversion.IntToBcd(ExpirationDate.Year % 100));
                    bw.Write(HashAlgorithmIndicator);
                    bw.Write(PublicKeyAlgoIndicator);
                    if (publicKeyFormat == PublicKeyFormat.Format2)
                    {
                        // GetBytes of the int length, once reversed, gives four big-endian bytes
                        // whose last two are the low 16 bits, so length 256 writes 01 00.
                        var bigEndianModulus = BitConverter.GetBytes(Modulus.Length);
                        Array.Reverse(bigEndianModulus);
                        bw.Write(bigEndianModulus, 2, 2);
                    }
                    else
                    {
                        // Convert.ToByte throws OverflowException above 255, so Format1 cannot
                        // encode longer moduli or exponents.
                        bw.Write(Convert.ToByte(Modulus.Length));
                    }
                    bw.Write(Convert.ToByte(Exponent.Length));
                    bw.Write(Modulus);
                    bw.Write(Exponent);

                    #region Calculate hash

                    // Rewinding lets the hash cover every field written so far, which is the whole
                    // record except the hash itself.
                    ms.Position = 0;

                    byte[] hash;
                    switch (HashAlgorithmIndicator)
                    {
                        case 0x01:
                            using (var cryptoProvider = new SHA1CryptoServiceProvider())
                            {
                                hash = cryptoProvider.ComputeHash(ms);
                            }
                            break;

                        case 0x02:
                            using (var cryptoProvider = new SHA256CryptoServiceProvider())
                            {
                                hash = cryptoProvider.ComputeHash(ms);
                            }
                            break;

                        default:
                            throw new NotSupportedException(string.Format("Unknown hash algorithm {0}",
                                HashAlgorithmIndicator));
                    }

                    #endregion

                    // Hashing reads to the end of the stream, and the position is set to the end
                    // again so the hash is appended after the record.
                    ms.Seek(0, SeekOrigin.End);

                    bw.Write(hash);
                }
                return ms.ToArray();
            }
        }
    }
}
