/*
 * Holds one terminal's configuration as settable properties: communication addresses, submission
 * and transmission settings, timeouts, limits, keys and identification. The only logic is
 * IsECommerceTerminal, which derives from ServiceType. CommunicationType, DataSubmissionMode,
 * SCId, SCIntervalConfig, TerminalCountryCode, TerminalSupplierId, TerminalType and
 * VersionNumberSoftware are non-nullable and default to 0, while the remaining numeric and date
 * properties can be left unset.
 */
using System;
using System.Collections.Generic;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    public class TerminalConfigData
    {
        public byte[] AdditionalTerminalCapabilities { get; set; }
        public string AdminRemark { get; set; }
        public int? AutoDeclineOfReferral { get; set; }
        public int? CardReaderType { get; set; }
        public int? CashRegisterIntegrationType { get; set; }
        /// <summary>
        /// The PMS and SC configuration endpoints are held as separate CommunicationAddress
        /// objects, both null until set.
        /// </summary>
        public CommunicationAddress CommunicationAddressPms { get; set; }
        public CommunicationAddress CommunicationAddressScConfig { get; set; }
        public int CommunicationType { get; set; }
        /// <summary>
        /// ComponentSecret, PepperPANSurrogateMerchant and StaticKeyPanReceipt keep their bytes
        /// inside EncryptedDataElement&lt;byte[]&gt;, while PmsPublicKey and SCPublicKey are plain
        /// byte arrays.
        /// </summary>
        public EncryptedDataElement<byte[]> ComponentSecret { get; set; }
        /// <summary>
        /// Dates are DateTimeOffset values, so they keep their UTC offset.
        /// </summary>
        public DateTimeOffset? ConfigurationActivationDate { get; set; }
        public long? ContactlessDefaultAuthorisationAmount { get; set; }
        public ContactlessIndicator? ContactlessIndicator { get; set; }
        public ContactlessRrpParameters ContactlessRrpParameters { get; set; }
        public string ContractPartnerNumber { get; set; }
        public short? ContactlessDefaultCurrencyCode { get; set; }
        public DateTimeOffset? DataLastChangeDate { get; set; }
        public int? DataStatus { get; set; }
        public int? DataSubmissionMaxRetry { get; set; }
        public int DataSubmissionMode { get; set; }
        public int? DataSubmissionRetryDelay { get; set; }
        /// <summary>
        /// Submission, transmission and SC configuration times are kept as plain strings, and no
        /// format is checked here.
        /// </summary>
        public string DataSubmissionTime { get; set; }
        public int? DataSubmissionTrigger { get; set; }
        public int? DataTransmissionMaxRetry { get; set; }
        public int? DataTransmissionRetryDelay { get; set; }
        public string DataTransmissionTime { get; set; }
        public int? DataTransmissionTrigger { get; set; }
        public int? DccServiceProvider { get; set; }
        public Dictionary<string, Ep2Extension> Ep2Extensions { get; set; }
        public List<string> ListOfAids { get; set; }
        public int? MaxStoragePercentage { get; set; }
        public int? MaxStorageDeferredPercentage { get; set; }
        /// <summary>
        /// Ep2Helper.ConvertMerchantIdToMerchantRangeId accepts a merchant ID of 8 to 15
        /// characters, but this property takes any string.
        /// </summary>
        public string MerchantId { get; set; }
        public short? MultipleReversalLimit { get; set; }
        public short? MultipleShiftReversalNotAllowedFlag { get; set; }
        public EncryptedDataElement<byte[]> PepperPANSurrogateMerchant { get; set; }
        public TerminalOptionsBitmap TerminalOptionsBitmap { get; set; }
        public long? PhoneNumberPrefix { get; set; }
        public long? PmsId { get; set; }
        public byte[] PmsPublicKey { get; set; }
        public int? ReversalMessageRetryDelay { get; set; }
        public string SCConfigTime { get; set; }
        /// <summary>
        /// SCId is a required long, while PmsId is nullable, so only the PMS identifier can be
        /// absent.
        /// </summary>
        public long SCId { get; set; }
        public int SCIntervalConfig { get; set; }
        public byte[] SCPublicKey { get; set; }
        public ServiceType? ServiceType { get; set; }
        /// <summary>
        /// Contactless terminal capabilities are a list, so a terminal can hold several sets; the
        /// list is null until assigned.
        /// </summary>
        public List<ContactlessTerminalCapabilities> SetOfContactlessTerminalCapabilities { get; set; }
        public EncryptedDataElement<byte[]> StaticKeyPanReceipt { get; set; }
        public int? SubmissionInterval { get; set; }
        public string SupportPhoneNumber { get; set; }
        public byte[] TerminalCapabilities { get; set; }
        public short TerminalCountryCode { get; set; }
        public string TerminalId { get; set; }
        public string TerminalLocalLanguage { get; set; }
        public string TerminalProduct { get; set; }
        public byte[] TerminalRiskManagementCapability { get; set; }
        public long TerminalSupplierId { get; set; }
        public string TerminalSupplierName { get; set; }
        public byte[] TerminalTrxFunctionsCapability { get; set; }
        public int TerminalType { get; set; }
        /// <summary>
        /// Each timeout is an optional int, and this class does not fix its unit.
        /// </summary>
        public int? TimeoutAcquirerDataSubmission { get; set; }
        public int? TimeoutAcquirerInit { get; set; }
        public int? TimeoutAuthorisation { get; set; }
        public int? TimeoutCardInsertion { get; set; }
        public int? TimeoutCardRemove { get; set; }
        public int? TimeoutCheckInServerCommunication { get; set; }
        public int? TimeoutConfirmationTrxAmount { get; set; }
        public int? TimeoutDataEntry { get; set; }
        public int? TimeoutFallback { get; set; }
        public int? TimeoutIccCommand { get; set; }
        public int? TimeoutPms { get; set; }
        public int? TimeoutPosTransactionRequest { get; set; }
        public int? TimeoutReminder { get; set; }
        public int? TimeoutSCConfig { get; set; }
        public int? TimeoutTransmissionTrxAmount { get; set; }
        public int? TransactionLimitSubmission { get; set; }
        public int? TransactionLimitDeferredAuthorisation { get; set; }
        public int? TransactionLimitTransmission { get; set; }
        public int? TransmissionInterval { get; set; }
        public int? UserEntryRetryCount { get; set; }
        public int VersionNumberSoftware { get; set; }
        /// <summary>
        /// False when ServiceType is unset; otherwise IsECommerce on the value decides. It is
        /// recomputed on every read, so it follows later changes to ServiceType.
        /// </summary>
        public bool IsECommerceTerminal => ServiceType.HasValue && ServiceType.Value.IsECommerce();
    }
}
