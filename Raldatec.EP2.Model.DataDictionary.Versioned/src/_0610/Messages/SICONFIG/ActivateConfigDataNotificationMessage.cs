/*
 * Wraps an ActivateConfigDataNotification as the one mandatory body of a message tagged
 * Ep2ResponseMessage, which sets no encoding or stream options here, unlike the acknowledgement
 * messages tagged as requests.
 */
using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.SICONFIG
{
    [Ep2ResponseMessage]
    public class ActivateConfigDataNotificationMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ActivateConfigDataNotification ActivateConfigDataNotification { get; set; }
    }
}
