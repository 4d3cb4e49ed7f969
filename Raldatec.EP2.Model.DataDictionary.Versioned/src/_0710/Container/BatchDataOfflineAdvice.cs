namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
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

	/// <summary>
	/// The container is written to the stream as its own item and handled as a DOM. Its XML element
	/// name is bdoffad.
	/// </summary>
	[Ep2XmlItem(Name = "bdoffad")]
	[Ep2StreamItem(TreatAsDom = true, SerializeAsSeperateItem = true)]
	public class BatchDataOfflineAdvice : Ep2Container
	{
		/// <summary>
		/// Range(0, 99999999999), Mandatory.
		/// </summary>
		[Range(0, 99999999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "AcqID")]
		public long AcquirerId { get; set; }
		
		/// <summary>
		/// MaxLength(1), Mandatory.
		/// </summary>
		[MaxLength(1)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "AcqPubKeyInd")]
		public byte[] AcquirerPublicKeyIndex { get; set; }
		
		/// <summary>
		/// MinLength(8) MaxLength(8), Mandatory.
		/// </summary>
		[MinLength(8)]
		[MaxLength(8)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "AcqTC")]
		public byte[] AcquirerTransactionCertificate { get; set; }
		
		/// <summary>
		/// Nested containers marked ValidateEp2Container are validated with their own attribute
		/// rules. As Optional, a null value is allowed.
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "AddInfo")]
		public AdditionalInfo AdditionalInfo { get; set; }
		
		/// <summary>
		/// Range(0, 999999999999), Optional.
		/// </summary>
		[Range(0, 999999999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "AmtAuth")]
		public long? AmountAuthorised { get; set; }
		
		/// <summary>
		/// Range(0, 999999999999), Optional.
		/// </summary>
		[Range(0, 999999999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "AmtOther")]
		public long? AmountOther { get; set; }
		
		/// <summary>
		/// Range(0, 999999999999), Optional.
		/// </summary>
		[Range(0, 999999999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "AmtRemaining")]
		public long? AmountRemaining { get; set; }
		
		/// <summary>
		/// Range(0, 999999999999), Optional.
		/// </summary>
		[Range(0, 999999999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "AmtTip")]
		public long? AmountTip { get; set; }
		
		/// <summary>
		/// Range(0, 999999999999), Optional.
		/// </summary>
		[Range(0, 999999999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "AppConfVersion")]
		public long? ApplicationConfigurationVersion { get; set; }
		
		/// <summary>
		/// MaxLength(8), Optional.
		/// </summary>
		[MaxLength(8)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "AC")]
		public byte[] ApplicationCryptogram { get; set; }
		
		/// <summary>
		/// RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$"), Optional unless negative outage data, then: Mandatory for all other Message Types if AID belongs to Applicable AID or AppPANSEQ is present and PAN not from (AppPAN + AppPANSEQ) or (AppPAN from Mastercard).
		/// </summary>
		[RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "AppEffDate")]
		public string ApplicationEffectiveDate { get; set; }
		
		/// <summary>
		/// RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$"), Mandatory if not RefBased. unless negative outage data, then: Mandatory for all other Message Types if AID belongs to Applicable AID or AppPANSEQ is present and PAN not from (AppPAN + AppPANSEQ) or (AppPAN from Mastercard).
		/// </summary>
		[Ep2EncryptedDataElementRegex(Regex = @"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
		[Ep2EncryptedDataElement(DoNotDecrypt = true, XPath = "//ep2:bdoffad/ep2:AppExpDate")]
		[Ep2ConditionCode(typeof(WhenNotReferenceBased), Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "AppExpDate")]
		public Ep2EncryptedDataElement<string> ApplicationExpirationDate { get; set; }
		
		/// <summary>
		/// MaxLength(16), Mandatory if not RefBased.
		/// </summary>
		[MaxLength(16)]
		[Ep2ConditionCode(typeof(WhenNotReferenceBased), Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "AID")]
		public byte[] Aid { get; set; }
		
		/// <summary>
		/// MaxLength(2), Optional.
		/// </summary>
		[MaxLength(2)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "AppIntProf")]
		public byte[] ApplicationInterchangeProfile { get; set; }
		
		/// <summary>
		/// Range(0, 99), Optional.
		/// </summary>
		[Range(0, 99)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "AppPANSeq")]
		public short? ApplicationPanSequenceNumber { get; set; }
		
		/// <summary>
		/// Empty in Case of Negative Outage Data. MaxLength(19), Mandatory if not RefBased. unless negative outage data, then: Mandatory for all other Message Types if AID belongs to Applicable AID or AppPANSeq is present and PAN not from (AppPAN + AppPANSeq) or (AppPAN from Mastercard).
		/// </summary>
		[Ep2EncryptedDataElement(DoNotDecrypt = true, XPath = "//ep2:bdoffad/ep2:AppPAN", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
		[Ep2XmlItem(Name = "AppPAN")]
		[Ep2ConditionCode(typeof(WhenNotReferenceBased), Ep2ConditionCode.Mandatory)]
		public Ep2EncryptedDataElement<string> ApplicationPan { get; set; }
		
		/// <summary>
		/// MaxLength(2), Optional.
		/// </summary>
		[MaxLength(2)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "ATC")]
		public byte[] ApplicationTransactionCounter { get; set; }
		
		/// <summary>
		/// The list is emitted inside a SetASRPD wrapper, with each entry as an ASRPDData element.
		/// Each entry is validated as a container.
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlEp2ContainerListItem(Name = "SetASRPD", ListItemXmlName = "ASRPDData")]
		public List<AsrpData> AsrpData { get; set; }
		
		/// <summary>
		/// StringLength(6), RegularExpression(@"^[A-Za-z0-9]*[ ]*$"), Mandatory for offline advices created by the EP2.
		/// </summary>
		[StringLength(6)]
		[RegularExpression(@"^[A-Za-z0-9]*[ ]*$")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "AuthC")]
		public string AuthorisationCode { get; set; }
		
		/// <summary>
		/// StringLength(2), RegularExpression(@"^[A-Za-z0-9]*$"), Mandatory when tag is present.
		/// </summary>
		[StringLength(2)]
		[RegularExpression(@"^[A-Za-z0-9]*$")]
		[Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
		[Ep2XmlItem(Name = "AuthRespC")]
		public string AuthorisationResponseCode { get; set; }
		
		/// <summary>
		/// Range(0, 999), Mandatory.
		/// </summary>
		[Range(0, 999)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "AuthReslt")]
		public short? AuthorisationResult { get; set; }
		
		/// <summary>
		/// MaxLength(16), RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$"), Optional.
		/// </summary>
		[MaxLength(16)]
		[RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "BrandDom")]
		public string BrandDomestic { get; set; }
		
		/// <summary>
		/// MaxLength(16), RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$"), Optional.
		/// </summary>
		[MaxLength(16)]
		[RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "Brand")]
		public string Brand { get; set; }
		
		/// <summary>
		/// MaxLength(32), Optional.
		/// </summary>
		[MaxLength(32)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "CtlessCED")]
		public byte[] ContactlessCustomerExclusiveData { get; set; }
		
		/// <summary>
		/// MaxLength(4), Optional.
		/// </summary>
		[MaxLength(4)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "CtlessFFI")]
		public byte[] ContactlessFormFactorIndicator { get; set; }
		
		/// <summary>
		/// MaxLength(3), Mandatory for contactless transactions.
		/// </summary>
		[MaxLength(3)]
		[Ep2ConditionCode(typeof(WhenIsContactless), Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "CtlessKnlID")]
		public byte[] ContactlessKernelId { get; set; }
		
		/// <summary>
		/// MaxLength(3), Optional.
		/// </summary>
		[MaxLength(3)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "CtlessTrmCap")]
		public byte[] ContactlessTerminalCapabilities { get; set; }
		
		/// <summary>
		/// MaxLength(32), Optional.
		/// </summary>
		[MaxLength(32)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "Ctless3rdPartyData")]
		public byte[] ContactlessThirdPartyData { get; set; }
		
		/// <summary>
		/// MaxLength(1), Optional.
		/// </summary>
		[MaxLength(1)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "CryptInfo")]
		public byte[] CryptogramInformationData { get; set; }
		
		/// <summary>
		/// Nested container. It is validated only when present, because it is Optional.
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "CustomerData")]
		public CustomerData CustomerData { get; set; }
		
		/// <summary>
		/// MaxLength(3), Mandatory when a contactless kernel ID is present, except for Kernel3, Kernel7 or reference based transactions.
		/// </summary>
		[MaxLength(3)]
		[Ep2ConditionCode(typeof(WhenIsNotKernel3OrKernel7AndNotReferenceBased), Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "CVMRes")]
		public byte[] CardholderVerificationMethodResults { get; set; }
		
		/// <summary>
		/// MaxLength(2), Optional.
		/// </summary>
		[MaxLength(2)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "DAC")]
		public byte[] DataAuthenticationCode { get; set; }
		
		/// <summary>
		/// MaxLength(8), Optional.
		/// </summary>
		[MaxLength(8)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "ICCDynNum")]
		public byte[] ICCDynamicNumber { get; set; }
		
		/// <summary>
		/// Nested container. It is validated only when present, because it is Optional.
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "Installment")]
		public Installment Installment { get; set; }
		
		/// <summary>
		/// MaxLength(32), Optional.
		/// </summary>
		[MaxLength(32)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "IAD")]
		public byte[] IssuerApplicationData { get; set; }
		
		/// <summary>
		/// Range(0, 999), Optional.
		/// </summary>
		[Range(0, 999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "IssCntryCode")]
		public short? IssuerCountryCode { get; set; }
		
		/// <summary>
		/// MaxLength(256), Optional.
		/// </summary>
		[MaxLength(256)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "IssScrptRes")]
		public byte[] IssuerScriptResults { get; set; }
		
		/// <summary>
		/// Range(0, 99), Mandatory.
		/// </summary>
		[Range(0, 99)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "MsgType")]
		public short? MessageType { get; set; }
		
		/// <summary>
		/// Nested container. It is validated only when present, because it is Optional.
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "OrignResEMVD")]
		public OriginalReservationEmvData OriginalReservationEmvData { get; set; }
		
		/// <summary>
		/// Nested container. It is validated only when present, because it is Optional.
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "OrignResData")]
		public OriginalReservationData OriginalReservationData { get; set; }
		
		/// <summary>
		/// MaxLength(29), RegularExpression(@"^[A-Za-z0-9]*$"), For cards issued in Brazil, the PAR value shall be included in this element.
		/// </summary>
		[MaxLength(29)]
		[RegularExpression(@"^[A-Za-z0-9]*$")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "PayAccountRef")]
		public string PaymentAccountReference { get; set; }
		
		/// <summary>
		/// Either &lt;OrignTrxData&gt; element or &lt;InfoId&gt;, &lt;RetRefNum&gt;, &lt;TrxID&gt;, and &lt;TrxTSLcl&gt; elements must be provided for third-party data.
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "OrignTrxData")]
		public OriginalTransactionData OriginalTransactionData { get; set; }
		
		/// <summary>
		/// Nested container. It is validated only when present, because it is Optional.
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "PetrolPOSData")]
		public PetrolPosdData PetrolPosdData { get; set; }
		
		/// <summary>
		/// Range(0, 99), Mandatory.
		/// </summary>
		[Range(0, 99)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "POSEntry")]
		public short PosEntryMode { get; set; }
		
		/// <summary>
		/// Nested container. It is validated only when present, because it is Optional.
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "PrRecords")]
		public ProductRecords ProductRecords { get; set; }
		
		/// <summary>
		/// Range(0, 999), Optional.
		/// </summary>
		[Range(0, 999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "SC")]
		public int? ServiceCode { get; set; }
		
		/// <summary>
		/// Nested container. It is validated only when present, because it is Optional.
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "RestrictionsAID")]
		public RestrictionsPerAid RestrictionsPerAid { get; set; }
		
		/// <summary>
		/// MaxLength(256), Mandatory.
		/// </summary>
		[MaxLength(256)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "SessKeyCryp")]
		public byte[] SessionKeyCryptogram { get; set; }
		
		/// <summary>
		/// RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$"), Mandatory.
		/// </summary>
		[RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "TrmID")]
		public string TerminalId { get; set; }
		
		/// <summary>
		/// MaxLength(5), Mandatory if not RefBased.
		/// </summary>
		[MaxLength(5)]
		[Ep2ConditionCode(typeof(WhenNotReferenceBased), Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "TVR")]
		public byte[] TerminalVerificationResults { get; set; }
		
		/// <summary>
		/// MaxLength(256), Optional.
		/// </summary>
		[MaxLength(256)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "TC")]
		public byte[] TokenCryptogram { get; set; }
		
		/// <summary>
		/// Range(0, 99999999999), Optional.
		/// </summary>
		[Range(0, 99999999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "TokenReqID")]
		public long? TokenRequestorId { get; set; }
		
		/// <summary>
		/// Range(0, 999999999999), Mandatory.
		/// </summary>
		[Range(0, 999999999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "TrxAmt")]
		public long? TransactionAmount { get; set; }
		
		/// <summary>
		/// Range(0, 999), Mandatory.
		/// </summary>
		[Range(0, 999)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "TrxCurrC")]
		public short TransactionCurrencyCode { get; set; }
		
		/// <summary>
		/// ValidateDateTimeOffset("yyyyMMdd"), Mandatory.
		/// </summary>
		[ValidateDateTimeOffset("yyyyMMdd")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "TrxDate")]
		public string TransactionDate { get; set; }
		
		/// <summary>
		/// Range(0, 99999999999), Optional.
		/// </summary>
		[Range(0, 99999999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "TrxRefNum")]
		public long? TransactionReferenceNumber { get; set; }
		
		/// <summary>
		/// Range(0, 99999999), Mandatory.
		/// </summary>
		[Range(0, 99999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "TrxSeqCnt")]
		public int TransactionSequenceCounter { get; set; }
		
		/// <summary>
		/// RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$"), Mandatory.
		/// </summary>
		[RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "TrxTime")]
		public string TransactionTime { get; set; }
		
		/// <summary>
		/// Range(0, 99), Mandatory.
		/// </summary>
		[Range(0, 99)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "TrxTypeExt")]
		public short? TransactionTypeExtension { get; set; }
		
		/// <summary>
		/// MaxLength(4), Optional.  Not allowed for contact transactions.
		/// </summary>
		[MaxLength(4)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "Unpred")]
		public byte[] UnpredictableNumber { get; set; }
		
		/// <summary>
		/// Nested container. It is validated only when present, because it is Optional.
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "Wallet")]
		public Wallet Wallet { get; set; }
		
		/// <summary>
		/// Contactless check used by the ContactlessKernelId condition.
		/// </summary>
		public class WhenIsContactless : Ep2ConditionCodeAttribute.IWhen
		{
			/// <summary>
			/// Decides whether CtlessKnlID is mandatory on this advice, using only the POS entry
			/// mode.
			/// </summary>
			public virtual bool DoesApply(Ep2Container instance)
			{
				// The as-cast yields null both for a null instance and for another container type,
				// and both take the early return.
				if(instance as BatchDataOfflineAdvice == null)
				{
					// For any container other than this class the condition applies, so
					// CtlessKnlID is treated as mandatory. This is the opposite default to
					// WhenReferenceBased.
					return true;
				}
				
				// PosEntryMode is a short holding 0–99 and is cast straight to the unversioned
				// PosEntryMode enum. A value with no matching enum member is still passed to
				// IsContactless.
				return PosEntryModeExtensionMethods.IsContactless((Unversioned.DataElements.PosEntryMode)((BatchDataOfflineAdvice)instance).PosEntryMode);
			}
		}
		
		/// <summary>
		/// Reference-based is decided by entry mode alone. WhenNotReferenceBased and the CVMRes
		/// condition repeat the same comparison with 20, so the three must change together.
		/// </summary>
		public class WhenReferenceBased : Ep2ConditionCodeAttribute.IWhen
		{
			public virtual bool DoesApply(Ep2Container instance)
			{
				if(instance as BatchDataOfflineAdvice == null)
				{
					// For foreign containers this returns false, which makes WhenNotReferenceBased
					// return true for them. Fields under that condition therefore count as
					// mandatory when the instance is not this class.
					return false;
				}
				
				// Entry mode 20 is the sole marker of a reference-based advice here. Every
				// WhenNotReferenceBased field (AppExpDate, AID, AppPAN, TVR) hinges on this
				// comparison, so changing the code changes all of them at once.
				return  (((BatchDataOfflineAdvice)instance).PosEntryMode == 20);
			}
		}
		
		public class WhenNotReferenceBased : WhenReferenceBased
		{
			/// <summary>
			/// Overrides the virtual base check, so both classes must keep the same definition of
			/// reference-based.
			/// </summary>
			public override bool DoesApply(Ep2Container instance)
			{
				// This negates the base result exactly, including the foreign-container case. Any
				// change to how WhenReferenceBased decides also flips the meaning of every field
				// marked WhenNotReferenceBased.
				return !(base.DoesApply(instance));
			}
		}
		
		/// <summary>
		/// Combines the kernel-ID presence check, the kernel exclusions and the reference-based
		/// check into one condition for CVMRes.
		/// </summary>
		public class WhenIsNotKernel3OrKernel7AndNotReferenceBased : Ep2ConditionCodeAttribute.IWhen
		{
			public bool DoesApply(Ep2Container instance)
			{
				// A missing or zero-length kernel ID makes the condition fail, so CVMRes is only
				// required once CtlessKnlID carries at least one byte. Any container other than
				// this class also yields false.
				if(instance as BatchDataOfflineAdvice == null || ((BatchDataOfflineAdvice)instance).ContactlessKernelId == null || ((BatchDataOfflineAdvice)instance).ContactlessKernelId.Length == 0)
				{
					return false;
				}
				
				// Mandatory only when a kernel ID is present, it is neither Kernel3 nor Kernel7,
				// and the entry mode is not 20. Example: entry mode 20 with a non-Kernel3/7 ID
				// still returns false, so CVMRes stays optional for reference-based advices.
				return !(((BatchDataOfflineAdvice)instance).ContactlessKernelId.IsKernel3()) && !(((BatchDataOfflineAdvice)instance).ContactlessKernelId.IsKernel7()) && !(((BatchDataOfflineAdvice)instance).PosEntryMode == 20);
			}
		}
	}
}
