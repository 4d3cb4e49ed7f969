/*
 * Defines the rafreq container for ReconciliationAdviceFileRequestMessage: acquirer, merchant and
 * period-end date are Mandatory, while message number and PmsId are Optional.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.MIREC
{
    [Ep2XmlItem(Name = "rafreq")]
    public class RafRequest : Ep2Container
    {
        #region Properties

        /// <summary>
        /// Written as the msgnum XML attribute with no namespace rather than as a child element; an
        /// unset short stays 0, which lies inside 0 to 9999.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// The eleven-digit upper bound 99999999999 exceeds int.MaxValue, hence long.
        /// </summary>
        [Range(0d, 99999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// The whole value must match: one to eight letters or digits, then seven digits, so 8 to
        /// 15 characters; AB1234567 passes.
        /// </summary>
        [RegularExpression(@"^[A-Z0-9]{1,8}[0-9]{7}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctID")]
        public string MerchantId { get; set; }

        /// <summary>
        /// Kept as a string and checked against the yyyyMMdd pattern rather than held as a date
        /// type.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PeEndDate")]
        public string PeriodEndDate { get; set; }

        /// <summary>
        /// Optional, and a nullable long, so an absent value reads as null.
        /// </summary>
        [Range(0d, 99999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "PMSID")]
        public long? PmsId { get; set; }

        #endregion
    }
}
