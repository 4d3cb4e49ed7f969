namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
	using System.ComponentModel.DataAnnotations;
	using Model.DataDictionary.Versioned.Validation;
	using Versioned.Common;
	using Versioned.Common.Attributes;
	using Versioned.Common.Enums;
	using Validation;

	/// <summary>
	/// Status counterpart of AdminData, sharing the "ad" element name, so the enclosing message
	/// decides which of the two types is deserialized. Only MerchantId is mandatory; it must match
	/// "^[A-Z0-9]{1,8}[0-9]{7}$", meaning 1 to 8 upper-case letters or digits followed by exactly 7
	/// digits, for example "AB1234567" with 2 + 7 = 9 characters, and 15 characters at most.
	/// ConfigurationActivationDate is TagMandatory in both directions and must be written
	/// "yyyyMMdd". DataStatus, when present, must lie in 0 to 2. Keep these rules the same as on
	/// AdminData so a merchant ID accepted in a notification is also accepted in its status reply.
	/// </summary>
	[Ep2XmlItem(Name = "ad")]
	public class AdminDataStatus : Ep2Container
	{
		/// <summary>
		///     3.3.20 Activation Date
		///     FROM ISO: 2.3.103 transmissionDate Element
		///     Name: TrnsmssnDt - ISO: DtTm - DateTime - Date and Time of the Transaction (UTC) - see ISO 8601.
		///     M (1) in ED: xom the XSD
		///     Example: CCYYMMDD
		///     Bytes: 8
		///     XML tag in ED: ConfActivDate - M (1)
		///     Category: 59
		///     Generation: Concentrator
		///     ED: 210-49 Configuration-Activation Date - Optional indication of the date when the transmitted configuration
		///     data (e.g. TID/MID, language supported) are activated.<br />
		///     MsgRef: COI 210-3
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
		[ValidateDateTimeOffset("yyyyMMdd")]
		[Ep2XmlItem(Name = "ConfActivDate")]
		public string ConfigurationActivationDate { get; set; }

		/// <summary>
		///     3.3.5 Date Last Change
		///     category 59
		///     ED: 210-50 Data Last Change Date - Optional indication of the date at which the data status has been set.
		///     MsgRef:COI 210-3
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[ValidateDateTimeOffset("yyyyMMdd")]
		[Ep2XmlItem(Name = "DataLastChDate")]
		public string DataLastChangeDate { get; set; }

		/// <summary>
		///     4.1.3.1 Data status
		///     Source Group: 210-30 data status - O (0-1) TAG 'DataStatus'
		///     <br />
		///     ED: 210-30 Data status - Indication of what part of the acceptance network data has been processed (changed,
		///     rejected, or stored for future):<br />
		///     0 = Administrative data including Merchant contact address, Merchant ID, and Merchant name and location have
		///     changed.<br />
		///     1 = Administrative remark has changed.<br />
		///     OCL: self.datastatus=BLANK or (self.datastatus.value->notEmpty() and (self.datastatus.value->size()>0))
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Range(0, 2)]
		[Ep2XmlItem(Name = "DataStatus")]
		public short? DataStatus { get; set; }

		/// <summary>
		///     4.2.1.6 Merchant-ID
		///     Source Group: 210-6 Merchant ID - M (1) TAG 'MctID'
		///     <br />
		///     ED: 210-6 Merchant ID stored as well on the Card for easy comparison by the Issuer - Merchant ID provided by the
		///     Originating Entity.<br />
		///     OCL: self.mctid->notEmpty() and (self.mctid.value->notEmpty() and (self.mctid.value->size()>0)) and
		///     self.mctid.value.matches('([A-Z]|[0-9])+')
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[RegularExpression("^[A-Z0-9]{1,8}[0-9]{7}$")]
		[Ep2XmlItem(Name = "MctID")]
		public string MerchantId { get; set; }
	}

	/// <summary>
	///     4.3.14 Automated Address Verification
	///     FROM ISO: 2.3.54 automatedAddressVerification Element
	///     XML Tag: AutoAddrVer - O (0-1)
	///     Category: 210 - GIS V5.x
	///     ED: 210-92 Automated Address Verification - sub-component that stores the cardholder’s address and specific postal
	///     code.<br />
	///     Constraint: Automated Address Verification (AAV), also known as billing address inquiry (BIL) and advice address
	///     verification (for preauthorization), is an optional service.
	/// </summary>
	[Ep2XmlItem(Name = "AutoAddrVer")]
	public class AutomatedAddressVerification : Ep2Container
	{
		/// <summary>
		///     4.2.1.10 Cardholder address
		///     Source Group: 210-56 Cardholder Address - O (0-1) TAG 'CrdHolAddr'
		///     <br />
		///     ED: 210-56 Cardholder Address - The cardholders address.
		///     SubCategory: 04-01.01
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
		[StringLength(48)]
		[Ep2XmlItem(Name = "CrdHolAddr")]
		public string CardholderAddress { get; set; }

		/// <summary>
		///     4.2.1.11 Cardholder postal code
		///     Source Group: 210-57 Cardholder Postal Code - O (0-1) TAG 'CrdHolPC'
		///     <br />
		///     ED: 210-57 Cardholder Postal Code - Cardholders postal code.
		///     SubCategory: 04-01.02
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[RegularExpression("^[A-Z0-9]*$")]
		[StringLength(12)]
		[Ep2XmlItem(Name = "CrdHolPC")]
		public string CardholderPostalCode { get; set; }
	}
}
