/*
 * Defines the errntf container, whose only mandatory field is an error code limited to 0–9999,
 * alongside optional acquirer, merchant, PMS, POS, processing center and terminal identifiers.
 * Each property pairs an Ep2XmlItem element name with DataAnnotations limits and an
 * Ep2ConditionCode tag.
 */
#region

using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

#endregion

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages
{
    /// <summary>
    /// Every identifier here is optional. The numeric ones are nullable, and Range does not reject
    /// null. ErrorCode is a plain int, so it always holds a value, and its default of 0 lies inside
    /// its range.
    /// </summary>
    [Ep2XmlItem(Name = "errntf")]
    public class ErrorNotification
        : Ep2Container
    {
        #region Properties

        /// <summary>
        ///     Acquirer ID.
        /// </summary>
        [Ep2XmlItem(Name = "AcqID")]
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public long? AcquirerId { get; set; }

        /// <summary>
        ///     Error code.
        /// </summary>
        [Ep2XmlItem(Name = "ErrCode")]
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public int ErrorCode { get; set; }

        /// <summary>
        /// Accepts the empty string, or 8 to 15 characters whose last seven are digits. For
        /// example, A1234567 matches (one leading character plus seven digits), while 1234567 does
        /// not.
        /// </summary>
        [Ep2XmlItem(Name = "MctID")]
        [RegularExpression(@"(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public string MerchantId { get; set; }

        /// <summary>
        /// The upper bound exceeds int, so RangeAttribute's double constructor is chosen.
        /// 99999999999 (11 digits) passes and 100000000000 fails.
        /// </summary>
        [Ep2XmlItem(Name = "PMSID")]
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public long? PmsId { get; set; }

        /// <summary>
        ///     POS ID.
        /// </summary>
        [Ep2XmlItem(Name = "POSID")]
        [Range(0, 999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public long? PosId { get; set; }

        /// <summary>
        ///     Processing center ID.
        /// </summary>
        [Ep2XmlItem(Name = "SCID")]
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public long? SCId { get; set; }

        /// <summary>
        ///     Terminal ID.
        /// </summary>
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression(@"(^$)|(^[A-Z0-9]{4}[0-9]{4}$)")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public string TerminalId { get; set; }

        #endregion
    }
}
