/*
 * Checks the three key stores and then uses two of them together in a full client-server session
 * key exchange. The memory, config and XML file stores are each read for a known key and for
 * missing ones. Lookups of keys that are absent return null, while a missing config section or key
 * folder throws at construction. The session test encrypts with the public key from the config
 * store and decrypts with the private key from the file store. That only works because both stores
 * describe the same test-data key pair.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Raldatec.EP2.Common.Security;
using Raldatec.EP2.Common.Security.Helpers;
using Raldatec.EP2.Common.Security.KeyManagement;
using Raldatec.EP2.Common.Security.KeyManagement.ConfigKeyStore;
using Raldatec.EP2.Common.Security.KeyManagement.MemoryKeyStore;
using Raldatec.EP2.Common.Security.KeyManagement.XmlFileKeyStore;
using Raldatec.EP2.Common.Types;
using Xunit;

namespace Raldatec.EP2.Common.Tests
{
    public class KeyStoreTests
    {
        [Fact]
        public void MemoryKeyStoreGivesBackTheAddedKey()
        {
            var key = Ep2Key.Parse(TestData.PublicKeyBlob);
            var store = new MemoryKeyStore();
            // The identifier is built from the key itself, and the lookup uses TestData.KeyId().
            // The match only works because both carry the acquirer master key type, the same owner
            // and index 1.
            store.AddKey(new Ep2KeyIdentifier(Ep2KeyType.AcqMasterKey, key), key);

            var found = store.GetPublicKey(TestData.KeyId());

            Assert.Equal(key.Modulus, found.Modulus);
            Assert.Equal(key.ExpirationDate, found.ExpirationDate);
            // A different index or a different key type returns null rather than throwing.
            Assert.Null(store.GetPublicKey(TestData.KeyId(2)));
            Assert.Null(store.GetPublicKey(new Ep2KeyIdentifier(Ep2KeyType.Holder, TestData.OwnerIdentifier, 1)));
        }

        [Fact]
        public void ConfigKeyStoreReadsTheEp2KeyStoreSection()
        {
            // The parameterless constructor reads the default section of the test assembly's
            // configuration. That section must hold index 1 with a private key and index 2 with
            // only a public one.
            var store = new ConfigKeyStore();

            var publicKey = store.GetPublicKey(TestData.KeyId());
            var privateKey = store.GetPrivateKey(TestData.KeyId());

            Assert.Equal(Ep2Key.Parse(TestData.PublicKeyBlob).Modulus, publicKey.Modulus);
            Assert.Equal(new DateTime(2029, 12, 1), publicKey.ExpirationDate);
            Assert.Equal(publicKey.Modulus, privateKey.Modulus);
            // The private exponent is 128 bytes, the same length as a 1024-bit modulus.
            Assert.Equal(128, privateKey.D.Length);
        }

        [Fact]
        public void ConfigKeyStoreGivesNoPrivateKeyForAPublicOnlyEntry()
        {
            var store = new ConfigKeyStore();

            Assert.NotNull(store.GetPublicKey(TestData.KeyId(2)));
            // An entry with only a public key answers GetPublicKey but gives null from
            // GetPrivateKey.
            Assert.Null(store.GetPrivateKey(TestData.KeyId(2)));
        }

        [Fact]
        public void ConfigKeyStoreRefusesAMissingSection()
        {
            Assert.Throws<ApplicationException>(() => new ConfigKeyStore("noSuchSection"));
        }

        [Fact]
        public void XmlFileKeyStoreReadsThePrivateKeyFile()
        {
            // Reads private key files from the TestData/keys folder copied next to the test
            // assembly.
            var store = new XmlFileKeyStore(TestData.Path("keys"));

            var key = store.GetPrivateKey(TestData.KeyId());

            Assert.Equal(Ep2Key.Parse(TestData.PublicKeyBlob).Modulus, key.Modulus);
            Assert.Equal(128, key.D.Length);
            Assert.Null(store.GetPrivateKey(TestData.KeyId(2)));
        }

        [Fact]
        public void XmlFileKeyStoreRefusesAMissingFolder()
        {
            // The folder is checked when the store is constructed, not at the first lookup.
            Assert.Throws<DirectoryNotFoundException>(() => new XmlFileKeyStore(TestData.Path("no-such-folder")));
        }

        /// <summary>
        /// A client session with the public key from the config store: the server, with the private
        /// key from the file store, recovers sender, session key and component secret from the
        /// session key cryptogram and checks the MAC of an outgoing message.
        /// </summary>
        [Theory]
        [InlineData(630)]
        [InlineData(730)]
        public void ServerRecoversTheSessionKeyOfAClientSession(int ep2Version)
        {
            var clientCryptography = new Ep2ClientCryptography(new ConfigKeyStore());
            // Component secret bytes 1 to 16, easy to find again in the decrypted cryptogram.
            var componentSecret = Enumerable.Range(1, 16).Select(i => (byte)i).ToArray();
            // Any 32-byte value would do; it is only the data that the session's outgoing MAC
            // covers.
            var hash = SHA256.Create().ComputeHash(new byte[] { 1, 2, 3 });

            var session = new Ep2ClientSecuritySessionFactory(new RNGCryptoServiceProvider(), clientCryptography)
                .StartClientSession(ep2Version, TestData.KeyId(), componentSecret, "1234");
            var mac = session.Outgoing(hash);

            var serverCryptography = new Ep2ServerCryptography(new XmlFileKeyStore(TestData.Path("keys")));
            // RsaDecrypt uses the private key that the file store holds for the same identifier
            // the client encrypted to.
            var decrypted = serverCryptography.RsaDecrypt(session.SessionKeyCryptogram, TestData.KeyId());
            var privateKey = new XmlFileKeyStore(TestData.Path("keys")).GetPrivateKey(TestData.KeyId());
            // From version 700 the session key is 24 bytes and the cryptogram is OAEP-padded.
            // Below 700 it is 16 bytes and the plain data sits at the front of the decrypted
            // block.
            var keyLength = ep2Version >= 700 ? 24 : 16;
            // The plain data is a 0x7F byte, 8 ASCII characters, the session key and the 16-byte
            // component secret. That is 1 + 8 + 16 + 16 = 41 bytes for 630 and 49 bytes for 730.
            var data = ep2Version >= 700 ? serverCryptography.OAEPUnpad(decrypted, privateKey) : decrypted.Take(1 + 8 + keyLength + 16).ToArray();

            Assert.Equal(0x7F, data[0]);
            // The "1234" passed to StartClientSession comes back left-padded with zeros to eight
            // ASCII characters.
            Assert.Equal("00001234", System.Text.Encoding.ASCII.GetString(data, 1, 8));
            Assert.Equal(componentSecret, data.Skip(9 + keyLength).Take(16).ToArray());
            var sessionKey = data.Skip(9).Take(keyLength).ToArray();
            // The server derives the MAC-send variant from the recovered session key. That variant
            // must produce the same MAC as the client session did for the same hash.
            var macKey = SessionKeyHelper.GetVariant(serverCryptography, ep2Version, Ep2SessionKeyVariant.MacSend, sessionKey);
            Assert.Equal(mac, serverCryptography.GenerateMac(hash, macKey));
        }
    }
}
