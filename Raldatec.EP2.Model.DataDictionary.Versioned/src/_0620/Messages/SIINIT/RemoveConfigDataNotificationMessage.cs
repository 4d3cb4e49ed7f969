/*
 * Wraps one mandatory RemoveConfigDataNotification container in a Message. The class is marked
 * with Ep2ResponseMessage and sets no encoding or stream options.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.SIINIT
{

   [Ep2ResponseMessage]

   public class RemoveConfigDataNotificationMessage : Message
   {
      [ValidateEp2Container]
      [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Model.Common.Deviations.None)]
      public RemoveConfigDataNotification RemoveConfigDataNotification { get; set; }
   }
}
