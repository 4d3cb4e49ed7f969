using System;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Configuration;
using System.Security;

namespace FENSAREX.SharePoint.WinApp.SPEM.Configurator 
{
	/// <summary>
	/// This class  impersonates a user.
	/// </summary>
	public class Impersonator 
	{  
		/// <summary>
		/// Null until Impersonate is called, so Undo must only follow a call to Impersonate.
		/// </summary>
		private WindowsImpersonationContext impersonationContext;

		[DllImport("advapi32.dll", SetLastError = true)]
		private static extern bool LogonUser(string lpszUsername,string lpszDomain,string lpszPassword,int dwLogonType,int dwLogonProvider,ref IntPtr phToken);
		[DllImport("kernel32.dll", CharSet = CharSet.Auto)]
		private static extern bool CloseHandle(IntPtr handle);

		private string username = string.Empty;
		private string password = string.Empty;
		private string domain = string.Empty;

		/// <summary>
		/// default constructor which will impersonate a windows user (using the credentials stored in the config file)
		/// </summary>
		protected internal Impersonator()
		{
			AppSettingsReader reader = new AppSettingsReader();
			
			// Reads three appSettings keys. AppSettingsReader.GetValue throws
			// InvalidOperationException if a key is missing.
			this.domain = (string)reader.GetValue("Impersonater.ListAdmin.Domain", typeof(string));

			this.username = (string)reader.GetValue("Impersonater.ListAdmin.UserName", typeof(string));
			
            this.password = (string)reader.GetValue("Impersonater.ListAdmin.Password", typeof(string));
		}

		/// <summary>
		/// custom constructor which will impersonate another user
		/// </summary>
		/// <param name="username"></param>
		/// <param name="domain"></param>
		/// <param name="password"></param>
		protected internal Impersonator(string username, string domain, string password)
		{
			this.username = username;

			this.domain = domain;

			this.password = password;
		}

		/// <summary>
		/// Implement  the impersonation.
		/// </summary>
		protected internal void Impersonate()
		{
			impersonationContext=Logon().Impersonate();
		}
		
		/// <summary>
		/// Creates a new user token.
		/// </summary>
		/// <returns></returns>
		private WindowsIdentity Logon()
		{
			IntPtr token=new IntPtr(0);
			token=IntPtr.Zero;

			// Network logon with the default provider (0). On failure the Win32 error code is put
			// into the exception message.
			bool logonSuccessfull = LogonUser(this.username,this.domain,this.password,(int) LogonType.Network,0,ref token);

			if(!logonSuccessfull)
			{
				int error = Marshal.GetLastWin32Error();
				throw new Exception("User logon failed. Error Number: " + error);
			}

			WindowsIdentity wi=new WindowsIdentity(token);
			CloseHandle(token);

			return wi;
		}

		/// <summary>
		/// Reverts the impersonation process.
		/// </summary>
		protected internal void Undo()
		{
			impersonationContext.Undo();
		}
	}//class ends
}//namespace ends
