/*
 * Describes one acquirer's configuration as the "acd" container: its authorisation and
 * data-submission server addresses, their public keys, an encrypted receipt key with its key
 * index, the initialisation schedule, a name and an ID. Each property's attributes give its XML
 * item name, whether it is mandatory and its value limits. Nested address containers carry
 * ValidateEp2Container, so their own attribute rules are checked as well.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container
{
    [Ep2XmlItem(Name = "acd")]
    public class AcquirerConfigData : Ep2Container
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CommAddrAcqAuthSrv")]
        public CommunicationAddress AuthServerCommunicationAddress { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CommAddrAcqDSubSrv")]
        public CommunicationAddress DataSubServerCommunicationAddress { get; set; }

        /// <summary>
        /// The XPath repeats the container name "acd" and the item name "StatKeyPANRct", so
        /// renaming either Ep2XmlItem breaks it unless the XPath changes too. The index property is
        /// linked by nameof, so renaming that property keeps the link. The plaintext may be at most
        /// 16 bytes.
        /// </summary>
        [Ep2EncryptedDataElement(XPath = "//ep2:acd/ep2:StatKeyPANRct",
                                 ReencryptionKeyIndexPropertyName = nameof(StaticKeyPanReceiptIndex), 
                                 Options = EncryptionOption.StaticKeyPanReceipt,
                                 ReencryptionKeyType = KeyType.StaticKeyPanReceiptEncryptionKey, 
                                 Reencrypt = true)]
        [Ep2XmlItem(Name = "StatKeyPANRct")]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public Ep2EncryptedDataElement<byte[]> StaticKeyPanReceipt { get; set; }

        /// <summary>
        /// At most one byte, the key index that the encrypted receipt key above refers to.
        /// </summary>
        [MaxLength(1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "StatKeyPANRctInd")]
        public byte[] StaticKeyPanReceiptIndex { get; set; }

        /// <summary>
        /// Inclusive range, so 0 and 9999 both pass and 10000 fails.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqIniInt")]
        public int InitInterval { get; set; }

        /// <summary>
        /// Six digits as hours, minutes and seconds on a 24-hour clock, or an empty string:
        /// "235959" passes, while "240000" and "236000" fail.
        /// </summary>
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqIniTime")]
        public string InitTime { get; set; }

        /// <summary>
        /// Allows up to 48 characters from U+0000 to U+007E and from U+00A0 to U+00FF, and "*" lets
        /// an empty string pass.
        /// </summary>
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqName")]
        public string Name { get; set; }

        /// <summary>
        /// Both public keys are byte arrays of at most 283 bytes.
        /// </summary>
        [MaxLength(283)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqAuthPubKey")]
        public byte[] AuthPublicKey { get; set; }

        [MaxLength(283)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqDSubPubKey")]
        public byte[] DataSubPublicKey { get; set; }

        /// <summary>
        /// The range is given as a double, so the largest accepted ID is 99,999,999,999, which is
        /// eleven digits.
        /// </summary>
        [Range(0, 9.9999999999e+10)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }
    }
}
