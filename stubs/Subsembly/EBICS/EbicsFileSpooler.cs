// Stand-in for the Subsembly EBICS library's file spooler: a folder whose "Contacts" subfolder holds its contacts.
using System.IO;

namespace Subsembly.EBICS
{
	public class EbicsFileSpoolerCredentials
	{
		public EbicsFileSpoolerCredentials(string sUserName, string sPassword)
		{
			UserName = sUserName;
			Password = sPassword;
		}

		public string UserName { get; private set; }
		public string Password { get; private set; }
	}

	public class EbicsFileSpoolerFolder
	{
		public EbicsFileSpoolerFolder(string sFolderPath, EbicsFileSpoolerCredentials aCredentials)
		{
			FolderPath = sFolderPath;
			Credentials = aCredentials;
		}

		public string FolderPath { get; private set; }
		public EbicsFileSpoolerCredentials Credentials { get; private set; }
	}

	public class EbicsFileSpoolerContactFolder : EbicsContactFolder
	{
		public EbicsFileSpoolerContactFolder(EbicsFileSpoolerFolder aSpoolerFolder, string sSearchPattern)
			: base(Path.Combine(aSpoolerFolder.FolderPath, "Contacts"), sSearchPattern)
		{
			SpoolerFolder = aSpoolerFolder;
		}

		public EbicsFileSpoolerFolder SpoolerFolder { get; private set; }
	}
}
