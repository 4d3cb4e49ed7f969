/*
 * Defines the configuration data request container, element cfgdatareq, whose ConfigDataObject
 * value decides which identifier is required: two nested conditions make MerchantId mandatory for
 * an admin-data request and TerminalId mandatory for a terminal-configuration request, each
 * matched against an enum member name.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.COI
{
    using System.ComponentModel.DataAnnotations;
    using System.Xml;

    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    [Ep2XmlItem(Name = "cfgdatareq")]
    public class ConfigDataRequest : Ep2Container
    {
        /// <summary>
        /// Applies when ConfigDataObject names AD, compared case-insensitively through ToUpper; a
        /// null ConfigDataObject reads as empty and returns false.
        /// </summary>
        public class WhenAdminDataRequest : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Versioned.Common.Ep2Container instance)
            {
                if (!(instance is ConfigDataRequest))
                {
                    return false;
                }

                return (((ConfigDataRequest)instance).ConfigDataObject ?? string.Empty).ToUpper().Equals(Unversioned.DataElements.ConfigDataObject.AD.ToString());
            }
        }

        /// <summary>
        /// Same test as WhenAdminDataRequest but against TCD; for example "tcd" upper-cases to
        /// "TCD" and applies, while null or "AD" does not.
        /// </summary>
        public class WhenTrmCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Versioned.Common.Ep2Container instance)
            {
                if (!(instance is ConfigDataRequest))
                {
                    return false;
                }

                return (((ConfigDataRequest)instance).ConfigDataObject ?? string.Empty).ToUpper().Equals(Unversioned.DataElements.ConfigDataObject.TCD.ToString());
            }
        }

        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "msgnum", NamespaceString = "", NamespacePrefix = "", NodeType = XmlNodeType.Attribute)]
        public short MessageNumber { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Nullable, so an absent communication type stays null instead of reading as 0.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "CommType")]
        public short? CommunicationType { get; set; }

        /// <summary>
        /// At most eight ASCII letters; an empty string passes the pattern but then matches neither
        /// condition.
        /// </summary>
        [StringLength(8)]
        [RegularExpression("^[A-Za-z]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "ConfDataObj")]
        public string ConfigDataObject { get; set; }

        /// <summary>
        /// Nullable though mandatory, so a missing value can be told apart from 0.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "DataReqType")]
        public short? DataRequestType { get; set; }

        /// <summary>
        /// Empty, or one to eight uppercase letters or digits followed by exactly seven digits, 8
        /// to 15 characters in all; for example ABC1234567 is ABC plus 1234567.
        /// </summary>
        [RegularExpression(@"(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)")]
        [Ep2ConditionCode(typeof(WhenAdminDataRequest), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctID")]
        public string MerchantId { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        /// <summary>
        /// Empty, or exactly eight characters: four uppercase letters or digits, then four digits,
        /// as in AB120001.
        /// </summary>
        [RegularExpression(@"(^$)|(^[A-Z0-9]{4}[0-9]{4}$)")]
        [Ep2ConditionCode(typeof(WhenTrmCnfData), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
