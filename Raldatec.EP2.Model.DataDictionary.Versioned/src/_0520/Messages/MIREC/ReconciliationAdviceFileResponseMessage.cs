/*
 * Response message holding one mandatory ReconciliationAdviceFileResponse container. The class is
 * marked as a stream item, which pairs with the ProcessResponseAsStream setting on the request
 * message.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.MIREC
{
    [Ep2StreamItem]
    [Ep2ResponseMessage]
    public class ReconciliationAdviceFileResponseMessage : Message
    {
        #region Properties enumerated in messages.xsd

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [ValidateEp2Container]
        public ReconciliationAdviceFileResponse ReconciliationAdviceFileResponse { get; set; }
     
        #endregion
    }
}
