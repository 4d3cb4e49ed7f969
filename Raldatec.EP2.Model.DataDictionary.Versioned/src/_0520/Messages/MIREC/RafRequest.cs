/*
 * Defines the body of a reconciliation advice file request, written as the rafreq XML element.
 * Each property carries its XML item name, a mandatory or optional condition and a value check.
 * ReconciliationAdviceFileRequestMessage wraps one instance.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.MIREC
{
    [Ep2XmlItem(Name = "rafreq")]
    public class RafRequest : Ep2Container
    {
        #region Properties enumerated in messages.xsd

        /// <summary>
        /// Written as an XML attribute with an empty namespace. As a non-nullable short, an unset
        /// value is 0, which lies inside the four-digit range.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespacePrefix = "", NamespaceString = "")]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// The range bounds are doubles and cap the ID at eleven digits, so 100000000000 fails.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        [Range(0d, 99999999999d)]
        public Int64 AcquirerId { get; set; }

        /// <summary>
        /// One to eight upper-case letters or digits, then exactly seven digits, giving 8 to 15
        /// characters. AB1234567 matches as AB plus 1234567, and ab1234567 fails.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctID")]
        [RegularExpression("^[A-Z0-9]{1,8}[0-9]{7}$")]
        public string MerchantId { get; set; }

        /// <summary>
        /// ValidateDateTimeOffset checks this string against the yyyyMMdd pattern.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PeEndDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string PeriodEndDate { get; set; }
        
        /// <summary>
        /// Optional and nullable, so an absent value reads as null.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "PMSID")]
        [Range(0d, 99999999999d)]
        public Int64? PmsId { get; set; }

        #endregion
    }
}
