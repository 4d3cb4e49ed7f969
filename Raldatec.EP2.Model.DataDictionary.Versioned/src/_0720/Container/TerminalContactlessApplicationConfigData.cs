using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
	/// <summary>
	/// Terminal Contactless Application Configuration Data Container
	/// EMV
	/// (SET) This container is nested in ‘Terminal CL Configuration Data’ [tclcd] (139).
	/// </summary>
	[Ep2XmlItem(Name = "tcacd")]
	public class TerminalContactlessApplicationConfigData : Ep2Container
	{
		/// <summary>
		/// Acquirer Transaction Certificate DOL
		/// Data object list (DOL).
		/// Note: If AcqTCDOL format was not ok, the TransactionContactlessApplicationData.AcquirerTransactionCertificateDataObjectList that is transmitted must be empty (length 0)
		/// (EMV) EMV 4.3 Book 3, Application Specification, section 5.2.1
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "AcqTCDOL")]
		[MaxLength(128)]
		public byte[] AcquirerTransactionCertificateDataObjectList { get; set; }

		/// <summary>
		/// Increasing counter reflecting the version of the application configuration data
		/// (SET) Number, allowing the terminal to check whether it comprises all commandeered configuration from the host.
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "AppConfVersion")]
		[Range(0, 999_999_999_999)]
		public long? ApplicationConfigurationVersion { get; set; }

		/// <summary>
		/// Identification of an application (Application ID), either full or part of an AID as defined in [EMV] Book1, chapter 12.2.2.
		/// (EMV) 5.1.7.
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "AID")]
		[MaxLength(16)]
		public byte[] Aid { get; set; }

		/// <summary>
		/// Application Label associated with EMV Application Label Tag '50'
		/// User-readable mnemonic describing application (displayed on the top line using extended display font set.
		/// (EMV) 9.1.3
		/// (SET) This is the persistent version if ’Application Label’
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "AppLabel")]
		[MaxLength(16)]
		[RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
		public string ApplicationLabel { get; set; }

		/// <summary>
		/// Number of digits to be printed on ATM ticket – truncated PAN as defined in XFS
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "AppPANPrtL")]
		[Range(0, 99)]
		public short? ApplicationPanPrintingFormatLeft { get; set; }

		/// <summary>
		/// Number of digits to be printed on ATM ticket – truncated PAN as defined in XFS
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "AppPANPrtR")]
		[Range(0, 99)]
		public short? ApplicationPanPrintingFormatRight { get; set; }

		/// <summary>
		/// Preferred Name associated with AID defining Application Label (EMV Tag '9F12') at application level
		/// For customer friendly description of card when menu selection?
		/// (EMV) 12.2.3.
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "AppPrefName")]
		[MaxLength(16)]
		[RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
		public string ApplicationPreferredName { get; set; }

		/// <summary>
		/// Application Selection Indicator (EMV Tag '9F0A') associated with an AID reflecting how the application may need to match with the AID on the card
		/// 0 = Exact match required (Exact match can be used when specifying the full AID length, not in use since
		/// 1 = Partial match required (RID only, e.g. for match per brand)
		/// (EMV) 12.23, Annex A3
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "AppSelInd")]
		[Range(0, 1)]
		public short? ApplicationSelectionIndicator { get; set; }

		/// <summary>
		/// Application Transaction Functions Bitmap, reflects transaction functions supported by the application (overriding the transaction functions bitmap set at terminal level)
		/// Byte 1 b7 = Cash , b6 = Fallback , b5 = Goods & Services , b4 = Cheque , b3 = Inquiry , b2 = Payment, b1 = Transfer, b0 = Payment with Cash back
		/// Byte 2 b7 = Available Funds Request, b6 = Account Verification, b5 = Merchandise & Services Return, b4 = CL Fallback prohibited, b3 = Max refund amt check, b2 = Referral if PAN key not found, b1 = Electronics shopping, b0 = Purchase amount and currency check
		/// Byte 3 b7 = Check affordability called, b6 = Refund after electronic clearing, b5 = Non-electronic Purchase, b4 = Terminal capable of getting both online and offline authorisation, b3 = Terminal capable of getting offline-only authorisation, b2 = Terminal capable of getting online-only authorisation, b1 to b0 = RFU
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TrxFctBits")]
		[MaxLength(6)]
		public byte[] ApplicationTrxFunctionsBitmap { get; set; }

		/// <summary>
		/// ASRPD support flag reflecting whether an application fully supports ASRPD calculation (Not related to the availability of scored data for a card product).
		/// Note the domestic flag is not included with ASRPD
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "ASRPDSupportFlag")]
		[Range(0, 9)]
		public short? AsrpDataSupportedFlag { get; set; }

		/// <summary>
		/// Domestic Brand associated with an AID (EMV Tag '9F5C') as per Authorisation Request
		/// ASCII (b7=0) data
		/// Note: This can be a blank field
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "BrandDom")]
		[MaxLength(16)]
		[RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
		public string BrandDomestic { get; set; }

		/// <summary>
		/// Brand associated with an AID (EMV Tag '9F5C') as per Authorisation Request (displayed using extended display font set)
		/// ASCII (b7=0) data
		/// Note: This can be a blank field
		/// Note 2: 1st character is used for the 'S' 'D' 'C' 'W' on ATR and print ticket
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "Brand")]
		[MaxLength(16)]
		[RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
		public string Brand { get; set; }

		/// <summary>
		/// Cardholder Verification Method list
		/// Use either the CL configuration CVM or the container CVM list depending on the application capabilities
		/// Sourced from Issuer or Scheme Domain CVM list (EMV Tag '8E').  A value of zero length reflects the issuer does not provide a CVM list.
		/// Note: SEPA 2.0 requires issuer CVM list is used for signature (Offline PIN verification)
		/// (EMV) value shall be right-padded with one byte set to ‘FF’, if the length is 1
		/// </summary>
		[Ep2ConditionCode(typeof(WhenMagstripeAndNotKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CVMList")]
		[MaxLength(252)]
		public byte[] CardholderVerificationMethods { get; set; }

		/// <summary>
		/// Contactless CVM to use if the CVM not available for an account ver (Account Authentication in SET)
		/// 1 = online PIN, 0 = signature at POS (use of 'Subsequent Sale/Credit Host Supported Invalid Card Behaviour' SET parameter to determine ultimate rule)
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessAccountVerCVMFlag")]
		[Range(0, 1)]
		public short? ContactlessAccountVerificationCVMFlag { get; set; }

		/// <summary>
		/// Contactless CVM to use if the CVM not available for a balance inquiry
		/// 1 = online PIN, 0 = NO CVM
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessBalInqCVMFlag")]
		[Range(0, 1)]
		public short? ContactlessBalanceInquiryCVMFlag { get; set; }

		/// <summary>
		/// Identifies the primary and alternate chip data formats and provides support for 256 products per card association for each data format
		/// First byte = Primary, Second Byte = Alternative
		/// EMV Kernel 3
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessChipAppVersNum")]
		[MaxLength(2)]
		public byte[] ContactlessChipApplicationVersionNumber { get; set; }

		/// <summary>
		/// Visa Specific Options (for further information see Card Production Standards Guide)
		/// first bit = EMV card granularity: 0 = Card type level, 1 = Brand Level
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessCombOptions")]
		[MaxLength(2)]
		public byte[] ContactlessCombinationOptions { get; set; }

		/// <summary>
		/// Terminal contactless configuration for Kernel 2
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
		public ContactlessConfigurationOptions ContactlessConfigurationOptions { get; set; }

		/// <summary>
		/// Terminal contactless configuration for Kernel 1, 3 and 4
		/// Value zero length reflects the absence of a value (bit level), either de-scoped or missing.
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		public ContactlessConfigurationOptionsPure ContactlessConfigurationOptionsPure { get; set; }

		/// <summary>
		/// Flag to request an update to Visa card application parameters
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessIssUpdateParam")]
		public byte? ContactlessIssUpdateParameter { get; set; }

		/// <summary>
		/// Kernel Identification, allows for use of configuration specific for a kernel supporting the card product (flexible, allows for any kernel type to be defined (e.g. VISA 02))
		/// (EMV) Kernel 2 = '02', Kernel 3 = '03', Kernel 4 = '04'
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessKnlID")]
		[MaxLength(3)]
		public byte[] ContactlessKernelId { get; set; }

		/// <summary>
		/// Mag Stripe Application Version Number
		/// 1st byte mag supported, 2nd byte for cvc3
		/// </summary>
		[Ep2ConditionCode(typeof(WhenMagstripe), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessMagAppVersNum")]
		[MaxLength(2)]
		public byte[] ContactlessMagStripeApplicationVersionNumber { get; set; }

		/// <summary>
		/// Indicates fallback is required for contactless cards
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessFallback")]
		[Range(0, 1)]
		public short? ContactlessFallbackIndicator { get; set; }

		/// <summary>
		/// Mag Stripe Indicator(Identification) reflecting whether the transaction is supported by the magnetic stripe
		/// 0 = Unsupported, 1 = Supported
		/// </summary>
		[Ep2ConditionCode(typeof(WhenMagstripe), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessMagStripeIndicator")]
		[Range(0, 1)]
		public short? ContactlessMagStripeIndicator { get; set; }

		/// <summary>
		/// Timeout to remove CL card up to 9999 time in ms
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "CtlessTORem")]
		[Range(0, 9999)]
		public short? ContactlessTimeoutRemoval { get; set; }

		/// <summary>
		/// Country Restriction Bitmap, reflects whether transactions are allowed domestically and/or overseas
		/// b0 = Domestic, b1 = International
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CntryRestBits")]
		[MaxLength(2)]
		public byte[] CountryRestrictionBitmap { get; set; }

		/// <summary>
		/// Default DDOL to use in the GPO command if the card does not provide DDOL (or is corrupted)
		/// Data object list (DOL)
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "DefDDOL")]
		[MaxLength(256)]
		public byte[] DefaultDynamicDataAuthenticationDataObjectList { get; set; }

		/// <summary>
		/// Defaultconfirm the  Transaction Certificate Data object list (DOL) in case the  CPP does not send  Data object list (DOL)
		/// Data object list (DOL)
		/// (EMV) EMV 4.3 Book 3, Application Specification, section 5.4
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "DefTDOL")]
		[MaxLength(256)]
		public byte[] DefaultTrxCertificateDataObjectList { get; set; }

		/// <summary>
		/// Default transaction currency code (use code from CurList) in case the ICC does not contain a currency code
		/// (EMV) Tag '5F2A'
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "DefTrxCurrC")]
		[Range(0, 999)]
		public short DefaultTrxCurrencyCode { get; set; }

		/// <summary>
		/// Deferred Authorisation Capability (SET)
		/// 0 = Goods and Services only, 1 = Integrated Bill Payment only, 2 = Invoice Payment only
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "DfrdAuthCap")]
		[Range(0, 2)]
		public short? DeferredAuthorisationCapability { get; set; }

		/// <summary>
		/// Forced Signature Printing Line Flag
		/// 0 = Disable the printing of the Force Transaction Print message 1 = Enable the printing of the Force Transaction Print message
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "ForcedSigPrintingLineFlag")]
		[Range(0, 1)]
		public short? ForcedSignaturePrintingLineFlag { get; set; }

		/// <summary>
		/// Maximum Target Percentage for Random selection
		/// Range: 0 indicates that no more than X% of transactions shall be selected online randomly (where X is defined by the Target Percentage)
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "MaxTargPrct")]
		[Range(0, 999)]
		public short? MaxTargetPercentageForRandomSelection { get; set; }

		/// <summary>
		/// Installment Capability
		/// 0 = Do Not Support Payment by Installment, 1 = Support Payment by Installment
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "InstallmentCap")]
		[Range(0, 1)]
		public short? InstallmentCapability { get; set; }

		/// <summary>
		/// MerchantCategoryCode
		/// Must be the Merchant Category Code (MCC)
		/// (EMV) Tag '9F15'
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "MctCC")]
		[Range(0, 9999)]
		public short? MerchantCategoryCode { get; set; }

		///<summary>
		/// PAN Truncation Flag
		/// 0 = Do Not Truncate Last 4 Digits, 1 = Truncate Last 4 Digits, 2 = Truncate Last 8 Digits, 3 = Truncate All 12 Digits
		///</summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "PANTrunc")]
		[Range(0, 3)]
		public short? PanTruncationFlag { get; set; }

		/// <summary>
		/// Partial Approval Capability
		/// 0 = Disable Partial Approval, 1 = Enable Partial Approval
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "PartialApprovalCap")]
		[Range(0, 1)]
		public short? PartialApprovalCapability { get; set; }

		/// <summary>
		/// Pre-paid Printing Flag
		/// 0 = Browser Manages the Printing of 'Pre-Paid Card' Message, 1 = 3rd Party Manages the Printing of 'Pre-Paid Card' Message 2 = Support Account verification , 3 = Support Account verification but no Pre-paid printing
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "PrepaidPrinting")]
		[Range(0, 3)]
		public short? PrepaidPrintingFlag { get; set; }

		/// <summary>
		/// Card Product Restriction Flag to control if card product rules should be applied
		/// 0 = No, 1 = Yes
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Out)]
		[Ep2XmlItem(Name = "ProdRstrctg")]
		[Range(0, 1)]
		public short? ProductRestrictionFlag { get; set; }

		/// <summary>
		/// List of Transaction Amount Ranges with up to 32 instances for each terminal currency. Each range includes associated Mag Stripe CVM Required indicator and Cashback Range to allocate for the range
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlEp2ContainerListItem(Name = "SetCBAmtRng",
			ListItemXmlName = "CBRng")]
		public List<CashbackAmountRange> CashbackAmountRanges { get; set; }

		/// <summary>
		/// List of Currency data up to 32 instances for the terminal
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlEp2ContainerListItem(Name = "SetCurrC",
			ListItemXmlName = "CurrData")]
		public List<CurrencyData> Currencies
		{
			// No default is assigned, so the list stays null until it is set, even though SetCurrC
			// is declared Mandatory.
			get;
			// Each CurrencyData element is validated individually, because the property carries
			// ValidateEp2Container.
			set;
		}

		/// <summary>
		/// List containing all supported ASRPD data elements supported.
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlEp2ContainerListItem(Name = "SetSupportedASRPD",
			ListItemXmlName = "SupportedASRPD")]
		public List<SupportedAsrpData> SupportedAsrpData
		{
			// Optional: this property can be left null when no ASRPD data elements are listed.
			get;
			// Each SupportedAsrpData element is validated through ValidateEp2Container in the same
			// way as the other container lists.
			set;
		}

		/// <summary>
		/// Target Percentage for Random selection
		/// Range: 0 indicates that X% of the online transactions shall be selected randomly for online authorisation (where X can vary from 0 to 99 %)
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "TargRandom")]
		[Range(0, 999)]
		public short? TargetPercentageForRandomSelection { get; set; }

		/// <summary>
		/// List of Contactless Limits inc all Internal Contactless Limits which can vary by currency from 32 (max is for the TerminalData message)
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlEp2ContainerListItem(Name = "SetTrmCtlessLim",
			ListItemXmlName = "TrmCtlessLimCurr")]
		public List<TerminalContactlessLimit> TerminalContactlessLimits { get; set; }

		/// <summary>
		/// List of Threshold Random Selection with up to 32 instances for each terminal currency
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlEp2ContainerListItem(Name = "SetThRandom",
			ListItemXmlName = "ThCurr")]
		public List<ThresholdRandomSelection> ThresholdRandomSelections { get; set; }

		/// <summary>
		/// List of Transactional Ranges with up to 32 instances for each terminal currency
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlEp2ContainerListItem(Name = "SetTrxAmtRng",
			ListItemXmlName = "TrxRng")]
		public List<TransactionRange> TrxAmountRanges { get; set; }

		/// <summary>
		/// Default TAC (Terminal Action Code) used in Terminal Risk Management step if the TAC-Default provided by the ICC is not available
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TACDef")]
		[MinLength(5)]
		[MaxLength(5)]
		public byte[] TerminalActionCodeDefault { get; set; }

		/// <summary>
		/// Default TAC (Terminal Action Code) used in the termnal risk check if TAC-Denial not provided by the ICC
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TACDen")]
		[MinLength(5)]
		[MaxLength(5)]
		public byte[] TerminalActionCodeDenial { get; set; }

		/// <summary>
		/// Default TAC (Terminal Action Code) used for terminal risk check int the case of no TAC-Default provided by the ICC
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TACOnl")]
		[MinLength(5)]
		[MaxLength(5)]
		public byte[] TerminalActionCodeOnline { get; set; }

		/// <summary>
		/// Transaction Qualifiers for cash back
		/// Byte1 (FoS Cashback Terminal capabilities): bit8 = RFU, bit7 = RFU, bit6 = contactless cash back, bit5 = qVSDC (Incomplete), bit4 = quick-chip (Incomplete), bit3 = contccontactless chip, bit2 = MSD, bit1 = VSDC
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "TrmCtlessTrxQualCB")]
		[MaxLength(4)]
		public byte[] TerminalContactlessTrxQualifiersForCashback { get; set; }

		/// <summary>
		/// Terminal contactless transaction qualifiers
		/// Byte1 allows the terminal to signal certain status information to the card. Use is triggered via the enaFastCB (Byte 3, Bit 8) in contactless CDD
		/// b8 Fast Cashback supported, b7 N/A, b6 N/A, b5 N/A, b4 N/A, b3 N/A,  b2 N/A, b1 N/A
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "TrmCtlessTrxQual")]
		[MaxLength(4)]
		public byte[] TerminalContactlessTrxQualifiers { get; set; }

		/// <summary>
		/// Transaction Category Code
		/// (EMV) EMV Kernel 3, '9F53'
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TCC")]
		[MaxLength(1)]
		[RegularExpression(@"^[A-Za-z0-9]*$")]
		public string TransactionCategoryCode { get; set; }

		/// <summary>
		/// Voice Request Phone Number
		/// Note: This should only be transmitted as Terminal to ATM.
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "VoicePhone")]
		[MaxLength(32)]
		[RegularExpression(@"^[0-9]*$")]
		public string VoiceRequestPhoneNumber { get; set; }

		/// <summary>
		/// Shared by WhenMagstripe and WhenMagstripeAndNotKernel2 so that both apply the same mag
		/// stripe test. Any change here shifts the mandatory rules for every field guarded by
		/// either condition.
		/// </summary>
		private static bool IsMagStripe(TerminalContactlessApplicationConfigData configData)
		{
			// A config counts as mag stripe only when CtlessMagAppVersNum is non-null. An empty
			// array still counts as present, so a zero-length value makes the WhenMagstripe rules
			// apply just as a full two-byte value would.
			return configData.ContactlessMagStripeApplicationVersionNumber != null;
		}
		
		/// <summary>
		/// Condition referenced by typeof in the Ep2ConditionCode attributes of the mag stripe
		/// fields. While it holds, those fields are treated as Mandatory in both directions.
		/// </summary>
		public class WhenMagstripe : Ep2ConditionCodeAttribute.IWhen
		{
			/// <summary>
			/// Returns true when the guarded field must be treated as Mandatory for this instance.
			/// </summary>
			public bool DoesApply(Ep2Container instance)
			{
				// The "as" cast yields null when the condition is evaluated against a different
				// container type. The c != null test then makes the condition report false instead
				// of throwing.
				var c = instance as TerminalContactlessApplicationConfigData;
				// Mag stripe fields (CtlessMagAppVersNum, CtlessMagStripeIndicator) become
				// mandatory only when this returns true. Because the test relies on the version
				// number itself, that field can never be flagged as missing: a null value switches
				// the rule off.
				return c != null && IsMagStripe(c);
			}
		}

		/// <summary>
		/// Condition referenced by typeof on CardholderVerificationMethods. It combines the mag
		/// stripe test with the exclusion of Kernel 2.
		/// </summary>
		public class WhenMagstripeAndNotKernel2 : Ep2ConditionCodeAttribute.IWhen
		{
			/// <summary>
			/// Returns true only when both parts hold: the config is mag stripe and the kernel ID
			/// is not Kernel 2.
			/// </summary>
			public bool DoesApply(Ep2Container instance)
			{
				// Same cast guard as in WhenMagstripe: a condition attached to another container
				// type evaluates to false.
				var c = instance as TerminalContactlessApplicationConfigData;
				// The card-verification list (CVMList) is mandatory only for mag stripe configs
				// that are not on Kernel 2. Because && short-circuits, IsKernel2 is never
				// evaluated for configs that are not mag stripe.
				return c != null && IsMagStripe(c) && !c.ContactlessKernelId.IsKernel2();
			}
		}

		/// <summary>
		/// Condition referenced by typeof on ContactlessConfigurationOptions. It depends only on
		/// the kernel ID, not on the mag stripe state.
		/// </summary>
		public class WhenKernel2 : Ep2ConditionCodeAttribute.IWhen
		{
			/// <summary>
			/// Returns true when the kernel ID identifies Kernel 2.
			/// </summary>
			public bool DoesApply(Ep2Container instance)
			{
				// Same cast guard: a condition evaluated against any other container type returns
				// false.
				var c = instance as TerminalContactlessApplicationConfigData;
				// This condition makes the ContactlessConfigurationOptions container mandatory.
				// Whether Kernel 2 applies is decided entirely by IsKernel2 on the kernel ID
				// bytes, so changing that check also changes which configs must carry the
				// container.
				return c != null && c.ContactlessKernelId.IsKernel2();
			}
		}
	}
}
