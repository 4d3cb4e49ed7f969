/*
 * Models the same "ad" element as AdminData but carries only the merchant ID, dates and status,
 * with no conditional rules and no address or name containers.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
	[Ep2XmlItem(Name = "ad")]
	public class AdminDataStatus : Ep2Container
	{
		/// <summary>
		/// Same pattern as AdminData: one to eight uppercase letters or digits, then exactly seven
		/// digits.
		/// </summary>
		[RegularExpression("^[A-Z0-9]{1,8}[0-9]{7}$")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "MctID")]
		public string MerchantId { get; set; }

		[ValidateDateTimeOffset("yyyyMMdd")]
		[Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "ConfActivDate")]
		public string ConfigurationActivationDate { get; set; }

		[ValidateDateTimeOffset("yyyyMMdd")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "DataLastChDate")]
		public string DataLastChangeDate { get; set; }

		/// <summary>
		/// Inclusive range 0 to 2; a null value passes the Range check.
		/// </summary>
		[Range(0, 2)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "DataStatus")]
		public short? DataStatus { get; set; }
	}
}
