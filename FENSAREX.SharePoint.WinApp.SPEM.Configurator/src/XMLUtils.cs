/*
 * XmlUtils wraps XmlDocument calls for adding attributes, text and CDATA children and for reading
 * them back. Its readers return an empty string instead of throwing when a value is missing or has
 * another node kind. XUtils turns strings into Base64 ciphertext and back with Rijndael in CBC
 * mode, deriving the key from its static fields. Encrypt and Decrypt must see the same field
 * values for a round trip to work.
 */
using System;
using System.Text;
using System.Xml;

namespace FENSAREX.SharePoint.WinApp.SPEM.Configurator
{
    public class XmlUtils
    {
        #region protected

        /// <summary>
        /// xmlNode must belong to a document: its OwnerDocument creates the attribute, and that is
        /// null when xmlNode is an XmlDocument itself. An existing attribute with the same name is
        /// replaced by Append.
        /// </summary>
        protected internal static void AddAttribute(string strName, string strValue, XmlNode xmlNode)
        {
            XmlAttribute oAttr = xmlNode.OwnerDocument.CreateAttribute(strName);
            oAttr.Value = strValue;
            xmlNode.Attributes.Append(oAttr);
        }

        /// <summary>
        /// Appends a new child element named strName and puts strValue in it as a CDATA section,
        /// which GetCDataStringValue reads back. Calling it again with the same name adds a sibling
        /// rather than updating the first element.
        /// </summary>
        protected internal static void AddCDataNode(string strName, string strValue, XmlNode xmlNode)
        {
            XmlElement oElement = xmlNode.OwnerDocument.CreateElement(strName);
            xmlNode.AppendChild(oElement);

            XmlCDataSection oData = xmlNode.OwnerDocument.CreateCDataSection(strValue);
            oElement.AppendChild(oData);
        }

        /// <summary>
        /// Like AddCDataNode, but stores strValue as an escaped text node, the form that
        /// GetNodeStringValue and GetNodeTextValue expect.
        /// </summary>
        protected internal static void AddTextNode(string strName, string strValue, XmlNode xmlNode)
        {
            XmlElement oElement = xmlNode.OwnerDocument.CreateElement(strName);
            xmlNode.AppendChild(oElement);

            XmlText xmlText = xmlNode.OwnerDocument.CreateTextNode(strValue);
            oElement.AppendChild(xmlText);
        }

