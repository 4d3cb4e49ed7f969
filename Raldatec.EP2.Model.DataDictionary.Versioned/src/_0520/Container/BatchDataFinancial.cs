/*
 * Holds one financial batch record as a container of card payment fields, each property tied to an
 * XML element name, a presence rule and DataAnnotations limits on its value. Three nested checks
 * decide the conditional presence rules. The card PAN and the e-commerce card number each become
 * mandatory when the other is null, so a record with neither has both flagged. Terminal
 * verification results depend on the POS entry mode. Both card number fields stay encrypted and
 * are marked for re-encryption under the PAN key type, and product records are validated as a
 * nested container.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container
{
	using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
	using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
	using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
	using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
	using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
	using Raldatec.EP2.Model.Security;
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.Diagnostics.CodeAnalysis;
	using System.Xml.Serialization;

	/// <summary>
	/// The stream attribute sets SerializeAsSeperateItem and TreatAsDom, and the XML element for
	/// the record is named bdfin.
	/// </summary>
	[Ep2StreamItem(SerializeAsSeperateItem = true, TreatAsDom = true)]
	[Ep2XmlItem(Name = "bdfin")]
	public class BatchDataFinancial : Ep2Container
	{
		/// <summary>
		/// Mandatory only while WhenNotCAP applies, which is when ECommerceCardNumber is null. The
		/// XPath points at this element inside bdfin, DoNotDecrypt keeps the value encrypted, and
		/// Reencrypt asks for a new encryption under the PAN encryption key type.
		/// </summary>
		[Ep2ConditionCode(typeof(WhenNotCAP), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2EncryptedDataElement(DoNotDecrypt = true, XPath = "//ep2:bdfin/ep2:AppPAN", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
		[Ep2XmlItem(Name = "AppPAN")]
		public Ep2EncryptedDataElement<string> ApplicationPan { get; set; }


		/// <summary>
		/// The mirror of ApplicationPan: it is mandatory only while ApplicationPan is null, and it
		/// is encrypted and located the same way.
		/// </summary>
		[Ep2ConditionCode(typeof(WhenPanIsNotPresent), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2EncryptedDataElement(DoNotDecrypt = true, XPath = "//ep2:bdfin/ep2:EComCardNumber", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
		[Ep2XmlItem(Name = "EComCardNumber")]
		public Ep2EncryptedDataElement<string> ECommerceCardNumber { get; set; }

		[Range(0, 99)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "MsgType")]
		public Int16? MessageType { get; set; }

		[Range(0, 99)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TrxTypeExt")]
		public Int16? TransactionTypeExtension { get; set; }
		
		[Range(0, 99)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "POSEntry")]
		public Int16? PosEntryMode { get; set; }
		

		/// <summary>
		/// The double bounds cover at most 11 digits, up to 99,999,999,999. The property is
		/// non-nullable, so it reads 0 when never set.
		/// </summary>
		[Range(0d, 9.9999999999E+10d)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "AcqID")]
		public Int64 AcquirerId { get; set; }
		

		/// <summary>
		/// MaxLength allows zero or one byte, so an empty array passes.
		/// </summary>
		[MaxLength(1)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "AcqPubKeyInd")]
		public Byte[] AcquirerPublicKeyIndex { get; set; }
		

		/// <summary>
		/// YYMMDD or empty. For example, "251231" matches, while "251301" fails because 13 is not a
		/// valid month. Day 31 is accepted for every month.
		/// </summary>
		[RegularExpression("^((\\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
		[Ep2ConditionCode(typeof(WhenNotCAP), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "AppExpDate")]
		public String ApplicationExpirationDate { get; set; }
		

		[Range(0d, 9.99999999999E+11d)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "AppConfVersion")]
		public Int64? ApplicationConfigurationVersion { get; set; }
		

		/// <summary>
		/// The upper bound 1E+16 is inclusive, so amounts up to 10,000,000,000,000,000 pass.
		/// </summary>
		[Range(0d, 1E+16d)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "AmtAuth")]
		public Int64? AmountAuthorised { get; set; }
		

		[Range(0d, 9.9999999999E+10d)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "TrxRefNum")]
		public Int64? TransactionReferenceNumber { get; set; }
		

		/// <summary>
		/// MinLength and MaxLength together require exactly 8 bytes whenever a value is present.
		/// </summary>
		[MinLength(8)]
		[MaxLength(8)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "AcqTC")]
		public Byte[] AcquirerTransactionCertificate { get; set; }
		

		[Range(0d, 1E+16d)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TrxAmt")]
		public Int64? TransactionAmount { get; set; }
		

		[MaxLength(2)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "ATC")]
		public Byte[] ApplicationTransactionCounter { get; set; }
		

		[MaxLength(1)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "CryptInfo")]
		public Byte[] CryptogramInformationData { get; set; }
		

		[MaxLength(32)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "IAD")]
		public Byte[] IssuerApplicationData { get; set; }
		

		[MaxLength(8)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "ICCDynNum")]
		public Byte[] ICCDynamicNumber { get; set; }
		

		[MaxLength(256)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "IssScrptRes")]
		public Byte[] IssuerScriptResults { get; set; }
		

		[MaxLength(248)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "SessKeyCryp")]
		public Byte[] SessionKeyCryptogram { get; set; }
		

		[MaxLength(3)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "CVMRes")]
		public Byte[] CardholderVerificationMethodResults { get; set; }
		

		/// <summary>
		/// Non-nullable, so a record that never set it carries 0, which lies inside the range.
		/// </summary>
		[Range(0, 999)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TrxCurrC")]
		public Int16 TransactionCurrencyCode { get; set; }
		

		/// <summary>
		/// Mandatory while WhenNotECommerce applies, which is whenever the POS entry mode does not
		/// count as e-commerce.
		/// </summary>
		[MaxLength(5)]
		[Ep2ConditionCode(typeof(WhenNotECommerce), Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TVR")]
		public Byte[] TerminalVerificationResults { get; set; }
		

		/// <summary>
		/// HHMMSS on a 24-hour clock, or empty. "235959" matches, and "240000" fails on the hour.
		/// </summary>
		[RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TrxTime")]
		public String TransactionTime { get; set; }
		

		/// <summary>
		/// Checked by ValidateDateTimeOffset against the yyyyMMdd pattern, for example "20240131".
		/// </summary>
		[ValidateDateTimeOffset("yyyyMMdd")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TrxDate")]
		public String TransactionDate { get; set; }
		

		/// <summary>
		/// Up to eight digits, 0 through 99,999,999.
		/// </summary>
		[Range(0, 99999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TrxSeqCnt")]
		public Int32 TransactionSequenceCounter { get; set; }
		

		/// <summary>
		/// Four upper-case letters or digits followed by four digits, for example "AB12" then
		/// "3456". Lower-case letters fail.
		/// </summary>
		[RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "TrmID")]
		public String TerminalId { get; set; }
		

		[Range(0, 999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "SC")]
		public Int32? ServiceCode { get; set; }
		

		/// <summary>
		/// At most two alphanumeric characters. The regular expression alone would also accept an
		/// empty string.
		/// </summary>
		[StringLength(2)]
		[RegularExpression("^[A-Za-z0-9]*$")]
		[Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
		[Ep2XmlItem(Name = "AuthRespC")]
		public String AuthorisationResponseCode { get; set; }
		

		[Range(0, 999)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "AuthReslt")]
		public Int16? AuthorisationResult { get; set; }
		

		/// <summary>
		/// Accepts characters from U+0000 to U+007E and from U+00A0 to U+00FF, which leaves out
		/// U+007F to U+009F.
		/// </summary>
		[MaxLength(16)]
		[RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "Brand")]
		public String Brand { get; set; }
		

		[MaxLength(16)]
		[RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "BrandDom")]
		public String BrandDomestic { get; set; }
		

		[MaxLength(4)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "Unpred")]
		public Byte[] UnpredictableNumber { get; set; }
		

		[MaxLength(2)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "AppIntProf")]
		public Byte[] ApplicationInterchangeProfile { get; set; }
		

		[MaxLength(2)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "DAC")]
		public Byte[] DataAuthenticationCode { get; set; }
		

		/// <summary>
		/// A single alphanumeric character when present.
		/// </summary>
		[StringLength(1)]
		[RegularExpression("^[A-Za-z0-9]*$")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "ECI")]
		public String ElectronicCommerceIndicator { get; set; }
		

		[MaxLength(16)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "AID")]
		public Byte[] Aid { get; set; }
		

		[RegularExpression("^((\\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "AppEffDate")]
		public String ApplicationEffectiveDate { get; set; }
		

		[Range(0, 99)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "AppPANSeq")]
		public Int16? ApplicationPanSequenceNumber { get; set; }
		

		/// <summary>
		/// Up to six characters made of letters and digits, then only trailing spaces. "A1B2  "
		/// passes, and " A1" fails because of its leading space.
		/// </summary>
		[StringLength(6)]
		[RegularExpression("^[A-Za-z0-9]*[ ]*$")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "AuthC")]
		public String AuthorisationCode { get; set; }
		

		[MaxLength(8)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = "AC")]
        public Byte[] ApplicationCryptogram { get; set; }

        /// <summary>
        /// It has no XML item name of its own, and ValidateEp2Container runs validation on the
        /// nested product records container.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public ProductRecords ProductRecords { get; set; }

        /// <summary>
        /// when no e-commerce card number is present
        /// </summary>
        public class WhenNotCAP : Ep2ConditionCodeAttribute.IWhen
		{
			/// <summary>
			/// Gives the condition for ApplicationPan and ApplicationExpirationDate.
			/// </summary>
			public virtual bool DoesApply(Model.DataDictionary.Versioned.Common.Ep2Container instance)
			{
				// Any other container type is treated as not matching, so those rules do not
				// become mandatory for it.
				if ((instance is BatchDataFinancial) == false)
				{
					return false;
				}

				// The result is true only when no e-commerce card number object is set.
				return ((BatchDataFinancial)instance).ECommerceCardNumber == null;
			}
		}

		/// <summary>
		/// when pos entry mode is not e-commerce
		/// </summary>
		public class WhenNotECommerce : Ep2ConditionCodeAttribute.IWhen
		{
			/// <summary>
			/// Gives the condition for TerminalVerificationResults.
			/// </summary>
			public virtual bool DoesApply(Model.DataDictionary.Versioned.Common.Ep2Container instance)
			{
				if ((instance is BatchDataFinancial) == false)
				{
					// Unlike the other two checks, a foreign container type makes this condition
					// apply.
					return true;
				}

				// Casts the nullable short to a nullable PosEntryMode, so null stays null. The
				// rule applies unless IsECommerce reports true for that value.
				return ((Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.PosEntryMode?)((BatchDataFinancial)instance).PosEntryMode).IsECommerce() == false;
			}
		}

		/// <summary>
		/// when AppPAN is not present
		/// </summary>
		public class WhenPanIsNotPresent : Ep2ConditionCodeAttribute.IWhen
		{
			/// <summary>
			/// Gives the condition for ECommerceCardNumber.
			/// </summary>
			public virtual bool DoesApply(Model.DataDictionary.Versioned.Common.Ep2Container instance)
			{
				// A container that is not BatchDataFinancial is treated as not matching.
				if ((instance is BatchDataFinancial) == false)
				{
					return false;
				}

				// The result is true only when the ApplicationPan object itself is null.
				return ((BatchDataFinancial)instance).ApplicationPan == null;
			}
		}
	}
}
