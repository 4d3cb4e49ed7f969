/*
 * Wraps one mandatory ActivateConfigDataNotification container in a Message. The class is marked
 * with Ep2ResponseMessage, without the encoding and stream settings that the acknowledgement
 * message sets.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.SIINIT
{
   [Ep2ResponseMessage]
   public class ActivateConfigDataNotificationMessage : Message
   {
      [ValidateEp2Container]
      [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Model.Common.Deviations.None)]
      public ActivateConfigDataNotification ActivateConfigDataNotification { get; set; }
   }
}
