/*
 * Models the terminal configuration container serialized as the tcd element, as a flat set of
 * properties that can each hold null, with no logic of their own. DataAnnotations attributes bound
 * each value's length, range or pattern. Ep2ConditionCode attributes pair a nested condition class
 * with a code and a direction. The three condition classes look at the instance and its
 * ParentContainer. Two of them match inside a COI ConfigDataNotification whose command is not
 * Delete, and one of those also needs a non-e-commerce ServiceType. The third matches inside a
 * SICONFIG notification or response, so which rules apply depends on where an instance is attached
 * and on its ServiceType.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    using Raldatec.EP2.Common;
    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
    using Raldatec.EP2.Model.Security;

    /// <summary>
    /// Changing a limit or a rule means editing attributes, since no property has a body. The
    /// Range, MaxLength, MinLength, StringLength and RegularExpression attributes used here treat
    /// null as valid, so any requirement that a value be present has to come from outside these
    /// attributes.
    /// </summary>
    [Ep2XmlItem(Name = "tcd")]
    public class TerminalConfigData : Ep2Container
    {
        /// <summary>
        /// A null array passes, and so does any array of at most five bytes. Like many properties
        /// below, it carries two rules: one for COI input under the non-virtual-terminal condition,
        /// and one for SICONFIG in any direction.
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AddTrmCap")]
        public byte[] AdditionalTerminalCapabilities { get; set; }

        /// <summary>
        /// Allows up to 255 characters, each within U+0000–U+007E or U+00A0–U+00FF. For example, é
        /// (U+00E9) passes, while U+0080 or € (U+20AC) fails. Its COI rule uses TagMandatory rather
        /// than Mandatory.
        /// </summary>
        [StringLength(255)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2XmlItem(Name = "AdminRem")]
        public string AdminRemark { get; set; }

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
        /// Only the SICONFIG rule is attached, so when the parent is a COI notification, no
        /// condition class on this property matches.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CommAddrPMS")]
        public CommunicationAddress CommunicationAddressPms { get; set; }

        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CommAddrSCConf")]
        public CommunicationAddress CommunicationAddressScConfig { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "CommType")]
        public short? CommunicationType { get; set; }

        /// <summary>
        /// The plaintext is limited to 16, and the XPath points at the CompSecret child of tcd.
        /// Reencrypt with ComponentSecretEncryptionKey marks this element for re-encryption under
        /// that key type. The COI rule is the plain WhenNotDeleteCoi, so ServiceType does not
        /// affect it.
        /// </summary>
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 16)]
        [Ep2EncryptedDataElement(XPath = "//ep2:tcd/ep2:CompSecret", Reencrypt = true, ReencryptionKeyType = KeyType.ComponentSecretEncryptionKey)]
        [Ep2XmlItem(Name = "CompSecret")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        public Ep2EncryptedDataElement<byte[]> ComponentSecret { get; set; }

        /// <summary>
        /// Kept as a string and checked against the yyyyMMdd pattern: eight digits giving year,
        /// month and day with no separators.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2XmlItem(Name = "ConfActivDate")]
        public string ConfigurationActivationDate { get; set; }

        [Range(0, 9)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessInd")]
        public short? ContactlessIndicator { get; set; }

        /// <summary>
        /// Only ASCII letters and digits, up to 20 characters; an empty string also matches,
        /// because * allows zero characters. It is optional in any direction with no condition
        /// class, as are DataStatus, DccServiceProvider and ServiceType.
        /// </summary>
        [RegularExpression("^[A-Za-z0-9]*$")]
        [StringLength(20)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ContractPNo")]
        public string ContractPartnerNumber { get; set; }

        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [ValidateDateTimeOffset("yyyyMMdd")]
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

        /// <summary>
        /// Unlike its neighbours, its COI rule uses WhenNotDeleteCoi rather than the variant that
        /// also reads ServiceType. So the rule applies for an e-commerce ServiceType or a null one
        /// too.
        /// </summary>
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
        /// Either empty or six digits in the form HHmmss with hours 00–23. For example, 235959
        /// passes, while 240000 and 2359 fail.
        /// </summary>
        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataSubmTime")]
        public string DataSubmissionTime { get; set; }

        [Range(0, 3)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataSubmTrigg")]
        public short? DataSubmissionTrigger { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataTransMaxRetry")]
        public int? DataTransmissionMaxRetry { get; set; }

        [Range(0, 999999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataTransRetryDel")]
        public int? DataTransmissionRetryDelay { get; set; }

        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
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
        /// The attribute names ListAID as the list element and AID for each byte-array entry. There
        /// is no length limit on the list or on its entries.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
        public List<byte[]> ListOfAids { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MaxStor")]
        public int? MaxStoragePercentage { get; set; }

        /// <summary>
        /// Either empty or 8 to 15 characters of uppercase letters and digits whose last seven are
        /// digits. For example, AB1234567 passes as two plus seven, while ab1234567 or AB123456
        /// fails. Its COI rule uses Direction.Any rather than In.
        /// </summary>
        [RegularExpression(@"(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctID")]
        public string MerchantId { get; set; }

        /// <summary>
        /// Twelve nines exceed int.MaxValue, so the RangeAttribute overload taking double bounds is
        /// the one chosen here; the eleven-nine bounds below do the same.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PhonePrfx")]
        public long? PhoneNumberPrefix { get; set; }

        /// <summary>
        /// Has TagMandatory for COI input and Mandatory for SICONFIG, so both condition classes can
        /// attach a code to it.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PMSID")]
        public long? PmsId { get; set; }

        /// <summary>
        /// A byte array of up to 283 bytes; SCPublicKey has the same bound.
        /// </summary>
        [MaxLength(283)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PMSPubKey")]
        public byte[] PmsPublicKey { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "RevRetryDel")]
        public int? ReversalMessageRetryDelay { get; set; }

        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCConfTime")]
        public string SCConfigTime { get; set; }

        /// <summary>
        /// Like MerchantId, its COI rule is declared for Direction.Any rather than In.
        /// </summary>
        [Range(0, 99999999999)]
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
        /// Cast to the ServiceType enum by WhenNotDeleteCoiAndNotVirtualTerminal. Setting or
        /// clearing this value therefore switches every rule that uses that condition on this same
        /// instance, and a null value turns all of them off.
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
        /// Each entry is itself a container, validated through ValidateEp2Container. It is Optional
        /// under the COI non-virtual-terminal condition and Mandatory under SICONFIG.
        /// </summary>
        [ValidateEp2Container]
        [Ep2XmlEp2ContainerListItem(Name = "SetCtlessTrmCap")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public List<ContactlessTerminalCapabilitiesPerKernel> ContactlessTerminalCapabilities { get; set; }

        [Range(0, 999999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SubmInt")]
        public int? SubmissionInterval { get; set; }

        /// <summary>
        /// Digits only, up to 64 characters, with no plus sign, spaces or separators; an empty
        /// string passes.
        /// </summary>
        [
            RegularExpression("^[0-9]*$"),
            StringLength(64)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SuppPhone")]
        public string SupportPhoneNumber { get; set; }

        /// <summary>
        /// MinLength and MaxLength together require exactly three bytes when the array is not null;
        /// two or four bytes fail.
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
        /// The only property with an unconditional Mandatory code. It needs exactly eight
        /// characters: four uppercase letters or digits, then four digits. For example, AB121234
        /// passes and AB12123X fails.
        /// </summary>
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Up to two ASCII letters, in either case; an empty string passes.
        /// </summary>
        [RegularExpression("^[A-Za-z]*$")]
        [StringLength(2)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmLng")]
        public string LocalLanguage { get; set; }

        [
            RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$"),
            StringLength(128)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "TrmProd")]
        public string Product { get; set; }

        /// <summary>
        /// At most one byte; an empty array passes too.
        /// </summary>
        [MaxLength(1)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmRMCap")]
        public byte[] RiskManagementCapability { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "TSUID")]
        public long? SupplierId { get; set; }

        [
            Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In),
            RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$"),
            StringLength(128)]
        [Ep2XmlItem(Name = "TSUName")]
        public string SupplierName { get; set; }

        /// <summary>
        /// Up to six bytes. It has only the COI rule, whose condition does not read ServiceType.
        /// </summary>
        [MaxLength(6)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "TrmTrxFctCap")]
        public byte[] TrxFunctionsCapabilities { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmType")]
        public short? Type { get; set; }

        /// <summary>
        /// This run of timeouts up to TimeoutSCConfig carries only the SICONFIG rule, and most
        /// allow 0–9999; TimeoutReminder allows only 0–99.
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
        /// Of the two transaction limits, only this one also has the COI non-virtual-terminal rule.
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
        /// The condition that matches a tcd placed in a COI ConfigDataNotification whose command is
        /// anything but Delete. The subclass builds on it.
        /// </summary>
        public class WhenNotDeleteCoi : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Returns false for a null or foreign instance, or for a missing or non-COI parent.
            /// Otherwise it compares the parent's DataProcessingCommand with Delete converted to
            /// Int16, and the result is true only when they differ.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is TerminalConfigData))
                {
                    return false;
                }

                var parent = instance.ParentContainer;

                if (!(parent is Messages.COI.ConfigDataNotification))
                {
                    return false;
                }

                // The cast is sound because the check above already confirmed the parent's type.
                return ((Messages.COI.ConfigDataNotification)parent).DataProcessingCommand != Convert.ToInt16(DataProcessingCommand.Delete);
            }
        }

        /// <summary>
        /// Lists IWhen again so that interface re-implementation maps calls made through IWhen to
        /// the new DoesApply below. Without that, such calls would reach the base method and skip
        /// the ServiceType check.
        /// </summary>
        public class WhenNotDeleteCoiAndNotVirtualTerminal : WhenNotDeleteCoi, Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Returns true only when the base condition holds and ServiceType is set and not
            /// e-commerce. A null ServiceType yields false, as does a Delete command.
            /// </summary>
            public new bool DoesApply(Ep2Container instance)
            {
                if (base.DoesApply(instance))
                {
                    // Always succeeds once the base returned true, since the base already required
                    // this type; the pattern only binds tcd.
                    if (instance is TerminalConfigData tcd)
                    {
                        if (tcd.ServiceType != null)
                        {
                            // Any short is accepted by the cast, including values with no named
                            // ServiceType member; IsECommerce then decides the outcome.
                            return !((ServiceType)tcd.ServiceType.Value).IsECommerce();
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// The condition that matches a tcd inside SICONFIG messages. It is independent of the COI
        /// conditions, so on a given instance either side may match, but never both, because the
        /// parent has one type.
        /// </summary>
        public class WhenTerminalTcd : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // The && stops at a null or foreign instance before reading ParentContainer. A
                // null parent fails both is-tests and yields false.
                return (instance is TerminalConfigData) && ((instance.ParentContainer is Messages.SICONFIG.ConfigDataNotification) || instance.ParentContainer is Messages.SICONFIG.ConfigDataResponse);
            }
        }
    }
}
