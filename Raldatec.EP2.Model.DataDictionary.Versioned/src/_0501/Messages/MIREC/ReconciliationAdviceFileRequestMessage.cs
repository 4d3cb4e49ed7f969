using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.MIREC
{
    /// <summary>
    /// Request Reconciliation Advice File - request.
    /// </summary>
    [Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, ProcessRequestAsStream = false, ProcessResponseAsStream = true)]
    public class ReconciliationAdviceFileRequestMessage : Message
    {
        /// <summary>
        /// Request Reconciliation Advice File Message.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public RafRequest RafRequest { get; set; }
    }
}
