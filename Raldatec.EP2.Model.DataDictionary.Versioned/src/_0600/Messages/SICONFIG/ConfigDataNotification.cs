/*
 * Holds the config-data notification serialized as cfgdatantf: the usual message number, SCID and
 * terminal id, plus two optional nested containers whose own rules are checked through
 * ValidateEp2Container.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Ep2ResponseMessage = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ResponseMessageAttribute;
using Ep2XmlAttribute = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItemAttribute;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SICONFIG
{
    [Ep2XmlAttribute(Name = "cfgdatantf")]
    public class ConfigDataNotification : Ep2Container
    {

        /// <summary>
        /// Written as the unprefixed msgnum XML attribute; its default 0 satisfies Range(0, 9999).
        /// </summary>
        [Range(0, 9999), Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any, Model.Common.Deviations.None), Ep2XmlAttribute(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }


        /// <summary>
        /// Optional, so a notification may carry this block, TerminalConfigData, both or neither.
        /// </summary>
        [ValidateEp2Container, Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any, Model.Common.Deviations.None)]
        public AcquirerInitServerData AcquirerInitServerData { get; set; }

        [Range(0, 99999999999), Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory, Common.Enums.Direction.Any, Model.Common.Deviations.None), Ep2XmlAttribute(Name = "SCID")]
        public long SCId { get; set; }

        /// <summary>
        /// Optional like AcquirerInitServerData and, as a nested container, validated by its own
        /// attributes.
        /// </summary>
        [ValidateEp2Container, Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any, Model.Common.Deviations.None)]
        public TerminalConfigData TerminalConfigData { get; set; }

        /// <summary>
        /// Eight characters: four uppercase letters or digits, then four digits, so TERM0001
        /// matches and TERM001 does not.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$"), Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory, Common.Enums.Direction.Any, Model.Common.Deviations.None), Ep2XmlAttribute(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
