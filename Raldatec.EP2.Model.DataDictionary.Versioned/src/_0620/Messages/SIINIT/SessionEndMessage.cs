/*
 * Wraps one mandatory SessionEnd container in a Message. The class is marked with
 * Ep2ResponseMessage and sets no encoding or stream options.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.SIINIT
{

   [Ep2ResponseMessage]

   public class SessionEndMessage : Message
   {
      [ValidateEp2Container]
      [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Model.Common.Deviations.None)]
      public SessionEnd SessionEnd { get; set; }
   }
}
