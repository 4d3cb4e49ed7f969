// Stand-in for the Subsembly EBICS library's AppLogging: appends time-stamped messages to a log file.
using System;
using System.IO;

namespace Subsembly.AppBase
{
	public class AppLogging
	{
		string m_sLogFilePath;

		/// <summary>Logs to sLogFolder\sLogName + sExtension (".log" when null).</summary>
		public AppLogging(string sLogFolder, string sLogName, string sExtension)
		{
			m_sLogFilePath = Path.Combine(sLogFolder, sLogName + (sExtension ?? ".log"));
		}

		public void Message(string sMessage)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(m_sLogFilePath));
			File.AppendAllText(m_sLogFilePath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + sMessage + Environment.NewLine);
		}
	}
}
