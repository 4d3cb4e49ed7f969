/*
 * Two-stage builder for terminal initialisation. RunInitialisation is declared only on
 * ICanPrepareOrExecute, so a terminal must be set first. Because ICanPrepareOrExecute extends
 * ICanPrepare, the terminal can still be changed after that.
 */
using System;
using Raldatec.EP2.Client.GenericClientInterface.Hooks;
using Raldatec.EP2.Client.GenericClientInterface.Types;

namespace Raldatec.EP2.Client.GenericClientInterface.SiInit
{
    public interface ICanPrepare : ICanSetCommunicationContext<ICanPrepare>
    {
        /// <summary>
        /// Callers get a compiler warning pointing them to SetTerminal, which takes a Terminal
        /// object instead of a plain id.
        /// </summary>
        [Obsolete("Use SetTerminal instead")]
        ICanPrepareOrExecute SetTerminalId(string terminalId);

        ICanPrepareOrExecute SetTerminal(Terminal terminal);
    }

    public interface ICanPrepareOrExecute : ICanPrepare, ICanAddHooks<ICanPrepareOrExecute>
    {
        /// <summary>
        /// This method causes the terminal to request an initialisation from the service center.
        /// </summary>
        TypedResponse<RunInitialisationResponse> RunInitialisation(long acquirerId, ConfigDownloadMode configDownloadMode = ConfigDownloadMode.ForcedDownload);
    }
}
