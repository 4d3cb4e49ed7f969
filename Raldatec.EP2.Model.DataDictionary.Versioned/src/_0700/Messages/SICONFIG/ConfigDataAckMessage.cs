/*
 * Models the cfgdataack acknowledgement as a request-marked message wrapper with Mac encoding
 * information and no stream processing, holding one mandatory ConfigDataAck body. The body maps
 * msgnum to an XML attribute with empty namespace, and SCID and TrmID to elements. They use the
 * same ranges and pattern as the activate variants, and only the XML item name cfgdataack sets
 * this body apart.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Ep2CC = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode;
using Ep2Dir = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction;
using Ep2Enc = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2EncodingInformation;
using Ep2Dev = Raldatec.EP2.Model.Common.Deviations;
using Ep2ItemNS = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItemAttribute;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.SICONFIG
{
    /// <summary>
    /// Typ: cfgdataack, Id: 27.02
    /// </summary>
    [Ep2RequestMessage(EncodingInformation = Ep2Enc.Mac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class ConfigDataAckMessage : Message
    {
        /// <summary>
        /// Mandatory in any direction and marked with ValidateEp2Container. In TrmID only the first
        /// four characters may be letters, so ABCDE123 fails the pattern because E falls in the
        /// digit-only second half, while ABCD0123 passes.
        /// </summary>
        [Ep2ConditionCode(Ep2CC.Mandatory, Ep2Dir.Any)]
        [ValidateEp2Container]
        public ConfigDataAck ConfigDataAck { get; set; }
    }

    /// <summary>
    /// Typ: cfgdataack, Id: 27.02
    /// </summary>
    [Ep2XmlItem(Name = "cfgdataack")]
    public class ConfigDataAck : Ep2Container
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
