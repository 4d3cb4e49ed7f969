/*
 * Models the "aisd" acquirer init server container, whose condition codes are split by
 * Direction.In and Direction.Out. The contact address, remark, dates and status carry Optional
 * codes for both directions. The init public key and init server address are Mandatory for In and
 * have no Out code. AcquirerId has a single Mandatory code with no direction.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container
{
    [Ep2XmlItem(Name = "aisd")]
    public class AcquirerInitServerData : Ep2Container
    {
        [Ep2XmlItem(Name = "AcqCctAddr")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
        [ValidateEp2Container]
        public AcquirerContactAddress AcquirerContactAddress { get; set; }


        [Ep2XmlItem(Name = "AcqID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0, 99999999999L)]
        public long AcquirerId { get; set; }


        [Ep2XmlItem(Name = "AcqInitPubKey")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.In)]
        [MaxLength(283)]
        public byte[] InitPublicKey { get; set; }


        [Ep2XmlItem(Name = "AdminRem")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
        [StringLength(255)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string AdminRemark { get; set; }


        [Ep2XmlItem(Name = "CommAddrAcqInitSrv")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.In)]
        [ValidateEp2Container]
        public CommunicationAddress InitServerCommunicationAddress { get; set; }


        [Ep2XmlItem(Name = "ConfActivDate")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
        public string ConfigurationActivationDate { get; set; }


        [Ep2XmlItem(Name = "DataLastChDate")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
        public string DataLastChangeDate { get; set; }


        [Ep2XmlItem(Name = "DataStatus")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
        public short? DataStatus { get; set; }


    }
}
