// ReSharper disable All
#pragma warning disable 108,1591

using System;
using System.Collections.Generic;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.FE
{
	#pragma warning disable 1591
	
	
	/// <summary>
	/// Holds the fields of one authorisation response as an Ep2Container, written as the XML
	/// element authrsp. Each property carries three kinds of attribute: an XML name, an
	/// Ep2ConditionCode marking it Mandatory or Optional in any direction, and DataAnnotations
	/// limits on range, length or pattern. Optional numeric fields are nullable, so an absent value
	/// is null rather than 0; MessageNumber is the one exception. The four mandatory numeric fields
	/// are plain value types. Every container-typed property is marked ValidateEp2Container.
	/// AuthorisationCode alone has a conditional requirement, tied to WhenApproved, which reads
	/// AuthorisationResult from the same instance.
	/// </summary>
	[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "authrsp")]
	public  class AuthorisationResponse : Raldatec.EP2.Model.DataDictionary.Versioned.Common.Ep2Container
	{
		/// <summary>
		/// Written as the msgnum XML attribute with an empty namespace, not as a child element, and
		/// limited to 0 to 9999. Being a plain short, an unset value reads 0, which lies inside the
		/// range.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Range(0, 9999)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "msgnum", NodeType = System.Xml.XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

		/// <summary>
		/// Mandatory but non-nullable, so an unset value is 0 and still passes Range. The 11-digit
		/// upper bound does not fit in int, so the double overload of RangeAttribute is chosen and
		/// the long is compared as a double, which is exact at this size.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Range(0, 99999999999)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

		/// <summary>
		/// Optional nested container that may be null; like every container-typed property in this
		/// class, it is marked ValidateEp2Container.
		/// </summary>
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.ValidateEp2Container()]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
        public Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container.AdditionalInfo AdditionalInfo { get; set; }

		/// <summary>
		/// The amount fields share the range 0 to 999999999999, at most 12 digits. Null means the
		/// field is absent, and RangeAttribute passes null, so only present values are bounded.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Range(0, 999999999999)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "AmtAuth")]
        public long? AmountAuthorised { get; set; }

		/// <summary>
		/// Same 12-digit range and null-when-absent rule as AmountAuthorised, written as AmtOther.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Range(0, 999999999999)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "AmtOther")]
        public long? AmountOther { get; set; }

		/// <summary>
		/// The two AmtAvailCurr fields that follow are separate optional values; no attribute in
		/// this class requires them to be set together with this amount.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Range(0, 999999999999)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "AmtAvail")]
        public long? AmountAvailable { get; set; }

		/// <summary>
		/// A three-digit value from 0 to 999, held as short? because byte cannot reach 999.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Range(0, 999)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "AmtAvailCurrC")]
        public short? AmountAvailableCurrencyCode { get; set; }

		/// <summary>
		/// Limited to 0 to 99, so byte? is wide enough.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Range(0, 99)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "AmtAvailCurrE")]
        public byte? AmountAvailableCurrencyExponent { get; set; }

		/// <summary>
		/// Same 0 to 999 range as AmountAvailableCurrencyCode.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Range(0, 999)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "AmtReservationCurrC")]
        public short? AmountReservationCurrencyCode { get; set; }

		/// <summary>
		/// Same 0 to 99 range as AmountAvailableCurrencyExponent.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Range(0, 99)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "AmtReservationCurrE")]
        public byte? AmountReservationCurrencyExponent { get; set; }

		/// <summary>
		/// Same 12-digit range as the other optional amounts, null when absent.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Range(0, 999999999999)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "AmtReservation")]
        public long? AmountReservation { get; set; }

		/// <summary>
		/// A list of nested containers, written inside a SetASRPD element with one ASRPDData
		/// element per entry. It is null when the set is absent.
		/// </summary>
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.ValidateEp2Container()]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlEp2ContainerListItem(Name = "SetASRPD", ListItemXmlName = "ASRPDData")]
        public System.Collections.Generic.List<Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container.AsrpData> AsrpData { get; set; }

		/// <summary>
		/// At most 6 characters: letters and digits, followed only by trailing spaces. So "AB12  "
		/// passes and "A B" fails. Its Mandatory code is tied to WhenApproved, which returns true
		/// only when AuthorisationResult is 99 or less.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.StringLength(6)]
		[global::System.ComponentModel.DataAnnotations.RegularExpression("^[A-Za-z0-9]*[ ]*$")]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(typeof(WhenApproved), Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "AuthC")]
        public string AuthorisationCode { get; set; }

		/// <summary>
		/// At most 2 letters or digits. StringLength sets only a maximum here, so a single
		/// character also passes the attribute.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.StringLength(2)]
		[global::System.ComponentModel.DataAnnotations.RegularExpression("^[A-Za-z0-9]*$")]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "AuthRespC")]
        public string AuthorisationResponseCode { get; set; }

		/// <summary>
		/// Mandatory, from 0 to 999. WhenApproved compares this value with 99, so it decides
		/// whether AuthorisationCode falls under its condition. An unset value is 0, which counts
		/// as 99 or less.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Range(0, 999)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "AuthReslt")]
        public short AuthorisationResult { get; set; }

		/// <summary>
		/// Either empty, or two digits, then a month from 01 to 12, then a day from 01 to 31; a
		/// month of 13 fails. RegularExpressionAttribute skips null and empty values, so an absent
		/// field passes.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.RegularExpression("^((\\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "BalExpDate")]
        public string BalanceExpirationDate { get; set; }

		/// <summary>
		/// Up to 50 characters from U+0000–U+007E or U+00A0–U+00FF. The | inside the class is a
		/// literal that already falls within the first range. So é (U+00E9) passes, while U+007F or
		/// € (U+20AC) fails.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.StringLength(50)]
		[global::System.ComponentModel.DataAnnotations.RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "Cardholder")]
        public string Cardholder { get; set; }

		/// <summary>
		/// Optional, from 0 to 99, and null when absent.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Range(0, 99)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "CardType")]
        public short? CardType { get; set; }

		/// <summary>
		/// Optional nested container, written under the CustomerData element.
		/// </summary>
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.ValidateEp2Container()]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "CustomerData")]
        public Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container.CustomerData CustomerData { get; set; }

		/// <summary>
		/// Optional nested container, written under the Installment element.
		/// </summary>
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.ValidateEp2Container()]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "Installment")]
        public Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container.Installment Installment { get; set; }

		/// <summary>
		/// Raw bytes, at most 16. MaxLength counts array elements and passes null.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.MaxLength(16)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "IssAuthDat")]
        public byte[] IssuerAuthenticationData { get; set; }

		/// <summary>
		/// Raw bytes, at most 256, and null when absent.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.MaxLength(256)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "IssScrpt")]
        public byte[] IssuerScript { get; set; }

		/// <summary>
		/// Digits only, at most 4. Because only a maximum is set, "12" or an empty string also
		/// passes.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.StringLength(4)]
		[global::System.ComponentModel.DataAnnotations.RegularExpression("^[0-9]*$")]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "Last4DigiPAN")]
        public string LastFourDigitsOfPan { get; set; }

		/// <summary>
		/// Optional container, written as OrignResData.
		/// </summary>
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.ValidateEp2Container()]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "OrignResData")]
        public Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container.OriginalReservationData OriginalReservationData { get; set; }

		/// <summary>
		/// Optional container, written as OrignResEMVD, separate from OriginalReservationData
		/// above.
		/// </summary>
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.ValidateEp2Container()]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "OrignResEMVD")]
        public Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container.OriginalReservationEmvData OriginalReservationEmvData { get; set; }

		/// <summary>
		/// On a string, MaxLength limits the character count, here to 29, and the pattern allows
		/// letters and digits only.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.MaxLength(29)]
		[global::System.ComponentModel.DataAnnotations.RegularExpression("^[A-Za-z0-9]*$")]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "PayAccountRef")]
        public string PaymentAccountReference { get; set; }

		/// <summary>
		/// Optional container, written as OrignTrxData. OriginalTransactionReferenceNumber below is
		/// a plain number on this class, not part of this container.
		/// </summary>
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.ValidateEp2Container()]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "OrignTrxData")]
        public Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container.OriginalTransactionData OriginalTransactionData { get; set; }

		/// <summary>
		/// Same 11-digit range as TransactionReferenceNumber, but optional and nullable.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Range(0, 99999999999)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "OrignTrxRefNum")]
        public long? OriginalTransactionReferenceNumber { get; set; }

		/// <summary>
		/// A single digit from 0 to 9, and null when absent.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Range(0, 9)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "PINRetryCnt")]
        public short? PinRetryCounter { get; set; }

		/// <summary>
		/// Same optional pattern as BalanceExpirationDate: empty, null, or two digits, a month from
		/// 01 to 12 and a day from 01 to 31.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.RegularExpression("^((\\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "PreAuthExpDate")]
        public string PreAuthorisationExpirationDate { get; set; }

		/// <summary>
		/// Optional nested container that carries only the validation and condition attributes.
		/// </summary>
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.ValidateEp2Container()]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
        public Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container.RestrictionsPerAid RestrictionsPerAid { get; set; }

		/// <summary>
		/// Up to 32 characters with no pattern, so any characters are accepted.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.MaxLength(32)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "SchemeTrxID")]
        public string SchemeTransactionIdentifier { get; set; }

		/// <summary>
		/// Up to 20 letters or digits.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.StringLength(20)]
		[global::System.ComponentModel.DataAnnotations.RegularExpression("^[A-Za-z0-9]*$")]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "SubBrand")]
        public string SubBrand { get; set; }

		/// <summary>
		/// Mandatory, exactly 8 characters: four uppercase letters or digits, then four digits.
		/// "AB1C0042" passes, while "ab1c0042" and "AB1C004X" fail. Null and empty pass the regex
		/// check itself.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

		/// <summary>
		/// A three-digit value from 0 to 999, and null when absent.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Range(0, 999)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "TrxCurrC")]
        public short? TransactionCurrencyCode { get; set; }

		/// <summary>
		/// Mandatory, from 0 to 99999999999. An unset value is 0 and passes the range.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Range(0, 99999999999)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "TrxRefNum")]
        public long TransactionReferenceNumber { get; set; }

		/// <summary>
		/// Mandatory, from 0 to 99999999, which fits in int.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Range(0, 99999999)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

		/// <summary>
		/// Optional, from 0 to 9999, and null when absent.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Range(0, 9999)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Optional, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2XmlItem(Name = "TrigTrmInit")]
        public int? TriggerTerminalInit { get; set; }

	}
}
