/*
 * First stage of the data-submission builder; setting a terminal or Pms moves the chain on to
 * ICanPrepareOrExecute.
 */
using Raldatec.EP2.Client.GenericClientInterface.Types;

namespace Raldatec.EP2.Client.GenericClientInterface.MiSubm
{
    public interface ICanPrepare : ICanSetCommunicationContext<IMiSubmClient>
    {
        ICanPrepareOrExecute SetTerminal(Terminal terminal);

        ICanPrepareOrExecute SetPms(Pms pms);
    }
}
