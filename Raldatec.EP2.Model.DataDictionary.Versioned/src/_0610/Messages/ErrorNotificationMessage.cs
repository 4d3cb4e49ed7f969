using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Common;
using System.Linq;
using System.Xml.Serialization;
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages
{
   /// <summary>
   ///    Notification to the Customer System about an error that the Services Infrastructure has detected during a session.
   ///    The Services Infrastructure generates this message if it detects that the Customer System has sent an incoming EP2 message and if it detects anomalies in the message header of this incoming message.
   ///    This message is sent without SECURITY_TRAILER.
   /// </summary>
   [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.NoSecurity, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
   [Ep2ResponseMessage]
   public class ErrorNotificationMessage : Message
   {
      /// <summary>
      /// Gets or sets the error notification.
      /// </summary>
      [ValidateEp2Container]
      [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
      public ErrorNotification ErrorNotification { get; set; }

   }
}
