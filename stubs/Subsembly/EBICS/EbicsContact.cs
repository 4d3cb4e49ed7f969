// Stand-in for the Subsembly EBICS library's contact: one bank access, stored as an XML file.
using System;
using System.IO;
using System.Xml.Serialization;

namespace Subsembly.EBICS
{
	public class EbicsContact
	{
		public Guid ContactGuid { get; set; }
		public string ContactName { get; set; }
		public string BankUrl { get; set; }
		public string HostID { get; set; }
		public string PartnerID { get; set; }
		public string UserID { get; set; }
		/// <summary>"File": the medium is a key file, SecurityMediumID its path (relative to the contact file).</summary>
		public string SecurityMediumType { get; set; }
		public string SecurityMediumID { get; set; }

		[XmlIgnore]
		public string FilePath { get; private set; }

		/// <summary>Reads a contact file; null when it is missing or no contact.</summary>
		public static EbicsContact Load(string sFilePath)
		{
			try
			{
				using (FileStream aStream = File.OpenRead(sFilePath))
				{
					EbicsContact aContact = (EbicsContact)new XmlSerializer(typeof(EbicsContact)).Deserialize(aStream);
					aContact.FilePath = Path.GetFullPath(sFilePath);
					return aContact;
				}
			}
			catch (IOException) { return null; }
			catch (UnauthorizedAccessException) { return null; }
			catch (InvalidOperationException) { return null; }
		}

		public IEbicsSecurityMedium CreateSecurityMedium()
		{
			return new EbicsKeyFileSecurityMedium(SecurityMediumType, FilePath != null ? Path.GetDirectoryName(FilePath) : null);
		}
	}
}
