/*
 * Defines the terminal configuration container that is serialised as the "tcd" element. Its
 * properties carry declarative constraints: DataAnnotations ranges, lengths and patterns, XML
 * names, encryption markers and condition codes. Each conditional condition code names one of the
 * three nested rule classes, whose DoesApply reads the container and its ParentContainer to decide
 * whether the rule applies. COI rules need a parent COI ConfigDataNotification that is not a
 * delete, and one of them also reads this container's ServiceType. SICONFIG rules need a parent
 * SICONFIG notification or response, so with no ParentContainer all three rule classes return
 * false.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Common.IO;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.Security;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;


using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
   /// <summary>
   /// The element name "tcd" also appears inside the XPath strings of the encrypted properties
   /// below, so renaming it here means those XPaths must change too.
   /// </summary>
   [Ep2XmlItem(Name = "tcd")]
   public class TerminalConfigData : Ep2Container
   {
      /// <summary>
      /// Most properties carry two condition codes: one tied to the inbound COI rules and one tied
      /// to the SICONFIG rule. MaxLength counts array elements, so at most 5 bytes are accepted; a
      /// null array passes the length check.
      /// </summary>
      [MaxLength(5)]
      [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
      [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
      [Ep2XmlItem(Name = "AddTrmCap")]
      public byte[] AdditionalTerminalCapabilities{ get; set; }

      /// <summary>
      /// Inside a character class the pipe is a literal, so the pattern admits code points
      /// 0x00–0x7E and 0xA0–0xFF and rejects 0x7F–0x9F. For example, a string containing U+0085
      /// fails the check.
      /// </summary>
      [StringLength(255)]
      [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
      [Ep2ConditionCode(typeof (WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
      [Ep2XmlItem(Name = "AdminRem")]
      public string AdminRemark { get; set; }

      /// <summary>
      /// Range(0, 1) limits the value to 0 or 1. DataAnnotations treats a null short? as valid, so
      /// presence is governed only by the condition codes.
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
      /// Both address properties are required only by the SICONFIG rule; no COI rule is attached to
      /// them.
      /// </summary>
      [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
      [Ep2XmlItem(Name = "CommAddrPMS")]
      public CommunicationAddress CommunicationAddressPms { get; set; }

      [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
      [Ep2XmlItem(Name = "CommAddrSCConf")]
      public CommunicationAddress CommunicationAddressScConfig { get; set; }

      /// <summary>
      /// The lower bound is 3, not 0, so values 0–2 fail validation even though they fit the type.
      /// </summary>
      [Range(3, 99)]
      [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
      [Ep2XmlItem(Name = "CommType")]
      public short? CommunicationType { get; set; }

      /// <summary>
      /// The XPath must match both the container name "tcd" and this property's XML name
      /// "CompSecret". The attributes mark the element for re-encryption with the component-secret
      /// key type, and the plaintext is capped at 16.
      /// </summary>
      [Ep2EncryptedDataElementLength(PlaintextMaxLength = 16)]
      [Ep2EncryptedDataElement(XPath = "//ep2:tcd/ep2:CompSecret", Reencrypt = true, ReencryptionKeyType = KeyType.ComponentSecretEncryptionKey)]
      [Ep2XmlItem(Name = "CompSecret")]
      [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
      public Ep2EncryptedDataElement<byte[]> ComponentSecret { get; set; }

      /// <summary>
      /// The date is held as a string and checked against the "yyyyMMdd" pattern by the custom
      /// attribute, which means eight digits for year, month and day with no separators.
      /// </summary>
      [ValidateDateTimeOffset("yyyyMMdd")]
      [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
      [Ep2XmlItem(Name = "ConfActivDate")]
      public string ConfigurationActivationDate { get; set; }

      /// <summary>
      /// The upper bound exceeds int, so the literal is a long and this uses RangeAttribute's
      /// double overload. The DefaultValue string is passed to the XML attribute; whether and when
      /// it is applied depends on that attribute's handling.
      /// </summary>
      [Range(0, 999999999999)]
      [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
      [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
      [Ep2XmlItem(Name = "CtlessDefAuthAmt", DefaultValue = "150")]
      public long? ContactlessDefaultAuthorisationAmount { get; set; }

      [Range(0, 9)]
      [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
      [Ep2XmlItem(Name = "CtlessInd")]
      public short? ContactlessIndicator { get; set; }

      /// <summary>
      /// This nested container has only a condition code and no Ep2XmlItem name or
      /// ValidateEp2Container marker of its own.
      /// </summary>
      [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
      public ContactlessRrpParameters ContactlessRrpParameters { get; set; }

      /// <summary>
      /// Only ASCII letters and digits are allowed, up to 20 characters. Being Optional with
      /// Deviations.None, it is not tied to any rule class.
      /// </summary>
      [StringLength(20)]
      [RegularExpression(@"^[A-Za-z0-9]*$")]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
      [Ep2XmlItem(Name = "ContractPNo")]
      public string ContractPartnerNumber { get; set; }

      /// <summary>
      /// As with the default amount above, the default is given as a string in the XML attribute.
      /// The 0–999 range only bounds a three-digit code.
      /// </summary>
      [Range(0, 999)]
      [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
      [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
      [Ep2XmlItem(Name = "CtlessDefCurrC", DefaultValue = "756")]
      public short? ContactlessDefaultCurrencyCode { get; set; }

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

      /// <summary>
      /// Unlike its neighbours, this field is required under the plain WhenNotDeleteCoi rule, so a
      /// COI e-commerce terminal still needs it.
      /// </summary>
      [Range(0, 4)]
      [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
      [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
      [Ep2XmlItem(Name = "DSub")]
      public short? DataSubmissionMode { get; set; }

      [Range(0, 999999)]
      [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
      [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
      [Ep2XmlItem(Name = "DataSubmRetryDel")]
      public int? DataSubmissionRetryDelay { get; set; }

      /// <summary>
      /// The pattern accepts an empty string or a 24-hour HHmmss time. For example, "235959"
      /// passes, while "240000" fails because the hour alternatives stop at 23.
      /// RegularExpressionAttribute also passes null.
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

      /// <summary>
      /// The transmission counters use int? while the matching submission fields above use short?.
      /// The ranges, not the storage type, bound the values.
      /// </summary>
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
      /// The list is written as a "ListAID" element holding one "AID" child per byte array. It is
      /// tag-mandatory for inbound non-delete COI messages and has no SICONFIG rule.
      /// </summary>
      [Ep2ConditionCode(typeof (WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
      [Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
      public List<byte[]> ListOfAids { get; set;}

      [Range(0, 999)]
      [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
      [Ep2XmlItem(Name = "MaxStor")]
      public int? MaxStoragePercentage { get; set; }

      [Range(0, 999)]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
      [Ep2XmlItem(Name = "MaxDfrdStor")]
      public int? MaxStorageDeferredPercentage { get; set; }

      /// <summary>
      /// The pattern is either empty or 1–8 uppercase letters or digits followed by exactly 7
      /// digits, so 8 to 15 characters in total. Because of backtracking, "12345678" also matches:
      /// one leading character plus seven digits.
      /// </summary>
      [RegularExpression(@"(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)")]
      [Ep2ConditionCode(typeof (WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.Any)]
      [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
      [Ep2XmlItem(Name = "MctID")]
      public string MerchantId { get; set; }

      [Range(0, 999)]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
      [Ep2XmlItem(Name = "MultipleRevLim")]
      public short? MultipleReversalLimit { get; set; }

      [Range(0, 9)]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
      [Ep2XmlItem(Name = "MultipleShiftRevNotAllowedFlag")]
      public short? MultipleShiftReversalNotAllowedFlag { get; set; }

      /// <summary>
      /// This is the second encrypted element and is re-encrypted with the PAN key type rather than
      /// the component-secret key. Its XPath depends on the names "tcd" and "PepperPANSrgMct" in
      /// the same way as CompSecret.
      /// </summary>
      [Ep2EncryptedDataElementLength(PlaintextMaxLength = 16)]
      [Ep2EncryptedDataElement(XPath = "//ep2:tcd/ep2:PepperPANSrgMct", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
      [Ep2XmlItem(Name = "PepperPANSrgMct")]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
      public Ep2EncryptedDataElement<byte[]> PepperPANSurrogateMerchant { get; set; }

      [Range(0, 999999999999)]
      [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
      [Ep2XmlItem(Name = "PhonePrfx")]
      public long? PhoneNumberPrefix { get; set; }

      /// <summary>
      /// Range(0, 99999999999) exceeds int as well, so the double overload applies. This field is
      /// tag-mandatory for inbound COI non-delete and fully mandatory under SICONFIG.
      /// </summary>
      [Range(0, 99999999999)]
      [Ep2ConditionCode(typeof (WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
      [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
      [Ep2XmlItem(Name = "PMSID")]
      public long? PmsId { get; set; }

      /// <summary>
      /// At most 304 bytes are accepted. Only the SICONFIG rule requires the key.
      /// </summary>
      [MaxLength(304)]
      [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
      [Ep2XmlItem(Name = "PMSPubKey")]
      public byte[] PmsPublicKey { get; set; }

      [Range(0, 9999)]
      [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
      [Ep2XmlItem(Name = "RevRetryDel")]
      public int? ReversalMessageRetryDelay { get; set; }

      /// <summary>
      /// Uses the same HHmmss-or-empty pattern as the data submission time.
      /// </summary>
      [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
      [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
      [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
      [Ep2XmlItem(Name = "SCConfTime")]
      public string SCConfigTime { get; set; }

      /// <summary>
      /// Its COI rule uses Direction.Any rather than In, like MerchantId, so it applies in both
      /// directions when the COI parent is not a delete.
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
      /// This value also drives WhenNotDeleteCoiAndNotVirtualTerminal. Because it is optional,
      /// leaving it null switches off every rule of that class, so the properties guarded by that
      /// class stop being required under COI.
      /// </summary>
      [Range(0, 5)]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
      [Ep2XmlItem(Name = "SCType")]
      public short? ServiceType { get; set; }

      [MaxLength(304)]
      [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
      [Ep2XmlItem(Name = "SCPubKey")]
      public byte[] SCPublicKey{ get; set;}

      /// <summary>
      /// ValidateEp2Container asks for validation of the nested per-kernel containers. The COI rule
      /// makes the list Optional, and the SICONFIG rule makes it Mandatory.
      /// </summary>
      [ValidateEp2Container]
      [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Optional, Direction.Any)]
      [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
      [Ep2XmlEp2ContainerListItem(Name = "SetCtlessTrmCap")]
      public List<ContactlessTerminalCapabilitiesPerKernel> ContactlessTerminalCapabilities{ get; set; }

      [Range(0, 999999)]
      [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
      [Ep2XmlItem(Name = "SubmInt")]
      public int? SubmissionInterval { get; set; }

      /// <summary>
      /// Digits only, up to 64 characters. An empty string satisfies both the length and the
      /// pattern.
      /// </summary>
      [StringLength(64)]
      [RegularExpression(@"^[0-9]*$")]
      [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
      [Ep2XmlItem(Name = "SuppPhone")]
      public string SupportPhoneNumber { get; set; }

      /// <summary>
      /// MinLength and MaxLength together require exactly 3 bytes whenever the array is present.
      /// </summary>
      [MinLength(3)]
      [MaxLength(3)]
      [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
      [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
      [Ep2XmlItem(Name = "TrmCap")]
      public byte[] Capabilities{ get; set;}

      [Range(0, 999)]
      [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
      [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
      [Ep2XmlItem(Name = "TrmCntryC")]
      public short? CountryCode { get; set; }

      /// <summary>
      /// The pattern requires exactly 8 characters: four uppercase letters or digits, then four
      /// digits, for example "AB121234". This is the one mandatory field with no rule class, but
      /// since RegularExpressionAttribute passes null or empty, presence rests on the condition
      /// code alone.
      /// </summary>
      [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
      [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
      [Ep2XmlItem(Name = "TrmID")]
      public string TerminalId { get; set; }

      /// <summary>
      /// Up to two ASCII letters in either case.
      /// </summary>
      [StringLength(2)]
      [RegularExpression(@"^[A-Za-z]*$")]
      [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
      [Ep2XmlItem(Name = "TrmLng")]
      public string LocalLanguage { get; set; }

      [StringLength(128)]
      [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
      [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
      [Ep2XmlItem(Name = "TrmProd")]
      public string Product { get; set; }

      /// <summary>
      /// At most one byte is accepted.
      /// </summary>
      [MaxLength(1)]
      [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
      [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
      [Ep2XmlItem(Name = "TrmRMCap")]
      public byte[] RiskManagementCapability{ get; set;}

      /// <summary>
      /// The supplier id, name and product are required only by the COI rule and have no SICONFIG
      /// condition.
      /// </summary>
      [Range(0, 99999999999)]
      [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
      [Ep2XmlItem(Name = "TSUID")]
      public long? SupplierId { get; set; }

      [StringLength(128)]
      [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
      [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
      [Ep2XmlItem(Name = "TSUName")]
      public string SupplierName { get; set; }

      /// <summary>
      /// Up to 6 bytes, while TerminalOptionsBitmap below must be exactly 6.
      /// </summary>
      [MaxLength(6)]
      [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
      [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
      [Ep2XmlItem(Name = "TrmTrxFctCap")]
      public byte[] TrxFunctionsCapabilities{ get; set;}

      [Range(0, 99)]
      [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
      [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
      [Ep2XmlItem(Name = "TrmType")]
      public short? Type { get; set; }

      /// <summary>
      /// Exactly 6 bytes, enforced by the matching Min and Max lengths.
      /// </summary>
      [MinLength(6)]
      [MaxLength(6)]
      [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
      [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
      [Ep2XmlItem(Name = "TrmOptionsBits")]
      public byte[] TerminalOptionsBitmap{ get; set;}

      /// <summary>
      /// All timeout fields accept 0–9999 except TimeoutReminder (0–99). All are mandatory under
      /// SICONFIG except the check-in server timeout, which is optional there.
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

      /// <summary>
      /// This is the only timeout that uses int? and an Optional SICONFIG condition.
      /// </summary>
      [Range(0, 9999)]
      [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Optional, Direction.Any)]
      [Ep2XmlItem(Name = "TOCheckinSrv")]
      public int? TimeoutCheckInServerCommunication { get; set; }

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

      /// <summary>
      /// 99999999 fits in int, so this uses RangeAttribute's int overload, although the property
      /// type is long?.
      /// </summary>
      [Range(0, 99999999)]
      [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
      [Ep2XmlItem(Name = "TrxTransLim")]
      public long? TransactionLimitTransmission { get; set; }

      [Range(0, 99999999)]
      [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
      [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
      [Ep2XmlItem(Name = "TrxSubmLim")]
      public long? TransactionLimitSubmission { get; set; }

      /// <summary>
      /// This is the deferred-authorisation limit. Unlike the two limits above, it is optional in
      /// every context.
      /// </summary>
      [Range(0, 99999999)]
      [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
      [Ep2XmlItem(Name = "TrxDfrdLim")]
      public long? TransactionLimitDeferredAuthorisation { get; set; }

      [Range(0, 999999)]
      [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
      [Ep2XmlItem(Name = "TransInt")]
      public int? TransmissionInterval { get; set; }

      [Range(0, 99)]
      [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
      [Ep2XmlItem(Name = "UsrRetryCnt")]
      public short? UserEntryRetryCount { get; set; }

      /// <summary>
      /// Required both for inbound COI non-delete and under SICONFIG.
      /// </summary>
      [Range(0, 99999999)]
      [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
      [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
      [Ep2XmlItem(Name = "VersSW")]
      public long? VersionNumberSoftware { get; set; }
      
      /// <summary>
      /// Rule in force when this container sits under a COI ConfigDataNotification whose command is
      /// anything other than Delete.
      /// </summary>
      public class WhenNotDeleteCoi : Ep2ConditionCodeAttribute.IWhen
       {
          public bool DoesApply(Ep2Container instance)
          {
             // The same rule type could be evaluated against other containers, so any other
             // instance type yields false.
             if (!(instance is TerminalConfigData))
                return false;

             // A null parent makes the type test below false, so the rule does not apply before
             // the container is attached.
             Ep2Container parent = instance.ParentContainer;
             // The enum Delete value is converted to short to compare with DataProcessingCommand.
             // For example, a notification carrying the Delete value makes the rule false and
             // switches off every COI-mandatory check on this container.
             return (parent is Messages.COI.ConfigDataNotification) && ((Messages.COI.ConfigDataNotification)parent).DataProcessingCommand != Convert.ToInt16(Unversioned.DataElements.DataProcessingCommand.Delete);
          }
       }

      /// <summary>
      /// Listing IWhen again in the base list re-implements the interface, so calls through IWhen
      /// reach the "new" DoesApply below. A call through a WhenNotDeleteCoi-typed reference would
      /// run only the base check.
      /// </summary>
      public class WhenNotDeleteCoiAndNotVirtualTerminal : WhenNotDeleteCoi, Ep2ConditionCodeAttribute.IWhen
      {
         public new bool DoesApply(Ep2Container instance)
         {
            // Three further checks follow the base check: the instance is this type, ServiceType
            // is present, and the ServiceType enum value is not reported as e-commerce by
            // IsECommerce. A null ServiceType makes the whole rule false.
            return base.DoesApply(instance) && instance is TerminalConfigData && ((TerminalConfigData)instance).ServiceType != null && !((Unversioned.DataElements.ServiceType)((TerminalConfigData)instance).ServiceType).IsECommerce();
         }
      }
      /// <summary>
      /// Rule in force when this container is the child of a SICONFIG ConfigDataNotification or
      /// ConfigDataResponse. Unlike the COI rule, it does not look at any command value.
      /// </summary>
      public class WhenTerminalTcd : Ep2ConditionCodeAttribute.IWhen
       {
          public bool DoesApply(Ep2Container instance)
          {
             // The message types are qualified by namespace because COI and SICONFIG both declare
             // a ConfigDataNotification, and the using directives import both.
             return (instance is TerminalConfigData) && ((instance.ParentContainer is Messages.SICONFIG.ConfigDataNotification) || (instance.ParentContainer is Messages.SICONFIG.ConfigDataResponse));
          }
       } 
   }
}
