using System;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace FIBUExport.Connectivity
{
    /// <summary>Represents a class for containing crypted data.</summary>
    public class CryptoData
    {
        //data
        private byte[] cryptedData;
        private byte[] salt = new byte[13];

        /// <summary> Initializes a new instance of the CryptoData class.</summary>
        public CryptoData()
        {
        }

        /// <summary>Creates an unpredictable salt for the passwords.</summary>
        public void setRandomSalt()
        {
            salt = CreateRandomSalt(salt.Length);
        }

        /// <summary>Decrypts the crypted data and returns a clear plaintext byte[] array.</summary>
        /// <param name="password"> The password to decrypts the data with.</param>
        /// <returns>Returns the decrypted data.</returns>
        public byte[] decryptData(string password)
        {
            return Decrypt(cryptedData, password);
        }

        /// <summary>
        /// Decrypts the crypted data and stores it in a file. 
        /// </summary>
        /// <param name="password">The password to decrypt the data with.</param>
        /// <param name="fileName">The filename to store the decrypted data in.</param>
        public void decryptDataToFile(string password, string fileName)
        {
            byte[] data;
            data = Decrypt(cryptedData, password);
            using (FileStream fileOutput = new FileStream(fileName, FileMode.Create))
            {
                fileOutput.Write(data, 0, data.Length);
            }
        }

        /// <summary>
        /// Encrypts data and stores the encrypted data with encryptedData.
        /// </summary>
        /// <param name="clearData">Byte array containing the plaintext to be encrypted.</param>
        /// <param name="password">The password to encrypt the data with.</param>
        /// <returns>Byte array containing the encrypted data.</returns>
        public byte[] encryptData(byte[] clearData, string password)
        {
            cryptedData = Encrypt(clearData, password);
            return cryptedData;
        }

        /// <summary>Gets or Sets the encrypted data as String for serialization.</summary>
        public string CryptedDataBase64
        {
            get
            {
                return Convert.ToBase64String(cryptedData);
            }
            set
            {
                cryptedData = Convert.FromBase64String(value);
            }
        }

        /// <summary>Gets or sets the salt as a string.</summary>
        public string SaltBase64
        {
            get
            {
                return Convert.ToBase64String(salt);
            }
            set
            {
                salt = Convert.FromBase64String(value);
            }

        }

        /// <summary>Gets or sets the byte[] of the salt.</summary>
        [XmlIgnore]
        public byte[] RandomSalt
        {
            get { return salt; }
            set { salt = value; }
        }


        /// <summary>Generates a CryptoData instance containing the data of the given file</summary>
        /// <param name="fileName">The file containing the CryptoData</param>
        /// <returns>CryptoData object</returns>
        public static CryptoData deserialize(string fileName)
        {
            XmlSerializer xs = new XmlSerializer(typeof(CryptoData));
            using (StreamReader sr = new StreamReader(fileName))
            {
                return (CryptoData)xs.Deserialize(sr);
            }
        }

        /// <summary>
        /// Serializes this object and stores it in the given file.
        /// </summary>
        /// <param name="fileName">the name of the file to store the serialized information in.</param>
        public void serialize(string fileName)
        {
            XmlSerializer xs = new XmlSerializer(this.GetType());
            using (StreamWriter sw = new StreamWriter(fileName, false))
            {
                xs.Serialize(sw, this);
            }
        }

        // ********** CALL INTERNAL METHODS ************//

        /// <summary>Encrypts a byte[] using the specified key and IV using rijndael</summary>
        /// <param name="clearData">Plaintext data to be encrypted.</param>
        /// <param name="Key">The Key for encryption.</param>
        /// <param name="IV">The IV for encryption.</param>
        /// <returns>Returns the encrypted data.</returns>
        protected static byte[] Encrypt(byte[] clearData, byte[] Key, byte[] IV)
        {
            //memory stream to save the encrypted data
            using (MemoryStream msEncrypt = new MemoryStream())
            {

                // create an encryptor using the key and IV
                Rijndael rijndaelAlg = Rijndael.Create();
                rijndaelAlg.Key = Key;
                rijndaelAlg.IV = IV;

                // create the cryptostream to do the encryption on the memory stream
                using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, rijndaelAlg.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    // encrypt the data
                    csEncrypt.Write(clearData, 0, clearData.Length);
                }
                return msEncrypt.ToArray();
            }
        }

        /// <summary>Encrypts a byte[] using an password and the saved salt.</summary>
        /// <param name="clearData">The plaintext object to be encrypted.</param>
        /// <param name="password">The password for encrypting the data.</param>
        /// <returns>Returns a byte[] object containing the encrypted data.</returns>
        protected byte[] Encrypt(byte[] clearData, string password)
        {
            // derive a secret key and an initialization vector
            // from the password and the saved salt
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(password, salt);
            return Encrypt(clearData, pdb.GetBytes(32), pdb.GetBytes(16));
        }

        /// <summary>Decrypts data using the given key and IV with Rijndael.</summary>
        /// <param name="cipherData">The cipher data to be decrypted.</param>
        /// <param name="Key">The key used for decryption.</param>
        /// <param name="IV">The IV used for decryption.</param>
        /// <returns>Returns the decrypted data as byte[].</returns>
        protected static byte[] Decrypt(byte[] cipherData, byte[] Key, byte[] IV)
        {
            //memory stream for decrypted data;
            using (MemoryStream msDecrypt = new MemoryStream())
            {

                Rijndael rijndaelAlg = Rijndael.Create();
                rijndaelAlg.Key = Key;
                rijndaelAlg.IV = IV;

                // create the cryptostream for doing the decryption
                using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, rijndaelAlg.CreateDecryptor(), CryptoStreamMode.Write))
                {
                    // decrypt the data
                    csDecrypt.Write(cipherData, 0, cipherData.Length);
                }
                return msDecrypt.ToArray();
            }
        }

        /// <summary>Decrypts the data using a key and IV derived from the password and the saved salt.</summary>
        /// <param name="cipherData">The cipher data to be decrypted as byte[].</param>
        /// <param name="Password">The password used for decryption.</param>
        /// <returns>Returns the decrypted data in a byte[].</returns>
        protected byte[] Decrypt(byte[] cipherData, string Password)
        {
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, salt);
            return Decrypt(cipherData, pdb.GetBytes(32), pdb.GetBytes(16));
        }

        /// <summary>
        /// Generates a random salt of a specified length.
        /// </summary>
        /// <param name="length">The number of random bytes to be generated.</param>
        /// <returns>Returns the random salt as byte[].</returns>
        protected static byte[] CreateRandomSalt(int length)
        {
            byte[] data;
            if (length < 1)
                data = new byte[1];
            else
                data = new byte[length];

            RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
            rng.GetBytes(data);

            return data;
        }
    }
}
