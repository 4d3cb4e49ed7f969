using System;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Security.Cryptography;

namespace FIBUExport.Connectivity
{
    /// <summary>
    /// Class for encrypting sensitive data such as passwords
    /// </summary>
	public class DataProtect
	{
		#region static methods
		/// <summary>
		/// Encrypts a text using Encrypt method. Returns the crypted data as byte array.
		/// </summary>
		public static byte [] EncryptText ( string plainText, string pw )
		{
			return Encrypt (Util.ConvertStringToBytes ( plainText ), pw );
		}
		/// <summary>
		/// Decrypts a text using Decrypt method. Returns the decrypted text as string.
		/// </summary>
		public static string DecryptText ( byte [] enc, string pw )
		{
			return Util.ConvertBytesToString ( Decrypt ( enc, pw ) );
		}
		/// <summary>
		/// Encrypt data using Rijndael.
		/// </summary>
		/// <param name="pw">password for encryption (pw != null)</param>
		/// <param name="plain">data to be encrypted</param>
		/// <returns> crypted data</returns>
		public static byte [] Encrypt ( byte [] plain, string pw )
		{
			CryptoData cd = new CryptoData ();
			cd.setRandomSalt ();
			string password = "x/f-r.a2" + pw + "";
			byte [] cipher = cd.encryptData ( plain, password );
			byte [] hash = MD5.Create ().ComputeHash ( Util.ConvertStringToBytes ( password ) );
			int length = cd.RandomSalt.Length;
			byte [] crypted = new byte [ cipher.Length + length + 16 ];
			System.Array.Copy ( cipher, crypted, cipher.Length );
			System.Array.Copy ( cd.RandomSalt, 0, crypted, cipher.Length, length );
			System.Array.Copy ( hash, 0, crypted, cipher.Length + length, hash.Length );

			return crypted;
		}
		/// <summary>
		/// Decrypts data using Rijndael. Throws InvalidPasswordException if wrong password has been entered.
		/// </summary>
		/// <param name="pw">password for decryption</param>
		/// <param name="enc">data to be decrypted</param>
		/// <returns>decrypted data</returns>
		public static byte [] Decrypt ( byte [] enc, string pw )
		{
			CryptoData cd = new CryptoData ();
			string password = "x/f-r.a2" + pw + "";

			byte [] hashIn = new byte [ 16 ];

			System.Array.Copy ( enc, enc.Length - 16, hashIn, 0, 16 );

			byte [] hash = MD5.Create ().ComputeHash ( Util.ConvertStringToBytes ( password ) );

			for ( int i = 0; i < 16; i++ )
			{
				if ( hashIn [ i ] != hash [ i ] )
				{
					//compatibility fix for old crypted set-password files
					if ( enc.Length == 48 )
					{
						return DecryptTripleDES ( enc, pw );
					}
					else
					{
						throw new InvalidPasswordException ();
					}
				}
			}

			int saltLength = cd.RandomSalt.Length;
			int encryptedLength = enc.Length - saltLength - 16;
			System.Array.Copy ( enc, encryptedLength, cd.RandomSalt, 0, saltLength );

			byte [] cryptedData = new byte [ encryptedLength ];
			System.Array.Copy ( enc, cryptedData, encryptedLength );
			cd.CryptedDataBase64 = Convert.ToBase64String ( cryptedData );


			return cd.decryptData ( password );
		}
      
        
		/// <summary>
		/// Decrypts data using Tripple-DES.
		/// </summary>
		/// <param name="pw">password for decryption</param>
		/// <param name="enc">data to be decrypted</param>
		/// <returns>decrypted data</returns>
		public static byte [] DecryptTripleDES ( byte [] enc, string pw )
		{

			TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider ();

			SHA1 sha1 = SHA1.Create ();

			string password = "x/f-r.a2" + pw + "";
			byte [] key = sha1.ComputeHash ( System.Text.Encoding.ASCII.GetBytes ( password ) );
			byte [] keyCompleted = new byte [ 24 ];

			for ( int i = 0 ; i < 24 ; i++ )
			{
				if ( i < 20 )
				{
					keyCompleted [ i ] = key [ i ];
				}
				else
				{
					keyCompleted [ i ] = key [ i - 20 ];
				}
			}

			byte [] iv = new byte [ 8 ];

			tdes.Mode = CipherMode.CBC;
			tdes.Padding = PaddingMode.None;
			ICryptoTransform decryptor = tdes.CreateDecryptor ( keyCompleted, iv );

			byte [] decrypted = decryptor.TransformFinalBlock ( enc, 0, enc.Length - 16);

			MD5 md5Provider = MD5.Create ();

			byte [] hash = md5Provider.ComputeHash ( decrypted );

			for ( int i = 0 ; i < 16 ; i++ )
			{
				if ( hash [ i ] != enc [ enc.Length - 16 + i ] )
				{
					throw new InvalidPasswordException ();
				}
			}

			return decrypted;
		}
		#endregion static methods
	}
}
