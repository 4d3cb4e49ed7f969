/*
 * Turns a farm license's typed values into a single Base64 string and back. The five-argument
 * constructor stores the values and calls GenerateLicense, which encrypts each value separately,
 * puts the results into a small XML document, and encrypts that markup again into LicenseData. The
 * string constructor runs the reverse path through ReadLicense: decrypt the outer layer, parse the
 * XML, decrypt each element and convert it back to its type. Encrypt and Decrypt build their key
 * from the same static fields, so a license string can only be read with the settings it was
 * written with.
 */
using System;
using System.Text;
using FENSAREX.SharePoint.WinApp.SPEM;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Xml;

namespace FENSAREX.SharePoint.WinApp.SPEM.Configurator
{
  public class EnvFarmInfo
  {
    #region license encryption staff

    /// <summary>
    /// Encrypt and Decrypt rebuild the key and IV from these fields on every call, so changing any
    /// of them makes every existing license string unreadable.
    /// </summary>
    private static string passPhrase = "<pass-phrase>";
    private static string saltValue = "<salt-value>";
    private static string hashAlgorithm = "SHA1";
    private static int passwordIterations = 1;
    private static string initVector = "IV_PLACEHOLDER16"; // must be 16 bytes
    private static int keySize = 256;

    /// <summary>
    /// Reverses Encrypt by Base64-decoding the input, deriving the same key and IV, and reading
    /// through a CBC decrypting stream. The buffer can be sized to the ciphertext because padded
    /// plaintext is never longer than its ciphertext. Only decryptedByteCount bytes become UTF-8
    /// text. Input that is not valid Base64 throws FormatException.
    /// </summary>
    private static string Decrypt(string cipherText)
    {
      byte[] initVectorBytes = Encoding.ASCII.GetBytes(initVector);
      byte[] saltValueBytes = Encoding.ASCII.GetBytes(saltValue);

      byte[] cipherTextBytes = Convert.FromBase64String(cipherText);
      PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, saltValueBytes, hashAlgorithm, passwordIterations);
      // keySize / 8 gives 256 / 8 = 32 key bytes.
      byte[] keyBytes = password.GetBytes(keySize / 8);

      System.Security.Cryptography.RijndaelManaged symmetricKey = new System.Security.Cryptography.RijndaelManaged();
      symmetricKey.Mode = System.Security.Cryptography.CipherMode.CBC;

      System.Security.Cryptography.ICryptoTransform decryptor = symmetricKey.CreateDecryptor(keyBytes, initVectorBytes);

      System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(cipherTextBytes);
      System.Security.Cryptography.CryptoStream cryptoStream = new System.Security.Cryptography.CryptoStream(memoryStream, decryptor, System.Security.Cryptography.CryptoStreamMode.Read);

      byte[] plainTextBytes = new byte[cipherTextBytes.Length];
      int decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);

      memoryStream.Close();
      cryptoStream.Close();

