/*
 * Holds the connection settings and key material for an external system and stores them as XML
 * encrypted with a user password through CryptoData. deserialize decrypts the bytes and passes
 * them to XmlSerializer. serialize writes the public read/write properties to XML in memory, gives
 * the CryptoData a random salt if it has none, and encrypts the bytes into it. ChangePassword
 * chains the two, so the settings are re-encrypted under the new password without being written to
 * disk.
 */
using FIBUExport.Common;
using System;
using System.IO;
using System.Xml.Serialization;

namespace FIBUExport.Connectivity
{
    public class InterSystemConfig
    {
        private string isKeySpecValue1 = string.Empty;
        private string isKeySpecValue2 = string.Empty;
        /// <summary>
        /// Not written to XML directly; it is stored through BankKeyBase64.
        /// </summary>
        private byte[] bankKey;
        private string vertragsNummer = string.Empty;
        private string partnerId = string.Empty;
        private string destHost = string.Empty;
        private string destHostPort = string.Empty;
        private string password = string.Empty;
        private SerializableDictionary<string, string> sessionParameters;
        private bool sendKeyPack;

        public InterSystemConfig()
        {
        }

        public string ISKeySpecValue1
        {
            get { return isKeySpecValue1; }
            set { isKeySpecValue1 = value; }
        }

        public string ISKeySpecValue2
        {
            get { return isKeySpecValue2; }
            set { isKeySpecValue2 = value; }
        }

        /// <summary>
        /// Keeps the raw array out of the XML, because BankKeyBase64 carries the same bytes and the
        /// key should appear only once.
        /// </summary>
        [XmlIgnoreAttribute]
        public byte[] BankKey
        {
            get { return bankKey; }
            set { bankKey = value; }
        }

        /// <summary>
        /// XmlSerializer calls the getter when saving. Convert.ToBase64String throws
        /// ArgumentNullException while bankKey is null, so BankKey must be set before serialize.
        /// The setter runs on load and replaces the array.
        /// </summary>
        public string BankKeyBase64
        {
            get { return Convert.ToBase64String(bankKey); }
            set { bankKey = Convert.FromBase64String(value); }
        }

        public string VertragsNummer
        {
            get { return vertragsNummer; }
            set { vertragsNummer = value; }
        }

        public string PartnerId
        {
            get { return partnerId; }
            set { partnerId = value; }
        }

        public string DestHost
        {
            get { return destHost; }
            set { destHost = value; }
        }

        public string DestHostPort
        {
            get { return destHostPort; }
            set { destHostPort = value; }
        }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        public SerializableDictionary<string, string> SessionParameters
        {
            get { return sessionParameters; }
            set { sessionParameters = value; }
        }

        public bool SendKeyPack
        {
            get { return sendKeyPack; }
            set { sendKeyPack = value; }
        }

        /// <summary>
        /// Nothing is caught here, so any failure in decryptData or in XML parsing reaches the
        /// caller.
        /// </summary>
        public static InterSystemConfig deserialize(CryptoData cryptoData, string password)
        {
            using (MemoryStream memstream = new MemoryStream(cryptoData.decryptData(password)))
            {
                XmlSerializer deserializer = new XmlSerializer(typeof(InterSystemConfig));
                return (InterSystemConfig)deserializer.Deserialize(memstream);
            }
        }

        public void serialize(CryptoData encryptedCredentials, string password)
        {
            XmlSerializer serializer = new XmlSerializer(this.GetType());
            using (MemoryStream memstream = new MemoryStream())
            {
                serializer.Serialize(memstream, this);
                // The salt is created only on the first save; an existing salt is kept for later
                // saves.
                if (encryptedCredentials.RandomSalt.Length == 0)
                {
                    encryptedCredentials.setRandomSalt();
                }
                encryptedCredentials.encryptData(memstream.ToArray(), password);
            }
        }

        /// <summary>
        /// If the old password fails, deserialize throws and serialize is never reached.
        /// </summary>
        public static void ChangePassword(CryptoData encryptedCredentials, string oldPassword, string newPassword)
        {
            InterSystemConfig config = deserialize(encryptedCredentials, oldPassword);
            config.serialize(encryptedCredentials, newPassword);
        }
    }
}
