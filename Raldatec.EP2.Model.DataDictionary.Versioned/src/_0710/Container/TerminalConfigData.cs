/*
 * Models one terminal configuration container, read and written as the XML element "tcd", as a
 * flat set of nullable properties. Each property's attributes carry its XML element name and the
 * length, range and pattern limits checked through System.ComponentModel.DataAnnotations. Most
 * properties also bind a requirement level and a direction to one of three nested predicate
 * classes through Ep2ConditionCode attributes. Each predicate receives the container itself and
 * decides from its ParentContainer, and in one case its ServiceType, whether the rule applies. The
 * parent must be attached, and ServiceType filled in, before those rules can apply; until then
 * every predicate returns false.
 */
using System;
using System.Collections.Generic;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.Security;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    /// <summary>
    /// The element name "tcd" is also the first step of the ComponentSecret XPath further down, so
    /// the two must be kept in step.
    /// </summary>
    [Ep2XmlItem(Name = "tcd")]
    public class TerminalConfigData : Ep2Container
    {
        /// <summary>
        /// Holds the additional terminal capabilities.
        ///
        /// Mandatory if:
        /// * DataProcessingCommand is different from Delete AND the terminal is not an e-commerce terminal OR IF
        /// * the container belongs to a SICONFIG message
        /// </summary>
        [Ep2XmlItem(Name = "AddTrmCap")] [MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] AdditionalTerminalCapabilities { get; set; }

        /// <summary>
        /// Allows up to 255 characters, each in U+0000–U+007E or U+00A0–U+00FF, so U+007F–U+009F
        /// and anything above U+00FF fail; the '|' inside the brackets is just one more allowed
        /// character. For a COI that is not a delete the rule is TagMandatory rather than
        /// Mandatory.
        /// </summary>
        [Ep2XmlItem(Name = "AdminRem")] [StringLength(255)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        public string AdminRemark { get; set; }

        /// <summary>
        /// RangeAttribute treats null as valid, so Range(0, 1) rejects only a present value such as
        /// 2. Whether the value must be present is decided by the two condition codes: inbound COI
        /// non-delete for non-e-commerce terminals, and any direction under a SICONFIG parent.
        /// </summary>
        [Ep2XmlItem(Name = "AutoDeclRef")] [Range(0, 1)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? AutoDeclineOfReferral { get; set; }

        /// <summary>
        /// Same pair of condition codes as AutoDeclineOfReferral; only values 0 to 30 pass the
        /// range check.
        /// </summary>
        [Ep2XmlItem(Name = "CrdRdType")] [Range(0, 30)]

        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? CardReaderType { get; set; }

        [Ep2XmlItem(Name = "CashRegIntgT")] [Range(0, 1)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? CashRegisterIntegrationType { get; set; }

        /// <summary>
        /// Nested address object with only the SICONFIG rule, so a COI may leave it out.
        /// </summary>
        [Ep2XmlItem(Name = "CommAddrPMS")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public CommunicationAddress CommunicationAddressPms { get; set; }

        [Ep2XmlItem(Name = "CommAddrSCConf")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public CommunicationAddress CommunicationAddressScConfig { get; set; }

        /// <summary>
        /// The lower bound is 3, so 0, 1 and 2 fail even though the type allows them.
        /// </summary>
        [Ep2XmlItem(Name = "CommType")] [Range(3, 99)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        public short? CommunicationType { get; set; }

        /// <summary>
        /// Kept as an encrypted wrapper, not raw bytes; the XPath locates the element inside the
        /// message, and Reencrypt asks for it to be re-encrypted under the
        /// ComponentSecretEncryptionKey type. The 16-byte limit applies to the plaintext, not to
        /// the encrypted form.
        /// </summary>
        [Ep2XmlItem(Name = "CompSecret")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2EncryptedDataElement(XPath = "//ep2:tcd/ep2:CompSecret", Reencrypt = true,
            ReencryptionKeyType = KeyType.ComponentSecretEncryptionKey)]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 16)]
        public Ep2EncryptedDataElement<byte[]> ComponentSecret { get; set; }

        /// <summary>
        /// Kept as text rather than a DateTimeOffset and checked by ValidateDateTimeOffset against
        /// the eight-character "yyyyMMdd" layout.
        /// </summary>
        [Ep2XmlItem(Name = "ConfActivDate")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string ConfigurationActivationDate { get; set; }

        /// <summary>
        /// The default is given as the string "150". The upper bound has twelve digits and exceeds
        /// int, so RangeAttribute's double overload is used; a double holds whole numbers exactly
        /// up to 2^53, so the bound is not rounded.
        /// </summary>
        [Ep2XmlItem(Name = "CtlessDefAuthAmt", DefaultValue = "150")]
        [Range(0, 999999999999L)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public long? ContactlessDefaultAuthorisationAmount { get; set; }

        /// <summary>
        /// Only the SICONFIG rule applies; values 0 to 9 pass.
        /// </summary>
        [Ep2XmlItem(Name = "CtlessInd")] [Range(0, 9)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? ContactlessIndicator { get; set; }

        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public ContactlessRrpParameters ContactlessRrpParameters { get; set; }

        /// <summary>
        /// Letters and digits only, at most 20 characters. Optional in every direction with no
        /// predicate, so no message type makes it required.
        /// </summary>
        [Ep2XmlItem(Name = "ContractPNo")] [StringLength(20)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public string ContractPartnerNumber { get; set; }

        /// <summary>
        /// Default "756" is given as a string; Range(0, 999) caps the value at three digits, which
        /// is why short suffices.
        /// </summary>
        [Ep2XmlItem(Name = "CtlessDefCurrC", DefaultValue = "756")] [Range(0, 999)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? ContactlessDefaultCurrencyCode { get; set; }

        /// <summary>
        /// Same text date handling as ConfigurationActivationDate, TagMandatory for a COI that is
        /// not a delete.
        /// </summary>
        [Ep2XmlItem(Name = "DataLastChDate")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string DataLastChangeDate { get; set; }

        /// <summary>
        /// Optional status limited to 0, 1 or 2.
        /// </summary>
        [Ep2XmlItem(Name = "DataStatus")] [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public short? DataStatus { get; set; }

        /// <summary>
        /// Uses the non-e-commerce COI rule, so a COI for an e-commerce terminal, or one with
        /// ServiceType unset, need not carry it.
        /// </summary>
        [Ep2XmlItem(Name = "DataSubmMaxRetry")] [Range(0, 99)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? DataSubmissionMaxRetry { get; set; }

        /// <summary>
        /// Unlike the neighbouring submission fields, the COI rule here is WhenNotDeleteCoi, so it
        /// stays mandatory for e-commerce terminals too.
        /// </summary>
        [Ep2XmlItem(Name = "DSub")] [Range(0, 4)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? DataSubmissionMode { get; set; }

        /// <summary>
        /// Up to six digits; typed int because 999999 does not fit a short.
        /// </summary>
        [Ep2XmlItem(Name = "DataSubmRetryDel")] [Range(0, 999999)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public int? DataSubmissionRetryDelay { get; set; }

        /// <summary>
        /// Six digits HHmmss: hour 00–23, minutes and seconds 00–59. "235959" matches, "240000"
        /// fails on the hour group, and the trailing ? also lets the empty string match.
        /// </summary>
        [Ep2XmlItem(Name = "DataSubmTime")]
        [RegularExpression(
            "^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public string DataSubmissionTime { get; set; }

        /// <summary>
        /// Values 0 to 3; same condition pair as DataSubmissionMaxRetry.
        /// </summary>
        [Ep2XmlItem(Name = "DataSubmTrigg")] [Range(0, 3)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? DataSubmissionTrigger { get; set; }

        /// <summary>
        /// The transmission fields from here to DataTransmissionTrigger have only the SICONFIG
        /// rule, so a COI never requires them.
        /// </summary>
        [Ep2XmlItem(Name = "DataTransMaxRetry")] [Range(0, 99)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public int? DataTransmissionMaxRetry { get; set; }

        [Ep2XmlItem(Name = "DataTransRetryDel")] [Range(0, 999999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public int? DataTransmissionRetryDelay { get; set; }

        /// <summary>
        /// Same HHmmss pattern as DataSubmissionTime, empty allowed.
        /// </summary>
        [Ep2XmlItem(Name = "DataTransTime")]
        [RegularExpression(
            "^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public string DataTransmissionTime { get; set; }

        [Ep2XmlItem(Name = "DataTransTrigg")] [Range(0, 3)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public int? DataTransmissionTrigger { get; set; }

        /// <summary>
        /// Optional in any direction; values 0 to 8.
        /// </summary>
        [Ep2XmlItem(Name = "DCCProvider")] [Range(0, 8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public short? DccServiceProvider { get; set; }

        /// <summary>
        /// List of AID-Elements
        ///
        /// Mandatory for:
        /// * COI if DataprocessingCommand is different from Delete
        /// </summary>
        [Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        public List<byte[]> ListOfAids { get; set; }

        /// <summary>
        /// Only the SICONFIG rule applies; Range(0, 999) is the only bound.
        /// </summary>
        [Ep2XmlItem(Name = "MaxStor")] [Range(0, 999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public int? MaxStoragePercentage { get; set; }

        /// <summary>
        /// Either empty or 8 to 15 characters: one to eight upper-case letters or digits followed
        /// by exactly seven digits, e.g. "AB1234567". The COI rule uses Direction.Any here, where
        /// most COI rules in this class use Direction.In.
        /// </summary>
        [Ep2XmlItem(Name = "MctID")]
        [RegularExpression("(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public string MerchantId { get; set; }

        [Ep2XmlItem(Name = "MultipleRevLim")] [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public short? MultipleReversalLimit { get; set; }

        /// <summary>
        /// Up to twelve digits, hence long; the bound uses the double overload of RangeAttribute.
        /// </summary>
        [Ep2XmlItem(Name = "PhonePrfx")] [Range(0, 999999999999L)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public long? PhoneNumberPrefix { get; set; }

        /// <summary>
        /// Eleven-digit bound, too large for int. For a COI that is not a delete the rule is
        /// TagMandatory, while under a SICONFIG parent it is Mandatory.
        /// </summary>
        [Ep2XmlItem(Name = "PMSID")] [Range(0, 99999999999)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public long? PmsId { get; set; }

        /// <summary>
        /// MaxLength on a byte array counts its elements, so up to 304 bytes pass; there is no
        /// MinLength, so a shorter key is not rejected here.
        /// </summary>
        [Ep2XmlItem(Name = "PMSPubKey")] [MaxLength(304)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] PmsPublicKey { get; set; }

        /// <summary>
        /// Retry delay 0 to 9999; SICONFIG only.
        /// </summary>
        [Ep2XmlItem(Name = "RevRetryDel")] [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public int? ReversalMessageRetryDelay { get; set; }

        /// <summary>
        /// Same HHmmss pattern as the submission and transmission times; TagMandatory for a
        /// non-delete COI and Mandatory under SICONFIG.
        /// </summary>
        [Ep2XmlItem(Name = "SCConfTime")]
        [RegularExpression(
            "^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public string SCConfigTime { get; set; }

        /// <summary>
        /// Like MerchantId, the COI rule uses Direction.Any, not In.
        /// </summary>
        [Ep2XmlItem(Name = "SCID")] [Range(0, 99999999999)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public long? SCId { get; set; }

        /// <summary>
        /// Values 0 to 9999, which still fit a short.
        /// </summary>
        [Ep2XmlItem(Name = "SCIntConf")] [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? SCIntervalConfig { get; set; }

        /// <summary>
        /// This value is what WhenNotDeleteCoiAndNotVirtualTerminal casts to the ServiceType enum;
        /// while it is null, no rule tied to that predicate applies.
        /// </summary>
        [Ep2XmlItem(Name = "SCType")] [Range(0, 5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public short? ServiceType { get; set; }

        /// <summary>
        /// Same 304-byte upper limit and SICONFIG-only rule as PmsPublicKey.
        /// </summary>
        [Ep2XmlItem(Name = "SCPubKey")] [MaxLength(304)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] SCPublicKey { get; set; }

        /// <summary>
        /// ValidateEp2Container is placed on the list of nested containers, and the list is written
        /// as "SetCtlessTrmCap". It is explicitly Optional for a non-e-commerce COI that is not a
        /// delete, and Mandatory under a SICONFIG parent.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetCtlessTrmCap")]
        public List<ContactlessTerminalCapabilitiesPerKernel> ContactlessTerminalCapabilities { get; set; }

        /// <summary>
        /// Interval 0 to 999999, typed int.
        /// </summary>
        [Ep2XmlItem(Name = "SubmInt")] [Range(0, 999999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public int? SubmissionInterval { get; set; }

        /// <summary>
        /// Digits only, at most 64 characters; an empty string passes the pattern.
        /// </summary>
        [Ep2XmlItem(Name = "SuppPhone")]
        [RegularExpression(
            "^[0-9]*$")]
        [StringLength(64)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public string SupportPhoneNumber { get; set; }

        /// <summary>
        /// Holds the first three bytes of the terminal capabilities value.
        /// </summary>
        [MinLength(3)]
        [MaxLength(3)]
        [Ep2XmlItem(Name = "TrmCap")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] Capabilities { get; set; }

        /// <summary>
        /// Country code 0 to 999, required for a non-delete COI as well as under SICONFIG.
        /// </summary>
        [Ep2XmlItem(Name = "TrmCntryC")] [Range(0, 999)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? CountryCode { get; set; }

        /// <summary>
        /// The only property here with an unconditional Mandatory rule in every direction. The
        /// pattern requires exactly eight characters, four upper-case letters or digits then four
        /// digits, e.g. "AB121234". RegularExpressionAttribute accepts null and empty strings, so
        /// presence is enforced by the condition code alone.
        /// </summary>
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public string TerminalId { get; set; }

        /// <summary>
        /// At most two letters, upper or lower case.
        /// </summary>
        [Ep2XmlItem(Name = "TrmLng")] [StringLength(2)]
        [RegularExpression("^[A-Za-z]*$")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public string LocalLanguage { get; set; }

        /// <summary>
        /// Same character set as AdminRemark, up to 128 characters.
        /// </summary>
        [Ep2XmlItem(Name = "TrmProd")] [StringLength(128)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        public string Product { get; set; }

        /// <summary>
        /// At most one byte; an empty array still passes the length check.
        /// </summary>
        [Ep2XmlItem(Name = "TrmRMCap")] [MaxLength(1)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] RiskManagementCapability { get; set; }

        /// <summary>
        /// MUST be set by TS in TSCONFIG.
        /// </summary>
        [Ep2XmlItem(Name = "TSUID")] [Range(0, 99999999999)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        public long? SupplierId { get; set; }

        /// <summary>
        /// MUST be set by TS in TSCONFIG.
        /// </summary>
        [Ep2XmlItem(Name = "TSUName")] [StringLength(128)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        public string SupplierName { get; set; }

        /// <summary>
        /// Field on wire is 5 bytes (40 bit) BUT applications codes up to 48 bits 
        /// </summary>
        [Ep2XmlItem(Name = "TrmTrxFctCap")] [MaxLength(6)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] TrxFunctionsCapabilities { get; set; }

        /// <summary>
        /// Terminal type 0 to 99; non-e-commerce COI rule plus SICONFIG rule.
        /// </summary>
        [Ep2XmlItem(Name = "TrmType")] [Range(0, 99)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? Type { get; set; }

        /// <summary>
        /// MinLength and MaxLength of 6 together demand exactly six bytes: a five-byte array fails
        /// the first check and a seven-byte array fails the second.
        /// </summary>
        [Ep2XmlItem(Name = "TrmOptionsBits")]
        [MinLength(6)]
        [MaxLength(6)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] TerminalOptionsBitmap { get; set; }

        /// <summary>
        /// Each timeout from here down has only the SICONFIG rule and accepts 0 to 9999, except
        /// TimeoutReminder.
        /// </summary>
        [Ep2XmlItem(Name = "TODataSubSrv")] [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? TimeoutAcquirerDataSubmission { get; set; }

        [Ep2XmlItem(Name = "TOInitSrv")] [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? TimeoutAcquirerInit { get; set; }

        [Ep2XmlItem(Name = "TOAuthSrv")] [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? TimeoutAuthorisation { get; set; }

        [Ep2XmlItem(Name = "TOCardIn")] [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? TimeoutCardInsertion { get; set; }

        [Ep2XmlItem(Name = "TOCardRem")] [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? TimeoutCardRemove { get; set; }

        [Ep2XmlItem(Name = "TOSCReq")] [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? TimeoutSCConfig { get; set; }

        [Ep2XmlItem(Name = "TOConfTrx")] [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? TimeoutConfirmationTrxAmount { get; set; }

        [Ep2XmlItem(Name = "TODatEntry")] [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? TimeoutDataEntry { get; set; }

        [Ep2XmlItem(Name = "TOFB")] [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? TimeoutFallback { get; set; }

        [Ep2XmlItem(Name = "TOICC")] [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? TimeoutIccCommand { get; set; }

        [Ep2XmlItem(Name = "TOPMS")] [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? TimeoutPms { get; set; }

        [Ep2XmlItem(Name = "TOPosTrxRq")] [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? TimeoutPosTransactionRequest { get; set; }

        /// <summary>
        /// Narrower than the other timeouts: only 0 to 99 passes.
        /// </summary>
        [Ep2XmlItem(Name = "TORmdr")] [Range(0, 99)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? TimeoutReminder { get; set; }

        [Ep2XmlItem(Name = "TOTrxTrans")] [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? TimeoutTransmissionTrxAmount { get; set; }

        /// <summary>
        /// Eight-digit limit; typed long although the bound would fit an int.
        /// </summary>
        [Ep2XmlItem(Name = "TrxSubmLim")] [Range(0, 99999999)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public long? TransactionLimitSubmission { get; set; }

        /// <summary>
        /// Same bound as TransactionLimitSubmission but only the SICONFIG rule.
        /// </summary>
        [Ep2XmlItem(Name = "TrxTransLim")] [Range(0, 99999999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public long? TransactionLimitTransmission { get; set; }

        [Ep2XmlItem(Name = "TransInt")] [Range(0, 999999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public int? TransmissionInterval { get; set; }

        [Ep2XmlItem(Name = "UsrRetryCnt")] [Range(0, 99)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? UserEntryRetryCount { get; set; }

        /// <summary>
        /// Software version up to eight digits; required for a non-delete COI and under SICONFIG.
        /// </summary>
        [Ep2XmlItem(Name = "VersSW")] [Range(0, 99999999)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public long? VersionNumberSoftware { get; set; }

        /// <summary>
        /// Applies only when this container sits directly under a COI ConfigDataNotification whose
        /// command is anything other than Delete; every other case yields false.
        /// </summary>
        public class WhenNotDeleteCoi : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // A predicate attached to a different container type never applies, so the casts
                // below only run for this class.
                if (!(instance is TerminalConfigData))
                {
                    return false;
                }

                // A null parent or a SICONFIG parent fails this type test and returns false, so
                // COI rules stay off until the container is attached to a COI message.
                var parentContainer = instance.ParentContainer;
                if (!(parentContainer is Messages.COI.ConfigDataNotification))
                {
                    return false;
                }

                // The command is stored as a short, so Delete is converted with Convert.ToInt16
                // before the comparison; a Delete command gives false and any other value gives
                // true.
                return ((Messages.COI.ConfigDataNotification) parentContainer).DataProcessingCommand !=
                       Convert.ToInt16(DataProcessingCommand.Delete);
            }
        }

        /// <summary>
        /// Re-lists IWhen, so calls through the interface reach the new DoesApply below, while a
        /// call through a WhenNotDeleteCoi-typed reference still runs the base method.
        /// </summary>
        public class WhenNotDeleteCoiAndNotVirtualTerminal: WhenNotDeleteCoi, Ep2ConditionCodeAttribute.IWhen 
        {
            public  new bool DoesApply(Ep2Container instance)
            {
                // The COI non-delete check runs first; if it fails, ServiceType is never read.
                if (!base.DoesApply(instance))
                {
                    return false;
                }
                
                // The pattern both re-checks the type and binds tcd. A null ServiceType returns
                // false, so COI rules tied to this predicate do not apply until the service type
                // is known.
                if (!(instance is TerminalConfigData tcd &&
                      tcd.ServiceType.HasValue))
                {
                    return false;
                }
                
                // Casts the stored short to the ServiceType enum and applies only when IsECommerce
                // is false. Trace: COI parent, command not Delete, ServiceType set to a value
                // IsECommerce accepts gives false, so fields such as
                // AdditionalTerminalCapabilities are not required.
                return ((ServiceType) tcd.ServiceType.Value).IsECommerce() == false;
            }
        }
        /// <summary>
        /// Applies when this container's parent is either a SICONFIG ConfigDataNotification or a
        /// SICONFIG ConfigDataResponse, with no check of any command or field value.
        /// </summary>
        public class WhenTerminalTcd : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                return instance is TerminalConfigData && (
                        instance.ParentContainer is Messages.SICONFIG.ConfigDataNotification ||
                        instance.ParentContainer is Messages.SICONFIG.ConfigDataResponse
                    );
            }
        }
    }
}
