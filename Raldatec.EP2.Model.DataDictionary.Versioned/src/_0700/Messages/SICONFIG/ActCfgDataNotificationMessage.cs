/*
 * Models the actcfgdatantf notification as a response-marked message wrapper whose one mandatory
 * property holds the ActivateConfigDataNotification body. The body has the same three fields and
 * constraints as the activate acknowledgement: an optional msgnum attribute in 0 to 9999 with
 * empty namespace and prefix, a mandatory SCID and a mandatory TrmID.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Ep2CC = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode;
using Ep2Dir = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction;
using Ep2Dev = Raldatec.EP2.Model.Common.Deviations;
using Ep2ItemNS = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItemAttribute;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.SICONFIG
{
    /// <summary>
    /// Typ: actcfgdatantf, Id: 27.03
    /// </summary>
    [Ep2ResponseMessage]
    public class ActivateConfigDataNotificationMessage : Message
    {
        /// <summary>
        /// Mandatory in any direction. The response marker on the class sets no encoding or stream
        /// options, unlike the request-marked acknowledgement classes. MessageNumber is a plain
        /// short, so an unset value reads as 0, which still lies inside its 0 to 9999 range.
        /// </summary>
        [Ep2ConditionCode(Ep2CC.Mandatory, Ep2Dir.Any)]
        [ValidateEp2Container]
        public ActivateConfigDataNotification ActivateConfigDataNotification { get; set; }
    }

    /// <summary>
    /// Typ: actcfgdatantf, Id: 27.03
    /// </summary>
    [Ep2XmlItem(Name = "actcfgdatantf")]
    public class ActivateConfigDataNotification : Ep2Container
    {
        /// <summary>
        /// [Optional] Felid msgnum, Typ: dataelement, Id: msgnum
        /// </summary>
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Ep2ConditionCode(Ep2CC.Optional, Ep2Dir.Any)]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// [Required] Felid SCID, Typ: dataelement, Id: scid
        /// </summary>
        [Ep2XmlItem(Name = "SCID")]
        [Ep2ConditionCode(Ep2CC.Mandatory, Ep2Dir.Any)]
        [Range(0, 99999999999)]
        public long SCId { get; set; }

        /// <summary>
        /// [Required] Felid TrmID, Typ: dataelement, Id: terid
        /// </summary>
        [Ep2XmlItem(Name = "TrmID")]
        [Ep2ConditionCode(Ep2CC.Mandatory, Ep2Dir.Any)]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }
    }
}
