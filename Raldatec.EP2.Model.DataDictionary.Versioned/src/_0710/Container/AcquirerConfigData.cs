/*
 * Holds one acquirer's configuration as the XML container "acd", with each property's XML name,
 * mandatory or optional status and value limits declared in attributes rather than code. Standard
 * data annotations bound lengths, numeric ranges and text patterns. The two communication
 * addresses are nested containers marked for their own validation. One element, the terminal
 * receipt key, is encrypted and re-encrypted with an acquirer key whose index is read from another
 * property of this same object.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    [Ep2XmlItem(Name = "acd")]
    public class AcquirerConfigData : Ep2Container
    {
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqAuthPubKey")]
        [MaxLength(304)]
        public byte[] AuthPublicKey { get; set; }


        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqDSubPubKey")]
        [MaxLength(304)]
        public byte[] DataSubPublicKey { get; set; }


        /// <summary>
        /// The upper bound has eleven digits, which is past int's maximum of 2147483647, so the
        /// property is a long; the long literal binds to RangeAttribute's double overload.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }


        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqIniInt")]
        public int InitInterval { get; set; }

        /// <summary>
        /// Accepts six digits read as 24-hour HHMMSS: "235959" passes, while "240000" fails on the
        /// hour and "126000" on the minutes. The whole group is optional, so an empty string also
        /// matches.
        /// </summary>
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqIniTime")]
        public string InitTime { get; set; }


        /// <summary>
        /// The class admits code points 0x00–0x7E and 0xA0–0xFF, and the pipe inside the brackets
        /// is just one more literal, so 0x7F–0x9F are rejected. StringLength separately caps the
        /// name at 48 characters.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqName")]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [StringLength(48)]
        public string Name { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CommAddrAcqAuthSrv")]
        public CommunicationAddress AuthServerCommunicationAddress { get; set; }


        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CommAddrAcqDSubSrv")]
        public CommunicationAddress DataSubServerCommunicationAddress { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "KeyPANRctDOL")]
        [MaxLength(128)]
        public byte[] KeyPANReceiptDOL { get; set; }


        /// <summary>
        /// MaxLength(1) limits this index to a single byte.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "KeyPANRctDOLInd")]
        [MaxLength(1)]
        public byte[] KeyPANReceiptDOLIndex { get; set; }


        /// <summary>
        /// KeyPanReceiptTerminal's re-encryption attribute names this property via nameof, so that
        /// link stays compile-checked if the property is renamed.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "KeyPANRctInd")]
        [MaxLength(1)]
        public byte[] KeyPanReceiptIndex { get; set; }

        /// <summary>
        /// The XPath repeats the class element name "acd" and this item's name "KeyPANRctTrm", so
        /// renaming either XML name also requires editing this string. The plaintext may be at most
        /// 24 bytes.
        /// </summary>
        [Ep2XmlItem(Name = "KeyPANRctTrm")]
        [Ep2EncryptedDataElement(
            XPath = "//ep2:acd/ep2:KeyPANRctTrm",
            Reencrypt = true,
            ReencryptionKeyType = KeyType.KeyPanReceiptAcquirer,
            Options = EncryptionOption.KeyPanReceiptTrm,
            ReencryptionKeyIndexPropertyName = nameof(KeyPanReceiptIndex))]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 24)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public Ep2EncryptedDataElement<byte[]> KeyPanReceiptTerminal { get; set; }

        /// <summary>
        /// Unlike the mandatory DOLs above, this and the following reservation list are optional,
        /// each capped at 128 bytes.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AcqTCDOLFollow")]
        [MaxLength(128)]
        public byte[] AcquirerTransactionCertificateDataObjectListFollowOn { get; set; }


        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AcqTCDOLRes")]
        [MaxLength(128)]
        public byte[] AcquirerTransactionCertificateDataObjectListReservation { get; set; }
    }
}
