/*
 * Base for EP2 clients: it keeps the model repository and the communication context, and passes
 * each received response through HandleResponse. HandleResponse chooses between error-notification
 * handling and normal deserialization, then runs the validation hooks inherited from HookHandler.
 */
using System.Linq;
using System.Xml.Linq;
using Raldatec.EP2.Client.GenericClientInterface.Exceptions;
using Raldatec.EP2.Client.GenericClientInterface.Helpers;
using Raldatec.EP2.Client.GenericClientInterface.Hooks.ResponseValidation;
using Raldatec.EP2.Client.GenericClientInterface.Types;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages;
using Raldatec.EP2.Model.ModelRepository.Contract;

namespace Raldatec.EP2.Client.GenericClientInterface
{
   public abstract class ClientBase : HookHandler
   {
      /// <summary>
      /// Not set by the constructor; a derived client must assign it before GetErrorNotification
      /// runs, because that method reads its Ep2Version.
      /// </summary>
      protected CommunicationContext communicationContext;
      protected IEp2ModelRepositoryClientSide ep2ModelRepository;

      protected ClientBase(IEp2ModelRepositoryClientSide ep2ModelRepository)
      {
         this.ep2ModelRepository = ep2ModelRepository;
      }

      protected ErrorNotification GetErrorNotification(XDocument xml)
      {
         return ep2ModelRepository.GetErrorNotificationSerializer(communicationContext.Ep2Version).DeserializeErrorNotification(xml);
      }

      /// <summary>
      /// If the XML is an error notification, it is deserialized into
      /// conversation.ErrorNotification. An Ep2ErrorException is then thrown unless an
      /// Ep2ErrorValidationHook is registered; if one is, the received hooks and the callback are
      /// skipped. Other XML goes first through the AfterResponseReceived transforms, then to the
      /// callback; a Common Ep2ErrorException from the callback is swallowed only when an
      /// IgnoreValidationHook is registered. Unless something threw, the
      /// AfterResponseDeserialization hooks run last, even when ResponseXml is null.
      /// </summary>
      protected void HandleResponse<TReq, TRes>(Conversation<TReq, TRes> conversation, DeserializeResponse<TReq, TRes> deserializationCallback, object deserializationHelper)
         where TReq : Message
         where TRes : Message
      {
         //Detect ErrorNotifications
         if (conversation.ResponseXml != null && conversation.ResponseXml.IsErrorNotification())
         {
            conversation.ErrorNotification = GetErrorNotification(conversation.ResponseXml);
            if (!hooks.OfType<Ep2ErrorValidationHook>().Any())
            {
               //Don't call 'AfterResponseReceivedHooks' nor 'AfterResponseDeserializationHooks' right now. They do not work with ErrorNotifications!
               throw new Exceptions.Ep2ErrorException(conversation);
            }
         }
            //Deserialize other messages
         else if (conversation.ResponseXml != null)
         {
            ApplyAfterResponseReceivedHooks(conversation.ResponseXml);
            try
            {
               deserializationCallback(conversation, deserializationHelper);
            }
            catch (Raldatec.EP2.Common.Types.Ep2ErrorException) when (hooks.OfType<IgnoreValidationHook>().Any())
            {
            }
         }

         ApplyAfterResponseDeserializationHooks(conversation);
      }

      protected delegate void DeserializeResponse<TReq, TRes>(Conversation<TReq, TRes> conversation, object deserializationHelper)
         where TReq : Message
         where TRes : Message;
   }
}
