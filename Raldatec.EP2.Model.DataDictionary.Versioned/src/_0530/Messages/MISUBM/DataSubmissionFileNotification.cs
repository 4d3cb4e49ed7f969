namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.MISUBM
{
    using System;
    using System.ComponentModel.DataAnnotations;

    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container;

    /// <summary>
    /// Request that opens a session. The request body is processed as a stream and the reply is
    /// not, the reverse of the reconciliation request. Both are secured with the security-extension
    /// MAC.
    /// </summary>
    [Ep2StreamItem]
    [Ep2RequestMessage(FirstMessageOfSession = true, ProcessRequestAsStream = true, ProcessResponseAsStream = false, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac)]
    public class DataSubmissionFileNotificationMessage : Message
    {
        /// <summary>
        /// The notification body is mandatory and is checked recursively as a container, so field
        /// rules inside it apply as well.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public DataSubmissionFileNotification DataSubmissionFileNotification { get; set; }
    }

    /// <summary>
    /// Notification announcing a data submission file, written as "dsfntf". PmsId and
    /// DSFSequenceCounter are nullable here so they can be truly absent, while TrmID must match the
    /// full eight-character pattern, for example "AB120034", with no empty form. DSFSeqCnt is
    /// marked mandatory in any direction even though it is nullable, and it ranges from 0 to
    /// 99999999.
    /// </summary>
    [Ep2XmlItem(Name = "dsfntf")]
    public class DataSubmissionFileNotification : Ep2Container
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
        /// OPTIONAL :: It identifies the PMSUB message session in which the
        /// associated MISUBM message was sent.
        /// </summary>
        /// <value>
        /// This element is optional for both Request and Response messages it can appear in.
        /// </value>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = System.Xml.XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// OPTIONAL : This element indicates what Original Point of Sale
        /// Manager System (POSM) delivers the batch file in this message.
        /// </summary>
        /// <value>
        /// This element is optional for both Request and Response messages it can appear in.
        /// </value>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "PMSID")]
        [Range(0, 99999999999)]
        public long? PmsId { get; set; }
        /// <summary>
        /// OPTIONAL : This identifies the Terminal.
        /// </summary>
        /// <value>
        /// This element is optional for both Request and Response messages it can appear in.
        /// </value>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }

        /// <summary>
        /// MANDATORY : This container provides information about the
        /// DSF to be delivered.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public DSFDetail DSFDetail { get; set; }

        /// <summary>
        /// MANDATORY : This element contains the sequence/batch slip count of
        /// the DSF batches associated with this advice.
        /// </summary>
        /// <value>
        /// This element is mandatory for Request messages that this element can appear in.
        /// </value>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DSFSeqCnt")]
        [Range(0, 99999999)]
        public int? DSFSequenceCounter { get; set; }
    }
}
