/*
 * Describes the cfgdatareq container, in which the requester names a configuration data object and
 * identifies itself by acquirer and SCID. Which further identifier is mandatory depends on that
 * object name. WhenAdminDataRequest requires MctID when the name matches the AD member of the
 * ConfigDataObject enum, and WhenTrmCnfData requires TrmID when it matches TCD. Both compare
 * without regard to case by uppercasing first.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;

using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

using ConfigDataObjectType = Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.ConfigDataObject;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.COI
{
    [Ep2XmlItem(Name = "cfgdatareq")]
    public class ConfigDataRequest : Ep2Container
    {
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CommType")]
        public short? CommunicationType { get; set; }

        /// <summary>
        /// At most eight ASCII letters; the pattern also admits an empty string.
        /// </summary>
        [StringLength(8)]
        [RegularExpression(@"^[A-Za-z]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "ConfDataObj")]
        public string ConfigDataObject { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataReqType")]
        public short? DataRequestType { get; set; }

        /// <summary>
        /// Accepts an empty value, or one to eight uppercase letters or digits followed by exactly
        /// seven digits. ABC1234567 passes as ABC plus 1234567, while abc1234567 fails on the
        /// lowercase letters.
        /// </summary>
        [RegularExpression(@"(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)")]
        [Ep2ConditionCode(typeof(WhenAdminDataRequest), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctID")]
        public string MerchantId { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        /// <summary>
        /// Accepts an empty value, or exactly eight characters: four uppercase letters or digits,
        /// then four digits, such as AB120001.
        /// </summary>
        [RegularExpression(@"(^$)|(^[A-Z0-9]{4}[0-9]{4}$)")]
        [Ep2ConditionCode(typeof(WhenTrmCnfData), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        public class WhenAdminDataRequest : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (instance is ConfigDataRequest obj)
                {
                    // A null ConfigDataObject reads as empty and returns false; the mandatory
                    // ConfigDataObject reports it.
                    return (obj.ConfigDataObject ?? string.Empty).ToUpper().Equals(ConfigDataObjectType.AD.ToString());
                }
                return false;
            }
        }

        /// <summary>
        /// Lowercase input such as tcd is uppercased to TCD and so also makes TerminalId mandatory.
        /// </summary>
        public class WhenTrmCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (instance is ConfigDataRequest obj)
                {
                    return (obj.ConfigDataObject ?? string.Empty).ToUpper().Equals(ConfigDataObjectType.TCD.ToString());
                }

                return false;
            }
        }
    }
}
