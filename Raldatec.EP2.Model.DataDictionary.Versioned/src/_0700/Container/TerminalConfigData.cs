/*
 * Declares the terminal configuration container as a flat set of nullable properties, each mapped
 * to a named XML element. Each property is checked by standard DataAnnotations attributes and by
 * Ep2ConditionCode attributes that decide when the element must be present. At validation time,
 * one of three nested IWhen classes decides whether a conditional rule fires by looking at the
 * container's ParentContainer. The three cases are: a COI ConfigDataNotification whose command is
 * not Delete; the same plus a non-e-commerce ServiceType; or a SICONFIG notification or response.
 * The same property can therefore be mandatory under one message family and free under another.
 * Nullable value types and reference types keep an absent element distinct from a zero or empty
 * value.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.Security;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
	/// <summary>
	/// Written under the element name tcd. The Ep2Container type exposes ParentContainer, which
	/// every nested condition class below reads to pick its case.
	/// </summary>
	[Ep2XmlItem(Name = "tcd")]
	public class TerminalConfigData : Ep2Container
	{
		/// <summary>
		/// Up to five bytes. MaxLength lets null pass, so presence rests only on the two condition
		/// codes: mandatory inbound under a non-Delete COI with a non-e-commerce ServiceType, and
		/// mandatory in either direction under a SICONFIG parent.
		/// </summary>
		[MaxLength(5)]
		[Ep2ConditionCode(When = typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.In)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "AddTrmCap")]
		public byte[] AdditionalTerminalCapabilities { get; set; }


		/// <summary>
		/// The regex accepts only code points U+0000–U+007E and U+00A0–U+00FF, so a character in
		/// U+007F–U+009F or above U+00FF fails. RegularExpressionAttribute treats null and empty as
		/// valid.
		/// </summary>
		[StringLength(255)]
		[RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
		[Ep2ConditionCode(When = typeof(WhenNotDeleteCoi), Condition = Ep2ConditionCode.TagMandatory, Direction = Direction.In)]
		[Ep2XmlItem(Name = "AdminRem")]
		public string AdminRemark { get; set; }


		/// <summary>
		/// Range(0, 1) limits this to 0 or 1. Range also lets null through, so only the condition
		/// codes can demand a value.
		/// </summary>
		[Range(0, 1)]
		[Ep2ConditionCode(When = typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.In)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "AutoDeclRef")]
		public short? AutoDeclineOfReferral { get; set; }


		/// <summary>
		/// Accepts 0 to 30 inclusive; for example 31 fails Range.
		/// </summary>
		[Range(0, 30)]
		[Ep2ConditionCode(When = typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.In)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "CrdRdType")]
		public short? CardReaderType { get; set; }


		/// <summary>
		/// Same 0/1 limit and condition pair as AutoDeclineOfReferral.
		/// </summary>
		[Range(0, 1)]
		[Ep2ConditionCode(When = typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.In)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "CashRegIntgT")]
		public short? CashRegisterIntegrationType { get; set; }


		/// <summary>
		/// Only the SICONFIG condition is attached, so under a COI parent no rule here demands this
		/// nested address.
		/// </summary>
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "CommAddrPMS")]
		public CommunicationAddress CommunicationAddressPms { get; set; }


		/// <summary>
		/// Like CommunicationAddressPms, it is required only under a SICONFIG parent.
		/// </summary>
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "CommAddrSCConf")]
		public CommunicationAddress CommunicationAddressScConfig { get; set; }


		/// <summary>
		/// The lower bound is 3, so 0 to 2 are rejected. It is mandatory inbound for any non-Delete
		/// COI, whatever the ServiceType.
		/// </summary>
		[Range(3, 99)]
		[Ep2ConditionCode(When = typeof(WhenNotDeleteCoi), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.In)]
		[Ep2XmlItem(Name = "CommType")]
		public short? CommunicationType { get; set; }


		/// <summary>
		/// Held encrypted, with a plaintext of at most 16 bytes. The XPath locates the CompSecret
		/// element inside tcd, and the attribute requests re-encryption with the
		/// ComponentSecretEncryptionKey key type.
		/// </summary>
		[Ep2EncryptedDataElementLength(PlaintextMaxLength = 16)]
		[Ep2EncryptedDataElement(XPath = "//ep2:tcd/ep2:CompSecret", Reencrypt = true, ReencryptionKeyType = KeyType.ComponentSecretEncryptionKey)]
		[Ep2XmlItem(Name = "CompSecret")]
		[Ep2ConditionCode(When = typeof(WhenNotDeleteCoi), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.In)]
		public Ep2EncryptedDataElement<byte[]> ComponentSecret { get; set; }


		/// <summary>
		/// Kept as a string and checked against the yyyyMMdd pattern: eight digits of year, month
		/// and day. Under a non-Delete COI it is TagMandatory rather than Mandatory.
		/// </summary>
		[ValidateDateTimeOffset("yyyyMMdd")]
		[Ep2ConditionCode(When = typeof(WhenNotDeleteCoi), Condition = Ep2ConditionCode.TagMandatory, Direction = Direction.In)]
		[Ep2XmlItem(Name = "ConfActivDate")]
		public string ConfigurationActivationDate { get; set; }


		/// <summary>
		/// The upper bound does not fit an int, so the Range(double, double) overload is chosen.
		/// Whole numbers up to 999999999999 are exact in a double, so the comparison stays precise.
		/// The XML default is the string 150.
		/// </summary>
		[Range(0, 999999999999)]
		[Ep2ConditionCode(When = typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.In)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "CtlessDefAuthAmt", DefaultValue = "150")]
		public long? ContactlessDefaultAuthorisationAmount { get; set; }


		/// <summary>
		/// Required only under SICONFIG parents; accepts 0 to 9.
		/// </summary>
		[Range(0, 9)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "CtlessInd")]
		public short? ContactlessIndicator { get; set; }


		/// <summary>
		/// This nested container has no Ep2XmlItem attribute here, unlike the scalar members around
		/// it.
		/// </summary>
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		public ContactlessRrpParameters ContactlessRrpParameters { get; set; }


		/// <summary>
		/// Optional in every context. It takes up to 20 ASCII letters or digits, with no spaces or
		/// punctuation.
		/// </summary>
		[StringLength(20)]
		[RegularExpression(@"^[A-Za-z0-9]*$")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "ContractPNo")]
		public string ContractPartnerNumber { get; set; }


		/// <summary>
		/// Range 0 to 999 allows at most three digits. The XML default is the string 756.
		/// </summary>
		[Range(0, 999)]
		[Ep2ConditionCode(When = typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.In)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "CtlessDefCurrC", DefaultValue = "756")]
		public short? ContactlessDefaultCurrencyCode { get; set; }


		/// <summary>
		/// Same yyyyMMdd string form and TagMandatory rule as ConfigurationActivationDate.
		/// </summary>
		[ValidateDateTimeOffset("yyyyMMdd")]
		[Ep2ConditionCode(When = typeof(WhenNotDeleteCoi), Condition = Ep2ConditionCode.TagMandatory, Direction = Direction.In)]
		[Ep2XmlItem(Name = "DataLastChDate")]
		public string DataLastChangeDate { get; set; }


		/// <summary>
		/// Optional everywhere; only 0, 1 or 2 pass Range.
		/// </summary>
		[Range(0, 2)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "DataStatus")]
		public short? DataStatus { get; set; }


		/// <summary>
		/// Takes 0 to 99, with the same two-condition pattern as the capability fields.
		/// </summary>
		[Range(0, 99)]
		[Ep2ConditionCode(When = typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.In)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "DataSubmMaxRetry")]
		public short? DataSubmissionMaxRetry { get; set; }


		/// <summary>
		/// Uses WhenNotDeleteCoi rather than the virtual-terminal variant, so a non-Delete COI with
		/// an e-commerce or missing ServiceType still needs it.
		/// </summary>
		[Range(0, 4)]
		[Ep2ConditionCode(When = typeof(WhenNotDeleteCoi), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.In)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "DSub")]
		public short? DataSubmissionMode { get; set; }


		/// <summary>
		/// Takes 0 to 999999. It is held as int because that bound exceeds the short range.
		/// </summary>
		[Range(0, 999999)]
		[Ep2ConditionCode(When = typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.In)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "DataSubmRetryDel")]
		public int? DataSubmissionRetryDelay { get; set; }


		/// <summary>
		/// Takes a six-digit HHmmss time or nothing: hours 00–23, minutes and seconds 00–59. For
		/// example 235959 matches, while 240000 and 2359 fail. The trailing ? lets the empty string
		/// match as well.
		/// </summary>
		[RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "DataSubmTime")]
		public string DataSubmissionTime { get; set; }


		/// <summary>
		/// Takes 0 to 3, with the same condition pair as DataSubmissionMaxRetry.
		/// </summary>
		[Range(0, 3)]
		[Ep2ConditionCode(When = typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.In)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "DataSubmTrigg")]
		public short? DataSubmissionTrigger { get; set; }


		/// <summary>
		/// Required only under SICONFIG parents, whereas DataSubmissionMaxRetry is also bound for
		/// non-Delete COI input.
		/// </summary>
		[Range(0, 99)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "DataTransMaxRetry")]
		public int? DataTransmissionMaxRetry { get; set; }


		/// <summary>
		/// Takes 0 to 999999.
		/// </summary>
		[Range(0, 999999)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "DataTransRetryDel")]
		public int? DataTransmissionRetryDelay { get; set; }


		/// <summary>
		/// Same HHmmss-or-empty pattern as DataSubmissionTime.
		/// </summary>
		[RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "DataTransTime")]
		public string DataTransmissionTime { get; set; }


		/// <summary>
		/// Takes 0 to 3 and is required only under SICONFIG.
		/// </summary>
		[Range(0, 3)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "DataTransTrigg")]
		public int? DataTransmissionTrigger { get; set; }


		/// <summary>
		/// Optional in every context; takes 0 to 8.
		/// </summary>
		[Range(0, 8)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "DCCProvider")]
		public short? DccServiceProvider { get; set; }


		/// <summary>
		/// Each entry is written as an AID child inside a ListAID element, and no length rule is
		/// attached to the entries. It is TagMandatory inbound under a non-Delete COI.
		/// </summary>
		[Ep2ConditionCode(When = typeof(WhenNotDeleteCoi), Condition = Ep2ConditionCode.TagMandatory, Direction = Direction.In)]
		[Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
		public List<byte[]> ListOfAids { get; set; }


		/// <summary>
		/// Takes 0 to 999 and is required only under SICONFIG.
		/// </summary>
		[Range(0, 999)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "MaxStor")]
		public int? MaxStoragePercentage { get; set; }


		/// <summary>
		/// Takes an empty value or 8 to 15 characters: one to eight upper-case letters or digits
		/// followed by exactly seven digits. For example AB1234567 (two plus seven) matches, while
		/// ab1234567 or ABCDEFG12 fails. It is mandatory in both directions under a non-Delete COI
		/// and under SICONFIG.
		/// </summary>
		[RegularExpression(@"(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)")]
		[Ep2ConditionCode(When = typeof(WhenNotDeleteCoi), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "MctID")]
		public string MerchantId { get; set; }


		/// <summary>
		/// Optional; 0 or 1.
		/// </summary>
		[Range(0, 1)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "MultipleRevFlag")]
		public short? MultipleReversalFlag { get; set; }


		/// <summary>
		/// Optional; 0 to 999. No rule here ties it to MultipleReversalFlag.
		/// </summary>
		[Range(0, 999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "MultipleRevLim")]
		public short? MultipleReversalLimit { get; set; }


		/// <summary>
		/// TagMandatory inbound under a non-Delete, non-e-commerce COI, but fully Mandatory under
		/// SICONFIG.
		/// </summary>
		[Range(0, 1)]
		[Ep2ConditionCode(When = typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Condition = Ep2ConditionCode.TagMandatory, Direction = Direction.In)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "PartialApprovalCap")]
		public short? PartialApprovalCapability { get; set; }


		/// <summary>
		/// Up to twelve digits. As with ContactlessDefaultAuthorisationAmount, the bound selects
		/// the double Range overload.
		/// </summary>
		[Range(0, 999999999999)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "PhonePrfx")]
		public long? PhoneNumberPrefix { get; set; }


		/// <summary>
		/// The bound 99999999999 allows up to eleven digits. It is TagMandatory inbound under a
		/// non-Delete COI.
		/// </summary>
		[Range(0, 99999999999)]
		[Ep2ConditionCode(When = typeof(WhenNotDeleteCoi), Condition = Ep2ConditionCode.TagMandatory, Direction = Direction.In)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "PMSID")]
		public long? PmsId { get; set; }


		/// <summary>
		/// Up to 304 bytes; required only under SICONFIG.
		/// </summary>
		[MaxLength(304)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "PMSPubKey")]
		public byte[] PmsPublicKey { get; set; }


		/// <summary>
		/// Takes 0 to 9999.
		/// </summary>
		[Range(0, 9999)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "RevRetryDel")]
		public int? ReversalMessageRetryDelay { get; set; }


		/// <summary>
		/// HHmmss or empty like the other time fields. It is TagMandatory inbound under a
		/// non-Delete COI and Mandatory under SICONFIG.
		/// </summary>
		[RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
		[Ep2ConditionCode(When = typeof(WhenNotDeleteCoi), Condition = Ep2ConditionCode.TagMandatory, Direction = Direction.In)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "SCConfTime")]
		public string SCConfigTime { get; set; }


		/// <summary>
		/// Up to eleven digits. It is mandatory in both directions for a non-Delete COI and for
		/// SICONFIG.
		/// </summary>
		[Range(0, 99999999999)]
		[Ep2ConditionCode(When = typeof(WhenNotDeleteCoi), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "SCID")]
		public long? SCId { get; set; }


		/// <summary>
		/// Takes 0 to 9999, which fits a short.
		/// </summary>
		[Range(0, 9999)]
		[Ep2ConditionCode(When = typeof(WhenNotDeleteCoi), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.In)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "SCIntConf")]
		public short? SCIntervalConfig { get; set; }


		/// <summary>
		/// Optional, 0 to 5. It drives WhenNotDeleteCoiAndNotVirtualTerminal: leaving it null turns
		/// off every rule tied to that condition, and so does a value that counts as e-commerce.
		/// </summary>
		[Range(0, 5)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "SCType")]
		public short? ServiceType { get; set; }


		/// <summary>
		/// Up to 304 bytes, the same limit as PmsPublicKey.
		/// </summary>
		[MaxLength(304)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "SCPubKey")]
		public byte[] SCPublicKey { get; set; }


		/// <summary>
		/// Optional under a non-Delete, non-e-commerce COI but mandatory under SICONFIG. It is
		/// written as a list of nested containers under SetCtlessTrmCap.
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(When = typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Condition = Ep2ConditionCode.Optional, Direction = Direction.Any)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlEp2ContainerListItem(Name = "SetCtlessTrmCap")]
		public List<ContactlessTerminalCapabilitiesPerKernel> ContactlessTerminalCapabilities { get; set; }


		/// <summary>
		/// Takes 0 to 999999.
		/// </summary>
		[Range(0, 999999)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "SubmInt")]
		public int? SubmissionInterval { get; set; }


		/// <summary>
		/// Digits only, at most 64. An empty string passes both the regex and the length check.
		/// </summary>
		[StringLength(64)]
		[RegularExpression(@"^[0-9]*$")]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "SuppPhone")]
		public string SupportPhoneNumber { get; set; }


		/// <summary>
		/// MinLength and MaxLength of 3 together demand exactly three bytes when set; for example a
		/// two-byte array fails MinLength. Null passes both.
		/// </summary>
		[MinLength(3)]
		[MaxLength(3)]
		[Ep2ConditionCode(When = typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.In)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "TrmCap")]
		public byte[] Capabilities { get; set; }


		/// <summary>
		/// Takes 0 to 999.
		/// </summary>
		[Range(0, 999)]
		[Ep2ConditionCode(When = typeof(WhenNotDeleteCoi), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.In)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "TrmCntryC")]
		public short? CountryCode { get; set; }


		/// <summary>
		/// The only member that is Mandatory with no When condition. It takes exactly eight
		/// characters: four upper-case letters or digits, then four digits. For example AB121234
		/// matches and ab121234 fails. RegularExpressionAttribute accepts null and empty, so
		/// presence is enforced by the condition code alone.
		/// </summary>
		[RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "TrmID")]
		public string TerminalId { get; set; }


		/// <summary>
		/// Zero to two ASCII letters.
		/// </summary>
		[StringLength(2)]
		[RegularExpression(@"^[A-Za-z]*$")]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "TrmLng")]
		public string LocalLanguage { get; set; }


		/// <summary>
		/// Up to 128 characters from U+0000–U+007E or U+00A0–U+00FF.
		/// </summary>
		[StringLength(128)]
		[RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
		[Ep2ConditionCode(When = typeof(WhenNotDeleteCoi), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.In)]
		[Ep2XmlItem(Name = "TrmProd")]
		public string Product { get; set; }


		/// <summary>
		/// At most one byte; an empty array also passes MaxLength.
		/// </summary>
		[MaxLength(1)]
		[Ep2ConditionCode(When = typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.In)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "TrmRMCap")]
		public byte[] RiskManagementCapability { get; set; }


		/// <summary>
		/// Up to eleven digits. It is required inbound only under a non-Delete COI, with no
		/// SICONFIG rule.
		/// </summary>
		[Range(0, 99999999999)]
		[Ep2ConditionCode(When = typeof(WhenNotDeleteCoi), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.In)]
		[Ep2XmlItem(Name = "TSUID")]
		public long? SupplierId { get; set; }


		/// <summary>
		/// Same character set as Product, up to 128 characters, and likewise has no SICONFIG rule.
		/// </summary>
		[StringLength(128)]
		[RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
		[Ep2ConditionCode(When = typeof(WhenNotDeleteCoi), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.In)]
		[Ep2XmlItem(Name = "TSUName")]
		public string SupplierName { get; set; }


		/// <summary>
		/// Up to six bytes. It uses WhenNotDeleteCoi, so unlike the other capability arrays it
		/// stays required when ServiceType is e-commerce or missing.
		/// </summary>
		[MaxLength(6)]
		[Ep2ConditionCode(When = typeof(WhenNotDeleteCoi), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.In)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "TrmTrxFctCap")]
		public byte[] TrxFunctionsCapabilities { get; set; }


		/// <summary>
		/// Takes 0 to 99.
		/// </summary>
		[Range(0, 99)]
		[Ep2ConditionCode(When = typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.In)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "TrmType")]
		public short? Type { get; set; }


		/// <summary>
		/// The timeout members from here through TimeoutTransmissionTrxAmount are bound only by the
		/// SICONFIG condition. Each takes 0 to 9999, except TimeoutReminder, which takes 0 to 99.
		/// </summary>
		[Range(0, 9999)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "TODataSubSrv")]
		public short? TimeoutAcquirerDataSubmission { get; set; }


		[Range(0, 9999)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "TOInitSrv")]
		public short? TimeoutAcquirerInit { get; set; }


		[Range(0, 9999)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "TOAuthSrv")]
		public short? TimeoutAuthorisation { get; set; }


		[Range(0, 9999)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "TOCardIn")]
		public short? TimeoutCardInsertion { get; set; }


		[Range(0, 9999)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "TOCardRem")]
		public short? TimeoutCardRemove { get; set; }


		[Range(0, 9999)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "TOConfTrx")]
		public short? TimeoutConfirmationTrxAmount { get; set; }


		[Range(0, 9999)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "TODatEntry")]
		public short? TimeoutDataEntry { get; set; }


		[Range(0, 9999)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "TOFB")]
		public short? TimeoutFallback { get; set; }


		[Range(0, 9999)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "TOICC")]
		public short? TimeoutIccCommand { get; set; }


		[Range(0, 9999)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "TOPMS")]
		public short? TimeoutPms { get; set; }


		[Range(0, 9999)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "TOPosTrxRq")]
		public short? TimeoutPosTransactionRequest { get; set; }


		/// <summary>
		/// Narrower range than the other timeouts: 99 is accepted, 100 fails.
		/// </summary>
		[Range(0, 99)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "TORmdr")]
		public short? TimeoutReminder { get; set; }


		[Range(0, 9999)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "TOSCReq")]
		public short? TimeoutSCConfig { get; set; }


		[Range(0, 9999)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "TOTrxTrans")]
		public short? TimeoutTransmissionTrxAmount { get; set; }


		/// <summary>
		/// Takes 0 to 99999999, so at most eight digits.
		/// </summary>
		[Range(0, 99999999)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "TrxTransLim")]
		public long? TransactionLimitTransmission { get; set; }


		/// <summary>
		/// Same range as TransactionLimitTransmission, but also mandatory inbound under a
		/// non-Delete, non-e-commerce COI.
		/// </summary>
		[Range(0, 99999999)]
		[Ep2ConditionCode(When = typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.In)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "TrxSubmLim")]
		public long? TransactionLimitSubmission { get; set; }


		/// <summary>
		/// Takes 0 to 999999.
		/// </summary>
		[Range(0, 999999)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "TransInt")]
		public int? TransmissionInterval { get; set; }


		/// <summary>
		/// Takes 0 to 99.
		/// </summary>
		[Range(0, 99)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "UsrRetryCnt")]
		public short? UserEntryRetryCount { get; set; }


		/// <summary>
		/// Up to eight digits. It is mandatory inbound for any non-Delete COI and under SICONFIG.
		/// </summary>
		[Range(0, 99999999)]
		[Ep2ConditionCode(When = typeof(WhenNotDeleteCoi), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.In)]
		[Ep2ConditionCode(When = typeof(WhenTerminalTcd), Condition = Ep2ConditionCode.Mandatory, Direction = Direction.Any)]
		[Ep2XmlItem(Name = "VersSW")]
		public long? VersionNumberSoftware { get; set; }


		/// <summary>
		/// Validation: the specified conditional XML element is mandatory, if the corresponding COI type is not Delete
		/// </summary>
		public class WhenNotDeleteCoi : Ep2ConditionCodeAttribute.IWhen
		{
			/// <summary>
			/// Returns true only for a TerminalConfigData whose parent is a COI
			/// ConfigDataNotification with a DataProcessingCommand other than Delete. A SICONFIG
			/// parent, a null parent or a Delete command all give false, so the attached rule is
			/// skipped.
			/// </summary>
			public bool DoesApply(Ep2Container instance)
			{
				// The is test runs before the cast, and && short-circuits, so the cast never meets
				// another parent type. The Delete enum member is turned into a short with
				// Convert.ToInt16 for a numeric comparison.
				return instance is TerminalConfigData && instance.ParentContainer is Messages.COI.ConfigDataNotification &&
					   ((Messages.COI.ConfigDataNotification)instance.ParentContainer).DataProcessingCommand != Convert.ToInt16(Unversioned.DataElements.DataProcessingCommand.Delete);
			}
		}


		/// <summary>
		/// Validation: the specified conditional XML element is mandatory, if the corresponding COI type is not Delete and the ServiceType is set and is not e-commerce.
		/// </summary>
		public class WhenNotDeleteCoiAndNotVirtualTerminal : WhenNotDeleteCoi, Ep2ConditionCodeAttribute.IWhen
		{
			/// <summary>
			/// Hides the base method with new and lists IWhen again in its base list. Calls made
			/// through IWhen therefore reach this method instead of WhenNotDeleteCoi.DoesApply.
			/// Without the relisted interface, interface calls would go to the base version and
			/// skip the ServiceType test.
			/// </summary>
			public new bool DoesApply(Ep2Container instance)
			{
				// Short-circuits in order: the base COI test, then the type check that guards the
				// casts, then a null ServiceType returning false before the enum cast. Without
				// that null check, unwrapping a null short? in the cast would throw. Example: a
				// non-Delete COI with ServiceType null yields false, so the attached rules do not
				// apply.
				return base.DoesApply(instance) &&
					   instance is TerminalConfigData &&
					   ((TerminalConfigData)instance).ServiceType != null &&
					   !((ServiceType)((TerminalConfigData)instance).ServiceType).IsECommerce();
			}
		}


		/// <summary>
		/// Validation: the specified conditional XML element is mandatory, if its parent is a SICONFIG configuration data notification or response
		/// </summary>
		public class WhenTerminalTcd : Ep2ConditionCodeAttribute.IWhen
		{
			/// <summary>
			/// Returns true for a TerminalConfigData under either a SICONFIG ConfigDataNotification
			/// or ConfigDataResponse; unlike WhenNotDeleteCoi, it ignores any command value.
			/// </summary>
			public bool DoesApply(Ep2Container instance)
			{
				// The Messages.SICONFIG prefix is required because both message namespaces are
				// imported and each has a ConfigDataNotification, so the bare name would be
				// ambiguous.
				return instance is TerminalConfigData &&
					   (instance.ParentContainer is Messages.SICONFIG.ConfigDataNotification || instance.ParentContainer is Messages.SICONFIG.ConfigDataResponse);
			}
		}

	}
}
