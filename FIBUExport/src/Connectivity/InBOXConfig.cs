/*
 * Stores the password as XML, encrypted inside a CryptoData object. serialize writes the XML, adds
 * a random salt only when none is set, and encrypts the bytes; deserialize decrypts and parses
 * them. ChangePassword runs both in turn, re-encrypting the same object under the new password.
 */
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace FIBUExport.Connectivity
{
	public class InBOXConfig
	{

		public InBOXConfig() { }

		public static InBOXConfig deserialize(CryptoData cryptoData, string password)
		{
			var serializer = new XmlSerializer(typeof(InBOXConfig));
			using (MemoryStream ms = new MemoryStream(cryptoData.decryptData(password)))
			{
				return (InBOXConfig)serializer.Deserialize(ms);
			}
		}

		public string Password { get; set; }

		public void serialize(CryptoData encryptedCredentials, string password)
		{
			var serializer = new XmlSerializer(this.GetType());
			using (MemoryStream ms = new MemoryStream())
			{
				serializer.Serialize(ms, this);
				if (encryptedCredentials.RandomSalt.Length == 0)
				{
					encryptedCredentials.setRandomSalt();
				}
				encryptedCredentials.encryptData(ms.ToArray(), password);
			}
		}

		public static void ChangePassword(CryptoData encryptedCredentials, string oldPassword, string newPassword)
		{
			InBOXConfig.deserialize(encryptedCredentials, oldPassword).serialize(encryptedCredentials, newPassword);
		}

	}
}
