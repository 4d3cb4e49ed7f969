// Stand-in for the Subsembly EBICS library's security media: a key file guarded by a PBKDF2 password hash
// (one line "salt:hash", both Base64, HMAC-SHA1, 1000 rounds, 20 bytes). No card readers in this stand-in.
using System;
using System.IO;
using System.Security.Cryptography;

namespace Subsembly.EBICS
{
	public interface IEbicsSecurityMedium
	{
		int LastError { get; }
		bool Select(string sSecurityMediumID);
		bool Authenticate(string sPassword);
		void Release();
	}

	/// <summary>A class 2 card reader, where the PIN is typed on the device.</summary>
	public interface IEbicsSecurityMediumClass2 : IEbicsSecurityMedium
	{
		bool IsClass2 { get; }
		bool AuthenticateSecure();
	}

	public static class EbicsSecurityMediumError
	{
		public const int NoError = 0;
		public const int MediumNotFound = 1;
		public const int UnknownMediumType = 2;
		public const int InvalidMedium = 3;
		public const int NotSelected = 4;
		public const int WrongPassword = 5;

		public static string GetErrorText(string sSecurityMediumType, string sSecurityMediumID, int nError)
		{
			string sMedium = sSecurityMediumType + " " + sSecurityMediumID;
			switch (nError)
			{
				case NoError: return sMedium + ": no error.";
				case MediumNotFound: return sMedium + ": security medium not found.";
				case UnknownMediumType: return sMedium + ": unknown security medium type.";
				case InvalidMedium: return sMedium + ": not a valid key file.";
				case NotSelected: return sMedium + ": no security medium selected.";
				case WrongPassword: return sMedium + ": wrong password.";
				default: return sMedium + ": error " + nError + ".";
			}
		}
	}

	class EbicsKeyFileSecurityMedium : IEbicsSecurityMedium
	{
		string m_sType;
		string m_sBaseFolder;
		byte[] m_vSalt;
		byte[] m_vHash;

		public EbicsKeyFileSecurityMedium(string sType, string sBaseFolder)
		{
			m_sType = sType;
			m_sBaseFolder = sBaseFolder;
		}

		public int LastError { get; private set; }

		public bool Select(string sSecurityMediumID)
		{
			Release();
			if (!string.Equals(m_sType, "File", StringComparison.OrdinalIgnoreCase))
			{
				return Fail(EbicsSecurityMediumError.UnknownMediumType);
			}
			string sPath = m_sBaseFolder != null && sSecurityMediumID != null ? Path.Combine(m_sBaseFolder, sSecurityMediumID) : sSecurityMediumID;
			if (string.IsNullOrEmpty(sPath) || !File.Exists(sPath))
			{
				return Fail(EbicsSecurityMediumError.MediumNotFound);
			}
			string[] vParts = File.ReadAllText(sPath).Trim().Split(':');
			try
			{
				if (vParts.Length != 2) return Fail(EbicsSecurityMediumError.InvalidMedium);
				m_vSalt = Convert.FromBase64String(vParts[0]);
				m_vHash = Convert.FromBase64String(vParts[1]);
			}
			catch (FormatException)
			{
				return Fail(EbicsSecurityMediumError.InvalidMedium);
			}
			LastError = EbicsSecurityMediumError.NoError;
			return true;
		}

		public bool Authenticate(string sPassword)
		{
			if (m_vHash == null)
			{
				return Fail(EbicsSecurityMediumError.NotSelected);
			}
			byte[] vHash;
			using (Rfc2898DeriveBytes aKdf = new Rfc2898DeriveBytes(sPassword, m_vSalt, 1000))
			{
				vHash = aKdf.GetBytes(m_vHash.Length);
			}
			int nDiff = 0;
			for (int i = 0; i < vHash.Length; ++i) nDiff |= vHash[i] ^ m_vHash[i];
			if (nDiff != 0)
			{
				return Fail(EbicsSecurityMediumError.WrongPassword);
			}
			LastError = EbicsSecurityMediumError.NoError;
			return true;
		}

		public void Release()
		{
			m_vSalt = null;
			m_vHash = null;
		}

		bool Fail(int nError)
		{
			LastError = nError;
			return false;
		}
	}
}
