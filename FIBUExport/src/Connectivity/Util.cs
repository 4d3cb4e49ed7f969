/*
 * Static helpers for the connectivity code: file protection through ProtectedData, SHA-1 checks of
 * bundled binaries, random password generation, simple key=value parsing, and conversion between
 * strings and bytes at one byte per character.
 */
using FIBUExport.Common;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace FIBUExport.Connectivity
{
    public class Util
    {
        private static byte[] optionalEntropy = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 
                                                                0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

        /// <summary>
        /// Reads the whole file into memory, protects it under the chosen scope and writes the
        /// result. An empty input still leaves an empty output file, because Create runs before the
        /// read.
        /// </summary>
        public static void protectFile(string inputFile, string outputFile, DataProtectionScope dataProtectionScope)
        {
            using (System.IO.FileStream fs = System.IO.File.OpenRead(inputFile))
            {
                using (System.IO.FileStream fout = System.IO.File.Create(outputFile))
                {

                    byte[] dataToProtect = new byte[fs.Length];
                    if (fs.Read(dataToProtect, 0, dataToProtect.Length) > 0)
                    {
                        byte[] protectedData = ProtectedData.Protect(dataToProtect, optionalEntropy, dataProtectionScope);
                        fout.Write(protectedData, 0, protectedData.Length);
                    }
                }
            }
        }

        /// <summary>
        /// Reverses protectFile. ProtectedData.Unprotect throws CryptographicException if the data
        /// was protected under another user or machine scope or with different entropy.
        /// </summary>
        public static void unprotectFile(string inputFile, string outputFile, DataProtectionScope dataProtectionScope)
        {
            using (System.IO.FileStream fs = System.IO.File.OpenRead(inputFile))
            {
                using (System.IO.FileStream fout = System.IO.File.Create(outputFile))
                {

                    byte[] dataToProtect = new byte[fs.Length];
                    if (fs.Read(dataToProtect, 0, dataToProtect.Length) > 0)
                    {
                        byte[] protectedData = ProtectedData.Unprotect(dataToProtect, optionalEntropy, dataProtectionScope);
                        fout.Write(protectedData, 0, protectedData.Length);
                    }
                }
            }
        }

        /// <summary>
        /// The comparison is exact and case-sensitive, so the expected value must be in the same
        /// format GetSHA1Hash returns; a mismatch throws.
        /// </summary>
        public static void checkHash(string fileName, string sha1Hash)
        {
            string calcSha1Hash = global::FIBUExport.Common.Util.GetSHA1Hash(fileName);
            if (calcSha1Hash != sha1Hash)
            {
                throw new Exception(string.Format("File {0} does not match excpected Hash. Expected {1} but found {2}!", fileName, sha1Hash, calcSha1Hash));
            }
        }

        /// <summary>
        /// Each character is the random byte modulo the 75-character alphabet. For example, byte
        /// 200 gives 200 % 75 = 50, and index 50 is 'N', because digits fill 0–10, lower case 11–36
        /// and upper case 37–62. A length below 1 returns an empty string.
        /// </summary>
        public static string GetRandomPassword(int length)
        {
            const string pwd_chars = "01234567890" +
                                       "abcdefghijklmnopqrstuvwxyz" +
                                       "ABCDEFGHIJKLMNOPQRSTUVWXYZ" +
                                       "?!-+:;/()=*$";

            StringBuilder sb = new StringBuilder(length);
            byte[] random;

            if (length < 1)
            {
                random = new byte[1];
            }
            else
            {
                random = new byte[length];
            }

            RNGCryptoServiceProvider rnd = new RNGCryptoServiceProvider();
            rnd.GetBytes(random);

            for (int i = 0; i < length; ++i)
            {
                sb.Append(pwd_chars[random[i] % pwd_chars.Length]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Each line is split on '=', and only lines with exactly one '=' are kept, so section
        /// headers and blank lines are skipped. Keys and values are not trimmed, so "Host = x"
        /// gives the key "Host " and the value " x".
        /// </summary>
        public static SerializableDictionary<string, string> parseIniFile(string iniFileName)
        {
            SerializableDictionary<string, string> iniParameters = new SerializableDictionary<string,string>();

            using (System.IO.StreamReader sr = new System.IO.StreamReader(iniFileName))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    string[] token = line.Split('=');
                    if (token.Length == 2)
                    {
                        iniParameters.Add(token[0], token[1]);
                    }
                }
            }

            return iniParameters;
        }

        /// <summary>
        /// Maps one char to one byte. Convert.ToByte(char) throws OverflowException for any char
        /// above 255, so only text in that range converts.
        /// </summary>
        public static byte[] ConvertStringToBytes(string text)
        {
            byte[] result = new byte[text.Length];
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = Convert.ToByte(text[i]);
            }

            return result;
        }

        /// <summary>
        /// The reverse of ConvertStringToBytes: each byte becomes the char with the same code, and
        /// the string is built by repeated concatenation.
        /// </summary>
        public static string ConvertBytesToString(byte[] bytes)
        {
            string result = string.Empty;
            foreach (byte b in bytes)
            {
                result += Convert.ToChar(b);
            }
            return result;
        }

        /// <summary>
        /// Checks the FTP library DLL in the given folder against a fixed hash and throws if it
        /// does not match.
        /// </summary>
        public static void CheckFTPnetLibHash(string filePath)
        {
            Connectivity.Util.checkHash(System.IO.Path.Combine(filePath,"edtFTPnetPRO.dll"),"79F504DCE1BD3B74C37B14FE6E57FC1E6395F7FA");
        }
    }
}
