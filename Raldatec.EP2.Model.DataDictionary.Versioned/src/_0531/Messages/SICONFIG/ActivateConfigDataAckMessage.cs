using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SICONFIG
{
    /// <summary>
    /// Message definition for the message 'Activate Configuration Data Ack'. Part of the EP2 protocol.
    /// </summary>
    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class ActivateConfigDataAckMessage : Message
    {
        /// <summary>
        /// Activate Configuration Data Ack, defined in EP2-XML-MSG chapter 13.1.2
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
        public ActivateConfigDataAck ActivateConfigDataAck { get; set; }
    }

    /// <summary>
    /// EP2 XML-Activate-Config-Data-Ack element
    /// </summary>
    [Ep2XmlItem(Name = "actcfgdataack")]
    public class ActivateConfigDataAck : Ep2Container
    {
        /// <summary>
        /// Message number as defined by the initiator. Must be non-zero.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Security Context ID. Defines the security context that contains the configuration version of
        /// the acquirer and the terminal configuration of the terminal related to which the Activate
        /// Configuration Data Ack is sent.
        /// </summary>
        [Range(0d, 99999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        /// <summary>
        /// Terminal ID assigned by the acquirer. Unique within the acquirer system.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
