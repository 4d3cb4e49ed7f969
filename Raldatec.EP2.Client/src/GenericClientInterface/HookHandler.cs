/*
 * Keeps an ordered list of hooks and runs the ones registered for a given hook point. Before
 * sending, hooks transform the XML root or replace the outgoing stream; after receiving, they
 * transform XML; after deserialization, they validate the response. Each Apply method filters
 * first by hook point and then by interface, so a hook that implements neither expected interface
 * at its point is passed over.
 */
using System.Collections.Generic;
using System.IO;
using Raldatec.EP2.Client.GenericClientInterface.Hooks;
using System.Linq;
using System.Xml.Linq;

namespace Raldatec.EP2.Client.GenericClientInterface
{
   public abstract class HookHandler
   {
      protected readonly List<IHook> hooks;

      protected HookHandler()
      {
         hooks = new List<IHook>();
      }

      protected void ApplyBeforeSendMessageHooks(XDocument xml)
      {
         foreach (IHook hook in GetHooksByHookPoint(HookPoint.BeforeSendMessage))
         {
            var transform = hook as IXmlTransformHook;
            transform?.Transform(xml.Root);
         }
      }

      /// <summary>
      /// The stream is passed by ref so each transform can swap in a new stream, which the next
      /// hook and then the caller receive.
      /// </summary>
      protected void ApplyBeforeSendMessageStreamHooks(ref Stream stream)
      {
         foreach (IHook hook in GetHooksByHookPoint(HookPoint.BeforeSendMessage))
         {
            var transform = hook as IStreamTransformHook;
            transform?.Transform(ref stream);
         }
      }

      protected void ApplyAfterResponseReceivedHooks(XDocument xml)
      {
         foreach (IHook hook in GetHooksByHookPoint(HookPoint.AfterResponseReceived))
         {
            var transform = hook as IXmlTransformHook;
            transform?.Transform(xml.Root);
         }
      }

      protected void ApplyAfterResponseDeserializationHooks(Conversation response)
      {
         foreach (IHook hook in GetHooksByHookPoint(HookPoint.AfterResponseDeserialization))
         {
            var validation = hook as IResponseValidationHook;
            validation?.Validate(response);
         }
      }

      private IEnumerable<IHook> GetHooksByHookPoint(HookPoint hookPoint)
      {
         // A lazy filter, evaluated again on each Apply call, that yields hooks in the order they
         // were added.
         return hooks.Where(h => h.HookPoint == hookPoint);
      }
   }
}
