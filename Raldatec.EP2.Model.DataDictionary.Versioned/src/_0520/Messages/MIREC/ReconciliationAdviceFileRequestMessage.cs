/*
 * Wraps one RafRequest as a request message that opens a session and uses the MAC security
 * extension. Its request is processed whole, while its response is processed as a stream.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.MIREC
{
    [Ep2RequestMessage(FirstMessageOfSession = true, ProcessRequestAsStream = false, ProcessResponseAsStream = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac)]
    public class ReconciliationAdviceFileRequestMessage : Message
    {
        #region Properties enumerated in messages.xsd

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [ValidateEp2Container]
        public RafRequest RafRequest { get; set; }

        #endregion
    }
}
