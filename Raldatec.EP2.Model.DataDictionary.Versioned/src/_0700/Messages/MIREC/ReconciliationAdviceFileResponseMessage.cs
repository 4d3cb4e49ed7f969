/*
 * Response message wrapping one ReconciliationAdviceFileResponse. It carries the response-message
 * and stream-item attributes instead of the session and encoding settings that the request
 * messages declare.
 */
using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.MIREC
{
    [Ep2ResponseMessage]
    [Ep2StreamItem]
    public class ReconciliationAdviceFileResponseMessage:Message
    {
        public ReconciliationAdviceFileResponseMessage()
        {
        }

        #region Data Container

        /// <summary>
        /// Mandatory, and null after the empty constructor until it is assigned.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public ReconciliationAdviceFileResponse ReconciliationAdviceFileResponse { get; set; }

        #endregion
    }
}
