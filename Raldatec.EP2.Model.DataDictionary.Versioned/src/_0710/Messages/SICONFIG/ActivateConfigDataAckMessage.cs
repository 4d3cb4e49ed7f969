/*
 * Defines the SICONFIG acknowledgement for activating configuration data.
 * ActivateConfigDataAckMessage wraps exactly one mandatory ActivateConfigDataAck container. The
 * container's attributes set the XML names, condition codes and validation limits of its three
 * fields.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Deviations = Raldatec.EP2.Model.Common.Deviations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SICONFIG
{
    /// <summary>
    /// Sent as a request message with MAC encoding, and neither the request nor the response is
    /// processed as a stream.
    /// </summary>
    [Ep2RequestMessage(ProcessRequestAsStream = false, ProcessResponseAsStream = false, EncodingInformation = Ep2EncodingInformation.Mac)]
    public class ActivateConfigDataAckMessage : Message
    {
        #region properties

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ActivateConfigDataAck ActivateConfigDataAck { get; set; }

        #endregion
    }

    [Ep2XmlItem(Name = "actcfgdataack")]
    public class ActivateConfigDataAck : Ep2Container
    {
        #region properties

        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// The long literal makes RangeAttribute use its double overload, allowing up to eleven
        /// decimal digits: 99999999999 passes and 100000000000 fails.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        /// <summary>
        /// The pattern requires eight characters, four uppercase letters or digits followed by four
        /// digits, so "AB120042" passes while "ab120042" fails.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
        #endregion
    }
}
