/*
 * Wraps one mandatory ConfigDataAck container in a Message. The class is marked as a request
 * message with Mac encoding information, and streaming is off for both the request and the
 * response.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.SIINIT
{
   [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
   public class ConfigDataAckMessage : Message
   {
      [ValidateEp2Container]
      [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Model.Common.Deviations.None)]
      public ConfigDataAck ConfigDataAck { get; set; }
   }
}
