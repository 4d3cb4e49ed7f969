/*
 * Marks a property as an encrypted EP2 data element and stores its XML location and re-encryption
 * settings; it does no work itself.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.Security;
using System;
using System.Xml.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class Ep2EncryptedDataElementAttribute : Attribute
    {
        public Ep2EncryptedDataElementAttribute()
        {
            NamespacePrefix = "ep2";
            Namespace = Constants.Ep2XmlNamespace;
        }

        public XNamespace Namespace { get; private set; }

        public string NamespacePrefix { get; set; }

        private string namespaceString;

        public string NamespaceString {
            get { return namespaceString; }
            set
            {
                namespaceString = value;
                // The string converts implicitly to an XNamespace, so Namespace follows the last
                // NamespaceString set; before any set it keeps the constructor's default.
                Namespace = namespaceString;
            }
        }

        public string XPath { get; set; }

        public bool Reencrypt { get; set; }

        public EncryptionOption Options { get; set; }

        public bool DoNotDecrypt { get; set; }

        public string ReencryptionKeyIndexPropertyName { get; set; }

        public KeyType ReencryptionKeyType { get; set; }
    }
}
