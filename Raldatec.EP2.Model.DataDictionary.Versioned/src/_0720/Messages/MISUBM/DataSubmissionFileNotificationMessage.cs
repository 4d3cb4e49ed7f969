/*
 * Wraps a mandatory DataSubmissionFileNotification as the request that opens an EP2 session to
 * submit a data file, signed with the security-extension MAC.
 */
using System.Linq;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.MISUBM
{
    /// <summary>
    /// This request is both a stream item and processed as a stream, which suits its repeated file
    /// detail, while the response is not streamed.
    /// </summary>
    [Ep2StreamItem]
    [Ep2RequestMessage(
        FirstMessageOfSession = true
        , EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac
        , ProcessRequestAsStream = true
        , ProcessResponseAsStream = false
    )]
    public class DataSubmissionFileNotificationMessage : Message
    {
        /// <summary>
        /// DataSubmissionFileNotification
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public DataSubmissionFileNotification DataSubmissionFileNotification { get; set; }
    }
}
