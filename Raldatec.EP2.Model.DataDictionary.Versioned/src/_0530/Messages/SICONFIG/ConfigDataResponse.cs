/*
 * Describes the cfgdatarsp XML element. It has two mandatory identifiers (SCID and TrmID) and an
 * optional message-number attribute. The configuration payload sits in a group of optional child
 * containers and an optional AID list. Each child marked ValidateEp2Container is validated as a
 * nested container, and the condition codes state which items must be present.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SICONFIG
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    [Ep2XmlItem(Name = "cfgdatarsp")]
    public class ConfigDataResponse : Ep2Container
    {
        /// <summary>
        /// Stored as a short, which easily holds the 0 to 9999 range. It is mapped to an msgnum XML
        /// attribute with an empty namespace instead of a child element.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = System.Xml.XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public AcquirerInitServerData AcquirerInitServerData { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public CardProfileTableData CardProfileTableData { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public CertificationAuthData CertificationAuthData { get; set; }

        /// <summary>
        /// Each byte array becomes one AID element inside a ListAID wrapper. The list is optional,
        /// and nothing here limits its size or the length of each entry.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
        public List<byte[]> ListOfAids { get; set; }

        /// <summary>
        /// The bound 99999999999 does not fit in an int, so the compiler picks the double overload
        /// of RangeAttribute. Accepted values run from 0 up to eleven digits.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public TerminalApplicationConfigData TerminalApplicationConfigData { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public TerminalApplicationConfigDataECommerce TerminalApplicationConfigDataECommerce { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public TerminalContactlessApplicationConfigData TerminalContactlessApplicationConfigData { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public TerminalConfigData TerminalConfigData { get; set; }

        /// <summary>
        /// Requires exactly eight characters: four uppercase letters or digits, then four digits.
        /// For example, AB120045 passes, while ab120045 and AB12004 fail. A null or empty value
        /// passes the RegularExpressionAttribute check itself.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
