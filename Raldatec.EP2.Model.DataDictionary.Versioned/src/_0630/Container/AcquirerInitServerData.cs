/*
 * Describes the acquirer init server data container ("aisd"), where requirements vary by message
 * direction. The acquirer ID is mandatory both ways, while the init public key and the init server
 * address are mandatory only for In. The contact address, remark, dates and status are declared
 * optional separately for In and for Out.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
    [Ep2XmlItem(Name = "aisd")]
    public class AcquirerInitServerData : Ep2Container
    {
        /// <summary>
        /// Two condition codes, one for In and one for Out, stand in place of a single Any entry.
        /// </summary>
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
        /// Only In requires the init public key; no condition code is declared for Out.
        /// </summary>
        [MaxLength(304)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "AcqInitPubKey")]
        public byte[] InitPublicKey { get; set; }

        [StringLength(255)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
        [Ep2XmlItem(Name = "AdminRem")]
        public string AdminRemark { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "CommAddrAcqInitSrv")]
        public CommunicationAddress InitServerCommunicationAddress { get; set; }

        /// <summary>
        /// The string must parse under the format yyyyMMdd, meaning eight digits: a four-digit year
        /// followed by a two-digit month and a two-digit day.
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
        /// Nullable, so the status can be absent; a value that is present must lie between 0 and 2
        /// inclusive.
        /// </summary>
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
        [Ep2XmlItem(Name = "DataStatus")]
        public short? DataStatus { get; set; }
    }
}
