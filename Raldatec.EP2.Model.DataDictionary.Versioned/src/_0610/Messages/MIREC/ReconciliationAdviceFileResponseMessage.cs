/*
 * Response message holding the rafrsp container, tagged Ep2StreamItem in line with
 * ProcessResponseAsStream = true on ReconciliationAdviceFileRequestMessage.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.MIREC
{
    [Ep2StreamItem]
    [Ep2ResponseMessage]
    public class ReconciliationAdviceFileResponseMessage : Message
    {
        /// <summary>
        /// Sole payload, Mandatory and validated as a nested container.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public ReconciliationAdviceFileResponse ReconciliationAdviceFileResponse { get; set; }
    }
}
