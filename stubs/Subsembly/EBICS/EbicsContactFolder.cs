// Stand-in for the Subsembly EBICS library's contact folder: each contact is an XML file in the folder.
using System;
using System.Collections.Generic;
using System.IO;

namespace Subsembly.EBICS
{
	public interface IEbicsContactFolder
	{
		string FolderPath { get; }
		EbicsContact[] GetContacts();
		EbicsContact FindByGuid(Guid aContactGuid);
		EbicsContact FindByName(string sContactName);
	}

	public class EbicsContactFolder : IEbicsContactFolder
	{
		string m_sSearchPattern;

		/// <summary>Contacts are the files matching sSearchPattern ("*.xml" when null).</summary>
		public EbicsContactFolder(string sFolderPath, string sSearchPattern)
		{
			FolderPath = sFolderPath;
			m_sSearchPattern = sSearchPattern ?? "*.xml";
		}

		/// <summary>The configured contact folder, else LocalApplicationData\Subsembly\EBICS\Contacts.</summary>
		public static EbicsContactFolder Default
		{
			get
			{
				string sPath = EbicsConfig.ContactFolderPath;
				if (string.IsNullOrEmpty(sPath))
				{
					sPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Subsembly", "EBICS", "Contacts");
				}
				return new EbicsContactFolder(sPath, null);
			}
		}

		public string FolderPath { get; private set; }

		/// <summary>The loadable contacts of the folder, by file name; none when the folder is missing.</summary>
		public EbicsContact[] GetContacts()
		{
			List<EbicsContact> vContacts = new List<EbicsContact>();
			if (Directory.Exists(FolderPath))
			{
				string[] vFiles = Directory.GetFiles(FolderPath, m_sSearchPattern);
				Array.Sort(vFiles, StringComparer.OrdinalIgnoreCase);
				foreach (string sFile in vFiles)
				{
					EbicsContact aContact = EbicsContact.Load(sFile);
					if (aContact != null)
					{
						vContacts.Add(aContact);
					}
				}
			}
			return vContacts.ToArray();
		}

		public EbicsContact FindByGuid(Guid aContactGuid)
		{
			return Array.Find(GetContacts(), c => c.ContactGuid == aContactGuid);
		}

		public EbicsContact FindByName(string sContactName)
		{
			return Array.Find(GetContacts(), c => string.Equals(c.ContactName, sContactName, StringComparison.OrdinalIgnoreCase));
		}
	}
}
