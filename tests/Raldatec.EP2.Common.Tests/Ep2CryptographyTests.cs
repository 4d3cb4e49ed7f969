using System;
using System.Linq;
using System.Security.Cryptography;
using Raldatec.EP2.Common.Security;
using Raldatec.EP2.Common.Security.KeyManagement.XmlFileKeyStore;
using Xunit;

namespace Raldatec.EP2.Common.Tests
{
    public class Ep2CryptographyTests
    {
        private static readonly byte[] Key16 = Conversion.HexStringToByteArray("0123456789ABCDEFFEDCBA9876543210");
        private static readonly byte[] Key24 = Conversion.HexStringToByteArray("0123456789ABCDEFFEDCBA987654321089ABCDEF01234567");

        private readonly Ep2Cryptography cryptography = new Ep2Cryptography(null, null);

        [Fact]
        public void MacIsTheRetailMacWithTwoAndThreeKeys()
        {
            var data = new byte[] { 0x65, 0x70, 0x32 };

            Assert.Equal(RetailMac(data, Key16), cryptography.GenerateMac(data, Key16));
            Assert.Equal(RetailMac(data, Key24), cryptography.GenerateMac(data, Key24));
        }

        [Fact]
        public void PinBlockDecryptsToTheFormat3BlockOfPinAndPan()
        {
            const string pan = "4761739001010010";

            var encrypted = cryptography.EncryptPin(new RNGCryptoServiceProvider(), "1234", pan, Key16);

            var plain = cryptography.TripleDesDecrypt(encrypted, Key16, false);
            Assert.Equal(8, encrypted.Length);
            Assert.Equal(0x34, plain[0]); // format 3, four digits
            Assert.Equal(new byte[] { 0x12, 0x34 }, cryptography.DecodePinBlock(plain, pan));
            Assert.All(PinFillNibbles(plain, pan), n => Assert.InRange(n, 0xA, 0xF));
        }

        [Theory]
        [InlineData("1234567890123")]
        [InlineData("12a4")]
        public void PinOutsideTwelveDigitsIsRefused(string pin)
        {
            Assert.Throws<ArgumentException>(() => cryptography.EncryptPin(new RNGCryptoServiceProvider(), pin, "4761739001010010", Key16));
        }

        [Fact]
        public void TripleDesRoundTripRemovesThePadding()
        {
            var data = new byte[] { 1, 2, 3, 0x80, 5 };

            var encrypted = cryptography.TripleDesEncrypt(data, Key24, true);

            Assert.Equal(8, encrypted.Length);
            Assert.Equal(data, cryptography.TripleDesDecrypt(encrypted, Key24, true));
            Assert.Throws<ArgumentException>(() => cryptography.TripleDesEncrypt(data, Key24, false));
        }

        [Fact]
        public void RsaEncryptTakesDataWhoseFirstByteHasTheTopBitSet()
        {
            var key = new XmlFileKeyStore(TestData.Path("keys")).GetPrivateKey(TestData.KeyId());
            var data = (byte[])key.Modulus.Clone();
            data[data.Length - 1]--;

            var encrypted = cryptography.RsaEncrypt(data, key);

            Assert.Equal(data, cryptography.RsaDecrypt(encrypted, key));
        }

        /// <summary>ISO 9797-1 MAC algorithm 3 with padding method 2, written with the framework's DES.</summary>
        private static byte[] RetailMac(byte[] data, byte[] key)
        {
            var padded = data.Concat(new byte[] { 0x80 }).ToArray();
            padded = padded.Concat(new byte[(8 - padded.Length % 8) % 8]).ToArray();
            var chain = new byte[8];
            using (var des = DES.Create())
            {
                des.Mode = CipherMode.ECB;
                des.Padding = PaddingMode.None;
                des.Key = key.Take(8).ToArray();
                var encryptor = des.CreateEncryptor();
                for (var i = 0; i < padded.Length - 8; i += 8)
                    chain = encryptor.TransformFinalBlock(Xor(chain, padded.Skip(i).Take(8).ToArray()), 0, 8);
            }
            var last = Xor(chain, padded.Skip(padded.Length - 8).ToArray());
            using (var tdes = TripleDES.Create())
            {
                tdes.Mode = CipherMode.ECB;
                tdes.Padding = PaddingMode.None;
                tdes.Key = key.Length == 24 ? key : key.Concat(key.Take(8)).ToArray();
                return tdes.CreateEncryptor().TransformFinalBlock(last, 0, 8);
            }
        }

        private static byte[] Xor(byte[] a, byte[] b) => a.Zip(b, (x, y) => (byte)(x ^ y)).ToArray();

        private static int[] PinFillNibbles(byte[] plainPinBlock, string pan)
        {
            var block = Conversion.ByteArrayToHexString(plainPinBlock);
            var panField = "0000" + pan.Substring(pan.Length - 13, 12);
            return Enumerable.Range(6, 10).Select(i => Convert.ToInt32(block[i].ToString(), 16) ^ Convert.ToInt32(panField[i].ToString(), 16)).ToArray();
        }
    }
}
