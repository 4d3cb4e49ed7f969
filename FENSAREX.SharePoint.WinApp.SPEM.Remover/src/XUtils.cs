/*
 * Encrypts and decrypts strings symmetrically and returns the ciphertext as Base64. Both methods
 * build the same key each call from static values: PasswordDeriveBytes over the pass phrase and
 * salt, using SHA1 and one iteration. Rijndael in CBC mode then uses that key and an IV taken from
 * the ASCII bytes of initVector. Text from Encrypt can therefore be decrypted only while all five
 * static values stay the same.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Security.Cryptography;


namespace FENSAREX.SharePoint.WinApp.SPEM.Remover {
    public class XUtils {
        private static string passPhrase = "PASSPHRASE_PLACEHOLDER";
        private static string saltValue = "SALT_PLACEHOLDER";
        private static string hashAlgorithm = "SHA1";
        private static int passwordIterations = 1;
        /// <summary>
        /// Rijndael's default block is 128 bits, so its ASCII bytes must number exactly 16 to be
        /// accepted as the IV.
        /// </summary>
        private static string initVector = "IV_PLACEHOLDER16";
        /// <summary>
        /// Key length in bits; 256 / 8 gives the 32 key bytes requested below.
        /// </summary>
        private static int keySize = 256;

        protected internal static string Encrypt( string plainText ) {

            byte[] initVectorBytes = System.Text.Encoding.ASCII.GetBytes( initVector );
            byte[] saltValueBytes = System.Text.Encoding.ASCII.GetBytes( saltValue );
            byte[] plainTextBytes = System.Text.Encoding.UTF8.GetBytes( plainText );

            PasswordDeriveBytes password = new PasswordDeriveBytes( passPhrase, saltValueBytes, hashAlgorithm, passwordIterations );
            byte[] keyBytes = password.GetBytes( keySize / 8 );

            RijndaelManaged symmetricKey = new RijndaelManaged();
            symmetricKey.Mode = CipherMode.CBC;

            ICryptoTransform encryptor = symmetricKey.CreateEncryptor( keyBytes, initVectorBytes );

            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream( memoryStream, encryptor, CryptoStreamMode.Write );
            cryptoStream.Write( plainTextBytes, 0, plainTextBytes.Length );
            // Writes the padded last block. The default PKCS7 padding adds bytes up to a whole
            // block. For example, 5 plaintext bytes become 16 ciphertext bytes (24 Base64
            // characters), and 16 bytes become 32 (44 characters).
            cryptoStream.FlushFinalBlock();
            byte[] cipherTextBytes = memoryStream.ToArray();
            memoryStream.Close();
            cryptoStream.Close();

            string cipherText = Convert.ToBase64String( cipherTextBytes );
            return cipherText;
        }

        protected internal static string Decrypt( string cipherText ) {

            byte[] initVectorBytes = System.Text.Encoding.ASCII.GetBytes( initVector );
            byte[] saltValueBytes = System.Text.Encoding.ASCII.GetBytes( saltValue );
            // Throws FormatException if the input is not valid Base64.
            byte[] cipherTextBytes = Convert.FromBase64String( cipherText );

            PasswordDeriveBytes password = new PasswordDeriveBytes( passPhrase, saltValueBytes, hashAlgorithm, passwordIterations );
            byte[] keyBytes = password.GetBytes( keySize / 8 );

            RijndaelManaged symmetricKey = new RijndaelManaged();
            symmetricKey.Mode = CipherMode.CBC;

            ICryptoTransform decryptor = symmetricKey.CreateDecryptor( keyBytes, initVectorBytes );

            MemoryStream memoryStream = new MemoryStream( cipherTextBytes );
            CryptoStream cryptoStream = new CryptoStream( memoryStream, decryptor, CryptoStreamMode.Read );

            // The ciphertext length is at least the plaintext length because padding only adds
            // bytes. decryptedByteCount then marks how much of this buffer is real text.
            byte[] plainTextBytes = new byte[cipherTextBytes.Length];
            int decryptedByteCount = cryptoStream.Read( plainTextBytes, 0, plainTextBytes.Length );

            memoryStream.Close();
            cryptoStream.Close();

            // Decodes only the counted bytes, so the unused tail of the buffer is dropped.
            string plainText = System.Text.Encoding.UTF8.GetString( plainTextBytes, 0, decryptedByteCount );
            return plainText;
        }
    }
}
