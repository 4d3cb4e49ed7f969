using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.SICONFIG
{
    /// <summary>
    /// C01 Session end
    /// </summary>
    [Ep2ResponseMessage]
    public class SessionEndMessage : Message
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SessionEndMessage"/> class.
        /// </summary>
        public SessionEndMessage() : base()
        {
        }

        /// <summary>
        /// Gets or sets the session end.
        /// </summary>
        /// <value>
        /// The session end.
        /// </value>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [ValidateEp2Container]
        public SessionEnd SessionEnd { get; set; }
    }

    /// <summary>
    /// Body of the C01 session end. It carries the same identifiers as the other configuration
    /// messages and adds a mandatory local date and time. Both are kept as strings so that the
    /// exact wire format is preserved. LocalDate is checked against the shared date format, while
    /// LocalTime is checked by a separate regular expression, so the two can fail independently of
    /// each other. SCId is a long because its range reaches 99999999999, eleven digits.
    /// </summary>
    [Ep2XmlItem(Name = MessageNames.SessionEnd)]
    public class SessionEnd : Ep2Container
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

        /// <summary>
        /// Gets or sets the local date.
        /// </summary>
        /// <value>
        /// The local date.
        /// </value>
        [ValidateDateTimeOffset(ValidationConstrains.DateFormat)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = Ep2Items.LocalDate)]
        public string LocalDate { get; set; }

        /// <summary>
        /// Gets or sets the local time.
        /// </summary>
        /// <value>
        /// The local time.
        /// </value>
        [RegularExpression(ValidationConstrains.TimePattern)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = Ep2Items.LocalTime)]
        public string LocalTime { get; set; }
    }
}
