namespace Raldatec.EP2.Client.GenericClientInterface.Templates
{
    using System;
    using System.Collections.Generic;

    using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
    using Raldatec.EP2.Model.Security;

    /// <summary>
    /// This class offers functionality to create typicial usable <see cref="TerminalConfigData"/> objects including all fields for testing purposes. 
    /// This is the same as if you would create the <see cref="TerminalConfigData"/> itself 
    /// but generates the fields with a default parameter. You can alter the fields later on if you want a more specific object.
    /// </summary>
    public static class TerminalConfigDataTemplates
    {
        /// <summary>
        /// Creates a new <see cref="TerminalConfigData"/> object which supports all cardpresent capabilities
        /// </summary>
        /// <param name="terminalId">A client-set terminal Id for testing purposes.</param>
        /// <param name="merchantId">A merchant Id for testing purposes.</param>
        /// <param name="scId">A sub-client Id for testing purposes. Default of "1" works fine for the most scenarios</param>
        /// <param name="pmsId">A PMS Id for testing purposes. Default of "1" works fine for the most scenarios.</param>
        /// <param name="componentSecret">Commonly a TMD.The component secret is constructed within the terminal and used by the terminal to establish a secure connection to the acquiring platforms. In the terminal personalization process the component secret will be stored in a terminal owner's security module. For secure data exchange between terminal owners and the acquiring platform, the respective terminal will be equipped with the component secret in addition to the ECM shared secret.</param>
        /// <param name="staticKeyPANReceipt">The static encryption key will be used if Voltage support for sensitive data (PAN, track2, Expiry date) in the terminal is required. Static key encrypt (SKE)is supported by V6.0.0 version of Voltage, Acquiring Platform and EP2 SDK. Any other Voltage versions may not be compatible with ASP and EP2 SDK for SKE functionality.</param>
        /// <returns>Config data for a terminal that supports all cardpresent cababilities</returns>
        public static TerminalConfigData CardPresent(string terminalId, string merchantId, long scId, long pmsId, string componentSecret, string staticKeyPANReceipt)
        {
            // componentSecret must be valid Base64, or Convert.FromBase64String throws
            // FormatException. A null componentSecret makes it throw ArgumentNullException. The
            // decoded bytes are stored as both Plaintext and Ciphertext. The byte fields below are
            // decoded from fixed Base64 literals. The three HHmmss times are taken separately from
            // the local clock, so a call made close to a second boundary can produce differing
            // values. staticKeyPANReceipt alone may be null, which leaves StaticKeyPanReceipt
            // unset. ListOfAids starts empty, so the caller adds the AIDs.
            return new TerminalConfigData
                   {
                       AdditionalTerminalCapabilities = Convert.FromBase64String("QADwsAE="),
                       AdminRemark = "Sample Terminal",
                       AutoDeclineOfReferral = 0,
                       CardReaderType = 1,
                       CashRegisterIntegrationType = 0,
                       CommunicationType = 4,
                       ComponentSecret = new EncryptedDataElement<byte[]> {Plaintext = Convert.FromBase64String(componentSecret), Ciphertext = Convert.FromBase64String(componentSecret)},
                       ConfigurationActivationDate = DateTimeOffset.Now,
                       ContactlessDefaultAuthorisationAmount = 15000L,
                       ContactlessDefaultCurrencyCode = 756,
                       ContactlessIndicator = ContactlessIndicator.ContactlessAndCardPresent,
                       DataLastChangeDate = DateTimeOffset.Now,
                       ContractPartnerNumber = "1234",
                       DataStatus = 1,
                       DataSubmissionMaxRetry = 3,
                       DataSubmissionMode = 1,
                       DataSubmissionRetryDelay = 30,
                       DataSubmissionTime = DateTimeOffset.Now.ToString("HHmmss"),
                       DataSubmissionTrigger = 0,
                       DataTransmissionMaxRetry = 3,
                       DataTransmissionRetryDelay = 30,
                       DataTransmissionTime = DateTimeOffset.Now.ToString("HHmmss"),
                       DataTransmissionTrigger = 3,
                       DccServiceProvider = 0,
                       TerminalOptionsBitmap = new TerminalOptionsBitmap
                                               {
                                                   MultipleReversal = true,
                                                   PartialApprovalCapability = true
                                               },
                       MultipleReversalLimit = 20,
                       SCConfigTime = DateTimeOffset.Now.ToString("HHmmss"),
                       SCIntervalConfig = 1,
                       ServiceType = ServiceType.CardPresent,
                       StaticKeyPanReceipt = staticKeyPANReceipt == null ? null : new EncryptedDataElement<byte[]>{Plaintext = Convert.FromBase64String(staticKeyPANReceipt), Ciphertext = Convert.FromBase64String(staticKeyPANReceipt)},
                       SubmissionInterval = 10,
                       SupportPhoneNumber = "123456789",
                       TerminalCapabilities = Convert.FromBase64String("4PDA"),
                       TerminalCountryCode = 756,
                       TerminalProduct = "Sample",
                       TerminalRiskManagementCapability = Convert.FromBase64String("5A=="),
                       TerminalSupplierId = 1234,
                       TerminalSupplierName = "Raldatec",
                       TerminalTrxFunctionsCapability = Convert.FromBase64String("//w="),
                       TerminalType = 22,
                       TransactionLimitSubmission = 20,
                       VersionNumberSoftware = 1,
                       ListOfAids = new List<string>(),
                       MerchantId = merchantId,
                       PmsId = pmsId,
                       SCId = scId,
                       TerminalId = terminalId
                   };
        }

