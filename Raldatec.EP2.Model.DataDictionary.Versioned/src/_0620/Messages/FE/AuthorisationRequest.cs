using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.Security;
using TransactionTypeExtensionValue = Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.TransactionTypeExtension;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.FE
{


	/// <summary>
	/// The authreq message carries the details of a cardholder transaction that is to be authorised.
	/// </summary>
	[Ep2XmlItem(Name = "authreq")]
	public class AuthorisationRequest : Ep2Container
	{
		///<summary>
		/// Message Number
		/// A sequence number for the authorisation request message.
		/// </summary>
		[Range(0, 9999)]
		[Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespacePrefix = "", NamespaceString = "")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public Int16  MessageNumber { get; set; }
		///<summary>
		/// Acquiring Institution ID
		/// The identity of the acquiring institution.
		/// </summary>
		[Range(0d, 99999999999d)]
		[Ep2XmlItem(Name = "AcqID")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		public Int64  AcquirerId { get; set; }
		/// <summary>
		/// Amount Authorised
		/// </summary>
		[Range(0d, 1e16)]
		[Ep2XmlItem(Name = "AmtAuth")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		public Int64? AmountAuthorised { get; set; }
		///<summary>
		/// Amount, Other
		/// Mandatory for purchase with cashback transactions.
		/// </summary>
		[Range(0d, 1e16)]
		[Ep2ConditionCode(typeof(WhenPurchaseWithCashback), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "AmtOther")]
		public Int64? AmountOther { get; set; }
		
		/// <summary>
		/// Application Cryptogram (AC)
		/// </summary>
		[MaxLength(8)]
		[Ep2XmlItem(Name = "AC")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public byte[] ApplicationCryptogram { get; set; }
		/// <summary>
		/// Application Effective Date (YYMMDD)
		/// </summary>
		[RegularExpression("^((\\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
		[Ep2XmlItem(Name = "AppEffDate")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public string ApplicationEffectiveDate { get; set; }
		/// <summary>
		/// Application Expiration Date (YYMMDD)
		/// Mandatory when no track data and no e-commerce card number is present.
		/// </summary>
		[RegularExpression("^((\\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
		[Ep2XmlItem(Name = "AppExpDate")]
		[Ep2ConditionCode(typeof(WhenNoTrackDataAndNotCAP), Ep2ConditionCode.Mandatory, Direction.Any)]
		public string ApplicationExpirationDate { get; set; }

		/// <summary>
		/// Application Identifier (AID)
		/// </summary>
		[MaxLength(16)]
		[Ep2XmlItem(Name = "AID")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		public byte[] Aid { get; set; }
		/// <summary>
		/// Application Interchange Profile (AIP)
		/// Mandatory for EMV transactions that are not online advices.
		/// </summary>
		[MaxLength(2)]
		[Ep2XmlItem(Name = "AppIntProf")]
		[Ep2ConditionCode(typeof(WhenIsEmvAndNotOnlineAdvice), Ep2ConditionCode.Mandatory, Direction.Any)]
		public byte[] ApplicationInterchangeProfile { get; set; }
		///<summary>
		/// Application PAN Sequence Number
		/// Format: Numeric, range 0-99
		///</summary>
		[Range(0, 99)]
		[Ep2XmlItem(Name = "AppPANSeq")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public Int16? ApplicationPanSequenceNumber { get; set; }
		/// <summary>
		/// Application PAN
		/// The primary account number as read from the chip.
		/// </summary>
		[Ep2EncryptedDataElementRegex(Regex = "^[0-9]*$")]
		[Ep2EncryptedDataElementLength(PlaintextMaxLength = 19)]
		[Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:AppPAN", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
		[Ep2XmlItem(Name = "AppPAN")]
		[Ep2ConditionCode(typeof(WhenNoTrackDataAndNotCAP), Ep2ConditionCode.Mandatory, Direction.Any)]
		public Ep2EncryptedDataElement<string> ApplicationPan { get; set; }
		/// <summary>
		/// Application Transaction Counter (ATC)
		/// </summary>
		[MaxLength(2)]
		[Ep2XmlItem(Name = "ATC")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public byte[] ApplicationTransactionCounter { get; set; }
		///<summary>
		/// Authorisation Code
		/// Alphanumeric, up to 6 characters. Mandatory for phone authorised purchases.
		/// </summary>
		[StringLength(6)]
		[RegularExpression("^[A-Za-z0-9]*$")]
		[Ep2XmlItem(Name = "AuthC")]
		[Ep2ConditionCode(typeof(WhenPurchasePhoneAuthorised), Ep2ConditionCode.Mandatory, Direction.Any)]
		public string AuthorisationCode { get; set; }

		/// <summary>
		/// Contactless customer-exclusive data
		/// </summary>
		[MaxLength(32)]
		[Ep2XmlItem(Name = "CtlessCED")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public byte[] ContactlessCustomerExclusiveData { get; set; }

		/// <summary>
		/// Contactless form-factor indicator (FFI)
		/// </summary>
		[MaxLength(4)]
		[Ep2XmlItem(Name = "CtlessFFI")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public byte[] ContactlessFormFactorIndicator { get; set; }
		/// <summary>
		/// Contactless terminal capabilities
		/// </summary>
		[MaxLength(3)]
		[Ep2XmlItem(Name = "CtlessTrmCap")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public byte[] ContactlessTerminalCapabilities { get; set; }
		/// <summary>
		/// Contactless 3rd-Party Data
		/// </summary>
		[MaxLength(32)]
		[Ep2XmlItem(Name = "Ctless3rdPartyData")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public byte[] ContactlessThirdPartyData { get; set; }
		/// <summary>
		/// Cryptogram information data
		/// </summary>
		[Ep2XmlItem(Name = "CryptInfo")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public byte[] CryptogramInformationData { get; set; }
		/// <summary>
		/// Card Verification Code 2 (CVC2)
		/// </summary>
		[StringLength(10)]
		[RegularExpression("^[0-9]*$")]
		[Ep2XmlItem(Name = "CVC2")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public string CardVerificationCode2 { get; set; }
		/// <summary>
		/// Cardholder Verification Method Results (CVMRes)
		/// </summary>
		[MaxLength(3)]
		[Ep2XmlItem(Name = "CVMRes")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		public byte[] CardholderVerificationMethodResults { get; set; }
		/// <summary>
		/// OrignDE
		/// This container holds the data elements of the original transaction.
		/// It is mandatory for online advices.
		/// </summary>
		[ValidateEp2Container]
		[Ep2XmlItem(Name = "OrignDE")]
		[Ep2ConditionCode(typeof(WhenOnlineAdvice), Ep2ConditionCode.Mandatory, Direction.Any)]
		public OriginalDataElements OriginalDataElements { get; set; }
		/// <summary>
		/// Enciphered PIN
		/// </summary>
		[Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:EncPIN", Reencrypt = true, ReencryptionKeyType = KeyType.PinEncryptionKey)]
		[Ep2XmlItem(Name = "EncPIN")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public Ep2EncryptedDataElement<byte[]> EncipheredPin { get; set; }
		/// <summary>
		/// Issuer Application Data (IAD)
		/// </summary>
		[MaxLength(32)]
		[Ep2XmlItem(Name = "IAD")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public byte[] IssuerApplicationData { get; set; }
		/// <summary>
		/// New Enciphered PIN
		/// Mandatory for change PIN requests.
		/// </summary>
		[Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:NewEncPIN", Reencrypt = true, ReencryptionKeyType = KeyType.PinEncryptionKey)]
		[Ep2XmlItem(Name = "NewEncPIN")]
		[Ep2ConditionCode(typeof(WhenChangePin), Ep2ConditionCode.Mandatory, Direction.Any)]
		public Ep2EncryptedDataElement<byte[]> NewEncipheredPin { get; set; }
		/// <summary>
		/// Partial Approval Flag
		/// •	0 – partial authorisations are not accepted 
		/// •	1 – partial authorisations are accepted 
		/// </summary>
		[Range(0, 1)]
		[Ep2XmlItem(Name = "PartialApprovalFlag")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public Int16? PartialApprovalFlag { get; set; }
		///<summary>
		/// POS Entry Mode
		/// </summary>
		[Range(0, 99)]
		[Ep2XmlItem(Name = "POSEntry")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		public Int16 PosEntryMode { get; set; }
		/// <summary>
		/// Service Code
		/// </summary>
		[Range(0, 999)]
		[Ep2XmlItem(Name = "SC")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public Int16? ServiceCode { get; set; }

		/// <summary>
		/// RestrictionsPerAid
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public RestrictionsPerAid RestrictionsPerAid { get; set; }

		/// <summary>
		/// Terminal ID
		/// Four upper-case alphanumeric characters followed by four digits.
		/// </summary>
		[RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
		[Ep2XmlItem(Name = "TrmID")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		public string TerminalId { get; set; }
		/// <summary>
		/// Terminal Verification Results (TVR)
		/// Mandatory except for e-commerce transactions.
		/// </summary>
		[MaxLength(5)]
		[Ep2XmlItem(Name = "TVR")]
		[Ep2ConditionCode(typeof(WhenNotEcommerce), Ep2ConditionCode.Mandatory, Direction.Any)]
		public byte[] TerminalVerificationResults { get; set; }
		/// <summary>
		/// Track 2 data from the magnetic stripe
		/// Mandatory for magnetic stripe transactions.
		/// </summary>
		[Ep2EncryptedDataElementRegex(Regex = "^[0-9]{9,19}D[0-9]{2}(0[1-9]|1[0-2])[0-9]{0,26}F?$")]
		[Ep2EncryptedDataElementLength(PlaintextMaxLength = 38)]
		[Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:Track2Dat", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
		[Ep2XmlItem(Name = "Track2Dat")]
		[Ep2ConditionCode(typeof(WhenMagStripe), Ep2ConditionCode.Mandatory, Direction.Any)]
		public Ep2EncryptedDataElement<string> Track2Data { get; set; }
		/// <summary>
		/// Track 2 Equivalent Data
		/// Track 2 equivalent data read from the chip. 
		/// </summary>
		[Ep2EncryptedDataElementRegex(Regex = "^[0-9]{9,19}D[0-9]{2}(0[1-9]|1[0-2])[0-9]{0,26}F?$")]
		[Ep2EncryptedDataElementLength(PlaintextMaxLength = 38)]
		[Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:Track2EqDat", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
		[Ep2XmlItem(Name = "Track2EqDat")]
		[Ep2ConditionCode(typeof(WhenIsEmvAndNotOnlineAdviceAndNoOtherTrackDataAndNoPan), Ep2ConditionCode.Mandatory, Direction.Any)]
		public Ep2EncryptedDataElement<string> Track2EquivalentData { get; set; }
		/// <summary>
		/// Track 3 Data
		/// </summary>
		[Ep2EncryptedDataElementRegex(Regex = "^[0-9A-Fa-f]*$")]
		[Ep2EncryptedDataElementLength(PlaintextMaxLength = 214)]
		[Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:Track3Dat")]
		[Ep2XmlItem(Name = "Track3Dat")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public Ep2EncryptedDataElement<string> Track3Data { get; set; }
		/// <summary>
		/// Transaction Currency Code
		/// </summary>
		[Range(0, 999)]
		[Ep2XmlItem(Name = "TrxCurrC")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		public Int16? TransactionCurrencyCode { get; set; }
		/// <summary>
		/// Transaction Date
		/// Local date of the transaction (yyyyMMdd).
		/// </summary>
		[ValidateDateTimeOffset("yyyyMMdd")]
		[Ep2XmlItem(Name = "TrxDate")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		public string TransactionDate { get; set; }
	

		/// <summary>
		/// Transaction Reference Number
		/// Mandatory for transactions that refer to an earlier reservation or pre-authorisation.
		/// </summary>
		[Range(0d, 99999999999d)]
		[Ep2XmlItem(Name = "TrxRefNum")]
		[Ep2ConditionCode(typeof(WhenRequiresTrxRefNum), Ep2ConditionCode.Mandatory, Direction.Any)]
		public Int64? TransactionReferenceNumber { get; set; }
		/// <summary>
		/// Transaction Sequence Counter
		/// </summary>
		[Range(0, 99999999)]
		[Ep2XmlItem(Name = "TrxSeqCnt")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		public int TransactionSequenceCounter { get; set; }
		/// <summary>
		/// Transaction Time
		/// Local time of the transaction. HHMMSS
		/// </summary>
		[RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
		[Ep2XmlItem(Name = "TrxTime")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		public string TransactionTime { get; set; }
		/// <summary>
		/// Transaction Type Extension
		/// A value that further specifies the type of service requested with the transaction. 
		/// </summary>
		[Range(0, 99)]
		[Ep2XmlItem(Name = "TrxTypeExt")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		public Int16 TransactionTypeExtension { get; set; }
		/// <summary>
		/// Unpredictable Number
		/// </summary>
		[MaxLength(4)]
		[Ep2XmlItem(Name = "Unpred")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public byte[] UnpredictableNumber { get; set; }
		/// <summary>
		/// Wallet
		/// </summary>
		[ValidateEp2Container]
		[Ep2XmlItem(Name = "Wallet")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public Wallet Wallet { get; set; }
		/// <summary>
		/// American Express Verification Value (AEVV)
		/// </summary>
		[StringLength(28)]
		[RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
		[Ep2XmlItem(Name = "AEVV")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public string AmericanExpressVerificationValue { get; set; }
		/// <summary>
		/// Automated address verification data
		/// </summary>
		[ValidateEp2Container]
		[Ep2XmlItem(Name = "AutoAddrVer")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public AutomatedAddressVerification AutomatedAddressVerification { get; set; }
		/// <summary>
		/// Cardholder Authentication Attempt
		/// </summary>
		[StringLength(1)]
		[RegularExpression("^[A-Za-z]*$")]
		[Ep2XmlItem(Name = "CardAuthAttempt")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public string CardholderAuthenticationAttempt { get; set; }
		/// <summary>
		/// Cardholder Authentication Verification Value (CAVV)
		/// </summary>
		[StringLength(28)]
		[RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
		[Ep2XmlItem(Name = "CAVV")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public string CardholderAuthenticationVerificationValue { get; set; }
		///<summary>
		/// E-Commerce Card Number 
		///</summary>
		[Ep2EncryptedDataElementRegex(Regex = "^[0-9]*$")]
		[Ep2EncryptedDataElementLength(PlaintextMaxLength = 19)]
		[Ep2EncryptedDataElement(XPath = "//ep2:authreq/ep2:EComCardNumber", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
		[Ep2XmlItem(Name = "EComCardNumber")]
		[Ep2ConditionCode(typeof(WhenNoTrackDataAndNoPan), Ep2ConditionCode.Mandatory, Direction.Any)]
		public Ep2EncryptedDataElement<string> ECommerceCardNumber { get; set; }
		/// <summary>
		/// E-Commerce Challenge
		/// </summary>
		[Range(0, 99999999)]
		[Ep2XmlItem(Name = "EComChallenge")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public int? ECommerceChallenge { get; set; }
		/// <summary>
		/// E-Commerce One-Time Password (OTP)
		/// Alphanumeric, up to 16 characters.
		/// </summary>
		[StringLength(16)]
		[RegularExpression("^[A-Za-z0-9]*$")]
		[Ep2XmlItem(Name = "EComOTP")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public string ECommerceOneTimePassword { get; set; }
		/// <summary>
		/// Electronic Commerce Indicator (ECI)
		/// </summary>
		[StringLength(1)]
		[RegularExpression("^[A-Za-z0-9]*$")]
		[Ep2XmlItem(Name = "ECI")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public string ElectronicCommerceIndicator { get; set; }
		/// <summary>
		/// Universal Cardholder Authentication Field (UCAF)
		/// </summary>
		[StringLength(32)]
		[RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
		[Ep2XmlItem(Name = "UCAF")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public string UniversalCardholderAuthenticationField { get; set; }
		/// <summary>
		/// Transaction Identifier (XID)
		/// </summary>
		[StringLength(28)]
		[RegularExpression("^[A-Za-z0-9]*$")]
		[Ep2XmlItem(Name = "XID")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public string XID { get; set; }
		/// <summary>
		/// There is no null check, so callers must pass a non-null request. The enum member is
		/// converted with Convert.ToInt16 because TransactionTypeExtension is stored as Int16.
		/// Convert.ToInt16 throws OverflowException for a value outside the Int16 range.
		/// </summary>
		private static bool IsOnlineAdvice(AuthorisationRequest authReq)
		{
			return authReq.TransactionTypeExtension == Convert.ToInt16(TransactionTypeExtensionValue.OnlineAdvice);
		}

		public class WhenChangePin : Ep2ConditionCodeAttribute.IWhen
		{
			public bool DoesApply(Ep2Container instance)
			{
				AuthorisationRequest authReq = instance as AuthorisationRequest;
				// If the condition is evaluated on some other container type, it reports "does not
				// apply", so the field falls back to not being required rather than throwing.
				if (authReq == null)
				{
					return false;
				}
				// Only the ChangePin type extension makes NewEncPIN mandatory. Every other type,
				// including online advices, leaves it optional.
				return authReq.TransactionTypeExtension == Convert.ToInt16(TransactionTypeExtensionValue.ChangePin);
			}
		}

		

		public class WhenIsEmv : Ep2ConditionCodeAttribute.IWhen
		{
			public virtual bool DoesApply(Ep2Container instance)
			{
				AuthorisationRequest authReq = instance as AuthorisationRequest;
				// A null or non-AuthorisationRequest instance yields false. The derived EMV
				// conditions rely on this before they cast.
				if (authReq == null)
				{
					return false;
				}
				// PosEntryMode is held as Int16 on the message (0 to 99 by its Range). Casting it
				// to the PosEntryMode enum never fails, even for undefined numbers, so IsEmv()
				// alone decides how such values are classified.
				return ((PosEntryMode) authReq.PosEntryMode).IsEmv();
			}
		}

		/// <summary>
		/// This adds the online-advice exclusion to the EMV test. It governs the AIP, which is
		/// mandatory for EMV requests except online advices, where the original data travels in
		/// OrignDE.
		/// </summary>
		public class WhenIsEmvAndNotOnlineAdvice : WhenIsEmv
		{
			public override bool DoesApply(Ep2Container instance)
			{
				// The order matters here. The base check returns false for anything that is not an
				// AuthorisationRequest, and && then stops before the cast. If the two operands
				// were swapped, the cast would throw for other container types.
				return base.DoesApply(instance) && !IsOnlineAdvice((AuthorisationRequest) instance);
			}
		}

		/// <summary>
		/// This extends the EMV and non-advice test with the absence of other card sources. It is
		/// used only for Track2EquivalentData.
		/// </summary>
		public class WhenIsEmvAndNotOnlineAdviceAndNoOtherTrackDataAndNoPan : WhenIsEmvAndNotOnlineAdvice
		{
			public override bool DoesApply(Ep2Container instance)
			{
				// The cast below runs only after the base chain has confirmed the instance is an
				// AuthorisationRequest that is EMV-read and not an online advice.
				if (base.DoesApply(instance))
				{
					AuthorisationRequest authReq = (AuthorisationRequest) instance;
					// Track 2 equivalent data becomes mandatory only as a last resort, when none
					// of Track2Data, Track3Data or ApplicationPan carries the card.
					// Track2EquivalentData is not part of this test, because the field this
					// condition governs cannot decide its own requirement. For example, an EMV
					// purchase that sends AppPAN leaves Track2EqDat optional. The same purchase
					// without AppPAN or any track data requires it.
					return authReq.Track2Data == null && authReq.Track3Data == null && authReq.ApplicationPan == null;
				}

				return false;
			}
		}

		public class WhenMagStripe : Ep2ConditionCodeAttribute.IWhen
		{
			public bool DoesApply(Ep2Container instance)
			{
				AuthorisationRequest authReq = instance as AuthorisationRequest;
				if (authReq == null)
				{
					return false;
				}
				// As with the EMV check, any Int16 casts to PosEntryMode, and IsMagStripe()
				// decides. When it is true, Track2Data becomes mandatory whatever chip data is
				// also present.
				return ((PosEntryMode) authReq.PosEntryMode).IsMagStripe();
			}
		}

		public class WhenNotEcommerce : Ep2ConditionCodeAttribute.IWhen
		{
			public bool DoesApply(Ep2Container instance)
			{
				// The instance is cast directly, so it must be a non-null AuthorisationRequest.
				// TVR is mandatory for every entry mode whose IsECommerce() is false, including
				// values that match no named PosEntryMode member.
				return !((PosEntryMode) ((AuthorisationRequest) instance).PosEntryMode).IsECommerce();
			}
		}

		public class WhenNoTrackDataAndNotCAP : Ep2ConditionCodeAttribute.IWhen
		{ 	
			public bool DoesApply(Ep2Container instance)
			{
				// There is a direct cast with no type test. The instance must be a non-null
				// AuthorisationRequest, otherwise the cast or the member access throws instead of
				// returning false.
				var authReq = (AuthorisationRequest) instance;
				// This is the condition for both ApplicationPan and ApplicationExpirationDate. It
				// does not test ApplicationPan, so the PAN's own presence cannot switch its
				// requirement off. ECommerceCardNumber uses WhenNoTrackDataAndNoPan, which tests
				// ApplicationPan instead. Together they mean that when no track data is present,
				// sending either card number satisfies the other. When neither is sent, both
				// become mandatory. For example, with no track data and only EComCardNumber set,
				// AppPAN and AppExpDate are optional, and EComCardNumber is required because
				// AppPAN is absent.
				return authReq.Track2Data == null && authReq.Track2EquivalentData == null && authReq.Track3Data == null && authReq.ECommerceCardNumber == null;
			}
		}

		public class WhenNoTrackDataAndNoPan : Ep2ConditionCodeAttribute.IWhen
		{
			public bool DoesApply(Ep2Container instance)
			{
				// There is a direct cast with no type test, so this is only valid on an
				// AuthorisationRequest. Track2EquivalentData is tested here, unlike in the EMV
				// condition, so chip track data alone also relieves the e-commerce card number.
				var authReq = (AuthorisationRequest) instance;
				return authReq.Track2Data == null && authReq.Track2EquivalentData == null && authReq.Track3Data == null && authReq.ApplicationPan == null;
			}
		}

		public class WhenOnlineAdvice : Ep2ConditionCodeAttribute.IWhen
		{
			public bool DoesApply(Ep2Container instance)
			{
				var authReq = instance as AuthorisationRequest;
				// Returning false for other container types keeps OrignDE optional there, instead
				// of throwing in IsOnlineAdvice.
				if (authReq == null) { return false; }

				// An online advice is recognised solely by TransactionTypeExtension. PosEntryMode
				// and the presence of any other field play no part.
				return IsOnlineAdvice(authReq);
			}
		}

		public class WhenPurchasePhoneAuthorised : Ep2ConditionCodeAttribute.IWhen
		{
			public bool DoesApply(Ep2Container instance)
			{
				AuthorisationRequest authReq = instance as AuthorisationRequest;
				if (authReq == null)
				{
					return false;
				}
				// Only PurchasePhoneAuthorised makes AuthC mandatory. The code must still match
				// its six-character alphanumeric format whenever it is sent for other types.
				return authReq.TransactionTypeExtension == Convert.ToInt16(TransactionTypeExtensionValue.PurchasePhoneAuthorised);
			}
		}

		public class WhenPurchaseWithCashback : Ep2ConditionCodeAttribute.IWhen
		{
			public bool DoesApply(Ep2Container instance)
			{
				AuthorisationRequest authReq = instance as AuthorisationRequest;
				if (authReq == null)
				{
					return false;
				}
				// Only PurchaseWithCashback makes AmtOther mandatory. For other types it may still
				// be sent, within the same 0 to 1e16 range.
				return authReq.TransactionTypeExtension == Convert.ToInt16(TransactionTypeExtensionValue.PurchaseWithCashback);
			}
		}

		public class WhenRequiresTrxRefNum : Ep2ConditionCodeAttribute.IWhen
		{
			public bool DoesApply(Ep2Container instance)
			{
				AuthorisationRequest authReq = instance as AuthorisationRequest;
				if (authReq == null)
				{
					return false;
				}
				// Only these seven transaction type extensions refer back to an earlier
				// reservation or pre-authorisation. For any other value, such as a plain purchase,
				// TrxRefNum stays optional. Adding a new follow-up type means adding it to this
				// list, or its messages will pass validation without a reference number.
				return authReq.TransactionTypeExtension == Convert.ToInt16(TransactionTypeExtensionValue.ConfirmPhoneAuthorisedReservation) ||
					authReq.TransactionTypeExtension == Convert.ToInt16(TransactionTypeExtensionValue.FORMER_ReservationAdjustment) ||
					authReq.TransactionTypeExtension == Convert.ToInt16(TransactionTypeExtensionValue.FORMER_PurchaseReservation) ||
					authReq.TransactionTypeExtension == Convert.ToInt16(TransactionTypeExtensionValue.CancelReservation) ||
					authReq.TransactionTypeExtension == Convert.ToInt16(TransactionTypeExtensionValue.PreAuthorisationPeriodExtension) ||
					authReq.TransactionTypeExtension == Convert.ToInt16(TransactionTypeExtensionValue.PreAuthorisationAdjustment) ||
					authReq.TransactionTypeExtension == Convert.ToInt16(TransactionTypeExtensionValue.PurchasePreAuthorisation);
			}
		}
	}
}
