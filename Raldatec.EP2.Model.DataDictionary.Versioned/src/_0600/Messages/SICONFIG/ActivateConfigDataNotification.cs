/*
 * Holds the notification serialized as the actcfgdatantf element, with the same message number,
 * SCID and terminal id fields and rules as the matching acknowledgement; only the element name
 * differs.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Ep2ConditionCode = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCodeAttribute;
using Ep2ResponseMessage = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ResponseMessageAttribute;
using Ep2XmlAttribute = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItemAttribute;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SICONFIG
{
    [Ep2XmlAttribute(Name = "actcfgdatantf")]
    public class ActivateConfigDataNotification : Ep2Container
    {

        /// <summary>
        /// Serialized as the unprefixed msgnum XML attribute; marked Optional, and an unset value
        /// of 0 still passes Range(0, 9999).
        /// </summary>
        [Range(0, 9999), Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any, Model.Common.Deviations.None), Ep2XmlAttribute(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        [Range(0, 99999999999), Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory, Common.Enums.Direction.Any, Model.Common.Deviations.None), Ep2XmlAttribute(Name = "SCID")]
        public long SCId { get; set; }

        /// <summary>
        /// Only the terminal id is checked by pattern here: for example 1A2B0042 matches, while
        /// 1A2B004X fails on the last four digits.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$"), Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory, Common.Enums.Direction.Any, Model.Common.Deviations.None), Ep2XmlAttribute(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
