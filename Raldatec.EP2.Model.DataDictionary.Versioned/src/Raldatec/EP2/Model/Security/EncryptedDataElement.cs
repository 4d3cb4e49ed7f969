using System;
using Raldatec.EP2.Common;

namespace Raldatec.EP2.Model.Security
{
    /// <summary>
    /// A representation of an encrypted data element within the common DigiVault model.
    /// This is contains an encrpted object, of type T, which has to be serializable.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class EncryptedDataElement<T>
    {
        /// <summary>
        /// Index of the cryptographic key to use to decrypt the data. See [EP2] Section 3.6.2
        /// </summary>
        public byte KeyIndex { get; set; }
        /// <summary>
        /// Name of the security zone containing the key used to decrypt the data. See [EP2] Section 3.6.2
        /// </summary>
        public string KeyZoneName { get; set; }
        /// <summary>
        /// Ciphered data. See [EP2] Section 3.6.2
        /// </summary>
        public byte[] Ciphertext { get; set; }
        /// <summary>
        /// Plaintext data. Only exposed in temporary objects in memory, never stored. See [EP2] Section 3.6.2
        /// </summary>
        public T Plaintext { get; set; }
        /// <summary>
        /// Re-encrypted output of this element, kept apart from Ciphertext so the received data
        /// stays unchanged while a new form is produced under another key.
        /// </summary>
        public byte[] ReencryptionCiphertext { get; set; }
    }
}
