/*
 * Response-message envelope holding exactly one mandatory RemoveConfigDataNotification, validated
 * as a nested container.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SICONFIG
{
    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    /// <summary>
    /// No encoding or stream settings are given here, in contrast to the request-tagged
    /// acknowledgement messages.
    /// </summary>
    [Ep2ResponseMessage]
    public class RemoveConfigDataNotificationMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public RemoveConfigDataNotification RemoveConfigDataNotification { get; set; }
    }
}
