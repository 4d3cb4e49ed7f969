/*
 * Base for message builders: keeps the communication context and, through HookHandler, the hook
 * list that derived builders apply.
 */
using Raldatec.EP2.Client.GenericClientInterface.Types;

namespace Raldatec.EP2.Client.GenericClientInterface
{
   public abstract class BuilderBase : HookHandler
   {
      protected readonly CommunicationContext communicationContext;

      protected BuilderBase(CommunicationContext communicationContext)
      {
         this.communicationContext = communicationContext;
      }

      /// <summary>
      /// Runs the context-only constructor first, then appends the given hooks in their order; a
      /// null list makes AddRange throw.
      /// </summary>
      protected BuilderBase(CommunicationContext communicationContext, System.Collections.Generic.List<Raldatec.EP2.Client.GenericClientInterface.Hooks.IHook> hooks) : this(communicationContext)
      {
         this.hooks.AddRange(hooks);
      }
   }
}
