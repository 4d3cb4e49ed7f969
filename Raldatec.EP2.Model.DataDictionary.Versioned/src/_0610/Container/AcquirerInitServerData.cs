/*
 * Describes the "aisd" container for an acquirer's initialisation-server data. It can carry an
 * optional contact address and remark, two yyyyMMdd date strings, and a data status. Most
 * condition codes are tagged with a direction. The init-server address and public key are
 * mandatory only for Direction.In and have no Out rule, while the acquirer ID is mandatory with no
 * direction.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container
{
    [Ep2XmlItem(Name = "aisd")]
    public class AcquirerInitServerData : Ep2Container
    {
        /// <summary>
        /// The container is optional in both directions, but once present its own mandatory fields
        /// are checked.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
        [Ep2XmlItem(Name = "AcqCctAddr")]
        public AcquirerContactAddress AcquirerContactAddress { get; set; }

        [StringLength(255)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
        [Ep2XmlItem(Name = "AdminRem")]
        public string AdminRemark { get; set; }

        [Range(0, 9.9999999999e+10)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// The dates are kept as strings and must parse with the exact "yyyyMMdd" pattern: eight
        /// digits, year first.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
        [Ep2XmlItem(Name = "ConfActivDate")]
        public string ConfigurationActivationDate { get; set; }

        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
        [Ep2XmlItem(Name = "DataLastChDate")]
        public string DataLastChangeDate { get; set; }

        /// <summary>
        /// There is only an In rule and no Out entry, unlike the optional fields above, which list
        /// both directions.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "CommAddrAcqInitSrv")]
        public CommunicationAddress InitServerCommunicationAddress { get; set; }

        [MaxLength(283)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "AcqInitPubKey")]
        public byte[] InitPublicKey { get; set; }

        /// <summary>
        /// Nullable, so the field can be absent, and when set it must be 0, 1 or 2.
        /// </summary>
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
        [Ep2XmlItem(Name = "DataStatus")]
        public short? DataStatus { get; set; }
    }
}
