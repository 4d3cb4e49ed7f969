/*
 * Holds one encrypted value of type T: key index, key zone, ciphertext, plaintext and
 * re-encryption ciphertext.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned.Common
{
	public class Ep2EncryptedDataElement<T>
	{
		public byte? KeyIndex { get; set; }

		public string KeyZoneName { get; set; }

		public byte[] Ciphertext { get; set; }

		public T Plaintext { get; set; }

		public byte[] ReencryptionCiphertext { get; set; }
	}
}
