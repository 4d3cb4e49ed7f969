/*
 * Request message carrying one mandatory RafRequest. Its attribute starts a session, sends the
 * request whole, processes the response as a stream and uses SecurityExtensionMac encoding.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.MIREC
{
    [Ep2RequestMessage(FirstMessageOfSession = true, ProcessRequestAsStream = false, ProcessResponseAsStream = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac)]
    public class ReconciliationAdviceFileRequestMessage : Message
    {
        public ReconciliationAdviceFileRequestMessage()
        {
        }

        #region Data Container

        /// <summary>
        /// Stays null after the empty constructor until it is assigned.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public RafRequest RafRequest { get; set; }

        #endregion
    }
}
