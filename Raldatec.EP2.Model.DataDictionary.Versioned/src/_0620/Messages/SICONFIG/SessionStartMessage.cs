using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.SICONFIG
{
    /// <summary>
    /// C00 Session Start
    /// </summary>
    [Ep2RequestMessage(  FirstMessageOfSession = true , EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class SessionStartMessage : Message
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SessionStartMessage"/> class.
        /// </summary>
        public SessionStartMessage() : base()
        {
        }

        /// <summary>
        /// Gets or sets the session start.
        /// </summary>
        /// <value>
        /// The session start.
        /// </value>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [ValidateEp2Container]
        public SessionStart SessionStart { get; set; }
    }

    /// <summary>
    /// Body of the C00 session start; the owning message is flagged as the first message of a
    /// session and is signed with the security extension MAC. ConfigDownloadMode normally accepts 0
    /// to 1. Under the transmit log deviation the upper bound widens to 10, so a value such as 5
    /// passes only when that deviation applies. SCId is a long because its range reaches
    /// 99999999999, and TerminalId must match the shared pattern.
    /// </summary>
    [Ep2XmlItem(Name = MessageNames.SessionStart)]
    public class SessionStart : Ep2Container
    {
        /// <summary>
        /// Gets or sets the message number.
        /// </summary>
        /// <value>
        /// The message number.
        /// </value>
        [Range(MinMaxValues.MessageNumberMin, MinMaxValues.MessageNumberMax)]
        [Ep2XmlItem(Name = Ep2Items.MessageNumber, NodeType = XmlNodeType.Attribute)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Gets or sets the configuration download mode.
        /// </summary>
        /// <value>
        /// The configuration download mode.
        /// </value>
        [RangeDeviation(0, 1)]
        [RangeDeviation(0, 10, Deviations.ConfigDownloadModeTransmitLog)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = Ep2Items.ConfigDownloadMode)]
        public short ConfigDownloadMode { get; set; }

        /// <summary>
        /// Gets or sets the supplier contract identifier.
        /// </summary>
        /// <value>
        /// The supplier contract identifier.
        /// </value>
        [Range(0d, 99999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = Ep2Items.ScId)]
        public long SCId { get; set; }

        /// <summary>
        /// Gets or sets the terminal identifier.
        /// </summary>
        /// <value>
        /// The terminal identifier.
        /// </value>
        [RegularExpression(ValidationConstrains.TerminalIdPattern)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = Ep2Items.TerminalId)]
        public string TerminalId { get; set; }
    }
}
