/*
 * Declares the acquirer initialisation server record, serialized as "aisd", whose condition codes
 * depend on direction. The acquirer number is mandatory in any direction, and the init public key
 * and init server address are mandatory only for In. The contact address, remark, two dates and
 * status are listed as optional for both In and Out. AcquirerInitServerDataStatus reuses the same
 * element name and carries a subset of these fields.
 */
using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container
{
    [Ep2XmlItem(Name = "aisd")]
    public class AcquirerInitServerData : Ep2Container
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
        [Ep2XmlItem(Name = "AcqCctAddr")]
        public AcquirerContactAddress AcquirerContactAddress { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// This key and the server address below are the only fields here with neither an Out nor
        /// an Any condition code.
        /// </summary>
        [MaxLength(283)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "AcqInitPubKey")]
        public byte[] InitPublicKey { get; set; }

        [StringLength(255)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
        [Ep2XmlItem(Name = "AdminRem")]
        public string AdminRemark { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "CommAddrAcqInitSrv")]
        public CommunicationAddress InitServerCommunicationAddress { get; set; }

        /// <summary>
        /// The date is kept as a string and checked by ValidateDateTimeOffset against the yyyyMMdd
        /// format, so it carries no time of day.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
        [Ep2XmlItem(Name = "ConfActivDate")]
        public string ConfigurationActivationDate { get; set; }

        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
        [Ep2XmlItem(Name = "DataLastChDate")]
        public string DataLastChangeDate { get; set; }

        /// <summary>
        /// The property is nullable so the optional status can be absent. RangeAttribute accepts
        /// null and otherwise limits the value to 0, 1 or 2.
        /// </summary>
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
        [Ep2XmlItem(Name = "DataStatus")]
        public short? DataStatus { get; set; }
    }
}
