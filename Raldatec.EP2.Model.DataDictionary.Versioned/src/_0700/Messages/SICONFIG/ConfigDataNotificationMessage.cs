using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Ep2CC = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode;
using Ep2Dir = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction;
using Ep2Dev = Raldatec.EP2.Model.Common.Deviations;
using Ep2ItemNS = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItemAttribute;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.SICONFIG
{
    /// <summary>
    /// Typ: cfgdatantf, Id: 27.03
    /// </summary>
    [Ep2ResponseMessage]
    public class ConfigDataNotificationMessage : Message
    {
        /// <summary>
        /// The cfgdatantf container is mandatory; inside it, the acquirer init data and terminal
        /// config data containers are optional and are only validated when present, while SCID and
        /// the terminal ID must always be set.
        /// </summary>
        [Ep2ConditionCode(Ep2CC.Mandatory, Ep2Dir.Any)]
        [ValidateEp2Container]
        public ConfigDataNotification ConfigDataNotification { get; set; }
    }

    /// <summary>
    /// Typ: cfgdatantf, Id: 27.03
    /// </summary>
    [Ep2XmlItem(Name = "cfgdatantf")]
    public class ConfigDataNotification : Ep2Container
    {
        /// <summary>
        /// [Optional] Felid msgnum, Typ: dataelement, Id: msgnum
        /// </summary>
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Ep2ConditionCode(Ep2CC.Optional, Ep2Dir.Any)]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// [Optional] Felid acqinitdata, Typ: container, Id: acqinitdata
        /// </summary>
        [Ep2ConditionCode(Ep2CC.Optional, Ep2Dir.Any)]
        [ValidateEp2Container]
        public AcquirerInitServerData AcquirerInitServerData { get; set; }

        /// <summary>
        /// [Required] Felid SCID, Typ: dataelement, Id: scid
        /// </summary>
        [Ep2XmlItem(Name = "SCID")]
        [Ep2ConditionCode(Ep2CC.Mandatory, Ep2Dir.Any)]
        [Range(0, 99999999999)]
        public long SCId { get; set; }

        /// <summary>
        /// [Optional] Felid terconfdata, Typ: container, Id: terconfdata
        /// </summary>
        [Ep2ConditionCode(Ep2CC.Optional, Ep2Dir.Any)]
        [ValidateEp2Container]
        public TerminalConfigData TerminalConfigData { get; set; }

        /// <summary>
        /// [Required] Felid TrmID, Typ: dataelement, Id: terid
        /// </summary>
        [Ep2XmlItem(Name = "TrmID")]
        [Ep2ConditionCode(Ep2CC.Mandatory, Ep2Dir.Any)]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }
    }
}
