/*
 * Helpers that trim TerminalConfigData for a profile by nulling fields on the passed instance.
 * Full returns it unchanged, so Minimal and ECommerce modify the caller's object in place.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;

namespace Raldatec.EP2.Client.GenericClientInterface.Ep2.Unversioned
{
    internal static class TerminalConfigDataExtensions
    {
        internal static TerminalConfigData Full(this TerminalConfigData terminalConfigData)
        {
            return terminalConfigData;
        }

        /// <summary>
        /// Drops contract partner number, DCC provider, multiple reversal limit and service type;
        /// every other field stays as given.
        /// </summary>
        internal static TerminalConfigData Minimal(this TerminalConfigData terminalConfigData)
        {
            terminalConfigData = Full(terminalConfigData);

            terminalConfigData.ContractPartnerNumber = null;

            terminalConfigData.DccServiceProvider = null;

            terminalConfigData.MultipleReversalLimit = null;

            terminalConfigData.ServiceType = null;

            return terminalConfigData;
        }

        /// <summary>
        /// Nulls card-reader, contactless, capability, support phone, risk management and
        /// data-submission settings. DataSubmissionMode is set to NoDataSubmission instead of null,
        /// so that field still carries a value.
        /// </summary>
        internal static TerminalConfigData ECommerce(this TerminalConfigData terminalConfigData)
        {
            terminalConfigData = Full(terminalConfigData);

            terminalConfigData.AdditionalTerminalCapabilities = null;

            terminalConfigData.AutoDeclineOfReferral = null;

            terminalConfigData.CardReaderType = null;

            terminalConfigData.CashRegisterIntegrationType = null;

            terminalConfigData.ContactlessDefaultAuthorisationAmount = null;

            terminalConfigData.ContactlessDefaultCurrencyCode = null;

            terminalConfigData.ContactlessIndicator = null;

            terminalConfigData.DataSubmissionMaxRetry = null;

            // Stored as the int value of the enum member.
            terminalConfigData.DataSubmissionMode = (int)DataSubmissionMode.NoDataSubmission;

            terminalConfigData.DataSubmissionTime = null;

            terminalConfigData.DataSubmissionTrigger = null;

            terminalConfigData.DccServiceProvider = null;

            terminalConfigData.MultipleReversalLimit = null;

            terminalConfigData.SetOfContactlessTerminalCapabilities = null;

            terminalConfigData.SubmissionInterval = null;

            terminalConfigData.SupportPhoneNumber = null;

            terminalConfigData.TerminalCapabilities = null;

            terminalConfigData.TerminalRiskManagementCapability = null;

            terminalConfigData.TransactionLimitSubmission = null;

            return terminalConfigData;
        }
    }
}
