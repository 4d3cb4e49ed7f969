/*
 * Wraps the activation notification in the message envelope and marks it as a response message
 * only. The mandatory payload is validated as a nested container.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT
{
    [Ep2ResponseMessage]
    public class ActivateConfigDataNotificationMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public ActivateConfigDataNotification ActivateConfigDataNotification { get; set; }
    }
}
