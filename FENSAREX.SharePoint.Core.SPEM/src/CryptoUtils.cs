using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace FENSAREX.SharePoint.Core.SPEM
{
    /// <summary>
    /// Encrypts and decrypts the stored license fields, domain credentials and permission sets:
    /// Rijndael in CBC mode with a key derived from a pass-phrase and salt, Base64 text. The
    /// configurator (EnvFarmInfo) writes the license with the same scheme and placeholder values.
    /// </summary>
    public static class CryptoUtils
    {
        private static string passPhrase = "<pass-phrase>";
        private static string saltValue = "<salt-value>";
        private static string hashAlgorithm = "SHA1";
        private static int passwordIterations = 1;
        private static string initVector = "IV_PLACEHOLDER16"; // must be 16 bytes
        private static int keySize = 256;

        private static ICryptoTransform CreateTransform(bool encrypt)
        {
            byte[] initVectorBytes = Encoding.ASCII.GetBytes(initVector);
            byte[] saltValueBytes = Encoding.ASCII.GetBytes(saltValue);
            PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, saltValueBytes, hashAlgorithm, passwordIterations);
            byte[] keyBytes = password.GetBytes(keySize / 8);
            RijndaelManaged symmetricKey = new RijndaelManaged { Mode = CipherMode.CBC };
            return encrypt ? symmetricKey.CreateEncryptor(keyBytes, initVectorBytes) : symmetricKey.CreateDecryptor(keyBytes, initVectorBytes);
        }

        public static string Encrypt(string plainText)
        {
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (CryptoStream cryptoStream = new CryptoStream(memoryStream, CreateTransform(true), CryptoStreamMode.Write))
                {
                    cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                    cryptoStream.FlushFinalBlock();
                    return Convert.ToBase64String(memoryStream.ToArray());
                }
            }
        }

        public static string Decrypt(string cipherText)
        {
            byte[] cipherTextBytes = Convert.FromBase64String(cipherText);
            using (MemoryStream memoryStream = new MemoryStream(cipherTextBytes))
            using (CryptoStream cryptoStream = new CryptoStream(memoryStream, CreateTransform(false), CryptoStreamMode.Read))
            using (StreamReader reader = new StreamReader(cryptoStream, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
