/*
 * Client for fetching a RAF: set the Pms, then call ReceiveRaf with acquirer id, merchant range
 * and period end date; setters chain fluently.
 */
using System;
using Raldatec.EP2.Client.GenericClientInterface.Hooks;
using Raldatec.EP2.Client.GenericClientInterface.Types;

namespace Raldatec.EP2.Client.GenericClientInterface.MiRec
{
    public interface IMiRecClient : ICanAddHooks<IMiRecClient>, ICanSetCommunicationContext<IMiRecClient>
    {
        IMiRecClient SetPms(Pms pms);

        RafConversation ReceiveRaf(long acquirerId, string merchantRange, DateTime periodEndDate);
    }
}
