/*
 * Defines the cfgdatarsp container: identifying fields for the terminal plus a set of optional
 * configuration containers, each declared through attributes that give its XML name, whether it is
 * mandatory and its allowed values. Only TerminalId and SCId are marked Mandatory; the msgnum
 * attribute, the AID list and all seven nested containers are Optional.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SICONFIG
{
    [Ep2XmlItem(Name = "cfgdatarsp")]
    public class ConfigDataResponse : Ep2Container
    {
        /// <summary>
        /// Written as an XML attribute rather than an element; Range keeps it between 0 and 9999,
        /// so 10000 fails validation.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Each byte array becomes one AID item inside a ListAID element.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
        public List<byte[]> ListOfAids { get; set; }

        /// <summary>
        /// Eight characters: four uppercase letters or digits, then four digits, so AB121234
        /// matches and ab121234 does not.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Range allows 0 to 99999999999, which is at most eleven decimal digits.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "SCID")]
        [Range(0d, 99999999999d)]
        public long SCId { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public CardProfileTableData CardProfileTableData { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public CertificationAuthData CertificationAuthData { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public TerminalApplicationConfigData TerminalApplicationConfigData { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public TerminalApplicationConfigDataECommerce TerminalApplicationConfigDataECommerce { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public TerminalContactlessApplicationConfigData TerminalContactlessApplicationConfigData { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public TerminalConfigData TerminalConfigData { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public AcquirerInitServerData AcquirerInitServerData { get; set; }
    }
}
