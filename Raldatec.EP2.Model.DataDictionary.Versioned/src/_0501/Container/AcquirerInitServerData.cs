/*
 * Declares the "aisd" container for an acquirer's initialisation server data. It holds the
 * acquirer ID, the init public key and the init server's communication address, plus optional
 * contact, remark, date and status fields. Each property pairs data-annotation limits with an
 * Ep2XmlItem element name and Ep2ConditionCode presence rules given per Direction. A field can
 * therefore be mandatory in one direction and optional, or not listed at all, in the other.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container
{
    [Ep2XmlItem(Name = "aisd")]
    public class AcquirerInitServerData : Ep2Container
    {
        #region properties

        [ValidateEp2Container]
        [Ep2XmlItem(Name = "AcqCctAddr")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In, Deviations.None)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out, Deviations.None)]
        public AcquirerContactAddress AcquirerContactAddress { get; set; }

        /// <summary>
        /// The upper bound 99999999999 has 11 digits and is beyond the Int32 range, hence long; a
        /// negative ID fails the range check.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2XmlItem(Name = "AcqID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public long AcquirerId { get; set; }

        /// <summary>
        /// The key may be at most 283 bytes; a rule is declared only for Direction.In, with none
        /// for Out.
        /// </summary>
        [MaxLength(283)]
        [Ep2XmlItem(Name = "AcqInitPubKey")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.In, Deviations.None)]
        public byte[] InitPublicKey { get; set; }

        /// <summary>
        /// The pattern accepts only characters U+0000–U+007E and U+00A0–U+00FF, so DEL and
        /// U+0080–U+009F are rejected. The * lets an empty string match, and StringLength caps the
        /// text at 255 characters.
        /// </summary>
        [StringLength(255)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2XmlItem(Name = "AdminRem")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In, Deviations.None)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out, Deviations.None)]
        public string AdminRemark { get; set; }

        [ValidateEp2Container]
        [Ep2XmlItem(Name = "CommAddrAcqInitSrv")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.In, Deviations.None)]
        public CommunicationAddress InitServerCommunicationAddress { get; set; }

        /// <summary>
        /// The date is stored as a string, not a date type, and the attribute is given the yyyyMMdd
        /// layout: a four-digit year, then a two-digit month and a two-digit day.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2XmlItem(Name = "ConfActivDate")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In, Deviations.None)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out, Deviations.None)]
        public string ConfigurationActivationDate { get; set; }

        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2XmlItem(Name = "DataLastChDate")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In, Deviations.None)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out, Deviations.None)]
        public string DataLastChangeDate { get; set; }

        /// <summary>
        /// The field is nullable so the element can be absent. Range(0, 2) accepts 0, 1 or 2, and
        /// DataAnnotations passes the range check when no value is set.
        /// </summary>
        [Range(0, 2)]
        [Ep2XmlItem(Name = "DataStatus")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In, Deviations.None)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out, Deviations.None)]
        public short? DataStatus { get; set; }

        #endregion properties
    }
}
