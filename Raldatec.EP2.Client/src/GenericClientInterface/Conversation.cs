/*
 * Carries one request/response exchange: the message objects, the raw request and response XML,
 * and any error notification read from the response.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages;
using System.Xml.Linq;

namespace Raldatec.EP2.Client.GenericClientInterface
{
   public class Conversation
   {
      public Message RequestMessage
      {
         get;
         set;
      }
      public Message ResponseMessage
      {
         get;
         set;
      }
      public ErrorNotification ErrorNotification
      {
         get;
         set;
      }
      public XDocument RequestXml
      {
         get;
         set;
      }
      public XDocument ResponseXml
      {
         get;
         set;
      }
   }

   public class Conversation<T, S> : Conversation
      where T : Message
      where S : Message
   {
      /// <summary>
      /// Declared with new, so these typed properties have storage separate from the base
      /// RequestMessage and ResponseMessage; a value set through one is not seen through the other.
      /// </summary>
      public new T RequestMessage
      {
         get;
         set;
      }
      public new S ResponseMessage
      {
         get;
         set;
      }
   }
}
