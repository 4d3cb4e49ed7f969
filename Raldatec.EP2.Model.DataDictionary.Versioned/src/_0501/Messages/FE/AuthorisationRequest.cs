/*
 * Defines the authreq message as an Ep2Container. Each property carries DataAnnotations limits
 * (Range, MaxLength, StringLength, RegularExpression), an Ep2XmlItem name and an Ep2ConditionCode
 * marking it Optional or Mandatory. Conditional Mandatory rules name one of the nested IWhen
 * classes by type. Each class's DoesApply casts the container back to AuthorisationRequest,
 * returns false for any other instance, and reads PosEntryMode, TransactionTypeExtension or the
 * card-data properties. So whether a field is required depends on values already set on the same
 * instance. Card-number, track and PIN properties are Ep2EncryptedDataElement wrappers whose
 * attributes give their element's XPath and, for most, a re-encryption key type.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.Security;
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.FE
{
	/// <summary>
	/// The Ep2XmlItem name here is the prefix that every encrypted element's XPath below starts
	/// from (//ep2:authreq/...), so renaming it means changing those XPaths too.
	/// </summary>
	[Ep2XmlItem(Name = "authreq")]
	public class AuthorisationRequest : Ep2Container
	{
		/// <summary>
		/// Predicate that ties Track2EquivalentData's Mandatory rule to the entry mode, and the
		/// base of WhenIsEmvAndNotOnlineAdvice.
		/// </summary>
		public class WhenIsEmv : Ep2ConditionCodeAttribute.IWhen
		{
			/// <summary>
			/// Virtual so the derived predicate can add a test after this one passes.
			/// </summary>
			public virtual Boolean DoesApply(Ep2Container instance)
			{
				// The "as" cast yields null for any container of another type, which the next
				// check turns into false rather than an exception.
				var authorisationRequest = instance as AuthorisationRequest;

				if (authorisationRequest == null)
				{
					return false;
				}

				// The stored Int16 is cast to the PosEntryMode enum so its classification method
				// can be called; any numeric value casts, even one with no named member. An unset
				// PosEntryMode reads as 0.
				return ((PosEntryMode)authorisationRequest.PosEntryMode).IsEmv();
			}
		}

		/// <summary>
		/// Predicate for OriginalDataElements, which becomes mandatory only for online advice
		/// requests.
		/// </summary>
		public class WhenOnlineAdvice : Ep2ConditionCodeAttribute.IWhen
		{

			public Boolean DoesApply(Ep2Container instance)
			{
				var authorisationRequest = instance as AuthorisationRequest;

				if (authorisationRequest == null)
				{
					return false;
				}

				// Delegates to the private static IsOnlineAdvice, which nested classes may call;
				// the null check above is its precondition.
				return IsOnlineAdvice(authorisationRequest);
			}
		}

		/// <summary>
		/// Combines both rules for ApplicationInterchangeProfile and ApplicationPanSequenceNumber:
		/// required for chip entry unless the request is an online advice.
		/// </summary>
		public class WhenIsEmvAndNotOnlineAdvice : WhenIsEmv
		{
			public override Boolean DoesApply(Ep2Container instance)
			{
				// The base test runs first and already returns false for non-AuthorisationRequest
				// instances, so the advice check only runs for EMV entry modes.
				if (!base.DoesApply(instance))
				{
					return false;
				}

				var authorisationRequest = instance as AuthorisationRequest;

				if (authorisationRequest == null)
				{
					return false;
				}

				// Example: an EMV entry mode with TransactionTypeExtension equal to OnlineAdvice
				// gives base true, then !true, so the result is false and both EMV fields become
				// optional.
				return !IsOnlineAdvice(authorisationRequest);
			}
		}

		/// <summary>
		/// Predicate for Track2Data: required when the entry mode classifies as magnetic stripe.
		/// </summary>
		public class WhenMagStripe : Ep2ConditionCodeAttribute.IWhen
		{
			public Boolean DoesApply(Ep2Container instance)
			{
				var authorisationRequest = instance as AuthorisationRequest;

				if (authorisationRequest == null)
				{
					return false;
				}

				return ((PosEntryMode)authorisationRequest.PosEntryMode).IsMagStripe();
			}
		}

		/// <summary>
		/// Predicate for TerminalVerificationResults, which is required for every entry mode except
		/// e-commerce.
		/// </summary>
		public class WhenNotEcommerce : Ep2ConditionCodeAttribute.IWhen
		{
			public Boolean DoesApply(Ep2Container instance)
			{
				var authorisationRequest = instance as AuthorisationRequest;

				if (authorisationRequest == null)
				{
					return false;
				}

				// Negated, so an entry mode that is not e-commerce returns true; a
				// non-AuthorisationRequest still returns false above.
				return !((PosEntryMode)authorisationRequest.PosEntryMode).IsECommerce();
			}
		}

		/// <summary>
		/// Predicate for ApplicationPan and ApplicationExpirationDate: true only when no track data
		/// and no ECommerceCardNumber is present.
		/// </summary>
		public class WhenNoTrackDataAndNotCAP : Ep2ConditionCodeAttribute.IWhen
		{
			public Boolean DoesApply(Ep2Container instance)
			{
				var authorisationRequest = instance as AuthorisationRequest;

				// Only null counts as absent here; the && chain stops at the first present
				// element. A null instance gives false before any property is read.
				return authorisationRequest != null
					&& authorisationRequest.Track2Data == null
					&& authorisationRequest.Track2EquivalentData == null
					&& authorisationRequest.Track3Data == null
					&& authorisationRequest.ECommerceCardNumber == null;
			}
		}

		/// <summary>
		/// Predicate for ECommerceCardNumber, the counterpart of WhenNoTrackDataAndNotCAP with
		/// ApplicationPan in place of the e-commerce number.
		/// </summary>
		public class WhenNoTrackDataAndNoPan : Ep2ConditionCodeAttribute.IWhen
		{
			public Boolean DoesApply(Ep2Container instance)
			{
				var authorisationRequest = instance as AuthorisationRequest;

				// Example: with all three track elements null and ApplicationPan set, this returns
				// false, so ECommerceCardNumber is not required. If neither card number is set,
				// both predicates return true and both become mandatory.
				return authorisationRequest != null
				&& authorisationRequest.Track2Data == null
				&& authorisationRequest.Track2EquivalentData == null
				&& authorisationRequest.Track3Data == null
				&& authorisationRequest.ApplicationPan == null;
			}
		}

		/// <summary>
		/// Predicate for AuthorisationCode, required only for phone-authorised purchases.
		/// </summary>
		public class WhenPurchasePhoneAuthorised : Ep2ConditionCodeAttribute.IWhen
		{
			public Boolean DoesApply(Ep2Container instance)
			{
				var authorisationRequest = instance as AuthorisationRequest;

				if (authorisationRequest == null)
				{
					return false;
				}

				// Convert.ToInt16 turns the enum member into its numeric value so it can be
				// compared with the stored Int16 code.
				return authorisationRequest.TransactionTypeExtension == Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.PurchasePhoneAuthorised);
			}
		}

		/// <summary>
		/// Predicate for TransactionReferenceNumber.
		/// </summary>
		public class WhenRequiresTrxRefNum : Ep2ConditionCodeAttribute.IWhen
		{
			public bool DoesApply(Ep2Container instance)
			{
				var authorisationRequest = instance as AuthorisationRequest;

				if (authorisationRequest == null)
				{
					return false;
				}

				// Any one of the three transaction type extensions is enough; the comparisons use
				// the members' numeric values.
				return authorisationRequest.TransactionTypeExtension == Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.ConfirmPhoneAuthorisedReservation)
					|| authorisationRequest.TransactionTypeExtension == Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.FORMER_ReservationAdjustment)
					|| authorisationRequest.TransactionTypeExtension == Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.FORMER_PurchaseReservation);
			}
		}

		/// <summary>
		/// Attribute on the message element, with an empty namespace, not a child element. The
		/// non-nullable short defaults to 0, which is inside the range.
		/// </summary>
		[Range(0, 9999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
		public short MessageNumber { get; set; }

		/// <summary>
		/// Up to eleven decimal digits.
		/// </summary>
		[Range(0, 99999999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "AcqID")]
		public Int64 AcquirerId { get; set; }

		/// <summary>
		/// Nullable so an unset amount stays distinguishable from zero; the range allows up to
		/// sixteen digits.
		/// </summary>
		[Range(0, 9999999999999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "AmtAuth")]
		public Int64? AmountAuthorised { get; set; }

		/// <summary>
		/// MaxLength on a byte array limits the element count, here at most 8 bytes.
		/// </summary>
		[MaxLength(8)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "AC")]
		public byte[] ApplicationCryptogram { get; set; }

		/// <summary>
		/// The group is optional, so an empty string matches. Otherwise six digits: any two-digit
		/// year, month 01–12, day 01–31. The pattern checks each part's range on its own, so month
		/// 13 fails but day 31 passes in any month.
		/// </summary>
		[RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")] //yymmdd
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "AppEffDate")]
		public String ApplicationEffectiveDate { get; set; }

		/// <summary>
		/// Same yymmdd pattern as ApplicationEffectiveDate, but mandatory when
		/// WhenNoTrackDataAndNotCAP returns true, so the expiry comes from here when no track data
		/// carries it.
		/// </summary>
		[RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")] //yymmdd
		[Ep2ConditionCode(typeof(WhenNoTrackDataAndNotCAP), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "AppExpDate")]
		public String ApplicationExpirationDate { get; set; }

		/// <summary>
		/// At most 16 bytes.
		/// </summary>
		[MaxLength(16)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "AID")]
		public byte[] Aid { get; set; }

		/// <remarks>When PoSEntry is an EMV PoSEntry & TrxTypeExt is <b>NOT</b> OnlineAdvice</remarks>
		[MaxLength(2)]
		[Ep2ConditionCode(typeof(WhenIsEmvAndNotOnlineAdvice), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "AppIntProf")]
		public byte[] ApplicationInterchangeProfile { get; set; }

		/// <remarks>When PoSEntry is an EMV PoSEntry & TrxTypeExt is <b>NOT</b> OnlineAdvice</remarks>
		[Range(0, 99)]
		[Ep2ConditionCode(typeof(WhenIsEmvAndNotOnlineAdvice), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "AppPANSeq")]
		public Int16? ApplicationPanSequenceNumber { get; set; }

		/// <summary>
		/// The plaintext must be digits only and at most 19 characters; the element is re-encrypted
		/// with the PAN key type.
		/// </summary>
		[Ep2EncryptedDataElementRegex(Regex = @"^[0-9]*$")]
		[Ep2EncryptedDataElementLength(PlaintextMaxLength = 19)]
		[Ep2EncryptedDataElement(XPath = @"//ep2:authreq/ep2:AppPAN", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
		[Ep2XmlItem(Name = "AppPAN")]
		[Ep2ConditionCode(typeof(WhenNoTrackDataAndNotCAP), Ep2ConditionCode.Mandatory, Direction.Any)]
		public Ep2EncryptedDataElement<String> ApplicationPan { get; set; }

		/// <summary>
		/// At most 2 bytes.
		/// </summary>
		[MaxLength(2)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "ATC")]
		public byte[] ApplicationTransactionCounter { get; set; }

		/// <remarks>When TrxTypeExt = PurchasePhoneAuthorised</remarks>
		[RegularExpression(@"^[A-Za-z0-9]*$")]
		[StringLength(6)]
		[Ep2ConditionCode(typeof(WhenPurchasePhoneAuthorised), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "AuthC")]
		public String AuthorisationCode { get; set; }

		/// <summary>
		/// Carries no length attribute, unlike the other EMV byte fields here.
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "CryptInfo")]
		public byte[] CryptogramInformationData { get; set; }

		/// <summary>
		/// Digits only, at most 10 characters.
		/// </summary>
		[RegularExpression(@"^[0-9]*$")]
		[StringLength(10)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "CVC2")]
		public String CardVerificationCode2 { get; set; }

		/// <summary>
		/// Mandatory for every request, at most 3 bytes.
		/// </summary>
		[MaxLength(3)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "CVMRes")]
		public byte[] CardholderVerificationMethodResults { get; set; }

		/// <summary>
		/// Nested container, marked with ValidateEp2Container and required only when
		/// WhenOnlineAdvice returns true.
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(typeof(WhenOnlineAdvice), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "OrignDE")]
		public OriginalDataElements OriginalDataElements { get; set; }

		/// <summary>
		/// Returns true if Transaction Type Extension equals OnlineAdvice.
		/// </summary>
		private static bool IsOnlineAdvice(AuthorisationRequest authReq)
		{
			// Precondition: authReq is non-null, which every caller checks first. An unset
			// TransactionTypeExtension reads as 0 and matches only a member whose value is 0.
			return authReq.TransactionTypeExtension == Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.OnlineAdvice);
		}

		/// <summary>
		/// No regex or length attribute; the byte payload is re-encrypted with the PIN key type
		/// rather than the PAN key type.
		/// </summary>
		[Ep2EncryptedDataElement(XPath = @"//ep2:authreq/ep2:EncPIN", Reencrypt = true, ReencryptionKeyType = KeyType.PinEncryptionKey)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "EncPIN")]
		public Ep2EncryptedDataElement<byte[]> EncipheredPin { get; set; }

		/// <summary>
		/// At most 32 bytes.
		/// </summary>
		[MaxLength(32)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "IAD")]
		public Byte[] IssuerApplicationData { get; set; }

		/// <summary>
		/// Non-nullable, so the IWhen predicates always have a value to classify; range 0–99.
		/// </summary>
		[Range(0, 99)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "POSEntry")]
		public Int16 PosEntryMode { get; set; }

		/// <summary>
		/// Nullable three-digit code, 0–999.
		/// </summary>
		[Range(0, 999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "SC")]
		public Int16? ServiceCode { get; set; }

		/// <summary>
		/// Four uppercase letters or digits followed by four digits, e.g. "AB120001" matches while
		/// "ab120001" or "AB12001" fails.
		/// </summary>
		[RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "TrmID")]
		public String TerminalId { get; set; }

		/// <remarks>Not required for ECommerce</remarks>
		[MaxLength(5)]
		[Ep2ConditionCode(typeof(WhenNotEcommerce), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TVR")]
		public Byte[] TerminalVerificationResults { get; set; }

		/// <remarks>
		/// <b>Track2Data</b> is required for Magnetic Stripe Track read transactions.
		/// Track 2 data is re-encrypted and sent in Track2Dat.<br></br>
		/// When PosEntry indicates the card is MagStripe.
		/// </remarks>
		[Ep2EncryptedDataElementRegex(Regex = @"^[0-9]{9,19}D[0-9]{2}(0[1-9]|1[0-2])[0-9]{0,26}F?$")]	// Track2: CardNum<D>YYMM[data]F
		[Ep2EncryptedDataElementLength(PlaintextMaxLength = 38)]
		[Ep2EncryptedDataElement(XPath = @"//ep2:authreq/ep2:Track2Dat", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
		[Ep2XmlItem(Name = "Track2Dat")]
		[Ep2ConditionCode(typeof(WhenMagStripe), Ep2ConditionCode.Mandatory, Direction.Any)]
		public Ep2EncryptedDataElement<String> Track2Data { get; set; }

		/// <remarks>
		/// <b>Track2EquivalentData</b> is required for chip read transactions.<br></br>
		/// When PosEntry is an EMV PosEntry.
		/// </remarks>
		[Ep2EncryptedDataElementRegex(Regex = @"^[0-9]{9,19}D[0-9]{2}(0[1-9]|1[0-2])[0-9]{0,26}F?$")]	// Track2: CardNum<D>YYMM[data]F
		[Ep2EncryptedDataElementLength(PlaintextMaxLength = 38)]
		[Ep2EncryptedDataElement(XPath = @"//ep2:authreq/ep2:Track2EqDat", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
		[Ep2XmlItem(Name = "Track2EqDat")]
		[Ep2ConditionCode(typeof(WhenIsEmv), Ep2ConditionCode.Mandatory, Direction.Any)]
		public Ep2EncryptedDataElement<String> Track2EquivalentData { get; set; }

		/// <summary>
		/// Hex characters only, up to 214 characters. Unlike the other encrypted elements, its
		/// attribute sets only the XPath, with no Reencrypt flag or key type.
		/// </summary>
		[Ep2EncryptedDataElementRegex(Regex = @"^[0-9A-Fa-f]*$")]	// Track3 is hexadecimal data
		[Ep2EncryptedDataElementLength(PlaintextMaxLength = 214)]
		[Ep2EncryptedDataElement(XPath = @"//ep2:authreq/ep2:Track3Dat")]
		[Ep2XmlItem(Name = "Track3Dat")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public Ep2EncryptedDataElement<String> Track3Data { get; set; }

		/// <summary>
		/// Nullable three-digit code, mandatory for every request.
		/// </summary>
		[Range(0, 999)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "TrxCurrC")]
		public Int16? TransactionCurrencyCode { get; set; }

		/// <summary>
		/// The format string passed to the validator is yyyyMMdd, a four-digit year unlike the
		/// yymmdd application dates above.
		/// </summary>
		[ValidateDateTimeOffset("yyyyMMdd")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "TrxDate")]
		public String TransactionDate { get; set; }

		/// <summary>
		/// <em>TrxRefNum</em> is required for a request with <em>TrxTypeExt=ConfirmPhoneAuthorisedReservation, FORMER_ReservationAdjustment or FORMER_PurchaseReservation</em>.
		/// </summary>
		[Range(0, 99999999999)]
		[Ep2ConditionCode(typeof(WhenRequiresTrxRefNum), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TrxRefNum")]
		public Int64? TransactionReferenceNumber { get; set; }

		/// <summary>
		/// Up to eight digits, non-nullable.
		/// </summary>
		[Range(0, 99999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "TrxSeqCnt")]
		public Int32 TransactionSequenceCounter { get; set; }

		/// <summary>
		/// Optional group, so an empty string matches. Otherwise hhmmss with hours 00–23, e.g.
		/// "235959" matches and "240000" fails.
		/// </summary>
		[RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")] // hhmmss
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "TrxTime")]
		public String TransactionTime { get; set; }

		/// <summary>
		/// Read by IsOnlineAdvice, WhenPurchasePhoneAuthorised and WhenRequiresTrxRefNum, so its
		/// value decides whether OriginalDataElements, the EMV fields, AuthorisationCode and
		/// TransactionReferenceNumber are required.
		/// </summary>
		[Range(0, 99)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "TrxTypeExt")]
		public Int16 TransactionTypeExtension { get; set; }

		/// <summary>
		/// At most 4 bytes.
		/// </summary>
		[MaxLength(4)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "Unpred")]
		public byte[] UnpredictableNumber { get; set; }

		/// <summary>
		/// Optional nested container, still marked with ValidateEp2Container.
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "AutoAddrVer")]
		public AutomatedAddressVerification AutomatedAddressVerification { get; set; }

		/// <summary>
		/// The character class accepts U+0000–U+007E and U+00A0–U+00FF, so characters U+007F–U+009F
		/// and anything above U+00FF are rejected; at most 28 characters.
		/// </summary>
		[RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")] // EP2_ReportingString
		[StringLength(28)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "CAVV")]
		public String CardholderAuthenticationVerificationValue { get; set; }

		/// <summary>
		/// Digits only, up to 19 characters, re-encrypted with the PAN key type. Required only when
		/// WhenNoTrackDataAndNoPan returns true.
		/// </summary>
		[Ep2EncryptedDataElementRegex(Regex = @"^[0-9]*$")]
		[Ep2EncryptedDataElementLength(PlaintextMaxLength = 19)]
		[Ep2EncryptedDataElement(XPath = @"//ep2:authreq/ep2:EComCardNumber", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
		[Ep2XmlItem(Name = "EComCardNumber")]
		[Ep2ConditionCode(typeof(WhenNoTrackDataAndNoPan), Ep2ConditionCode.Mandatory, Direction.Any)]
		public Ep2EncryptedDataElement<String> ECommerceCardNumber { get; set; }

		/// <summary>
		/// Up to eight digits, nullable.
		/// </summary>
		[Range(0, 99999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "EComChallenge")]
		public Int32? ECommerceChallenge { get; set; }

		/// <summary>
		/// Letters and digits only, at most 10 characters.
		/// </summary>
		[RegularExpression(@"^[A-Za-z0-9]*$")]
		[StringLength(10)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "EComOTP")]
		public String ECommerceOneTimePassword { get; set; }

		/// <summary>
		/// A single letter or digit; an empty string also matches the pattern.
		/// </summary>
		[RegularExpression(@"^[A-Za-z0-9]*$")]
		[StringLength(1)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "ECI")]
		public String ElectronicCommerceIndicator { get; set; }

		/// <summary>
		/// Same reporting character set as CAVV, but up to 32 characters.
		/// </summary>
		[RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")] // EP2_ReportingString
		[StringLength(32)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "UCAF")]
		public String UniversalCardholderAuthenticationField { get; set; }

		/// <summary>
		/// Letters and digits only, at most 28 characters.
		/// </summary>
		[RegularExpression(@"^[A-Za-z0-9]*$")]
		[StringLength(28)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "XID")]
		public String XID { get; set; }
	}
}
