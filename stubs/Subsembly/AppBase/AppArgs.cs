// Stand-in for the Subsembly EBICS library's AppArgs: the command line as "-option value" pairs.
using System;

namespace Subsembly.AppBase
{
	public class AppArgs
	{
		string[] m_vArgs;

		/// <summary>Reads the process's command line; element 0 is the command.</summary>
		public AppArgs() : this(Environment.GetCommandLineArgs())
		{
		}

		public AppArgs(string[] vArgs)
		{
			m_vArgs = vArgs;
		}

		public string Command { get { return m_vArgs.Length > 0 ? m_vArgs[0] : ""; } }

		/// <summary>The value after the named option, "" when the option ends the line, null when absent.</summary>
		public string GetStringOption(string sOption)
		{
			for (int i = 1; i < m_vArgs.Length; ++i)
			{
				if (string.Equals(m_vArgs[i], sOption, StringComparison.OrdinalIgnoreCase))
				{
					return i + 1 < m_vArgs.Length ? m_vArgs[i + 1] : "";
				}
			}
			return null;
		}
	}
}
