/*
 * Declares the version 0700 acquirer configuration container. Every property is bound to an XML
 * element by Ep2XmlItem and marked mandatory, and the scalar and byte-array fields carry
 * DataAnnotations length, range or pattern limits. Two nested CommunicationAddress containers are
 * marked with ValidateEp2Container, and one encrypted field is linked to a sibling key index for
 * re-encryption.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    [Ep2XmlItem(Name = "acd")]
    public class AcquirerConfigData : Ep2Container
    {
        [Ep2XmlItem(Name = "AcqAuthPubKey")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [MaxLength(304)]
        public byte[] AuthPublicKey { get; set; }

        [Ep2XmlItem(Name = "AcqDSubPubKey")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [MaxLength(304)]
        public byte[] DataSubPublicKey { get; set; }

        [Ep2XmlItem(Name = "AcqID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0, 99999999999)]
        public long AcquirerId { get; set; }

        [Ep2XmlItem(Name = "AcqIniInt")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0, 9999)]
        public int InitInterval { get; set; }

        [Ep2XmlItem(Name = "AcqIniTime")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        public string InitTime { get; set; }

        [Ep2XmlItem(Name = "AcqName")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string Name { get; set; }

        [Ep2XmlItem(Name = "CommAddrAcqAuthSrv")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [ValidateEp2Container]
        public CommunicationAddress AuthServerCommunicationAddress { get; set; }

        [Ep2XmlItem(Name = "CommAddrAcqDSubSrv")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [ValidateEp2Container]
        public CommunicationAddress DataSubServerCommunicationAddress { get; set; }

        [Ep2XmlItem(Name = "KeyPANRctDOL")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [MaxLength(128)]
        public byte[] KeyPANReceiptDOL { get; set; }

        [Ep2XmlItem(Name = "KeyPANRctDOLInd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [MaxLength(1)]
        public byte[] KeyPANReceiptDOLIndex { get; set; }

        [Ep2XmlItem(Name = "KeyPANRctInd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [MaxLength(1)]
        public byte[] KeyPanReceiptIndex { get; set; }

        [Ep2XmlItem(Name = "KeyPANRctTrm")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2EncryptedDataElement(XPath = "//ep2:acd/ep2:KeyPANRctTrm", Options = EncryptionOption.KeyPanReceiptTrm, ReencryptionKeyIndexPropertyName = nameof(KeyPanReceiptIndex), Reencrypt = true, ReencryptionKeyType = KeyType.KeyPanReceiptAcquirer)]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 24)]
        public Ep2EncryptedDataElement<byte[]> KeyPanReceiptTerminal { get; set; }
    }
}
