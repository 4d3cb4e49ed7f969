/*
 * Defines the version 0600 acquirer configuration container, which is serialized as the XML
 * element "acd". It holds the acquirer's authorization and data-submission public keys, its ID,
 * its name, its initialization interval and time, the two server communication addresses, and a
 * receipt PAN field encrypted with a static key. Each property has data-annotation validation and
 * an Ep2XmlItem giving its XML name. Each is also marked mandatory for any direction with no
 * deviations. The encrypted receipt field refers to StaticKeyPanReceiptIndex by property name, so
 * the two must be kept together.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Security;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
    [Ep2XmlItem(Name = "acd")]
    public class AcquirerConfigData : Ep2Container
    {
        /// <summary>
        /// Each public key may hold at most 283 bytes.
        /// </summary>
        [MaxLength(283)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqAuthPubKey")]
        public byte[] AuthPublicKey { get; set; }

        [MaxLength(283)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqDSubPubKey")]
        public byte[] DataSubPublicKey { get; set; }

        /// <summary>
        /// The upper bound has eleven decimal digits, which is more than an int can hold, so the
        /// property is a long.
        /// </summary>
        [Range(0, 99_999_999_999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqIniInt")]
        public int InitInterval { get; set; }

        /// <summary>
        /// Accepts a 24-hour HHmmss time, so "235959" passes and "240000" fails. Because the whole
        /// group is optional, an empty string also matches.
        /// </summary>
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqIniTime")]
        public string InitTime { get; set; }

        /// <summary>
        /// The length limit is 48 characters, and the pattern allows only code points 0x00–0x7E and
        /// 0xA0–0xFF.
        /// </summary>
        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqName")]
        public string Name { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CommAddrAcqAuthSrv")]
        public CommunicationAddress AuthServerCommunicationAddress { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CommAddrAcqDSubSrv")]
        public CommunicationAddress DataSubServerCommunicationAddress { get; set; }

        /// <summary>
        /// The plaintext is at most 16 bytes. Re-encryption uses the key index held in
        /// StaticKeyPanReceiptIndex, and XPath finds the element as StatKeyPANRct under acd in the
        /// ep2 namespace.
        /// </summary>
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 16)]
        [Ep2EncryptedDataElement(Options = EncryptionOption.StaticKeyPanReceipt,
            Reencrypt = true, ReencryptionKeyType = KeyType.StaticKeyPanReceiptEncryptionKey,
            ReencryptionKeyIndexPropertyName = nameof(StaticKeyPanReceiptIndex),
            XPath = "//ep2:acd/ep2:StatKeyPANRct")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "StatKeyPANRct")]
        public Ep2EncryptedDataElement<byte[]> StaticKeyPanReceipt { get; set; }

        /// <summary>
        /// The index is at most one byte.
        /// </summary>
        [MaxLength(1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "StatKeyPANRctInd")]
        public byte[] StaticKeyPanReceiptIndex { get; set; }
    }
}
