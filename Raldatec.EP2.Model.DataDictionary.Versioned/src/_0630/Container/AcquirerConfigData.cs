/*
 * Defines the acquirer configuration container written as the "acd" XML element. Each property
 * pairs DataAnnotations limits with an EP2 condition code and the XML item name it maps to, and
 * every property here is mandatory in any direction. The PAN receipt key is an encrypted element
 * whose re-encryption finds its key index through the StaticKeyPanReceiptIndex property,
 * referenced with nameof so that a rename stays consistent.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
    [Ep2XmlItem(Name = "acd")]
    public class AcquirerConfigData : Ep2Container
    {
        /// <summary>
        /// MaxLength caps the public key at 304 bytes; shorter arrays pass, and the data-submission
        /// key below has the same cap.
        /// </summary>
        [MaxLength(304)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqAuthPubKey")]
        public byte[] AuthPublicKey { get; set; }

        [MaxLength(304)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqDSubPubKey")]
        public byte[] DataSubPublicKey { get; set; }

        /// <summary>
        /// The upper bound has eleven digits, beyond the int range, which is why this is a long;
        /// 99999999999 passes and 100000000000 fails.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Accepts 0 to 9999, so 10000 fails Range validation.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqIniInt")]
        public int InitInterval { get; set; }

        /// <summary>
        /// Matches a six-digit 24-hour time laid out as HHmmss, such as 235959; 240000 and 126000
        /// fail, and because the whole group is optional an empty string also matches.
        /// </summary>
        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqIniTime")]
        public string InitTime { get; set; }

        /// <summary>
        /// Allows at most 48 characters, each in U+0000–U+007E or U+00A0–U+00FF, so a euro sign
        /// (U+20AC) fails.
        /// </summary>
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqName")]
        public string Name { get; set; }

        /// <summary>
        /// Nested containers carry ValidateEp2Container instead of scalar limits, as does the
        /// data-submission server address below.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CommAddrAcqAuthSrv")]
        public CommunicationAddress AuthServerCommunicationAddress { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CommAddrAcqDSubSrv")]
        public CommunicationAddress DataSubServerCommunicationAddress { get; set; }

        /// <summary>
        /// Mandatory, Reencrypted
        /// The Static Key PAN Receipt Encryption Key packed into an Ep2EncryptedDataElement.
        /// </summary>
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 16)]
        [Ep2EncryptedDataElement(XPath = "//ep2:acd/ep2:StatKeyPANRct",
            Reencrypt = true,
            ReencryptionKeyType = Security.KeyType.StaticKeyPanReceiptEncryptionKey,
            Options = Security.EncryptionOption.StaticKeyPanReceipt,
            ReencryptionKeyIndexPropertyName = nameof(StaticKeyPanReceiptIndex))]
        [Ep2XmlItem(Name = "StatKeyPANRct")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public Ep2EncryptedDataElement<byte[]> StaticKeyPanReceipt { get; set; }

        /// <summary>
        /// Mandatory
        /// The Static Key PAN Receipt Encryption Key index.
        /// </summary>
        [MaxLength(1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "StatKeyPANRctInd")]
        public byte[] StaticKeyPanReceiptIndex { get; set; }
    }
}
