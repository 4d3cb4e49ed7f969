/*
 * Defines the "cfgdatareq" container, which names the requested configuration object by a
 * letters-only code of at most eight characters. Two nested conditions make further identifiers
 * mandatory depending on that code. MerchantId is required when the code is AD and TerminalId when
 * it is TCD. Both comparisons upper-case the code first and compare it with the enum member name.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.COI
{
    [Ep2XmlItem(Name = "cfgdatareq")]
    public class ConfigDataRequest : Ep2Container
    {
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CommType")]
        public short? CommunicationType { get; set; }

        /// <summary>
        /// The regex also matches an empty string, so emptiness is left to the mandatory condition
        /// code.
        /// </summary>
        [StringLength(8)]
        [RegularExpression(pattern: @"^[A-Za-z]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "ConfDataObj")]
        public string ConfigDataObject { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "DataReqType")]
        public short? DataRequestType { get; set; }

        /// <summary>
        /// Accepts empty or one to eight uppercase letters or digits followed by exactly seven
        /// digits, e.g. "AB1234567" (two plus seven).
        /// </summary>
        [RegularExpression(pattern: @"(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)")]
        [Ep2ConditionCode(typeof(WhenAdminDataRequest), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctID")]
        public string MerchantId { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        /// <summary>
        /// Accepts empty or four uppercase letters or digits followed by four digits, e.g.
        /// "AB121234".
        /// </summary>
        [RegularExpression(pattern: @"(^$)|(^[A-Z0-9]{4}[0-9]{4}$)")]
        [Ep2ConditionCode(typeof(WhenTrmCnfData), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// ToUpper lets "ad" or "Ad" match the AD member name, which then makes MerchantId
        /// mandatory.
        /// </summary>
        public class WhenAdminDataRequest : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // A null ConfigDataObject reads as empty, so this condition returns false and
                // the mandatory ConfigDataObject reports it.
                return instance is ConfigDataRequest configDataRequest && (configDataRequest.ConfigDataObject ?? string.Empty).ToUpper().Equals(Unversioned.DataElements.ConfigDataObject.AD.ToString());
            }
        }

        /// <summary>
        /// Same pattern as WhenAdminDataRequest: "tcd" upper-cases to "TCD", matches, and
        /// TerminalId becomes mandatory.
        /// </summary>
        public class WhenTrmCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                return instance is ConfigDataRequest configDataRequest && (configDataRequest.ConfigDataObject ?? string.Empty).ToUpper().Equals(Unversioned.DataElements.ConfigDataObject.TCD.ToString());
            }
        }
    }
}
