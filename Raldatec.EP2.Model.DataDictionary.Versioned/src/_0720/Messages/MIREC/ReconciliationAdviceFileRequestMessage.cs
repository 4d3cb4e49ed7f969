/*
 * Wraps a mandatory RafRequest as the request that opens an EP2 session for a reconciliation
 * advice file, signed with the security-extension MAC.
 */
using System.Linq;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.MIREC
{
    /// <summary>
    /// The request is handled as a single message, but its response is flagged for stream
    /// processing.
    /// </summary>
    [Ep2RequestMessage(
        FirstMessageOfSession = true
        , EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac
        , ProcessRequestAsStream = false
        , ProcessResponseAsStream = true
    )]
    public class ReconciliationAdviceFileRequestMessage : Message
    {
        /// <summary>
        /// RafRequest
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public RafRequest RafRequest { get; set; }
    }
}
