/*
 * Holds one deferred financial batch record as a container whose properties each carry an element
 * name, a condition code and DataAnnotations limits. The class-level attributes name the record
 * element and set its stream handling flags. Most fields are scalars, byte arrays or strings;
 * DeferredDataElements and ProductRecords are nested containers marked with ValidateEp2Container.
 */
using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
	[Ep2XmlItem(Name = "bddfrdfin")]
	[Ep2StreamItem(TreatAsDom = true, SerializeAsSeperateItem = true)]
	public class BatchDataDeferredFinancial : Ep2Container
	{
		/// <summary>
		/// Typed long because the upper bound 99999999999 exceeds int.MaxValue (2147483647).
		/// </summary>
		[Range(0, 99999999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "AcqID")]
		public long AcquirerId { get; set; }

		[MaxLength(1)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "AcqPubKeyInd")]
		public byte[] AcquirerPublicKeyIndex { get; set; }

		/// <summary>
		/// With MinLength and MaxLength both 8, the certificate must be exactly eight bytes, so a
		/// 7- or 9-byte array fails.
		/// </summary>
		[MinLength(8)]
		[MaxLength(8)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "AcqTC")]
		public byte[] AcquirerTransactionCertificate { get; set; }
		
		[Range(0, 999999999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "AmtAuth")]
		public long? AmountAuthorised { get; set; }
		
		[Range(0, 999999999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "AppConfVersion")]
		public long? ApplicationConfigurationVersion { get; set; }
		
		/// <summary>
		/// At most six characters, and the pattern allows letters and digits followed only by
		/// trailing spaces: "AB12  " matches, but "A B" fails because a letter follows a space.
		/// </summary>
		[StringLength(6)]
		[RegularExpression(@"^[A-Za-z0-9]*[ ]*$")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "AuthC")]
		public string AuthorisationCode { get; set; }

		[StringLength(2)]
		[RegularExpression(@"^[A-Za-z0-9]*$")]
		[Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
		[Ep2XmlItem(Name = "AuthRespC")]
		public string AuthorisationResponseCode { get; set; }
		
		/// <summary>
		/// Nullable even though marked Mandatory; the DataAnnotations Range check treats null as
		/// valid, so it only limits a value that is present.
		/// </summary>
		[Range(0, 999)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "AuthReslt")]
		public short? AuthorisationResult { get; set; }
		
		[MaxLength(16)]
		[RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "BrandDom")]
		public string BrandDomestic { get; set; }
		
		[MaxLength(16)]
		[RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "Brand")]
		public string Brand { get; set; }
		
		[MaxLength(2)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "DAC")]
		public byte[] DataAuthenticationCode { get; set; }
		
		/// <summary>
		/// Nested container carrying the condition code Mandatory, unlike the optional
		/// ProductRecords.
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "DfrdDE")]
		public DeferredDataElements DeferredDataElements { get; set; }
		
		[MaxLength(8)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "ICCDynNum")]
		public byte[] ICCDynamicNumber { get; set; }
		
		[Range(0, 999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "IssCntryCode")]
		public short? IssuerCountryCode { get; set; }

		[Range(0, 99)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "MsgType")]
		public short? MessageType { get; set; }

		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "PrRecords")]
		public ProductRecords ProductRecords { get; set; }
		
		[MaxLength(256)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "SessKeyCryp")]
		public byte[] SessionKeyCryptogram { get; set; }
		
		[Range(0, 999999999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "TrxAmt")]
		public long? TransactionAmount { get; set; }

		/// <summary>
		/// Not nullable, so an unassigned value stays 0, which lies inside the 0–999 range.
		/// </summary>
		[Range(0, 999)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "TrxCurrC")]
		public short TransactionCurrencyCode { get; set; }
		
		/// <summary>
		/// Four uppercase letters or digits, then four digits: "AB121234" matches, while "ab121234"
		/// fails on the lowercase letters.
		/// </summary>
		[RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "TrmID")]
		public string TerminalId { get; set; }

		/// <summary>
		/// Kept as a string and checked against the yyyyMMdd pattern given to the validator, rather
		/// than stored as a date type.
		/// </summary>
		[ValidateDateTimeOffset("yyyyMMdd")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "TrxDate")]
		public string TransactionDate { get; set; }
		
		[MaxLength(2)]
		[RegularExpression(@"^[A-Za-z0-9]*$")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "TrxReasonC")]
		public string TransactionReasonCode { get; set; }

		[Range(0, 99999999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "TrxRefNum")]
		public long? TransactionReferenceNumber { get; set; }

		/// <summary>
		/// Not nullable, so an unset counter reads 0, which passes the range check.
		/// </summary>
		[Range(0, 99999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "TrxSeqCnt")]
		public int TransactionSequenceCounter { get; set; }

		/// <summary>
		/// The whole time group is optional, so an empty string matches; "235959" passes, and
		/// "240000" fails because hours stop at 23.
		/// </summary>
		[RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "TrxTime")]
		public string TransactionTime { get; set; }
	}
}
