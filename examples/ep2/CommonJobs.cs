// Jobs of Raldatec.EP2.Common: an ep2 key parsed and formatted, the key read from each key store,
// a MAC and a PIN block computed by Ep2Cryptography, a DOL built by DolHelper, a track 2 parsed.
// Input files beside the program: common-ep2-public-key.xml, common-ep2KeyStore.xml (a
// configuration file holding the 'ep2KeyStore' section), common-keys/ (XmlFileKeyStore folder),
// common-dol-request.xml and common-dol-response.xml.
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using Raldatec.EP2.Common;
using Raldatec.EP2.Common.Security;
using Raldatec.EP2.Common.Security.KeyManagement;
using Raldatec.EP2.Common.Security.KeyManagement.ConfigKeyStore;
using Raldatec.EP2.Common.Security.KeyManagement.MemoryKeyStore;
using Raldatec.EP2.Common.Security.KeyManagement.XmlFileKeyStore;
using Raldatec.EP2.Common.Types;

static class CommonJobs
{
    private const string Track2 = ";4761739001010010=22122011143804400000?";
    private const string Pin = "1234";
    private static readonly byte[] SessionKey = Conversion.HexStringToByteArray("0123456789abcdeffedcba9876543210");

    // AmtAuth(6) TrxCurrC(2) TrxDate(3) AppPAN(8) AuthRespC(2) TVR(5) TrmID(8) AcqID(6) TrxAmt(6)
    private const string TcDol = "9f0206" + "5f2a02" + "9a03" + "5a08" + "8a02" + "9505" + "9f1c08" + "9f0106" + "c106";

    public static int Run(string[] args)
    {
        var dir = AppDomain.CurrentDomain.BaseDirectory;
        var ok = true;

        Console.WriteLine("== ep2 public key (common-ep2-public-key.xml)");
        var blob = Convert.FromBase64String(XElement.Load(Path.Combine(dir, "common-ep2-public-key.xml")).Value);
        var key = Ep2Key.Parse(blob);
        Console.WriteLine($"owner {key.OwnerIdentifier.ByteArrayToHexString()}, index {key.PublicKeyIndex}, expires {key.ExpirationDate:yyyy-MM}, " +
                          $"RSA {key.Modulus.Length * 8} bit, exponent {key.Exponent.ByteArrayToHexString()}, SHA-1 {key.Hash.ByteArrayToHexString()}");
        var formatted = key.Format();
        ok &= Report("formatted again: same bytes", formatted.SequenceEqual(blob));

        Console.WriteLine("== key stores");
        var keyId = new Ep2KeyIdentifier(Ep2KeyType.AcqMasterKey, key);
        var memoryStore = new MemoryKeyStore();
        memoryStore.AddKey(keyId, key);
        var fromMemory = memoryStore.GetPublicKey(keyId);
        ok &= Report($"memory store: public key {keyId}", fromMemory != null && fromMemory.Modulus.SequenceEqual(key.Modulus));

        var fromConfig = ReadConfigKeyStore(Path.Combine(dir, "common-ep2KeyStore.xml"), key.OwnerIdentifier, key.PublicKeyIndex);
        ok &= Report($"config store (section ep2KeyStore): public key, private key with {fromConfig[1]?.Length * 8} bit D",
            fromConfig[0] != null && fromConfig[0].SequenceEqual(key.Modulus) && fromConfig[1] != null);

        var fileStore = new XmlFileKeyStore(Path.Combine(dir, "common-keys"));
        var privateKey = fileStore.GetPrivateKey(keyId);
        ok &= Report("xml file store (common-keys): private key", privateKey != null && privateKey.Modulus.SequenceEqual(key.Modulus));

        // The keys belong together: a client session encrypts its session key with the public key
        // from the memory store, the server decrypts it with the private key from the file store.
        var componentSecret = Enumerable.Range(1, 16).Select(i => (byte)i).ToArray();
        using (var session = new Ep2ClientSecuritySessionFactory(new RNGCryptoServiceProvider(), new Ep2ClientCryptography(memoryStore))
                   .StartClientSession(730, keyId, componentSecret, "12345678"))
        {
            var server = new Ep2ServerCryptography(fileStore);
            var plain = server.OAEPUnpad(server.RsaDecrypt(session.SessionKeyCryptogram, keyId), privateKey);
            ok &= Report($"session key cryptogram ({session.SessionKeyCryptogram.Length} bytes) opened by the server: sender {Encoding.ASCII.GetString(plain, 1, 8)}",
                plain[0] == 0x7F && plain.Skip(plain.Length - 16).SequenceEqual(componentSecret));
        }

        Console.WriteLine("== MAC and PIN block (Ep2Cryptography)");
        var cryptography = new Ep2Cryptography(null, null);
        var request = XDocument.Load(Path.Combine(dir, "common-dol-request.xml"));
        var hash = SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(request.ToString()));
        Console.WriteLine($"MAC of the request's SHA-1 {hash.ByteArrayToHexString()}: {cryptography.GenerateMac(hash, SessionKey).ByteArrayToHexString()}");
        var pan = TrackDataHelper.GetPanFromTrack2(Track2);
        var pinBlock = cryptography.EncryptPin(new RNGCryptoServiceProvider(), Pin, pan, SessionKey);
        var plainPinBlock = cryptography.TripleDesDecrypt(pinBlock, SessionKey, false);
        var decoded = cryptography.DecodePinBlock(plainPinBlock, pan).ByteArrayToHexString();
        Console.WriteLine($"PIN block for PIN {Pin}, PAN {pan}: {pinBlock.ByteArrayToHexString()} (plain {plainPinBlock.ByteArrayToHexString()})");
        ok &= Report($"decrypted and decoded: PIN {decoded}", decoded == Pin);

