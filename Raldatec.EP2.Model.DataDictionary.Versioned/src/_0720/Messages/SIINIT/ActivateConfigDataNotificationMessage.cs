/*
 * Wraps one mandatory ActivateConfigDataNotification in a message root tagged as a response, the
 * counterpart of the ack wrapper, which is tagged as a request.
 */
#region

using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

#endregion

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SIINIT
{
    [Ep2ResponseMessage]
    public class ActivateConfigDataNotificationMessage
        : Message
    {
        #region Properties

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ActivateConfigDataNotification ActivateConfigDataNotification { get; set; }

        #endregion
    }
}
