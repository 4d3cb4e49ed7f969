/*
 * Second stage of the data-submission builder: authorisation conversations are collected through
 * chained calls that return the same stage, and SendDsf ends the chain with the acquirer id,
 * returning the DataSubmissionFileNotification and DataSubmissionFileAck conversation.
 */
using System.Collections.Generic;
using Raldatec.EP2.Client.GenericClientInterface.Hooks;
using Raldatec.EP2.Client.GenericClientInterface.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;

namespace Raldatec.EP2.Client.GenericClientInterface.MiSubm
{
    public interface ICanPrepareOrExecute : ICanAddHooks<ICanPrepareOrExecute>
    {
        /// <summary>
        /// Adds one authorisation conversation and stays in this stage so more can follow.
        /// </summary>
        ICanPrepareOrExecute AddAuthorisation(AuthorisationConversation authorisation);

        /// <summary>
        /// Takes the same AuthorisationConversation type as AddAuthorisation, but adds it as an
        /// offline advice.
        /// </summary>
        ICanPrepareOrExecute AddOfflineAdvice(AuthorisationConversation authorisation);

        /// <summary>
        /// List form of AddAuthorisation, for adding many conversations in one call.
        /// </summary>
        ICanPrepareOrExecute AddAuthorisations(IList<AuthorisationConversation> authorisations);

        /// <summary>
        /// use this method in order to send the data submission.
        /// </summary>
        Conversation<DataSubmissionFileNotification, DataSubmissionFileAck> SendDsf(long acquirerId);
    }
}
