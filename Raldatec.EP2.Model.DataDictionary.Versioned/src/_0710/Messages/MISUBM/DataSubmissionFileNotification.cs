using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.MISUBM
{
    /// <summary>
    /// Element name: dsfntf Element class: Mandatory Element type:
    /// DataSubmissionFileNotification
    /// </summary>
    [Ep2XmlItem(Name = "dsfntf")]
    public class DataSubmissionFileNotification : Ep2Container
    {
        /// <summary>
        /// Element name: AcqID Element class: Mandatory Element type: AcquirerID
        /// </summary>
        /// <remarks>The valid range is from 0 to 99999999999.</remarks>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Element name: msgnum Element class: Optional Element type: MessageNumber
        /// </summary>
        /// <remarks>
        /// This attribute is used for matching a Ack message with its request message in case of
        /// parallel sessions.
        /// 
        /// The valid range is from 0 to 9999.
        /// </remarks>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Element name: PMSID Element class: Optional Element type: PaymentSystemId
        /// </summary>
        /// <remarks>The valid range is from 0 to 99999999999.</remarks>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PMSID")]
        public long? PmsId { get; set; }

        /// <summary>
        /// Element name: TrmID Element class: Optional Element type: TerminalID
        /// </summary>
        /// <remarks>
        /// The format is 4 alphanumeric denoting a code for the device owner followed by 4
        /// numeric.
        /// </remarks>
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Element name: DSFDetail Element class: Mandatory Element type: DSFDetail
        /// 
        /// Error condition:
        /// 
        /// 5203 – If DSFDetail is invalid, then return error condition 5203 “Invalid value”
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public DSFDetail DSFDetail { get; set; }

        /// <summary>
        /// Element name: DSFSeqCnt Element class: Mandatory Element type: DSFSequenceCounter
        /// </summary>
        /// <remarks>
        /// This is a counter incremented by 1 from the previous EP2 File Header block.
        /// The valid range is from 0 to 99999999.
        /// 
        /// Error condition:
        /// 
        /// 5203 – If DSFSeqCnt is invalid, then return error condition 5203 “Invalid value”
        /// </remarks>
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DSFSeqCnt")]
        public int? DSFSequenceCounter { get; set; }
    }
}
