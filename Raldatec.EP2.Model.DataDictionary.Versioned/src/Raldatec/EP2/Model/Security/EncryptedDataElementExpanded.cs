using System.Reflection;
using Raldatec.EP2.Common;

namespace Raldatec.EP2.Model.Security
{
    /// <summary>
    /// Working form of an encrypted element without its value type: data is held as raw byte
    /// buffers, and OwnerProperty records which property of the containing structure the element
    /// came from, so results can be written back there.
    /// </summary>
    public class EncryptedDataElementExpanded
    {
        /// <summary>
        /// Contains the encrypted data received in a buffer from the ETU or PTU.
        /// </summary>
        public byte[] Ciphertext { get; set; }

        /// <summary>
        /// Contains the data structure element in which this EncryptedDataElementExpanded object was included.
        /// </summary>
        public PropertyInfo OwnerProperty { get; set; }

        /// <summary>
        /// Contains the decrypted data in a buffer after a successful direct decryption or the re-encryption
        /// ciphertext for transmission to the ETU or PTU after a successful reencryption or direct encryption.
        /// </summary>
        public byte[] Plaintext { get; set; }

        /// <summary>
        /// Contains the re-encrypted ciphertext of the batch to insert into the
        /// ReencryptionCiphertext element of the *Parameter. This contains a key check value of the Batch Secret
        /// in the first 4 bytes of the data.
        /// </summary>
        public byte[] ReencryptionCiphertext { get; set; }

        /// <summary>
        /// Index of the reencryption key used during reencryption and inserted inside ReencryptionCiphertext.
        /// </summary>
        public byte? ReencryptionKeyIndex { get; set; }

        /// <summary>
        /// Name of the zone of the reencryption key used during reencryption.
        /// </summary>
        public string ReencryptionKeyZoneName { get; set; }

        /// <summary>
        /// Key type for the DEK that shall be generated.
        /// </summary>
        public KeyType? ReencryptionKeyType { get; set; }

        /// <summary>
        /// Operation to perform on the ecnrypted data element.
        /// </summary>
        public EncryptionOption Options { get; set; }

        /// <summary>
        /// Contains optional additional information gotten from the respective EncryptionDecryptionOption linked to the element's encryption
        /// plugin. Currently, only IV, CUPVC and PIN Block IVs can be contained in this element.
        /// </summary>
        public object AdditionalInformation { get; set; }

        //Indicates whether the decryption of this element should be executed or not.
        public bool DoNotDecrypt { get; set; }
    }
}
