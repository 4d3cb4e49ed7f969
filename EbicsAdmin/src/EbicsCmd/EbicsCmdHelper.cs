/*
 * Shared helpers for EBICS command-line tools that turn option strings into trace settings,
 * spooler credentials and folder, a contact folder, one contact and an authenticated security
 * medium. A caller builds the helper from parsed arguments, resolves a contact with GetContact,
 * then passes it to AuthenticateContact. InstallTraceListener and RemoveTraceListener bracket the
 * work: only the first sets the listener field and only the second clears it. Lookup and
 * authentication failures do not throw. They log through LogError and return null, and in most
 * cases they set ReturnCode to an RC_ constant for the caller to read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Diagnostics;
using System.Security.AccessControl;

using Microsoft.Win32;

using Subsembly.AppBase;
using Subsembly.EBICS;

namespace EbicsCmd
{
	class EbicsCmdHelper
	{
		#region Publisher
		/// <summary>
		/// This is the folder level under local application data where log files go.
		/// </summary>
		const string APP_PUBLISHER = "Subsembly";
		#endregion Publisher

		#region TraceFile Options
		public const string ARG_TRACE = "-trace";
		public const string ARG_TRACELEVEL = "-tracelevel";
		#endregion TraceFile Options
		#region Spooler Options
		public const string ARG_SPOOLERFOLDER = "-spoolerfolder";
		public const string ARG_SPOOLERUSERNAME = "-username";
		public const string ARG_SPOOLERPASSWORD = "-password";
		#endregion Spooler Otions
		#region Contact Options
		public const string ARG_CONTACTFOLDER = "-contactfolder";
		public const string ARG_CONTACTNAME = "-contactname";
		public const string ARG_CONTACTGUID = "-contactguid";
		public const string ARG_CONTACTFILE = "-contactfile";
		public const string ARG_CONTACTPASSWORD = "-contactpassword";
		#endregion Contact Options

		#region Return Codes
		/// <summary>
		/// Zero means success and every failure code is negative.
		/// </summary>
		public const int RC_SUCCESS = 0;
		public const int RC_INVALIDARGS = -1;
		public const int RC_CONTACTNOTFOUND = -2;
		public const int RC_SECURITYMEDIUMNOTFOUND = -3;
		public const int RC_PASSWORDREQUIRED = -4;
		public const int RC_INVALIDOPERATION = -5;
		public const int RC_EXCEPTION = -999;
		#endregion Return Codes

		AppArgs m_aArgs;
		string m_sCommandName;
		string m_sUsageResourceName;

		AppLogging m_aLog;
		TextWriterTraceListener m_aTraceListener;

		/// <summary>
		/// The field starts at 0 (RC_SUCCESS) and is changed only by the failure paths below or by
		/// the ReturnCode setter.
		/// </summary>
		int m_nReturnCode;

		public EbicsCmdHelper(AppArgs aArgs, string sUsageResourceName)
		{
			m_aArgs = aArgs;
			m_sUsageResourceName = sUsageResourceName;

			// For example, a Command of "EbicsCmd.exe" gives "EbicsCmd", which names the log
			// folder, the log file and the usage header.
			m_sCommandName = Path.GetFileNameWithoutExtension(m_aArgs.Command);

			// The resulting log folder is LocalApplicationData\Subsembly\<command name>.
			string sLogFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
			sLogFolder = Path.Combine(sLogFolder, APP_PUBLISHER);
			sLogFolder = Path.Combine(sLogFolder, m_sCommandName);

			m_aLog = new AppLogging(sLogFolder, m_sCommandName, null);
		}

		#region Command Arg Accessors

		public AppArgs Args { get { return m_aArgs; } }

		public string GetArg(string sArgName, string sDefault = null)
		{
			// Only a null result falls back to sDefault, so an empty string is returned as it is.
			return m_aArgs.GetStringOption(sArgName) ?? sDefault;
		}

		public int ReturnCode { get { return m_nReturnCode; } set { m_nReturnCode = value; } }

		#endregion Command Arg Accessors

		#region Usage

		public void Usage()
		{
			// The usage text and version come from the assembly that calls Usage, not from this
			// helper's assembly.
			Assembly hCallingAssembly = Assembly.GetCallingAssembly();

			Stream hStream = hCallingAssembly.GetManifestResourceStream(m_sUsageResourceName);
			StreamReader hReader = new StreamReader(hStream, System.Text.Encoding.UTF8);
			string sUsage = hReader.ReadToEnd();
			hReader.Close();
			hStream.Close();
			// If the version is null, the header line ends with a trailing space after the command
			// name.
			string sVersion = hCallingAssembly.GetName().Version?.ToString();

			Console.Out.WriteLine(m_sCommandName + " " + sVersion);
			Console.Out.WriteLine(sUsage);
		}

		#endregion Usage

		#region TraceListener

		public void InstallTraceListener()
		{
			string sTraceFile = GetArg(ARG_TRACE);
			string sTraceLevel = GetArg(ARG_TRACELEVEL);
			// A trace file is opened only when -trace is given, but the trace level is set in
			// every case.
			if (sTraceFile != null)
			{
				m_aTraceListener = new TextWriterTraceListener(sTraceFile);
				Trace.Listeners.Add(m_aTraceListener);
			}
			if (sTraceLevel != null)
			{
				// Enum.Parse takes a name such as "Warning" or a number such as "2", and an
				// unknown value throws ArgumentException.
				EbicsTrace.TraceSwitch.Level = (System.Diagnostics.TraceLevel)Enum.Parse(typeof(System.Diagnostics.TraceLevel), sTraceLevel);
			}
			else
			{
				// Without -tracelevel, tracing defaults to the most detailed level.
				EbicsTrace.TraceSwitch.Level = TraceLevel.Verbose;
			}
		}

		public void RemoveTraceListener()
		{
			if (m_aTraceListener != null)
			{
				// Buffered output is flushed before removal and closing so that it reaches the
				// file; setting the field to null makes a second call do nothing.
				Trace.Flush();
				Trace.Listeners.Remove(m_aTraceListener);
				m_aTraceListener.Flush();
				m_aTraceListener.Close();
				m_aTraceListener = null;
			}
		}

		#endregion TraceListener

		#region Spooler and Contact

		public EbicsFileSpoolerCredentials GetSpoolerCredentials()
		{
			// The username falls back to "root", so it is never empty. Credentials come from the
			// arguments only when -password is given; otherwise they come from EbicsConfig.
			string sSpoolerUserName = GetArg(ARG_SPOOLERUSERNAME) ?? "root";
			string sSpoolerUserPassword = GetArg(ARG_SPOOLERPASSWORD);
			EbicsFileSpoolerCredentials hCredentials;
			if(!string.IsNullOrEmpty(sSpoolerUserName)
				&&!string.IsNullOrEmpty(sSpoolerUserPassword))
			{
				hCredentials = new EbicsFileSpoolerCredentials(sSpoolerUserName, sSpoolerUserPassword);
			}
			else
			{
				hCredentials = EbicsConfig.GetSpoolerCredentials();
			}
			return hCredentials;
		}

		public EbicsFileSpoolerFolder GetSpoolerFolder(EbicsFileSpoolerCredentials aCredentials)
		{
			string sSpoolerFolderPath = GetArg(ARG_SPOOLERFOLDER);
			// The -spoolerfolder option takes precedence over the configured path, and null is
			// returned when neither is set.
			if (string.IsNullOrEmpty(sSpoolerFolderPath))
			{
				sSpoolerFolderPath = EbicsConfig.SpoolerFolderPath;
			}
			if (string.IsNullOrEmpty(sSpoolerFolderPath))
			{
				return null;
			}
			return new EbicsFileSpoolerFolder(sSpoolerFolderPath, aCredentials);
		}

		/// <summary>
		/// The order of precedence is: an explicit -contactfolder, then the configured contact
		/// folder, then a folder backed by the configured spooler, else the default folder.
		/// </summary>
		public IEbicsContactFolder GetContactFolder()
		{
			IEbicsContactFolder hContactFolder;
			string sContactFolderPath = GetArg(ARG_CONTACTFOLDER);
			if (!string.IsNullOrEmpty(sContactFolderPath))
			{
				hContactFolder = new EbicsContactFolder(sContactFolderPath, null);
			}
			else if (!string.IsNullOrEmpty(EbicsConfig.ContactFolderPath))
			{
				hContactFolder = EbicsContactFolder.Default;
			}
			else if (!string.IsNullOrEmpty(EbicsConfig.SpoolerFolderPath))
			{
				// GetSpoolerFolder cannot return null here, because the configured spooler path
				// was just checked as non-empty.
				hContactFolder = new EbicsFileSpoolerContactFolder(GetSpoolerFolder(GetSpoolerCredentials()), null);
			}
			else
			{
				hContactFolder = EbicsContactFolder.Default;
			}
			return hContactFolder;
		}

		public EbicsContact GetContact() // ext: -contactfile, -contactguid, -contactname
		{
			string sContactFilePath = GetArg(ARG_CONTACTFILE);
			string sContactGuid = GetArg(ARG_CONTACTGUID);
			string sContactName = GetArg(ARG_CONTACTNAME);

			// A contact file wins over a GUID, and a GUID wins over a name; only the first one
			// given is used.
			if (!string.IsNullOrEmpty(sContactFilePath))
			{
				EbicsContact hContact = EbicsContact.Load(sContactFilePath);
				if (hContact == null)
				{
					LogError(null, "Failed to load EbicsContact from " + sContactFilePath + "!");
					m_nReturnCode = RC_CONTACTNOTFOUND;
				}
				return hContact;
			}
			else
			{
				IEbicsContactFolder hContactFolder = GetContactFolder();
				if (!string.IsNullOrEmpty(sContactGuid))
				{
					Guid hContactGuid;
					// A malformed GUID is reported as RC_INVALIDARGS rather than
					// RC_CONTACTNOTFOUND.
					if (!Guid.TryParse(sContactGuid, out hContactGuid))
					{
						LogError(null, "Invalid ContactGuid specification " + sContactGuid + "!");
						m_nReturnCode = RC_INVALIDARGS;
						return null;
					}
					EbicsContact hContact = hContactFolder.FindByGuid(hContactGuid);
					if (hContact == null)
					{
						LogError(null, "EbicsContact with ContactGuid " + sContactGuid + " not found!");
						m_nReturnCode = RC_CONTACTNOTFOUND;
					}
					return hContact;
				}
				else if (!string.IsNullOrEmpty(sContactName))
				{
					EbicsContact hContact = hContactFolder.FindByName(sContactName);
					if (hContact == null)
					{
						LogError(null, "EbicsContact with ContactName " + sContactName + " not found!");
						m_nReturnCode = RC_CONTACTNOTFOUND;
					}
					return hContact;
				}
				else
				{
					// When no selector option is given, the result is null and ReturnCode is left
					// unchanged, so the caller must tell this apart from a failed lookup.
					return null;
				}
			}
		}

		/// <summary>
		/// aContact must be non-null. On success the returned medium is still selected and
		/// authenticated, and it has not been released.
		/// </summary>
		public IEbicsSecurityMedium AuthenticateContact(EbicsContact aContact)
		{
			string sPassword = GetArg(ARG_CONTACTPASSWORD);
			IEbicsSecurityMedium hSecurityMedium = aContact.CreateSecurityMedium();
			if (!hSecurityMedium.Select(aContact.SecurityMediumID))
			{
				LogError(aContact.ContactName, "SecurityMedium " + aContact.SecurityMediumID + " not found!");
				LogError(aContact.ContactName, EbicsSecurityMediumError.GetErrorText(aContact.SecurityMediumType, aContact.SecurityMediumID, hSecurityMedium.LastError));
				// The medium is released on each failure path before null is returned.
				hSecurityMedium.Release();
				m_nReturnCode = RC_SECURITYMEDIUMNOTFOUND;
				return null;
			}
			else
			{
				bool bAuthenticationSuccessful;
				// Without a password, only a Class 2 reader that takes the PIN on the device can
				// continue; any other medium ends with RC_PASSWORDREQUIRED.
				if (sPassword == null)
				{
					IEbicsSecurityMediumClass2 hClass2 = hSecurityMedium as IEbicsSecurityMediumClass2;
					if (hClass2 != null && hClass2.IsClass2)
					{ // der Klasse_2_Leser erzwingt das Eingeben einer PIN am Gerät
						// The prompt goes to standard error, as do all messages from LogError.
						Console.Error.WriteLine("Bitte geben Sie jetzt die PIN am Chipkartenleser ein.");
						bAuthenticationSuccessful = hClass2.AuthenticateSecure();
					}
					else
					{
						LogError(aContact.ContactName, "Password for SecurityMedium required!");
						hSecurityMedium.Release();
						m_nReturnCode = RC_PASSWORDREQUIRED;
						return null;
					}
				}
				else
				{ // normales Authenticate
					bAuthenticationSuccessful = hSecurityMedium.Authenticate(sPassword);
				}
				// A rejected password or PIN returns null but does not set ReturnCode.
				if (!bAuthenticationSuccessful)
				{
					LogError(aContact.ContactName, "Authentication of SecurityMedium failed!");
					LogError(aContact.ContactName, EbicsSecurityMediumError.GetErrorText(aContact.SecurityMediumType, aContact.SecurityMediumID, hSecurityMedium.LastError));
					hSecurityMedium.Release();
					return null;
				}
			}
			return hSecurityMedium;
		}

		#endregion Spooler and Contact

		#region Logging

		public void LogError(string sContactName, string sMessage)
		{
			// For example, contact "Bank1" with message "X" writes "Bank1", a newline, then "X",
			// both to standard error and to the log.
			if (!string.IsNullOrEmpty(sContactName))
			{
				sMessage = sContactName + Environment.NewLine + sMessage;
			}
			Console.Error.WriteLine(sMessage);
			m_aLog.Message(sMessage);
		}

		public AppLogging Log { get { return m_aLog; } }
		#endregion Logging
	}
}
