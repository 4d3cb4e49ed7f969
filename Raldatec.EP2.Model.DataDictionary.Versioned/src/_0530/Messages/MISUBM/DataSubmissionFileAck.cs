namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.MISUBM
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Xml;

    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    /// <summary>
    /// Acknowledgement container for a data submission file, written as the "dsfack" element.
    /// Unlike the notification it has no message wrapper of its own here, and its TrmID pattern
    /// also accepts an empty string, so an ack may carry TrmID with no value. PmsId is a plain
    /// long, so an unset value is 0 rather than absent.
    /// </summary>
    [Ep2XmlItem(Name = "dsfack")]
    public class DataSubmissionFileAck : Ep2Container
    {
        /// <summary>
        /// MANDATORY : This identifies the Acquiring Bank.
        /// </summary>
        /// <value>
        /// This element is mandatory for both Request and Response messages it can appear in.
        /// </value>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        [Range(0, 99999999999)]
        public long AcquirerId { get; set; }

        /// <summary>
        /// OPTIONAL : It identifies the PMSUB message session in which the
        /// associated MISUBM message was sent.
        /// </summary>
        /// <value>
        /// This element is optional for both Request and Response messages it can appear in.
        /// </value>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// OPTIONAL : The Point of Sale Manager System (PMS) assigns this
        /// unique client identification number. Pas the acquiring bank they
        /// assign this identification.
        /// </summary>
        /// <value>
        /// This element is optional for both Request and Response messages it can appear in.
        /// </value>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "PMSID")]
        [Range(0, 99999999999)]
        public long PmsId { get; set; }

        /// <summary>
        /// OPTIONAL : This identifies the Terminal.
        /// </summary>
        /// <value>
        /// This element is optional for both Request and Response messages it can appear in.
        /// </value>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression(@"(^$)|(^[A-Z0-9]{4}[0-9]{4}$)")]
        public string TerminalId { get; set; }
    }
}
