// Stand-in for the Subsembly EBICS library's configuration and trace switch: values come from appSettings.
using System.Configuration;
using System.Diagnostics;

namespace Subsembly.EBICS
{
	public static class EbicsTrace
	{
		public static readonly TraceSwitch TraceSwitch = new TraceSwitch("EbicsTrace", "EBICS library trace");
	}

	/// <summary>
	/// appSettings keys: EbicsContactFolder, EbicsSpoolerFolder, EbicsSpoolerUserName, EbicsSpoolerPassword.
	/// </summary>
	public static class EbicsConfig
	{
		public static string ContactFolderPath { get; set; } = ConfigurationManager.AppSettings["EbicsContactFolder"];
		public static string SpoolerFolderPath { get; set; } = ConfigurationManager.AppSettings["EbicsSpoolerFolder"];
		public static string SpoolerUserName { get; set; } = ConfigurationManager.AppSettings["EbicsSpoolerUserName"];
		public static string SpoolerPassword { get; set; } = ConfigurationManager.AppSettings["EbicsSpoolerPassword"];

		/// <summary>The configured spooler login, null when no user name is configured.</summary>
		public static EbicsFileSpoolerCredentials GetSpoolerCredentials()
		{
			if (string.IsNullOrEmpty(SpoolerUserName))
			{
				return null;
			}
			return new EbicsFileSpoolerCredentials(SpoolerUserName, SpoolerPassword);
		}
	}
}
