/*
 * Holds the "rafreq" fields: an optional message number written as an XML attribute, then acquirer
 * ID, merchant ID, period end date and an optional nullable PMSID as elements. Each field pairs an
 * Ep2 condition code and XML name with a DataAnnotations rule that bounds its value.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;


using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.MIREC
{
    [Ep2XmlItem(Name = "rafreq")]
    public class RafRequest : Ep2Container
    {
        #region DataElement

        /// <summary>
        /// Written as an attribute with an empty namespace. Because it is a non-nullable short, an
        /// unset value is 0, which the 0 to 9999 range accepts.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        #endregion // DataElement

        #region DataElement

        /// <summary>
        /// The eleven-digit upper bound does not fit in an int, so Range uses its double overload,
        /// and the property is a long so it can hold such values.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        [Range(0, 99999999999)]
        public long AcquirerId { get; set; }

        #endregion // DataElement

        #region DataElement

        /// <summary>
        /// Takes eight to fifteen uppercase letters or digits that end in seven digits; for
        /// example, "AB1234567" is two letters plus seven digits. The prefix may itself contain
        /// digits.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctID")]
        [RegularExpression("^[A-Z0-9]{1,8}[0-9]{7}$")]
        public string MerchantId { get; set; }
        #endregion // DataElement

        #region DataElement

        /// <summary>
        /// Kept as a string and checked against the yyyyMMdd format, so a valid value is eight
        /// digits of year, month and day with no time part.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PeEndDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string PeriodEndDate { get; set; }
        #endregion // DataElement

        #region DataElement

        /// <summary>
        /// Optional and nullable, so an unset value reads as absent rather than 0.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PMSID")]
        [Range(0, 99999999999)]
        public long? PmsId { get; set; }

        #endregion // DataElement
    }
}
