/*
 * Wraps one mandatory RemoveConfigDataNotification in a message root tagged as a response, paired
 * with the RemoveConfigDataAck request wrapper.
 */
#region

using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

#endregion

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SIINIT
{
    [Ep2ResponseMessage]
    public class RemoveConfigDataNotificationMessage
        : Message
    {
        #region Properties

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public RemoveConfigDataNotification RemoveConfigDataNotification { get; set; }

        #endregion
    }
}
