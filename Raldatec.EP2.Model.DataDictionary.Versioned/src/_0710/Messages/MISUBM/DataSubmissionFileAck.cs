using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.MISUBM
{
    /// <summary>
    /// Element name: dsfack Element class: Mandatory Element type: DataSubmissionFileAck
    /// </summary>
    [Ep2XmlItem(Name = "dsfack")]
    public class DataSubmissionFileAck : Ep2Container
    {
        /// <summary>
        /// Element name: AcqID Element class: Mandatory Element type: AcquirerID
        /// </summary>
        /// <remarks>
        /// The valid range is from 0 to 99999999999. AcqID on dsfack element and AcqID from
        /// DataSubmissionFileNotification Message must be equal.
        /// </remarks>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Element name: msgnum Element class: Optional Element type: MessageNumber
        /// </summary>
        /// <remarks>
        /// Valid range is from 0 to 9999. Attribute of the root element.
        /// </remarks>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Element name: PMSID Element class: Optional Element type: PaymentSystemId
        /// </summary>
        /// <remarks>
        /// The valid range is from 0 to 99999999999. PMSID on dsfack element and PMSID from
        /// DataSubmissionFileNotification Message must be equal.
        /// </remarks>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PMSID")]
        public long PmsId { get; set; }

        /// <summary>
        /// Element name: TrmID Element class: Optional Element type: TerminalID
        /// </summary>
        /// <remarks>
        /// The format is 4 alphanumeric denoting a code for the device owner followed by 4
        /// numeric. TrmID on dsfack element and TrmID from DataSubmissionFileNotification
        /// Message must be equal.
        /// </remarks>
        [RegularExpression(@"(^$)|(^[A-Z0-9]{4}[0-9]{4}$)")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
