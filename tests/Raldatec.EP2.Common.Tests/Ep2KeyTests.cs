using System;
using System.Linq;
using System.Security.Cryptography;
using Raldatec.EP2.Common.Security.KeyManagement;
using Raldatec.EP2.Common.Types;
using Xunit;

namespace Raldatec.EP2.Common.Tests
{
    public class Ep2KeyTests
    {
        [Fact]
        public void ParsedKeyFormatsToTheSameBytes()
        {
            var blob = TestData.PublicKeyBlob;

            var key = Ep2Key.Parse(blob);

            Assert.Equal(TestData.OwnerIdentifier, key.OwnerIdentifier);
            Assert.Equal(1, key.PublicKeyIndex);
            Assert.Equal(new DateTime(2029, 12, 1), key.ExpirationDate);
            Assert.Equal(128, key.Modulus.Length);
            Assert.Equal(new byte[] { 1, 0, 1 }, key.Exponent);
            Assert.Equal(20, key.Hash.Length);
            Assert.Equal(blob, key.Format());
        }

        [Fact]
        public void Format2CarriesModuliLongerThan255BytesWhichFormat1Refuses()
        {
            var key = NewKey(2048, hashAlgorithm: 0x02);

            var blob = key.Format(PublicKeyFormat.Format2);
            var parsed = Ep2Key.Parse(blob, PublicKeyFormat.Format2);

            Assert.Equal(key.Modulus, parsed.Modulus);
            Assert.Equal(32, parsed.Hash.Length);
            Assert.Equal(blob, parsed.Format(PublicKeyFormat.Format2));
            Assert.Throws<OverflowException>(() => key.Format(PublicKeyFormat.Format1));
        }

        [Fact]
        public void Format1RefusesAnyHashButSha1()
        {
            var blob = NewKey(1024, hashAlgorithm: 0x02).Format(PublicKeyFormat.Format1);

            var ex = Assert.Throws<ApplicationException>(() => Ep2Key.Parse(blob, PublicKeyFormat.Format1));
            Assert.IsType<NotSupportedException>(ex.InnerException);
        }

        [Fact]
        public void ExpiryYearAfter2029IsReadInThisCentury()
        {
            var blob = NewKey(1024, hashAlgorithm: 0x01).Format(PublicKeyFormat.Format1);

            Assert.Equal(new DateTime(2031, 6, 1), Ep2Key.Parse(blob).ExpirationDate);
        }

        private static Ep2Key NewKey(int bits, byte hashAlgorithm)
        {
            using (var rsa = new RSACryptoServiceProvider(bits))
            {
                var parameters = rsa.ExportParameters(false);
                return new Ep2Key
                {
                    OwnerIdentifier = TestData.OwnerIdentifier,
                    PublicKeyIndex = 3,
                    ExpirationDate = new DateTime(2031, 6, 1),
                    HashAlgorithmIndicator = hashAlgorithm,
                    PublicKeyAlgoIndicator = 1,
                    Modulus = parameters.Modulus,
                    Exponent = parameters.Exponent,
                };
            }
        }
    }
}