        /// <summary>
        /// Creates a new <see cref="TerminalConfigData"/> object which supports ECommerce cababilities
        /// </summary>
        /// <param name="terminalId">A client-set terminal Id for testing purposes.</param>
        /// <param name="merchantId">A merchant Id for testing purposes.</param>
        /// <param name="scId">A sub-client Id for testing purposes. Default of "1" works fine for the most scenarios</param>
        /// <param name="pmsId">A PMS Id for testing purposes. Default of "1" works fine for the most scenarios.</param>
        /// <param name="componentSecret">Commonly a TMD.The component secret is constructed within the terminal and used by the terminal to establish a secure connection to the acquiring platforms. In the terminal personalization process the component secret will be stored in a terminal owner's security module. For secure data exchange between terminal owners and the acquiring platform, the respective terminal will be equipped with the component secret in addition to the ECM shared secret.</param>
        /// <param name="staticKeyPANReceipt">The static encryption key will be used if Voltage support for sensitive data (PAN, track2, Expiry date) in the terminal is required. Static key encrypt (SKE)is supported by V6.0.0 version of Voltage, Acquiring Platform and EP2 SDK. Any other Voltage versions may not be compatible with ASP and EP2 SDK for SKE functionality.</param>
        /// <returns>Config data for an terminal that supports all ECommerce cababilities</returns>
        public static TerminalConfigData ECommerce(string terminalId, string merchantId, long scId, long pmsId, string componentSecret, string staticKeyPANReceipt)
        {
            // This applies the same Base64 and null rules as CardPresent for componentSecret and
            // staticKeyPANReceipt. It sets only part of the fields. Card reader, capability,
            // contactless and data transmission fields keep their type defaults, and ServiceType
            // is ECommerce.
            return new TerminalConfigData
            {
                AdminRemark = "Sample Terminal",
                CommunicationType = 4,
                ComponentSecret = new EncryptedDataElement<byte[]> { Plaintext = Convert.FromBase64String(componentSecret), Ciphertext = Convert.FromBase64String(componentSecret) },
                ConfigurationActivationDate = DateTimeOffset.Now,
                DataLastChangeDate = DateTimeOffset.Now,
                ContractPartnerNumber = "1234",
                DataStatus = 1,
                DataSubmissionMode = 1,
                SCConfigTime = DateTimeOffset.Now.ToString("HHmmss"),
                SCIntervalConfig = 1,
                ServiceType = ServiceType.ECommerce,
                StaticKeyPanReceipt = staticKeyPANReceipt == null ? null : new EncryptedDataElement<byte[]> { Plaintext = Convert.FromBase64String(staticKeyPANReceipt), Ciphertext = Convert.FromBase64String(staticKeyPANReceipt) },
                TerminalCountryCode = 756,
                TerminalOptionsBitmap = new TerminalOptionsBitmap
                {
                    MultipleReversal = true,
                    PartialApprovalCapability = true
                },
                TerminalProduct = "Sample",
                TerminalSupplierId = 1234,
                TerminalSupplierName = "Raldatec",
                TerminalTrxFunctionsCapability = Convert.FromBase64String("//w="),
                VersionNumberSoftware = 1,
                ListOfAids = new List<string>(),
                MerchantId = merchantId,
                PmsId = pmsId,
                SCId = scId,
                TerminalId = terminalId
            };
        }
    }
}
