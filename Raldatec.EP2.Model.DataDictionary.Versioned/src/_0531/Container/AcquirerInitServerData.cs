/*
 * Models the acquirer init server data container: the acquirer's numeric id, its init public key,
 * the communication address of its init server, an optional contact address, and optional
 * administrative remark, dates and status. Nested containers are marked ValidateEp2Container. The
 * Ep2ConditionCode attributes give separate In and Out rules, and the public key and server
 * address are Mandatory only for In.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container
{
    [Ep2XmlItem(Name = "aisd")]
    public class AcquirerInitServerData : Ep2Container
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In, Deviations.None)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out, Deviations.None)]
        [Ep2XmlItem(Name = "AcqCctAddr")]
        public AcquirerContactAddress AcquirerContactAddress { get; set; }

        /// <summary>
        /// Eleven nines exceeds int, so the double overload of RangeAttribute applies. Ids from 0
        /// to 99999999999 (at most 11 digits) pass, and negative ids fail.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// MaxLength on a byte array limits its element count, so a key longer than 283 bytes
        /// fails.
        /// </summary>
        [MaxLength(283)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.In, Deviations.None)]
        [Ep2XmlItem(Name = "AcqInitPubKey")]
        public byte[] InitPublicKey { get; set; }

        [StringLength(255)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In, Deviations.None)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out, Deviations.None)]
        [Ep2XmlItem(Name = "AdminRem")]
        public string AdminRemark { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.In, Deviations.None)]
        [Ep2XmlItem(Name = "CommAddrAcqInitSrv")]
        public CommunicationAddress InitServerCommunicationAddress { get; set; }

        /// <summary>
        /// Dates are kept as strings and checked against the yyyyMMdd format: a four-digit year,
        /// then two-digit month and day.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In, Deviations.None)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out, Deviations.None)]
        [Ep2XmlItem(Name = "ConfActivDate")]
        public string ConfigurationActivationDate { get; set; }

        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In, Deviations.None)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out, Deviations.None)]
        [Ep2XmlItem(Name = "DataLastChDate")]
        public string DataLastChangeDate { get; set; }

        /// <summary>
        /// The property is nullable, and RangeAttribute accepts null; a present value must be 0, 1
        /// or 2.
        /// </summary>
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In, Deviations.None)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out, Deviations.None)]
        [Ep2XmlItem(Name = "DataStatus")]
        public short? DataStatus { get; set; }
    }
}
