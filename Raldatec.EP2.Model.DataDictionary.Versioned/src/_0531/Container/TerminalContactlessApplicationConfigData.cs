using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container
{
	/// <summary>
	/// B.12.6.3 Contactless Application Configuration Data.
	/// </summary>
	[Ep2XmlItem(Name="tcacd")]
	public class TerminalContactlessApplicationConfigData : Ep2Container
	{
		#region MISC

		/// <summary>
		/// Helper
		/// </summary>
		public class WhenMagstripe : Ep2ConditionCodeAttribute.IWhen
		{
			/// <summary>
			/// Used by Ep2ConditionCode to decide whether the magstripe-only fields are mandatory
			/// for this instance.
			/// </summary>
			public bool DoesApply(Ep2Container instance)
			{
				// A container of any other type never meets this condition, so the attribute
				// placed on another class leaves that field unconditioned rather than throwing on
				// the cast.
				if (!(instance is TerminalContactlessApplicationConfigData))
				{
					return false;
				}
				// The cast cannot fail because the type was checked just above.
				return IsMagStripe((TerminalContactlessApplicationConfigData) instance);
			}
		}

		/// <summary>
		/// Helper
		/// </summary>
		public class WhenMagstripeAndNotKernel2 : Ep2ConditionCodeAttribute.IWhen
		{
			/// <summary>
			/// Used by Ep2ConditionCode on CVMList.
			/// </summary>
			public bool DoesApply(Ep2Container instance)
			{
				// The type check comes before both casts below, so neither cast can throw; any
				// other container type yields false.
				if (!(instance is TerminalContactlessApplicationConfigData))
				{
					return false;
				}
				// CVMList is mandatory unless both hold: the record is magstripe and the kernel
				// id is kernel 2. Only a magstripe record on kernel 2 may omit it.
				return !(IsMagStripe((TerminalContactlessApplicationConfigData) instance)
				       && ((TerminalContactlessApplicationConfigData) instance).ContactlessKernelId.IsKernel2());
			}
		}

		/// <summary>
		/// Helper
		/// </summary>
		public class WhenKernel2 : Ep2ConditionCodeAttribute.IWhen
		{
			/// <summary>
			/// Used by Ep2ConditionCode on ContactlessConfigurationOptions.
			/// </summary>
			public bool DoesApply(Ep2Container instance)
			{
				// The type check guards the cast that follows; any other container type yields
				// false, so the kernel-2 rule never applies to it.
				if (!(instance is TerminalContactlessApplicationConfigData))
				{
					return false;
				}
				// Only the kernel id decides here, with no magstripe check, so
				// ContactlessConfigurationOptions becomes mandatory for every kernel-2 record.
				// ContactlessKernelId is a non-nullable short, so a record that never set it reads
				// as 0 and is judged by whatever IsKernel2 returns for 0.
				return ((TerminalContactlessApplicationConfigData) instance).ContactlessKernelId.IsKernel2();
			}
		}

		/// <summary>
		/// Helper
		/// </summary>
		/// <param name="configData"></param>
		/// <returns></returns>
		private static bool IsMagStripe(TerminalContactlessApplicationConfigData configData)
		{
			// A configuration counts as magstripe exactly when
			// ContactlessMagStripeApplicationVersionNumber is set (non-null); an empty array still
			// counts. The three condition helpers all rest on this, so clearing that field drops
			// the mandatory checks on CtlessMagAppVersNum and CtlessMagStripeIndicator, and
			// setting it switches them on; setting it on kernel 2 also lifts the CVMList check.
			return (configData.ContactlessMagStripeApplicationVersionNumber != null);
		}

		#endregion

		/// <summary>
		/// Acquirer transaction certificate data object list.
		// As defined in [EMVCO2]
		/// </summary>
		[MaxLength(128)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name="AcqTCDOL")]
		public byte[] AcquirerTransactionCertificateDataObjectList { get; set; }

		/// <summary>
		/// An incrementing numerical value assigned by the acquirer to each application configuration change, for update management purposes within the terminals configured by the acquirer. The maximum number which can be conveyed is not controlled by this specification,
		// it is a matter for the payment scheme. Nevertheless it is recommended that the number can be conveyed at least in the range [0 - 999 999 999 999], i.e. 12 digits. Used also by [ISOIECSTD14443-4].
		/// </summary>
		[Range(minimum:0, maximum:999999999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name="AppConfVersion")]
		public long? ApplicationConfigurationVersion { get; set; }

		/// <summary>
		/// Application identifier (AID) – terminal (same coding as in EMV).
		// Used also by [ISOIECSTD14443-4].
		/// </summary>
		[MaxLength(16)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name="AID")]
		public byte[] Aid { get; set; }

		/// <summary>
		/// Mnemonic associated with the application identifier.
		// Used also by [ISOIECSTD14443-4].
		/// </summary>
		[MaxLength(16)]
		[RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name="AppLabel")]
		public string ApplicationLabel { get; set; }

		/// <summary>
		/// Application PAN printing format – left.
		/// </summary>
		[Range(minimum:0, maximum:99)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name="AppPANPrtL")]
		public short? ApplicationPanPrintingFormatLeft { get; set; }

		/// <summary>
		/// Application PAN printing format – right.
		/// </summary>
		[Range(minimum:0, maximum:99)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name="AppPANPrtR")]
		public short? ApplicationPanPrintingFormatRight { get; set; }

		/// <summary>
		/// Preferred mnemonic associated with the AID. Used also by [ISOIECSTD14443-4].
		/// </summary>
		[MaxLength(16)]
		[RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name="AppPrefName")]
		public string ApplicationPreferredName { get; set; }

		/// <summary>
		/// 0000 0000 = Partial Name
		// 0000 0001 = Full Name
		/// </summary>
		[Range(minimum:0, maximum:1)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name="AppSelInd")]
		public short? ApplicationSelectionIndicator { get; set; }

		/// <summary>
		/// Bit Map of Transaction Qualifiers supported by application.
		// As defined in [EMVCO2]
		/// </summary>
		[MaxLength(2)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name="TrxFctBits")]
		public byte[] ApplicationTrxFunctionsBitmap { get; set; }

		/// <summary>
		/// Application brand code domestic. Optional. May be present in case the issuer
		// uses a different brand code in a domestic context. If not present the issuer
		// uses the contents of field BrandCode in domestic transactions as well as in
		// international transactions.
		/// </summary>
		[MaxLength(16)]
		[RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name="BrandDom")]
		public string BrandDomestic { get; set; }

		/// <summary>
		/// Brand Code. Payment scheme consolidated brand code
		// Issuer defined brand code of max 16 printable
		// characters that identifies the combination of AID and optional Issuer brand
		// code (if available) as assigned by the acquirer.
		/// </summary>
		[MaxLength(16)]
		[RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name="Brand")]
		public string Brand { get; set; }

		/// <summary>
		/// List of cardholder verification methods (CVMs) supported by the terminal
		// application for contactless transactions (same coding as in [EMVCO3]
		// except that CVM required reflects “limit” as specified in 4.1).
		// Mandatory except for magstripe if kernel 2 was selected.
		/// </summary>
		[MaxLength(252)]
		[Ep2ConditionCode(typeof(WhenMagstripeAndNotKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name="CVMList")]
		public byte[] CardholderVerificationMethods { get; set; }

		/// <summary>
		/// 0x00 – No Cashback supported
		// 0x01 – Cashback Supported With Coverage by Online Authorisation Only
		/// </summary>
		[Range(minimum:0, maximum:1)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name="CBOnlineFlag")]
		public short? CashbackOnlineFlag { get; set; }

		/// <summary>
		/// Mutually agreed version number used internally by the card and the terminal.
		/// </summary>
		[MaxLength(2)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name="CtlessChipAppVersNum")]
		public byte[] ContactlessChipApplicationVersionNumber { get; set; }

		/// <summary>
		/// Container: CConOpts. Contactless Configuration Options
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
		public ContactlessConfigurationOptions ContactlessConfigurationOptions { get; set; }

		/// <summary>
		/// Unique contactless kernel identifier allocated by EMVCo.
		/// </summary>
		[Range(minimum:0, maximum:99)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name="CtlessKnlID")]
		public short ContactlessKernelId { get; set; }

		/// <summary>
		/// Mutually agreed version number used internally by the magstripe reader and the terminal.
		/// </summary>
		[MaxLength(2)]
		[Ep2ConditionCode(typeof(WhenMagstripe), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name="CtlessMagAppVersNum")]
		public byte[] ContactlessMagStripeApplicationVersionNumber { get; set; }

		/// <summary>
		/// Magstripe mode support
		// 0 = not supported
		// 1 = supported
		/// </summary>
		[Range(minimum:0, maximum:1)]
		[Ep2ConditionCode(typeof(WhenMagstripe), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name="CtlessMagStripeIndicator")]
		public short? ContactlessMagStripeIndicator { get; set; }

		/// <summary>
		/// 0000 0000 = No Country or Region Restriction
		// 0000 0001 = Country Restriction but No Region Restriction
		// 0000 0010 = Country and Region Restriction
		/// </summary>
		[Range(minimum:0, maximum:2)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name="CntryRestFlag")]
		public short? CountryRestrictionFlag { get; set; }

		/// <summary>
		/// Default DDOL (Dynamic Data Authentication Data Object List) to be used if DDOL not
		// present at the card – Optional, included only in magstripe mode.
		/// </summary>
		[MaxLength(256)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name="DefDDOL")]
		public byte[] DefaultDynamicDataAuthenticationDataObjectList { get; set; }

		/// <summary>
		/// Default TDOL (Transaction Certificate Data Object List) to be used if
		// TDOL not present at the card.
		/// </summary>
		[MaxLength(256)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name="DefTDOL")]
		public byte[] DefaultTrxCertificateDataObjectList { get; set; }

		/// <summary>
		/// ISO 4217, numeric, acquirer defined Default Transaction currency code.
		/// </summary>
		[Range(minimum:0, maximum:999)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name="DefTrxCurrC")]
		public short DefaultTrxCurrencyCode { get; set; }

		/// <summary>
		/// Merchant category code Decimal value in range [0001 - 9999].
		/// </summary>
		[Range(minimum:0, maximum:9999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name="MctCC")]
		public short? MerchantCategoryCode { get; set; }

		/// <summary>
		/// 0000 0000 = no truncation
		// 0000 0001 = truncation
		// 0000 0011 = truncation with right shift
		/// </summary>
		[Range(minimum:0, maximum:3)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name="PANTrunc")]
		public short? PanTruncationFlag { get; set; }

		/// <summary>
		/// 0 = not restricted
		// 1 = restricted
		/// </summary>
		[Range(minimum:0, maximum:1)]
		[Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Out, Deviations.None)]
		[Ep2XmlItem(Name="ProdRstrctg")]
		public short? ProductRestrictionFlag { get; set; }

		/// <summary>
		/// 0..9
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlEp2ContainerListItem(Name="SetCBAmtRng", ListItemXmlName="CBRng")]
		public List<CashbackAmountRange> CashbackAmountRanges { get; set; }

		/// <summary>
		/// 1..x
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlEp2ContainerListItem(Name="SetCurrC", ListItemXmlName="CurrData")]
		public List<CurrencyData> Currencies { get; set; }

		/// <summary>
		/// 0..4 (Magstripe only)
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlEp2ContainerListItem(Name="SetDfAuthAmt", ListItemXmlName="DefAuthAmtCurr")]
		public List<DefaultAuthorisationAmount> DefaultAuthorisationAmounts { get; set; }

		/// <summary>
		/// 0 = TRM does not check for contactless transaction limits
		// 1 = TRM does check for contactless transaction limits
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlEp2ContainerListItem(Name="SetTrmCtlessLim", ListItemXmlName="TrmCtlessLimCurr")]
		public List<TerminalContactlessLimit> TerminalContactlessLimits { get; set; }

		/// <summary>
		/// 0..2
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlEp2ContainerListItem(Name="SetTrxAmtRng", ListItemXmlName="TrxRng")]
		public List<TransactionRange> TrxAmountRanges { get; set; }

		/// <summary>
		/// Terminal Action Codes are defined in EMV ([EMV4.x], Book 3):
		// TAC- Default
		/// </summary>
		[MinLength(5)]
		[MaxLength(5)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name="TACDef")]
		public byte[] TerminalActionCodeDefault { get; set; }

		/// <summary>
		/// Terminal Action Codes are defined in EMV ([EMV4.x], Book 3):
		// TAC- Denial
		/// </summary>
		[MinLength(5)]
		[MaxLength(5)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name="TACDen")]
		public byte[] TerminalActionCodeDenial { get; set; }

		/// <summary>
		/// Terminal Action Codes are defined in EMV ([EMV4.x], Book 3):
		// TAC- Online
		/// </summary>
		[MinLength(5)]
		[MaxLength(5)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name="TACOnl")]
		public byte[] TerminalActionCodeOnline { get; set; }

		/// <summary>
		/// Bit Map of Transaction Qualifiers related to Cash Back
		/// </summary>
		[MaxLength(4)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name="TrmCtlessTrxQualCB")]
		public byte[] TerminalContactlessTrxQualifiersForCashback { get; set; }

		/// <summary>
		/// Bit Map of Transaction Qualifiers supported
		// by the magstripe reader.
		/// </summary>
		[MaxLength(4)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name="TrmCtlessTrxQual")]
		public byte[] TerminalContactlessTrxQualifiers { get; set; }

		/// <summary>
		/// Payment scheme consolidated transaction category code (TCC/TTQ positions 3–6).
		/// </summary>
		[MaxLength(1)]
		[RegularExpression(@"^[A-Za-z0-9]*$")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name="TCC")]
		public string TransactionCategoryCode { get; set; }

		/// <summary>
		/// List of application identifiers that are NOT supported by the
		// transaction application.
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlByteArrayListItem(Name="ListExclAID", ListItemXmlName="AID")]
		public List<byte[]> ListExcludedAids { get; set; }

		/// <summary>
		/// Target maximum random percentage for Transaction Log Entries (not only online payment
		// authorisation).
		/// </summary>
		[Range(minimum:0, maximum:999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name="MaxTargPrct")]
		public short? MaxTargetPercentageForRandomSelection { get; set; }

		/// <summary>
		/// 0..x
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlEp2ContainerListItem(Name="SetThRandom", ListItemXmlName="ThCurr")]
		public List<ThresholdRandomSelection> ThresholdRandomSelections { get; set; }

		/// <summary>
		/// Target percentage to be used for random selection
		/// </summary>
		[Range(minimum:0, maximum:999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name="TargRandom")]
		public short? TargetPercentageForRandomSelection { get; set; }
	}
}