      return Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);
    }

    /// <summary>
    /// Encodes the text as UTF-8 and pads it to the 16-byte Rijndael block. For example, the
    /// one-byte text "5" becomes one 16-byte block, which is a 24-character Base64 string. A null
    /// argument throws ArgumentNullException from GetBytes.
    /// </summary>
    private static string Encrypt(string plainText)
    {
      byte[] initVectorBytes = Encoding.ASCII.GetBytes(initVector);
      byte[] saltValueBytes = Encoding.ASCII.GetBytes(saltValue);

      byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);

      PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, saltValueBytes, hashAlgorithm, passwordIterations);
      byte[] keyBytes = password.GetBytes(keySize / 8);
      System.Security.Cryptography.RijndaelManaged symmetricKey = new System.Security.Cryptography.RijndaelManaged();
      symmetricKey.Mode = System.Security.Cryptography.CipherMode.CBC;

      System.Security.Cryptography.ICryptoTransform encryptor = symmetricKey.CreateEncryptor(keyBytes, initVectorBytes);

      System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
      System.Security.Cryptography.CryptoStream cryptoStream = new System.Security.Cryptography.CryptoStream(memoryStream, encryptor, System.Security.Cryptography.CryptoStreamMode.Write);
      cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
      // FlushFinalBlock writes the last padded block; without it, ToArray would miss that block
      // and Decrypt would fail.
      cryptoStream.FlushFinalBlock();

      byte[] cipherTextBytes = memoryStream.ToArray();

      memoryStream.Close();
      cryptoStream.Close();

      return Convert.ToBase64String(cipherTextBytes);
    }
    #endregion license encryption staff

    /// <summary>
    /// Leaves every property at its default, with LicenseData null; nothing is generated or read.
    /// </summary>
    public EnvFarmInfo()
    {
    }

    /// <summary>
    /// LicenseData is produced at once, so a null key or email throws here through Encrypt.
    /// </summary>
    public EnvFarmInfo(string strEnvKey, int iServerCount, string strEnvEmail, DateTime oDateMaintExp, DateTime oDateProdExp)
    {
      FarmKey = strEnvKey;
      ServerCount = iServerCount;
      Email = strEnvEmail;

      DateMaintExpired = oDateMaintExp;
      DateProdExpired = oDateProdExp;

      GenerateLicense();
    }

    /// <summary>
    /// Every property is filled from the string. Malformed input surfaces as exceptions from
    /// decryption, XML parsing or number conversion.
    /// </summary>
    public EnvFarmInfo(string strLicData)
    {
      LicenseData = strLicData;

      ReadLicense();
    }

    #region data members

    public string FarmKey { get; set; }
    /// <summary>
    /// Count of the servers the license must correlate with.
    /// </summary>
    public int ServerCount { get; set; }
    public string Email { get; set; }
    public DateTime DateMaintExpired { get; set; }
    public DateTime DateProdExpired { get; set; }
    public string LicenseData { get; set; }

    #endregion data members

    #region internal logic functions

    /// <summary>
    /// Dates are stored as Ticks so they round-trip exactly, but their DateTimeKind is not kept.
    /// Each value is encrypted on its own before the whole document is encrypted again, so readers
    /// must undo both layers.
    /// </summary>
    private void GenerateLicense()
    {
      string strEnvKeyEncrypted = Encrypt(FarmKey);
      string strEnvCntEncrypted = Encrypt(ServerCount.ToString());
      string strEnvEmailEncrypted = Encrypt(Email);

      string strEnvDateMaintEncrypted = Encrypt(DateMaintExpired.Ticks.ToString());
      string strEnvDateProdEncrypted = Encrypt(DateProdExpired.Ticks.ToString());

      XmlDocument xmlLicense = new XmlDocument();

      XmlElement rootElement = xmlLicense.CreateElement("LD");
      xmlLicense.AppendChild(rootElement);

      XmlElement e1 = xmlLicense.CreateElement("FK");
      rootElement.AppendChild(e1);
      XmlElement e2 = xmlLicense.CreateElement("SC");
      rootElement.AppendChild(e2);
      XmlElement e3 = xmlLicense.CreateElement("MD");
      rootElement.AppendChild(e3);
      XmlElement e4 = xmlLicense.CreateElement("XD");
      rootElement.AppendChild(e4);
      XmlElement e5 = xmlLicense.CreateElement("EM");
      rootElement.AppendChild(e5);


      XmlText envKey = xmlLicense.CreateTextNode(strEnvKeyEncrypted);
      e1.AppendChild(envKey);
      XmlText envCnt = xmlLicense.CreateTextNode(strEnvCntEncrypted);
      e2.AppendChild(envCnt);
      XmlText envDateMaintExp = xmlLicense.CreateTextNode(strEnvDateMaintEncrypted);
      e3.AppendChild(envDateMaintExp);
      XmlText envDateProdExp = xmlLicense.CreateTextNode(strEnvDateProdEncrypted);
      e4.AppendChild(envDateProdExp);
      XmlText envEmail = xmlLicense.CreateTextNode(strEnvEmailEncrypted);
      e5.AppendChild(envEmail);

      // OuterXml gives the markup without added whitespace, and this string is the outer layer's
      // plaintext.
      string xmlPrunedString = xmlLicense.OuterXml;

      LicenseData = Encrypt(xmlPrunedString);
    }

    /// <summary>
    /// Depends on the element names written by GenerateLicense.
    /// </summary>
    private void ReadLicense()
    {
      string strXMLdata = Decrypt(LicenseData);

      XmlDocument k = new XmlDocument();
      k.LoadXml(strXMLdata);

      string strEnvKeyEncr = XmlUtils.GetNodeStringValue("LD/FK", k);
      string strEnvCntEncr = XmlUtils.GetNodeStringValue("LD/SC", k);
      string strEnvDateExpEncr = XmlUtils.GetNodeStringValue("LD/MD", k);
      string strEnvDateProdExpEncr = XmlUtils.GetNodeStringValue("LD/XD", k);
      string strEnvEmailEncr = XmlUtils.GetNodeStringValue("LD/EM", k);

      string strEnvKey = Decrypt(strEnvKeyEncr);
      string strEnvCnt = Decrypt(strEnvCntEncr);
      string strEnvDateExp = Decrypt(strEnvDateExpEncr);
      string strEnvDateProdExp = Decrypt(strEnvDateProdExpEncr);
      string strEnvEmail = Decrypt(strEnvEmailEncr);

      FarmKey = strEnvKey;
      // A count or tick value that is not numeric throws FormatException here or below. new
      // DateTime(ticks) returns Kind Unspecified.
      ServerCount = Convert.ToInt32(strEnvCnt);
      Email = strEnvEmail;

      DateMaintExpired = new DateTime(Convert.ToInt64(strEnvDateExp));
      DateProdExpired = new DateTime(Convert.ToInt64(strEnvDateProdExp));
    }

    #endregion internal logic functions
  }
}
