/*
 * Wraps one mandatory ActivateConfigDataAck container in a Message. The class is marked as a
 * request message with Mac encoding information, and neither the request nor the response is
 * processed as a stream.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.SIINIT
{
   [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
   public class ActivateConfigDataAckMessage : Message
   {
      [ValidateEp2Container]
      [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Model.Common.Deviations.None)]
      public ActivateConfigDataAck ActivateConfigDataAck { get; set; }
   }
}
