/*
 * Models the "acd" acquirer configuration container as a set of properties, each mapped to an XML
 * element name by Ep2XmlItem and marked Mandatory by Ep2ConditionCode. Value rules come from
 * DataAnnotations attributes, and the two CommunicationAddress children carry
 * ValidateEp2Container.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container
{
    [Ep2XmlItem(Name = "acd")]
    public class AcquirerConfigData : Ep2Container
    {
        [Ep2XmlItem(Name = "AcqAuthPubKey")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [MaxLength(283)]
        public byte[] AuthPublicKey { get; set; }


        [Ep2XmlItem(Name = "AcqDSubPubKey")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [MaxLength(283)]
        public byte[] DataSubPublicKey { get; set; }


        [Ep2XmlItem(Name = "AcqID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0, 99999999999L)]
        public long AcquirerId { get; set; }


        [Ep2XmlItem(Name = "AcqIniInt")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0, 9999)]
        public int InitInterval { get; set; }


        [Ep2XmlItem(Name = "AcqIniTime")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        public string InitTime { get; set; }


        [Ep2XmlItem(Name = "AcqName")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string Name { get; set; }


        [Ep2XmlItem(Name = "CommAddrAcqAuthSrv")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [ValidateEp2Container]
        public CommunicationAddress AuthServerCommunicationAddress { get; set; }


        [Ep2XmlItem(Name = "CommAddrAcqDSubSrv")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [ValidateEp2Container]
        public CommunicationAddress DataSubServerCommunicationAddress { get; set; }


    }
}
