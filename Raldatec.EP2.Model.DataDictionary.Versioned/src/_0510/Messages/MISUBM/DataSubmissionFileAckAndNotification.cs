/*
 * Defines the MISUBM data submission file notification, sent as a streamed request, and the dsfack
 * acknowledgement container. The notification message sets ProcessRequestAsStream and carries
 * Ep2StreamItem. Both containers share the AcqID, msgnum, PMSID and TrmID fields with the same
 * names and ranges. The notification also adds a mandatory DSFDetail container and a sequence
 * counter.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.MISUBM
{
    [Ep2XmlItem(Name = "dsfack")]
    public class DataSubmissionFileAck : Ep2Container
    {
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, direction: Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, direction: Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Unlike the notification's long?, this is a plain long, so an unset value defaults to 0,
        /// which still lies inside the Range.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, direction: Direction.Any)]
        [Ep2XmlItem(Name = "PMSID")]
        public long PmsId { get; set; }

        /// <summary>
        /// The (^$) alternative also accepts an empty string; otherwise the value needs four
        /// uppercase letters or digits then four digits, for example AB121234.
        /// </summary>
        [RegularExpression("(^$)|(^[A-Z0-9]{4}[0-9]{4}$)")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, direction: Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }

    [Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, ProcessRequestAsStream = true, ProcessResponseAsStream = false)]
    [Ep2StreamItem]
    public class DataSubmissionFileNotificationMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, direction: Direction.Any)]
        public DataSubmissionFileNotification DataSubmissionFileNotification { get; set; }
    }

    [Ep2XmlItem(Name = "dsfntf")]
    public class DataSubmissionFileNotification : Ep2Container
    {
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, direction: Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, direction: Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, direction: Direction.Any)]
        [Ep2XmlItem(Name = "PMSID")]
        public long? PmsId { get; set; }

        /// <summary>
        /// Same pattern as the acknowledgement's TrmID but without the empty alternative, so an
        /// empty string fails here.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, direction: Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, direction: Direction.Any)]
        public Container.DSFDetail DSFDetail { get; set; }

        /// <summary>
        /// The bound 99999999 allows at most eight digits, which fits in an int.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, direction: Direction.Any)]
        [Ep2XmlItem(Name = "DSFSeqCnt")]
        public int? DSFSequenceCounter { get; set; }
    }
}
