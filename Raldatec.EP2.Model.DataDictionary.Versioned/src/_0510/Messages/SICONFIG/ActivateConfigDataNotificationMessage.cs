/*
 * Wraps one mandatory ActivateConfigDataNotification container as a response message.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SICONFIG
{
    [Ep2ResponseMessage]
    public class ActivateConfigDataNotificationMessage : Message
    {
        /// <summary>
        /// The container is marked for validation through ValidateEp2Container and is Mandatory in
        /// any direction, with no deviations.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ActivateConfigDataNotification ActivateConfigDataNotification { get; set; }
    }
}