        protected internal static string GetAttributeValue(string strAttrName, XmlNode xmlNode)
        {
            try
            {
                // A missing attribute makes the indexer return null, and the resulting exception
                // is caught, so absence and an empty value both come back as an empty string.
                return xmlNode.Attributes[strAttrName].Value;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Evaluates strXPath against the whole document and returns the first matching node's
        /// first child as text. No match, an empty element, or a first child that is not an XmlText
        /// (a CDATA section or a child element, for example) gives an empty string.
        /// </summary>
        protected internal static string GetNodeStringValue(string strXPath, XmlDocument xmlDoc)
        {
            XmlNode xmlNode = xmlDoc.SelectSingleNode(strXPath);
            if (xmlNode != null)
            {
                try
                {
                    XmlText xmlText = (XmlText)xmlNode.ChildNodes[0];
                    return xmlText.Value;
                }
                catch
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Overload that evaluates strXPath relative to xmlParent, so a relative path only searches
        /// below that element.
        /// </summary>
        protected internal static string GetNodeStringValue(string strXPath, XmlElement xmlParent)
        {
            XmlNode xmlNode = xmlParent.SelectSingleNode(strXPath);
            if (xmlNode != null)
            {
                try
                {
                    XmlText xmlText = (XmlText)xmlNode.ChildNodes[0];
                    return xmlText.Value;
                }
                catch
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Reads a node that has already been selected; null gives an empty string. With mixed
        /// content only the first child is read, so text after a nested element is ignored.
        /// </summary>
        protected internal static string GetNodeTextValue(XmlNode xmlNode)
        {
            if (xmlNode != null)
            {
                try
                {
                    XmlText xmlText = (XmlText)xmlNode.ChildNodes[0];
                    return xmlText.Value;
                }
                catch
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Counterpart of AddCDataNode. The first child must be a CDATA section, so a node holding
        /// plain text, or a null node, yields an empty string.
        /// </summary>
        protected internal static string GetCDataStringValue(XmlNode xmlNode)
        {
            try
            {
                XmlCDataSection xmlCData = (XmlCDataSection)xmlNode.ChildNodes[0];
                return xmlCData.Value;
            }
            catch
            {
                return "";
            }
        }

        #endregion
    }

    /// <summary>
    /// Both Encrypt and Decrypt read these fields; changing any of them means strings encrypted
    /// earlier no longer decrypt to their original text.
    /// </summary>
    public class XUtils
    {
        private static string passPhrase = "PASSPHRASE_PLACEHOLDER"; // can be any string
        private static string saltValue = "SALT_PLACEHOLDER"; // can be any string
        private static string hashAlgorithm = "SHA1";
        private static int passwordIterations = 1; // can be any value
        private static string initVector = "PLACEHOLDER_IV16"; // must be 16 bytes
        private static int keySize = 256;

        protected internal static string Encrypt(string plainText)
        {
            byte[] initVectorBytes = Encoding.ASCII.GetBytes(initVector);
            byte[] saltValueBytes = Encoding.ASCII.GetBytes(saltValue);
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);

            System.Security.Cryptography.PasswordDeriveBytes password =
                new System.Security.Cryptography.PasswordDeriveBytes(passPhrase, saltValueBytes, hashAlgorithm, passwordIterations);

            // keySize / 8 = 256 / 8 = 32 key bytes, a 256-bit Rijndael key; the block size stays
            // at its default of 128 bits.
            byte[] keyBytes = password.GetBytes(keySize / 8);

            System.Security.Cryptography.RijndaelManaged symmetricKey = new System.Security.Cryptography.RijndaelManaged();

            symmetricKey.Mode = System.Security.Cryptography.CipherMode.CBC;

            System.Security.Cryptography.ICryptoTransform encryptor = symmetricKey.CreateEncryptor(keyBytes, initVectorBytes);

            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
            System.Security.Cryptography.CryptoStream cryptoStream = new System.Security.Cryptography.CryptoStream(memoryStream, encryptor, System.Security.Cryptography.CryptoStreamMode.Write);

            cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);

            // Writes the final padded block. Without it the last block would be missing from
            // memoryStream. Example: a 5-byte plaintext becomes one 16-byte block and 24 Base64
            // characters, while a 16-byte plaintext gains a full padding block, giving 32 bytes
            // and 44 characters.
            cryptoStream.FlushFinalBlock();

            byte[] cipherTextBytes = memoryStream.ToArray();

            memoryStream.Close();
            cryptoStream.Close();

            string cipherText = Convert.ToBase64String(cipherTextBytes);

            return cipherText;
        }

        protected internal static string Decrypt(string cipherText)
        {
            byte[] initVectorBytes = Encoding.ASCII.GetBytes(initVector);
            byte[] saltValueBytes = Encoding.ASCII.GetBytes(saltValue);
            // Malformed Base64 throws here, and nothing in this method catches it.
            byte[] cipherTextBytes = Convert.FromBase64String(cipherText);

            System.Security.Cryptography.PasswordDeriveBytes password =
                new System.Security.Cryptography.PasswordDeriveBytes(passPhrase, saltValueBytes, hashAlgorithm, passwordIterations);

            byte[] keyBytes = password.GetBytes(keySize / 8);

            System.Security.Cryptography.RijndaelManaged symmetricKey =
                new System.Security.Cryptography.RijndaelManaged();

            symmetricKey.Mode = System.Security.Cryptography.CipherMode.CBC;

            System.Security.Cryptography.ICryptoTransform decryptor =
                symmetricKey.CreateDecryptor(keyBytes, initVectorBytes);

            System.IO.MemoryStream memoryStream =
                new System.IO.MemoryStream(cipherTextBytes);

            System.Security.Cryptography.CryptoStream cryptoStream =
                new System.Security.Cryptography.CryptoStream(memoryStream, decryptor, System.Security.Cryptography.CryptoStreamMode.Read);

            // Plaintext is never longer than its padded ciphertext, so a buffer the size of
            // cipherTextBytes is large enough; decryptedByteCount then limits the string to the
            // bytes the read produced.
            byte[] plainTextBytes = new byte[cipherTextBytes.Length];

            int decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);

            memoryStream.Close();
            cryptoStream.Close();

            string plainText = Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);

            return plainText;
        }
    }
}
