/*
 * Defines the "cfgdatantf" container, which adds two optional nested containers from the _0610
 * Container namespace, AcquirerInitServerData and TerminalConfigData, to the message number, SCID
 * and terminal ID fields; each nested container is tagged ValidateEp2Container.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.SICONFIG
{
    [Ep2XmlItem(Name = "cfgdatantf")]
    public class ConfigDataNotification : Ep2Container
    {
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Unlike the scalar fields, the nested container properties carry no Ep2XmlItem, so their
        /// XML naming is not set on this property.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public AcquirerInitServerData AcquirerInitServerData { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        /// <summary>
        /// Both nested containers are Optional, so a notification may hold both, either one or
        /// neither.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public TerminalConfigData TerminalConfigData { get; set; }

        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
