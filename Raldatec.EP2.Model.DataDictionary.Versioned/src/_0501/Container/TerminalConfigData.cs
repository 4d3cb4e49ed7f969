/*
 * Describes one terminal's configuration as a container serialized to the XML element "tcd", with
 * one attribute-annotated property per data element. DataAnnotations attributes bound each value's
 * length, numeric range or text pattern. Ep2ConditionCode attributes pair a condition, a code and
 * a direction. Most conditions name one of the three nested IWhen classes, whose DoesApply checks
 * which message holds the container and, for one class, the container's ServiceType. Two
 * properties are encrypted elements that carry an XPath and a key type used for re-encryption.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container
{
    /// <summary>
    /// The element name "tcd" also appears in the XPath strings on ComponentSecret and
    /// StaticKeyPanReceipt, so a rename here has to be made there as well.
    /// </summary>
    [Ep2XmlItem(Name = "tcd")]
    public class TerminalConfigData : Ep2Container
    {
        /// <summary>
        /// Up to 5 bytes. The pattern used by many properties starts here: one condition applies
        /// inbound when the parent is a non-delete COI and the terminal is not e-commerce, and a
        /// second applies in any direction when the parent is a SICONFIG notification or response.
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AddTrmCap")]
        public byte[] AdditionalTerminalCapabilities { get; set; }

        /// <summary>
        /// The class admits U+0000–U+007E and U+00A0–U+00FF, so U+007F–U+009F and anything above
        /// U+00FF fail; the '*' lets an empty string match.
        /// </summary>
        [StringLength(255)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2XmlItem(Name = "AdminRem")]
        public string AdminRemark { get; set; }

        /// <summary>
        /// The value is nullable and RangeAttribute passes null, so whether the value must be
        /// present is left to the condition codes; only a present value must be 0 or 1.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AutoDeclRef")]
        public short? AutoDeclineOfReferral { get; set; }

        /// <summary>
        /// A present value must lie between 0 and 30 inclusive.
        /// </summary>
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
        /// A nested address container with no condition for COI messages; its only condition is the
        /// SICONFIG one.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CommAddrPMS")]
        public CommunicationAddress CommunicationAddressPms { get; set; }

        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CommAddrSCConf")]
        public CommunicationAddress CommunicationAddressScConfig { get; set; }

        /// <summary>
        /// Only the non-delete COI condition, inbound, is attached here, so SICONFIG messages carry
        /// no condition for this value.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "CommType")]
        public short? CommunicationType { get; set; }

        /// <summary>
        /// The plaintext may be up to 16 bytes; the XPath locates the element within a "tcd"
        /// element so it can be re-encrypted under the component-secret key type.
        /// </summary>
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 16)]
        [Ep2EncryptedDataElement(
            XPath = "//ep2:tcd/ep2:CompSecret",
            Reencrypt = true,
            ReencryptionKeyType = KeyType.ComponentSecretEncryptionKey)]
        [Ep2XmlItem(Name = "CompSecret")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        public Ep2EncryptedDataElement<byte[]> ComponentSecret { get; set; }

        /// <summary>
        /// Held as text and checked against the eight-digit yyyyMMdd pattern rather than stored as
        /// a date.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2XmlItem(Name = "ConfActivDate")]
        public string ConfigurationActivationDate { get; set; }

        /// <summary>
        /// Carries no condition class, so the Optional code holds in every direction; the value is
        /// up to 20 ASCII letters or digits.
        /// </summary>
        [StringLength(20)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ContractPNo")]
        public string ContractPartnerNumber { get; set; }

        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2XmlItem(Name = "DataLastChDate")]
        public string DataLastChangeDate { get; set; }

        /// <summary>
        /// Optional in every direction; a present value is 0, 1 or 2.
        /// </summary>
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DataStatus")]
        public short? DataStatus { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "DataSubmMaxRetry")]
        public short? DataSubmissionMaxRetry { get; set; }

        [Range(0, 4)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "DSub")]
        public short? DataSubmissionMode { get; set; }

        /// <summary>
        /// Up to six digits (0–999999), typed int because the upper bound exceeds what short can
        /// hold.
        /// </summary>
        [Range(0, 999999)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataSubmRetryDel")]
        public int? DataSubmissionRetryDelay { get; set; }

        /// <summary>
        /// Either empty or a 24-hour HHmmss time: "235959" matches, while "240000" fails because a
        /// leading 2 must be followed by 0–3.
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
        /// Declared as int? although DataSubmissionMaxRetry has the same 0–99 range as short?, so
        /// the two properties cannot be assigned to each other without a conversion.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataTransMaxRetry")]
        public int? DataTransmissionMaxRetry { get; set; }

        [Range(0, 999999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataTransRetryDel")]
        public int? DataTransmissionRetryDelay { get; set; }

        /// <summary>
        /// Same empty-or-HHmmss rule as DataSubmissionTime.
        /// </summary>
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
        /// Serialized as a "ListAID" element with one "AID" child per entry; no length limit is
        /// placed on the individual byte arrays.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
        public List<byte[]> ListOfAids { get; set; }

        /// <summary>
        /// A present value must lie between 0 and 999 inclusive.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MaxStor")]
        public int? MaxStoragePercentage { get; set; }

        /// <summary>
        /// Either empty or 1–8 uppercase letters or digits followed by exactly 7 digits, so 8–15
        /// characters in total. For "123456789" the regex backtracks until the first part takes
        /// "12" and the last seven digits satisfy the tail, so it matches. Unlike most COI
        /// conditions, this one applies in any direction.
        /// </summary>
        [RegularExpression("(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctID")]
        public string MerchantId { get; set; }

        /// <summary>
        /// The double overload of RangeAttribute compares the long as a double against
        /// 0–999999999999, that is up to twelve digits.
        /// </summary>
        [Range(0d, 999999999999d)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PhonePrfx")]
        public long? PhoneNumberPrefix { get; set; }

        /// <summary>
        /// The literal 99999999999 does not fit in int, so the (double, double) Range overload is
        /// chosen; the bound allows up to eleven digits.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PMSID")]
        public long? PmsId { get; set; }

        /// <summary>
        /// Up to 283 bytes; no minimum is set, so an empty array passes the length check.
        /// </summary>
        [MaxLength(283)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PMSPubKey")]
        public byte[] PmsPublicKey { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "RevRetryDel")]
        public int? ReversalMessageRetryDelay { get; set; }

        /// <summary>
        /// Same empty-or-HHmmss rule, with a TagMandatory code for inbound non-delete COI and a
        /// Mandatory code for SICONFIG.
        /// </summary>
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCConfTime")]
        public string SCConfigTime { get; set; }

        /// <summary>
        /// Up to eleven digits; both conditions apply in any direction.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCID")]
        public long? SCId { get; set; }

        /// <summary>
        /// A present value must lie between 0 and 9999 inclusive.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCIntConf")]
        public short? SCIntervalConfig { get; set; }

        /// <summary>
        /// Optional here, but both WhenNotDeleteCoiAndNotVirtualTerminal rules read it: when it is
        /// null, none of the rules tied to that condition apply.
        /// </summary>
        [Range(0, 5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SCType")]
        public short? ServiceType { get; set; }

        /// <summary>
        /// Up to 283 bytes, like PmsPublicKey.
        /// </summary>
        [MaxLength(283)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCPubKey")]
        public byte[] SCPublicKey { get; set; }

        /// <summary>
        /// The plaintext may be up to 16 bytes; re-encryption uses the static-key-PAN-receipt key
        /// type.
        /// </summary>
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 16)]
        [Ep2EncryptedDataElement(
            XPath = "//ep2:tcd/ep2:StatKeyPANRct",
            Reencrypt = true,
            ReencryptionKeyType = KeyType.StaticKeyPanReceiptEncryptionKey)]
        [Ep2XmlItem(Name = "StatKeyPANRct")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public Ep2EncryptedDataElement<byte[]> StaticKeyPanReceipt { get; set; }

        [Range(0, 999999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SubmInt")]
        public int? SubmissionInterval { get; set; }

        /// <summary>
        /// Digits only, up to 64 characters; an empty string also matches.
        /// </summary>
        [StringLength(64)]
        [RegularExpression("^[0-9]*$")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SuppPhone")]
        public string SupportPhoneNumber { get; set; }

        /// <summary>
        /// MinLength and MaxLength together require exactly 3 bytes when a value is set, and both
        /// pass on null.
        /// </summary>
        [MinLength(3)]
        [MaxLength(3)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmCap")]
        public byte[] Capabilities { get; set; }

        /// <summary>
        /// A present value must lie between 0 and 999 inclusive.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmCntryC")]
        public short? CountryCode { get; set; }

        /// <summary>
        /// The only property with a Mandatory code and no condition class, in any direction. It
        /// takes four uppercase letters or digits and then four digits: "AB121234" matches, while
        /// lowercase "ab121234" or a seven-character value fails.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// At most two ASCII letters of either case.
        /// </summary>
        [StringLength(2)]
        [RegularExpression("^[A-Za-z]*$")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmLng")]
        public string LocalLanguage { get; set; }

        /// <summary>
        /// Same Latin-1 character rule as AdminRemark, limited to 128 characters.
        /// </summary>
        [StringLength(128)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "TrmProd")]
        public string Product { get; set; }

        /// <summary>
        /// At most one byte.
        /// </summary>
        [MaxLength(1)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmRMCap")]
        public byte[] RiskManagementCapability { get; set; }

        /// <summary>
        /// The explicit 0d selects the double Range overload; the upper bound allows eleven digits.
        /// </summary>
        [Range(0d, 99999999999)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "TSUID")]
        public long? SupplierId { get; set; }

        /// <summary>
        /// Same character rule as Product, up to 128 characters.
        /// </summary>
        [StringLength(128)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "TSUName")]
        public string SupplierName { get; set; }

        /// <summary>
        /// Up to 6 bytes.
        /// </summary>
        [MaxLength(6)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmTrxFctCap")]
        public byte[] TrxFunctionsCapabilities { get; set; }

        /// <summary>
        /// A present value must lie between 0 and 99 inclusive.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmType")]
        public short? Type { get; set; }

        /// <summary>
        /// The timeout values share the 0–9999 range and apply only under the SICONFIG condition.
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

        /// <summary>
        /// Narrower than the other timeouts: 0–99.
        /// </summary>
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

        /// <summary>
        /// Up to eight digits.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxTransLim")]
        public long? TransactionLimitTransmission { get; set; }

        /// <summary>
        /// Up to eight digits; unlike TransactionLimitTransmission, this one also takes the inbound
        /// non-delete, non-e-commerce COI condition.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxSubmLim")]
        public long? TransactionLimitSubmission { get; set; }

        [Range(0, 999999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TransInt")]
        public int? TransmissionInterval { get; set; }

        /// <summary>
        /// A present value must lie between 0 and 99 inclusive.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "UsrRetryCnt")]
        public short? UserEntryRetryCount { get; set; }

        /// <summary>
        /// Up to eight digits, under both the non-delete COI condition and the SICONFIG condition.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "VersSW")]
        public long? VersionNumberSoftware { get; set; }

        /// <summary>
        /// Holds only for a TerminalConfigData whose parent is the COI ConfigDataNotification,
        /// which is a different type from the SICONFIG ConfigDataNotification tested by
        /// WhenTerminalTcd.
        /// </summary>
        public class WhenNotDeleteCoi : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // A container of any other type never meets the condition.
                if (!(instance is TerminalConfigData))
                {
                    return false;
                }

                var parent = instance.ParentContainer;
                // A null parent, or a parent of any other type, leaves coi null, and the method
                // returns false.
                var coi = parent as Messages.COI.ConfigDataNotification;

                // Compares the message's command with the numeric value of the Delete member
                // converted to short. Any other command lets the condition apply.
                return coi != null && coi.DataProcessingCommand != Convert.ToInt16(DataProcessingCommand.Delete);
            }
        }

        /// <summary>
        /// Listing IWhen again makes the class re-implement the interface, so calls made through
        /// IWhen reach the hiding DoesApply below. A call through a variable typed WhenNotDeleteCoi
        /// would run the base check only.
        /// </summary>
        public class WhenNotDeleteCoiAndNotVirtualTerminal : WhenNotDeleteCoi, Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// True if the container is not part of a deleting COI and its service type is set and not e-commerce.
            /// </summary>
            /// <param name="instance"><c>TerminalConfigData</c> instance.</param>
            /// <returns>True if continue otherwise Not mandatory.</returns>
            public new bool DoesApply(Ep2Container instance)
            {
                // The base check runs first, so a delete COI or a non-COI parent returns false
                // before ServiceType is read.
                if (base.DoesApply(instance) && instance is TerminalConfigData config)
                {
                    var serviceType = config.ServiceType;

                    // When ServiceType is null the method falls through to false, so the rules
                    // tied to this condition do not apply.
                    if (serviceType != null)
                    {
                        // The short is cast to the ServiceType enum without a range check, and
                        // IsECommerce decides the result; only non-e-commerce types make the
                        // condition hold.
                        return !((ServiceType)serviceType.Value).IsECommerce();
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Checks the parent type only; unlike WhenNotDeleteCoi, it ignores the processing command,
        /// so any SICONFIG notification or response qualifies.
        /// </summary>
        public class WhenTerminalTcd : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // The type test runs first, so the parent is examined only for a
                // TerminalConfigData; a null parent fails both 'is' checks.
                return instance is TerminalConfigData
                       && (instance.ParentContainer is Messages.SICONFIG.ConfigDataNotification ||
                           instance.ParentContainer is Messages.SICONFIG.ConfigDataResponse);
            }
        }
    }
}
