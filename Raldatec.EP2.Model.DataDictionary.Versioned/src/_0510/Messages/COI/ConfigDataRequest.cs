/*
 * Defines the config data request container, serialized as "cfgdatareq". The ConfigDataObject
 * string selects which identifier must be sent. When it names AD (any letter case), MerchantId is
 * mandatory. When it names TCD, TerminalId is mandatory. Both identifier patterns also accept an
 * empty string. The nested condition classes read ConfigDataObject from the instance being
 * validated.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.COI
{
    [Ep2XmlItem(Name = "cfgdatareq")]
    public class ConfigDataRequest : Ep2Container
    {
        #region |Part 18|Table_8_4_30|
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        [Range(0d, 99999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Nullable, so an absent communication type can be told apart from an explicit 0.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CommType")]
        public short? CommunicationType { get; set; }

        /// <summary>
        /// At most 8 characters, all letters. The * in the pattern also lets an empty string
        /// through. The value is upper-cased before it is compared, so "tcd" and "TCD" select the
        /// same rule.
        /// </summary>
        [StringLength(8)]
        [RegularExpression("^[A-Za-z]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ConfDataObj")]
        public string ConfigDataObject { get; set; }

        /// <summary>
        /// Nullable even though it is mandatory, so a value left unset stays distinct from 0.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DataReqType")]
        public short? DataRequestType { get; set; }

        /// <summary>
        /// Accepts an empty string, or 1 to 8 uppercase letters or digits followed by exactly 7
        /// digits, giving 8 to 15 characters. For example, "AB1234567" splits as "AB" plus
        /// "1234567".
        /// </summary>
        [RegularExpression("(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)")]
        [Ep2ConditionCode(typeof(WhenAdminDataRequest), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctID")]
        public string MerchantId { get; set; }

        [Range(0d, 99999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        /// <summary>
        /// Accepts an empty string, or 4 uppercase letters or digits followed by 4 digits. For
        /// example, "AB123456" splits as "AB12" plus "3456".
        /// </summary>
        [RegularExpression("(^$)|(^[A-Z0-9]{4}[0-9]{4}$)")]
        [Ep2ConditionCode(typeof(WhenTrmCnfData), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
        #endregion

        /// <summary>
        /// Applies when ConfigDataObject equals the AD enum name ignoring case. A null
        /// ConfigDataObject returns false.
        /// </summary>
        public class WhenAdminDataRequest : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // The enum member's name is the comparison text. Any instance other than a
                // ConfigDataRequest gives false.
                return instance is ConfigDataRequest && ((ConfigDataRequest) instance).ConfigDataObject != null && ((ConfigDataRequest) instance).ConfigDataObject.ToUpper().Equals(global::Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.ConfigDataObject.AD.ToString());
            }
        }

        /// <summary>
        /// Applies when ConfigDataObject equals the TCD enum name ignoring case. A null
        /// ConfigDataObject returns false here as well.
        /// </summary>
        public class WhenTrmCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                return instance is ConfigDataRequest && ((ConfigDataRequest) instance).ConfigDataObject != null && ((ConfigDataRequest) instance).ConfigDataObject.ToUpper().Equals(global::Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.ConfigDataObject.TCD.ToString());
            }
        }
    }
}
