/*
 * Models the sessstart message that opens a session, with SessionStartMessage as the
 * request-marked wrapper and SessionStart as the container it holds. The body maps msgnum to an
 * XML attribute with empty namespace, and AcqID, ConfDlMode and TrmID to elements. All three
 * elements are mandatory, with AcqID in 0 to 99999999999 and ConfDlMode limited by its range to 0
 * or 1.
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

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.SIINIT
{
    /// <summary>
    /// Declares SecurityExtensionMac encoding information rather than the plain Mac used by the
    /// configuration acknowledgements. It also sets FirstMessageOfSession, the only class in these
    /// files to do so, and neither direction is processed as a stream.
    /// </summary>
    [Ep2RequestMessage(EncodingInformation = Ep2Enc.SecurityExtensionMac, FirstMessageOfSession = true, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class SessionStartMessage : Message
    {
        /// <summary>
        /// Mandatory in any direction and marked with ValidateEp2Container. Inside the body, a
        /// ConfigDownloadMode of 2 falls outside the 0 to 1 range and is rejected, and a TerminalId
        /// must follow the same eight-character pattern as in the configuration messages.
        /// </summary>
        [Ep2ConditionCode(Ep2CC.Mandatory, Ep2Dir.Any)]
        [ValidateEp2Container]
        public SessionStart SessionStart { get; set; }
    }

    /// <summary>
    /// Typ: sessstart, Id: 27.01
    /// </summary>
    [Ep2XmlItem(Name = "sessstart")]
    public class SessionStart : Ep2Container
    {
        /// <summary>
        /// [Optional] Felid msgnum, Typ: dataelement, Id: msgnum
        /// </summary>
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Ep2ConditionCode(Ep2CC.Optional, Ep2Dir.Any)]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// [Required] Felid AcqID, Typ: dataelement, Id: acqid
        /// </summary>
        [Ep2XmlItem(Name = "AcqID")]
        [Ep2ConditionCode(Ep2CC.Mandatory, Ep2Dir.Any)]
        [Range(0, 99999999999)]
        public long AcquirerId { get; set; }

        /// <summary>
        /// [Required] Felid ConfDlMode, Typ: dataelement, Id: confdlmode
        /// </summary>
        [Ep2XmlItem(Name = "ConfDlMode")]
        [Ep2ConditionCode(Ep2CC.Mandatory, Ep2Dir.Any)]
        [Range(0, 1)]
        public short ConfigDownloadMode { get; set; }

        /// <summary>
        /// [Required] Felid TrmID, Typ: dataelement, Id: terid
        /// </summary>
        [Ep2XmlItem(Name = "TrmID")]
        [Ep2ConditionCode(Ep2CC.Mandatory, Ep2Dir.Any)]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }
    }
}
