using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.MIREC
{
    /// <summary>
    /// Element name: rafrsp Element class: Mandatory Element type: RafResponse
    /// </summary>
    [Ep2XmlItem(Name = "rafrsp")]
    public class ReconciliationAdviceFileResponse : Ep2Container
    {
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
        /// Element name: rafheader Element class: Mandatory Element type: ReconciliationAdviceFileHeader
        /// 
        /// Error conditions:
        /// 
        /// 5305 – If SecurityExtensionCompression field is present in the RequestMessage then
        /// return error condition 5305 “Invalid script usage”.
        /// 
        /// 5306 – If EnvelopeProtection is absent in the request then return error condition 5306
        /// “Encryption invalid”.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ReconciliationAdviceFileHeader ReconciliationAdviceFileHeader { get; set; }

        /// <summary>
        /// Element name: rafdetail Element class: Mandatory Element type: ReconciliationAdviceFileDetail
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ReconciliationAdviceFileDetail ReconciliationAdviceFileDetail { get; set; }
    }
}
