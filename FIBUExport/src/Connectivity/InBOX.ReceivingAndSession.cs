using System;
using FIBUExport.Configuration.ConnectivityFolder;

namespace FIBUExport.Connectivity
{
	/// <summary>
	/// The receiving and session members of the inBOX connector. inBOX delivers e-documents only
	/// (SupportedFunctions is READ_DOC), so statements and ESR files are not supported, like
	/// UploadFile.
	/// </summary>
	public partial class InBOX
	{
		public Result ReceiveMT940Data(string targetFileName, ReceivingOptions options = null)
		{
			throw new NotSupportedException();
		}

		public Result ReceiveMT942Data(string targetFileName, ReceivingOptions options = null)
		{
			throw new NotSupportedException();
		}

		public Result ReceiveESR(string targetFileName, ReceivingOptions options = null)
		{
			throw new NotSupportedException();
		}

		public void ChangePassword(CryptoData encryptedCredentials, string oldPassword, string newPassword)
		{
			InBOXConfig.ChangePassword(encryptedCredentials, oldPassword, newPassword);
		}

		public void Abort()
		{
		}
	}
}
