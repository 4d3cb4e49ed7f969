/*
 * Models the data submission file notification. DataSubmissionFileNotificationMessage is the
 * Message wrapper, and its single mandatory member is the dsfntf container. That container repeats
 * the acquirer, message number, PMS and terminal fields of dsfack and adds a mandatory DSFDetail
 * container and a sequence counter. Attributes on every field set its XML name, condition code and
 * validation rule.
 */
using Raldatec.EP2.Model.Common;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.MISUBM
{
    [Ep2XmlItem(Name = "dsfntf")]
    public class DataSubmissionFileNotification : Ep2Container
    {
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        [Range(0000, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "PMSID")]
        public long? PmsId { get; set; }

        /// <summary>
        /// Unlike the pattern in DataSubmissionFileAck, this one has no empty alternative: it needs
        /// exactly four letters or digits followed by four digits.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Mandatory nested container, validated under its own rules through ValidateEp2Container.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        public DSFDetail DSFDetail { get; set; }

        /// <summary>
        /// At most eight digits, from 0 to 99999999; an int? holds this range with room to spare.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "DSFSeqCnt")]
        public int? DSFSequenceCounter { get; set; }
    }

    /// <summary>
    /// The request body is processed as a stream and the response is not, the reverse of the
    /// reconciliation advice file request.
    /// </summary>
    [Ep2StreamItem]
    [Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac,
        ProcessRequestAsStream = true, ProcessResponseAsStream = false)]
    public class DataSubmissionFileNotificationMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        public DataSubmissionFileNotification DataSubmissionFileNotification { get; set; }
    }
}
