/*
 * Terminal configuration data is modelled as a container whose properties carry three kinds of
 * declaration: DataAnnotations limits, the XML element name each value maps to, and condition
 * codes that make a value required in some contexts. Each condition code names one of the three
 * nested IWhen classes, and those classes decide whether a rule applies by looking at the
 * container's ParentContainer. One rule applies when the parent is a COI ConfigDataNotification
 * whose command is not Delete. A second adds a service-type check on top of that. The third
 * applies when the parent is a SICONFIG notification or response. Because every condition reads
 * ParentContainer, the parent must be set before validation runs; with no parent, none of the
 * conditional rules apply.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.Common.AmountLibrary;
using Deviations = Raldatec.EP2.Model.Common.Deviations;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.Security;
using Attribute = System.Attribute;
using ConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.COI.ConfigDataNotification;
using SicConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SICONFIG.ConfigDataNotification;
using SicConfigDataResponse = Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SICONFIG.ConfigDataResponse;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container
{
    /// <summary>
    /// TerminalConfigData
    /// As of 1.2 TDE_67_Configuration_data: tcd
    /// </summary>
    [Ep2XmlItem(Name = "tcd")]
    public class TerminalConfigData : Ep2Container
    {
        /// <summary>
        /// The two condition attributes cover different contexts. Inbound COI data that is not a
        /// delete and not an e-commerce service type must carry it, and it is required in any
        /// direction when the parent is a SICONFIG message. MaxLength allows up to 5 bytes and,
        /// like MinLength, passes a null array, so presence is enforced only by the condition
        /// attributes.
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory,
            Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AddTrmCap")]
        public byte[] AdditionalTerminalCapabilities { get; set; }

        /// <summary>
        /// The character class accepts U+0000 to U+007E and U+00A0 to U+00FF, so it rejects DEL and
        /// the U+007F to U+009F control block. Null and empty strings pass the DataAnnotations
        /// regex check.
        /// </summary>
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [StringLength(255)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2XmlItem(Name = "AdminRem")]
        public string AdminRemark { get; set; }

        /// <summary>
        /// Range(0, 1) makes this a two-valued flag. A null value passes Range, so whether it must
        /// be present comes only from the condition attributes.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AutoDeclRef")]
        public short? AutoDeclineOfReferral { get; set; }

        [Range(0, 30)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CrdRdType")]
        public short? CardReaderType { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CashRegIntgT")]
        public short? CashRegisterIntegrationType { get; set; }

        /// <summary>
        /// This carries no Range or length limit of its own. Its only rule makes it required under
        /// a SICONFIG parent.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CommAddrPMS")]
        public CommunicationAddress CommunicationAddressPms { get; set; }

        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CommAddrSCConf")]
        public CommunicationAddress CommunicationAddressScConfig { get; set; }

        /// <summary>
        /// This is required only for inbound COI data that is not a delete. It is not required
        /// under a SICONFIG parent, unlike most fields here.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "CommType")]
        public short? CommunicationType { get; set; }

        /// <summary>
        /// This is held as an encrypted element. The XPath locates the CompSecret node under tcd in
        /// the serialized document, Reencrypt is set with the component-secret key type, and the
        /// plaintext length is capped at 16.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "CompSecret")]
        [Ep2EncryptedDataElement(XPath = "//ep2:tcd/ep2:CompSecret", Reencrypt = true,
            ReencryptionKeyType = KeyType.ComponentSecretEncryptionKey)]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 16)]
        public Ep2EncryptedDataElement<byte[]> ComponentSecret { get; set; }

        /// <summary>
        /// The value is a string that ValidateDateTimeOffset checks against the yyyyMMdd pattern,
        /// for example "20240131".
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2XmlItem(Name = "ConfActivDate")]
        public string ConfigurationActivationDate { get; set; }

        [Range(0, 9)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessInd")]
        public short? ContactlessIndicator { get; set; }

        /// <summary>
        /// This is optional in both directions with no deviations. Letters and digits only, up to
        /// 20 characters.
        /// </summary>
        [RegularExpression("^[A-Za-z0-9]*$")]
        [StringLength(20)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ContractPNo")]
        public string ContractPartnerNumber { get; set; }

        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2XmlItem(Name = "DataLastChDate")]
        public string DataLastChangeDate { get; set; }

        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DataStatus")]
        public short? DataStatus { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataSubmMaxRetry")]
        public short? DataSubmissionMaxRetry { get; set; }

        [Range(0, 4)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DSub")]
        public short? DataSubmissionMode { get; set; }

        [Range(0, 999999)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataSubmRetryDel")]
        public int? DataSubmissionRetryDelay { get; set; }

        /// <summary>
        /// The time pattern takes HHmmss with hours 00 to 23. For example, "235959" matches, while
        /// "240000" fails because the hour must start with 0 or 1, or be 20 to 23. The trailing ?
        /// lets an empty string through as well.
        /// </summary>
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataSubmTime")]
        public string DataSubmissionTime { get; set; }

        [Range(0, 3)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataSubmTrigg")]
        public short? DataSubmissionTrigger { get; set; }

        /// <summary>
        /// This is typed int? while the submission counterpart is short?. Both are limited to 0 to
        /// 99 by Range.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataTransMaxRetry")]
        public int? DataTransmissionMaxRetry { get; set; }

        [Range(0, 999999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataTransRetryDel")]
        public int? DataTransmissionRetryDelay { get; set; }

        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataTransTime")]
        public string DataTransmissionTime { get; set; }

        [Range(0, 3)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataTransTrigg")]
        public int? DataTransmissionTrigger { get; set; }

        [Range(0, 8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DCCProvider")]
        public short? DccServiceProvider { get; set; }

        /// <summary>
        /// Each byte array in the list is one entry. ListItemXmlName gives the element name used
        /// for every entry under the ListAID element.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
        public List<byte[]> ListOfAids { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MaxStor")]
        public int? MaxStoragePercentage { get; set; }

        /// <summary>
        /// The value is either empty or 1 to 8 uppercase letters or digits followed by exactly 7
        /// digits, so 8 to 15 characters in total. For example, "AB1234567" is 2 + 7 = 9 characters
        /// and matches. Because the first class also allows digits, "12345678" matches too.
        /// </summary>
        [RegularExpression("(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctID")]
        public string MerchantId { get; set; }

        /// <summary>
        /// Range here uses the double overload, so the long is compared as a double against
        /// 999999999999, which allows at most 12 digits.
        /// </summary>
        [Range(0.0, 999999999999.0)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PhonePrfx")]
        public long? PhoneNumberPrefix { get; set; }

        [Range(0.0, 99999999999.0)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PMSID")]
        public long? PmsId { get; set; }

        /// <summary>
        /// MaxLength 283 bounds the key bytes. The same limit applies to SCPubKey.
        /// </summary>
        [MaxLength(283)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PMSPubKey")]
        public byte[] PmsPublicKey { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "RevRetryDel")]
        public int? ReversalMessageRetryDelay { get; set; }

        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCConfTime")]
        public string SCConfigTime { get; set; }

        /// <summary>
        /// This is required in any direction for non-delete COI data, not only inbound. That
        /// differs from most fields that use WhenNotDeleteCoi.
        /// </summary>
        [Range(0.0, 99999999999.0)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCID")]
        public long? SCId { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCIntConf")]
        public short? SCIntervalConfig { get; set; }

        /// <summary>
        /// This value drives WhenNotDeleteCoiAndNotVirtualTerminal. When it is null, that condition
        /// never applies, so every field guarded only by it becomes unconditioned for COI data.
        /// </summary>
        [Range(0, 5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SCType")]
        public short? ServiceType { get; set; }

        [MaxLength(283)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCPubKey")]
        public byte[] SCPublicKey { get; set; }

        /// <summary>
        /// This follows the same encrypted-element scheme as CompSecret, with its own XPath and the
        /// static-key PAN receipt key type. The plaintext length is capped at 16.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "StatKeyPANRct")]
        [Ep2EncryptedDataElement(XPath = "//ep2:tcd/ep2:StatKeyPANRct", Reencrypt = true,
            ReencryptionKeyType = KeyType.StaticKeyPanReceiptEncryptionKey)]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 16)]
        public Ep2EncryptedDataElement<byte[]> StaticKeyPanReceipt { get; set; }

        [Range(0, 999999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SubmInt")]
        public int? SubmissionInterval { get; set; }

        [RegularExpression("^[0-9]*$")]
        [StringLength(64)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SuppPhone")]
        public string SupportPhoneNumber { get; set; }

        /// <summary>
        /// MinLength and MaxLength of 3 together require exactly 3 bytes when a value is present. A
        /// null array still passes both.
        /// </summary>
        [MinLength(3)]
        [MaxLength(3)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmCap")]
        public byte[] Capabilities { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmCntryC")]
        public short? CountryCode { get; set; }

        /// <summary>
        /// This is the only property that is Mandatory without a condition type. The pattern is 4
        /// uppercase letters or digits followed by 4 digits, for example "AB121234". An empty
        /// string passes the regex attribute itself.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// This takes up to two ASCII letters in either case, for example "de".
        /// </summary>
        [RegularExpression("^[A-Za-z]*$")]
        [StringLength(2)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmLng")]
        public string LocalLanguage { get; set; }

        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [StringLength(128)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "TrmProd")]
        public string Product { get; set; }

        /// <summary>
        /// This is at most one byte. The Mandatory conditions then require it for non-delete,
        /// non-e-commerce inbound COI data and for SICONFIG parents.
        /// </summary>
        [MaxLength(1)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmRMCap")]
        public byte[] RiskManagementCapability { get; set; }

        /// <summary>
        /// Range caps this at 11 digits, compared as a double as with the other long ranges.
        /// </summary>
        [Range(0.0, 99999999999.0)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "TSUID")]
        public long? SupplierId { get; set; }

        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [StringLength(128)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "TSUName")]
        public string SupplierName { get; set; }

        [MaxLength(6)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmTrxFctCap")]
        public byte[] TrxFunctionsCapabilities { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmType")]
        public short? Type { get; set; }

        /// <summary>
        /// The Timeout* properties share Range(0, 9999), except TORmdr, which stops at 99. Each is
        /// required only under a SICONFIG parent.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TODataSubSrv")]
        public short? TimeoutAcquirerDataSubmission { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOInitSrv")]
        public short? TimeoutAcquirerInit { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOAuthSrv")]
        public short? TimeoutAuthorisation { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOCardIn")]
        public short? TimeoutCardInsertion { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOCardRem")]
        public short? TimeoutCardRemove { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOConfTrx")]
        public short? TimeoutConfirmationTrxAmount { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TODatEntry")]
        public short? TimeoutDataEntry { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOFB")]
        public short? TimeoutFallback { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOICC")]
        public short? TimeoutIccCommand { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOPMS")]
        public short? TimeoutPms { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOPosTrxRq")]
        public short? TimeoutPosTransactionRequest { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TORmdr")]
        public short? TimeoutReminder { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOSCReq")]
        public short? TimeoutSCConfig { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOTrxTrans")]
        public short? TimeoutTransmissionTrxAmount { get; set; }

        [Range(0, 99999999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxTransLim")]
        public long? TransactionLimitTransmission { get; set; }

        /// <summary>
        /// This carries the same two rules as the other limit fields, listed in the opposite order.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "TrxSubmLim")]
        public long? TransactionLimitSubmission { get; set; }

        [Range(0, 999999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TransInt")]
        public int? TransmissionInterval { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "UsrRetryCnt")]
        public short? UserEntryRetryCount { get; set; }

        [Range(0, 99999999)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "VersSW")]
        public long? VersionNumberSoftware { get; set; }

        /// <summary>
        /// This condition holds for a TerminalConfigData inside a COI ConfigDataNotification whose
        /// DataProcessingCommand is not Delete.
        /// </summary>
        public class WhenNotDeleteCoi : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Each check returns false early, so a condition attached to an unrelated container
            /// type or parent never applies.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is TerminalConfigData))
                {
                    return false;
                }
                // Parentage is read from the instance, so a container validated before it is
                // attached to a message gets false here.
                Ep2Container container = instance.ParentContainer;
                if (!(container is ConfigDataNotification))
                {
                    return false;
                }
                // The Delete enum member is converted to short so it can be compared with the
                // notification's command value. For example, any command other than Delete yields
                // true, and the guarded fields become required.
                return ((ConfigDataNotification)container).DataProcessingCommand !=
                       Convert.ToInt16(Unversioned.DataElements.DataProcessingCommand.Delete);
            }
        }


        /// <summary>
        /// The derived class lists IWhen again so that the interface is re-implemented. Calls made
        /// through IWhen then reach the new DoesApply below rather than the hidden base method.
        /// Removing the interface from this list would silently fall back to the base rule.
        /// </summary>
        public class WhenNotDeleteCoiAndNotVirtualTerminal : WhenNotDeleteCoi,
            Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// The base check runs first. After that, the property pattern requires a non-null
            /// ServiceType, and the cast to the enum needs the fully qualified type name because
            /// the property name ServiceType hides it inside this class.
            /// </summary>
            public new bool DoesApply(Ep2Container instance)
            {
                // The result is true only when all three tests pass. A null ServiceType, or one
                // for which IsECommerce returns true, gives false.
                if (
                base.DoesApply(instance) &&
                    instance is TerminalConfigData { ServiceType: {} serviceType } &&
                    !((Unversioned.DataElements.ServiceType)serviceType).IsECommerce())
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// This condition holds when the TerminalConfigData sits inside either SICONFIG
        /// ConfigDataNotification or SICONFIG ConfigDataResponse. The COI notification does not
        /// qualify.
        /// </summary>
        public class WhenTerminalTcd : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// There is no command check here, so a SICONFIG parent makes the guarded fields
            /// required whatever its contents.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
                => instance is TerminalConfigData &&
                  (instance.ParentContainer is SicConfigDataNotification ||
                   instance.ParentContainer is SicConfigDataResponse);
        }
    }
}
