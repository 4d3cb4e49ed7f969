/*
 * Declares the terminal configuration container, serialized as the XML element "tcd", as a set of
 * attributed properties whose format and presence rules are declared rather than coded. Format
 * rules use the standard DataAnnotations attributes plus project attributes for dates, nested
 * containers and encrypted elements. Presence rules are Ep2ConditionCode attributes, most of which
 * name one of the three nested condition classes at the end of the file, whose DoesApply inspects
 * the container and its ParentContainer. The same container therefore needs different fields in a
 * COI notification (deleting or not), in a SICONFIG notification and in a SICONFIG response. The
 * only executable logic is in those condition classes, which read ServiceType and the parent's
 * DataProcessingCommand.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container
{
    /// <summary>
    /// Most properties are nullable or reference types, so an absent element stays null; Range,
    /// length and RegularExpression checks pass a null value, so whether a field must be present is
    /// decided only by its Ep2ConditionCode attributes.
    /// </summary>
    [Ep2XmlItem(Name = "tcd")]
    public class TerminalConfigData : Ep2Container
    {
        /// <summary>
        /// Two rules stack here: mandatory inbound in a non-deleting COI notification unless
        /// ServiceType marks an e-commerce terminal, and mandatory in either direction inside a
        /// SICONFIG notification or response. MaxLength caps the array at five bytes.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(5)]
        [Ep2XmlItem(Name = "AddTrmCap")]
        public byte[] AdditionalTerminalCapabilities { get; set; }

        /// <summary>
        /// The character class admits U+0000 to U+007E and U+00A0 to U+00FF, so DEL, the C1
        /// controls and anything above U+00FF are rejected; for example "é" (U+00E9) passes while
        /// "€" (U+20AC) fails.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [StringLength(255)]
        [Ep2XmlItem(Name = "AdminRem")]
        public string AdminRemark { get; set; }

        /// <summary>
        /// Range(0, 1) restricts the flag to 0 or 1.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 1)]
        [Ep2XmlItem(Name = "AutoDeclRef")]
        public short? AutoDeclineOfReferral { get; set; }

        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 30)]
        [Ep2XmlItem(Name = "CrdRdType")]
        public short? CardReaderType { get; set; }

        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 1)]
        [Ep2XmlItem(Name = "CashRegIntgT")]
        public short? CashRegisterIntegrationType { get; set; }

        /// <summary>
        /// Only the SICONFIG rule applies to the nested address objects, so a COI notification may
        /// leave them out.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CommAddrPMS")]
        public CommunicationAddress CommunicationAddressPms { get; set; }

        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CommAddrSCConf")]
        public CommunicationAddress CommunicationAddressScConfig { get; set; }

        /// <summary>
        /// Guarded by WhenNotDeleteCoi rather than the e-commerce-aware variant, so it stays
        /// required inbound even when ServiceType is e-commerce; no SICONFIG rule is declared.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Range(0, 99)]
        [Ep2XmlItem(Name = "CommType")]
        public short? CommunicationType { get; set; }

        /// <summary>
        /// The plaintext is limited to 16 bytes; the XPath locates the element in the serialized
        /// document, and Reencrypt with ComponentSecretEncryptionKey selects which key type the
        /// value is re-encrypted under.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2EncryptedDataElementLength(
            PlaintextMaxLength = 16)]
        [Ep2EncryptedDataElement(
            XPath = "//ep2:tcd/ep2:CompSecret",
            Reencrypt = true,
            ReencryptionKeyType = KeyType.ComponentSecretEncryptionKey)]
        [Ep2XmlItem(Name = "CompSecret")]
        public Ep2EncryptedDataElement<byte[]> ComponentSecret { get; set; }

        /// <summary>
        /// Kept as a string and checked against the eight-digit pattern yyyyMMdd.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2XmlItem(Name = "ConfActivDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string ConfigurationActivationDate { get; set; }

        /// <summary>
        /// With no condition class this Optional rule holds in every message context.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 9)]
        [Ep2XmlItem(Name = "CtlessInd")]
        public short? ContactlessIndicator { get; set; }

        /// <summary>
        /// Letters and digits only, at most 20 characters; required only in SICONFIG.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [StringLength(20)]
        [Ep2XmlItem(Name = "ContractPNo")]
        public string ContractPartnerNumber { get; set; }

        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2XmlItem(Name = "DataLastChDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string DataLastChangeDate { get; set; }

        /// <summary>
        /// Optional everywhere with no condition class; values 0 to 2.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 2)]
        [Ep2XmlItem(Name = "DataStatus")]
        public short? DataStatus { get; set; }

        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99)]
        [Ep2XmlItem(Name = "DataSubmMaxRetry")]
        public short? DataSubmissionMaxRetry { get; set; }

        /// <summary>
        /// Unlike its neighbours this uses WhenNotDeleteCoi, so e-commerce terminals in a COI
        /// notification must still send it.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 4)]
        [Ep2XmlItem(Name = "DSub")]
        public short? DataSubmissionMode { get; set; }

        /// <summary>
        /// Stored as int because the upper bound 999999 exceeds the short maximum of 32767.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 999999)]
        [Ep2XmlItem(Name = "DataSubmRetryDel")]
        public int? DataSubmissionRetryDelay { get; set; }

        /// <summary>
        /// Accepts empty or HHmmss with hours 00 to 23: "235959" passes, "240000" fails on the
        /// hour, "126000" fails on the minutes.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2XmlItem(Name = "DataSubmTime")]
        public string DataSubmissionTime { get; set; }

        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Range(0, 3)]
        [Ep2XmlItem(Name = "DataSubmTrigg")]
        public short? DataSubmissionTrigger { get; set; }

        /// <summary>
        /// The data transmission group below is governed only by the SICONFIG rule.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99)]
        [Ep2XmlItem(Name = "DataTransMaxRetry")]
        public int? DataTransmissionMaxRetry { get; set; }

        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 999999)]
        [Ep2XmlItem(Name = "DataTransRetryDel")]
        public int? DataTransmissionRetryDelay { get; set; }

        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2XmlItem(Name = "DataTransTime")]
        public string DataTransmissionTime { get; set; }

        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 3)]
        [Ep2XmlItem(Name = "DataTransTrigg")]
        public int? DataTransmissionTrigger { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 8)]
        [Ep2XmlItem(Name = "DCCProvider")]
        public short? DccServiceProvider { get; set; }

        /// <summary>
        /// Serialized as a ListAID element holding one AID child per byte array.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2XmlByteArrayListItem(
            Name = "ListAID",
            ListItemXmlName = "AID")]
        public List<byte[]> ListOfAids { get; set; }

        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 999)]
        [Ep2XmlItem(Name = "MaxStor")]
        public int? MaxStoragePercentage { get; set; }

        /// <summary>
        /// Empty, or one to eight uppercase letters or digits followed by exactly seven digits, so
        /// 8 to 15 characters in all; "AB1234567" passes, "AB123456" fails. Both rules use
        /// Direction.Any, unlike the inbound-only COI rules on most fields.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [RegularExpression(@"(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)")]
        [Ep2XmlItem(Name = "MctID")]
        public string MerchantId { get; set; }

        /// <summary>
        /// The double bound 9.99999999999E+11 equals 999,999,999,999, twelve nines, which needs a
        /// long.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9.99999999999E+11)]
        [Ep2XmlItem(Name = "PhonePrfx")]
        public long? PhoneNumberPrefix { get; set; }

        /// <summary>
        /// The bound 9.9999999999E+10 equals 99,999,999,999, eleven nines, above the int maximum,
        /// hence long.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9.9999999999E+10)]
        [Ep2XmlItem(Name = "PMSID")]
        public long? PmsId { get; set; }

        /// <summary>
        /// The key bytes are capped at 283.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(283)]
        [Ep2XmlItem(Name = "PMSPubKey")]
        public byte[] PmsPublicKey { get; set; }

        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        [Ep2XmlItem(Name = "RevRetryDel")]
        public int? ReversalMessageRetryDelay { get; set; }

        /// <summary>
        /// Same HHmmss-or-empty pattern as the submission and transmission times.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2XmlItem(Name = "SCConfTime")]
        public string SCConfigTime { get; set; }

        /// <summary>
        /// Required in both directions in every non-deleting COI notification as well as in
        /// SICONFIG; bound is 99,999,999,999.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9.9999999999E+10)]
        [Ep2XmlItem(Name = "SCID")]
        public long? SCId { get; set; }

        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        [Ep2XmlItem(Name = "SCIntConf")]
        public short? SCIntervalConfig { get; set; }

        /// <summary>
        /// Though optional, this value is read by WhenNotDeleteCoiAndNotVirtualTerminal: leaving it
        /// null makes that condition false, which drops every COI rule guarded by it.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 5)]
        [Ep2XmlItem(Name = "SCType")]
        public short? ServiceType { get; set; }

        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(283)]
        [Ep2XmlItem(Name = "SCPubKey")]
        public byte[] SCPublicKey { get; set; }

        /// <summary>
        /// Required inbound in a non-deleting COI notification and in SICONFIG; plaintext is at
        /// most 16 bytes and is re-encrypted under the StaticKeyPanReceiptEncryptionKey key type.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2EncryptedDataElementLength(
            PlaintextMaxLength = 16)]
        [Ep2EncryptedDataElement(
            XPath = "//ep2:tcd/ep2:StatKeyPANRct",
            Reencrypt = true,
            ReencryptionKeyType = KeyType.StaticKeyPanReceiptEncryptionKey)]
        [Ep2XmlItem(Name = "StatKeyPANRct")]
        public Ep2EncryptedDataElement<byte[]> StaticKeyPanReceipt { get; set; }

        /// <summary>
        /// Each list entry is itself an Ep2Container checked through ValidateEp2Container; COI only
        /// marks the list Optional, while SICONFIG requires it.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [ValidateEp2Container]
        [Ep2XmlEp2ContainerListItem(
            Name = "SetCtlessTrmCap")]
        public List<ContactlessTerminalCapabilitiesPerKernel> ContactlessTerminalCapabilities { get; set; }

        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 999999)]
        [Ep2XmlItem(Name = "SubmInt")]
        public int? SubmissionInterval { get; set; }

        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [RegularExpression(@"^[0-9]*$")]
        [StringLength(64)]
        [Ep2XmlItem(Name = "SuppPhone")]
        public string SupportPhoneNumber { get; set; }

        /// <summary>
        /// MinLength and MaxLength of 3 together demand exactly three bytes once a value is
        /// present.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MinLength(3)]
        [MaxLength(3)]
        [Ep2XmlItem(Name = "TrmCap")]
        public byte[] Capabilities { get; set; }

        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 999)]
        [Ep2XmlItem(Name = "TrmCntryC")]
        public short? CountryCode { get; set; }

        /// <summary>
        /// The only unconditional Mandatory field: four uppercase letters or digits then four
        /// digits, eight characters, e.g. "AB120001" passes, "ab120001" fails.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Up to two letters of either case; empty also passes the pattern.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [RegularExpression(@"^[A-Za-z]*$")]
        [StringLength(2)]
        [Ep2XmlItem(Name = "TrmLng")]
        public string LocalLanguage { get; set; }

        /// <summary>
        /// Same character range rule as AdminRemark, limited to 128 characters.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [StringLength(128)]
        [Ep2XmlItem(Name = "TrmProd")]
        public string Product { get; set; }

        /// <summary>
        /// At most one byte.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(1)]
        [Ep2XmlItem(Name = "TrmRMCap")]
        public byte[] RiskManagementCapability { get; set; }

        /// <summary>
        /// Bound is 99,999,999,999, so a long is used.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Range(0, 9.9999999999E+10)]
        [Ep2XmlItem(Name = "TSUID")]
        public long? SupplierId { get; set; }

        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [StringLength(128)]
        [Ep2XmlItem(Name = "TSUName")]
        public string SupplierName { get; set; }

        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(6)]
        [Ep2XmlItem(Name = "TrmTrxFctCap")]
        public byte[] TrxFunctionsCapabilities { get; set; }

        /// <summary>
        /// Values 0 to 99, stored as short.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99)]
        [Ep2XmlItem(Name = "TrmType")]
        public short? Type { get; set; }

        /// <summary>
        /// The timeout fields below are all SICONFIG-only and bounded 0 to 9999, which fits in a
        /// short.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        [Ep2XmlItem(Name = "TODataSubSrv")]
        public short? TimeoutAcquirerDataSubmission { get; set; }

        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        [Ep2XmlItem(Name = "TOInitSrv")]
        public short? TimeoutAcquirerInit { get; set; }

        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        [Ep2XmlItem(Name = "TOAuthSrv")]
        public short? TimeoutAuthorisation { get; set; }

        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        [Ep2XmlItem(Name = "TOCardIn")]
        public short? TimeoutCardInsertion { get; set; }

        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        [Ep2XmlItem(Name = "TOCardRem")]
        public short? TimeoutCardRemove { get; set; }

        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        [Ep2XmlItem(Name = "TOConfTrx")]
        public short? TimeoutConfirmationTrxAmount { get; set; }

        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        [Ep2XmlItem(Name = "TODatEntry")]
        public short? TimeoutDataEntry { get; set; }

        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        [Ep2XmlItem(Name = "TOFB")]
        public short? TimeoutFallback { get; set; }

        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        [Ep2XmlItem(Name = "TOICC")]
        public short? TimeoutIccCommand { get; set; }

        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        [Ep2XmlItem(Name = "TOPMS")]
        public short? TimeoutPms { get; set; }

        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        [Ep2XmlItem(Name = "TOPosTrxRq")]
        public short? TimeoutPosTransactionRequest { get; set; }

        /// <summary>
        /// Narrower than the other timeouts: 0 to 99.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99)]
        [Ep2XmlItem(Name = "TORmdr")]
        public short? TimeoutReminder { get; set; }

        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        [Ep2XmlItem(Name = "TOSCReq")]
        public short? TimeoutSCConfig { get; set; }

        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        [Ep2XmlItem(Name = "TOTrxTrans")]
        public short? TimeoutTransmissionTrxAmount { get; set; }

        /// <summary>
        /// Bound 99,999,999 (eight nines).
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99999999)]
        [Ep2XmlItem(Name = "TrxTransLim")]
        public long? TransactionLimitTransmission { get; set; }

        /// <summary>
        /// Same bound, but also required inbound in a non-deleting COI notification for
        /// non-e-commerce terminals.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99999999)]
        [Ep2XmlItem(Name = "TrxSubmLim")]
        public long? TransactionLimitSubmission { get; set; }

        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 999999)]
        [Ep2XmlItem(Name = "TransInt")]
        public int? TransmissionInterval { get; set; }

        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99)]
        [Ep2XmlItem(Name = "UsrRetryCnt")]
        public short? UserEntryRetryCount { get; set; }

        /// <summary>
        /// Required inbound for every non-deleting COI notification, including e-commerce
        /// terminals, and in SICONFIG.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99999999)]
        [Ep2XmlItem(Name = "VersSW")]
        public long? VersionNumberSoftware { get; set; }

        /// <summary>
        /// Condition for a TerminalConfigData whose parent is a COI ConfigDataNotification that is
        /// not a delete; any other parent, including none, makes it false.
        /// </summary>
        public class WhenNotDeleteCoi : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // Guards against the attribute being evaluated on some other container type.
                if (!(instance is TerminalConfigData))
                {
                    return false;
                }

                var parent = instance.ParentContainer;
                // The COI type is written in full because a SICONFIG ConfigDataNotification is
                // also imported; a null ParentContainer fails the pattern and returns false.
                if (!(parent is Messages.COI.ConfigDataNotification config))
                {
                    return false;
                }

                // The enum is converted to short to compare with the parent's short command code;
                // a parent whose command is null is also unequal and therefore counts as not
                // deleting.
                return config.DataProcessingCommand != Convert.ToInt16(DataProcessingCommand.Delete);
            }
        }

        /// <summary>
        /// Re-listing IWhen after the base class makes this type re-implement the interface, so
        /// calls through IWhen reach the hiding DoesApply below instead of the base one.
        /// </summary>
        public class WhenNotDeleteCoiAndNotVirtualTerminal : WhenNotDeleteCoi, Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Declared new because the base method is not virtual.
            /// </summary>
            public new bool DoesApply(Ep2Container instance)
            {
                // Applies only when the base condition holds and ServiceType is present and not an
                // e-commerce type; a null ServiceType makes the whole condition false rather than
                // treating the terminal as physical.
                return base.DoesApply(instance) && instance is TerminalConfigData terminalConfigData && terminalConfigData.ServiceType.HasValue &&
                       !((Unversioned.DataElements.ServiceType)terminalConfigData.ServiceType.Value).IsECommerce();
            }
        }

        /// <summary>
        /// Condition for a TerminalConfigData carried in a SICONFIG ConfigDataNotification or in a
        /// ConfigDataResponse, regardless of any command code.
        /// </summary>
        public class WhenTerminalTcd : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // The SICONFIG notification type is written in full to keep it apart from the COI
                // notification of the same name used above.
                return instance is TerminalConfigData &&
                       (instance.ParentContainer is Messages.SICONFIG.ConfigDataNotification || instance.ParentContainer is ConfigDataResponse);
            }
        }
    }
}
