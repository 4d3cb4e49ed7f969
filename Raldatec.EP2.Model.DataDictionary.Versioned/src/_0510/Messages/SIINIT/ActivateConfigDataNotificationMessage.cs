/*
 * Wraps the ActivateConfigDataNotification container in a Message marked Ep2ResponseMessage, with
 * no encoding or stream settings given. The single container property is mandatory and flagged
 * ValidateEp2Container.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SIINIT
{
    [Ep2ResponseMessage]
    public class ActivateConfigDataNotificationMessage : Message
    {

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public ActivateConfigDataNotification ActivateConfigDataNotification { get; set; }

    }
}