        Console.WriteLine("== DOL (common-dol-request.xml, common-dol-response.xml)");
        var response = XDocument.Load(Path.Combine(dir, "common-dol-response.xml"));
        var dol = DolHelper.GenerateDOL(request, response, Conversion.HexStringToByteArray(TcDol));
        Console.WriteLine($"TC DOL {TcDol}");
        Console.WriteLine($"DOL    {dol.ByteArrayToHexString()} ({dol.Length} bytes)");

        Console.WriteLine("== track 2");
        var track2 = TrackDataHelper.GetPanAndExpDateFromTrack2(Track2);
        Console.WriteLine($"{Track2}: PAN {track2.Item1}, expiry (YYMM) {track2.Item2}");

        return ok ? 0 : 1;
    }

    private static bool Report(string text, bool passed)
    {
        Console.WriteLine((passed ? "ok    " : "FAILED ") + text);
        return passed;
    }

    /// <summary>
    /// ConfigKeyStore reads the application's configuration; it runs in an application domain
    /// whose configuration file is the given one. Gives the public modulus and the private D.
    /// </summary>
    private static byte[][] ReadConfigKeyStore(string configurationFile, byte[] owner, byte index)
    {
        var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = configurationFile };
        var domain = AppDomain.CreateDomain("ep2KeyStore", null, setup);
        try
        {
            var reader = (ConfigKeyStoreReader)domain.CreateInstanceAndUnwrap(typeof(ConfigKeyStoreReader).Assembly.FullName, typeof(ConfigKeyStoreReader).FullName);
            return reader.Read(owner, index);
        }
        finally
        {
            AppDomain.Unload(domain);
        }
    }

    public class ConfigKeyStoreReader : MarshalByRefObject
    {
        public byte[][] Read(byte[] owner, byte index)
        {
            var store = new ConfigKeyStore();
            var keyId = new Ep2KeyIdentifier(Ep2KeyType.AcqMasterKey, owner, index);
            return new[] { store.GetPublicKey(keyId)?.Modulus, store.GetPrivateKey(keyId)?.D };
        }
    }
}
