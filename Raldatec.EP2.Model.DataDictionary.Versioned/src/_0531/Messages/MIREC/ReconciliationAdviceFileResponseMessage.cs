/*
 * Response message whose only content is the rafrsp container. Ep2StreamItem marks it for stream
 * handling, pairing with ProcessResponseAsStream = true on ReconciliationAdviceFileRequestMessage,
 * and Ep2ResponseMessage sets no session or encoding options here.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.MIREC
{
    [Ep2StreamItem]
    [Ep2ResponseMessage]
    public class ReconciliationAdviceFileResponseMessage : Message
    {
        #region Properties

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [ValidateEp2Container]
        public ReconciliationAdviceFileResponse ReconciliationAdviceFileResponse { get; set; }

        #endregion
    }
}
