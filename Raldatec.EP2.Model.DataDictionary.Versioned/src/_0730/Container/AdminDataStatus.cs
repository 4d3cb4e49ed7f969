/*
 * Status counterpart of the merchant admin data, also mapped to the ad element. It holds only the
 * merchant ID, two date strings and a status code, with no delete-dependent conditions.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container {

	/// <summary>
	/// Admin Data Status container.
	/// </summary>
	[Ep2XmlItem(Name = "ad")]
	public class AdminDataStatus : Common.Ep2Container {
		
		[Ep2XmlItem(Name = "ConfActivDate"), Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
		[ValidateDateTimeOffset("yyyyMMdd")]
		public string ConfigurationActivationDate { get; set; }

		[Ep2XmlItem(Name = "DataLastChDate"), Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[ValidateDateTimeOffset("yyyyMMdd")]
		public string DataLastChangeDate { get; set; }

		[Ep2XmlItem(Name = "DataStatus"), Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Range(0, 2)]
		public short? DataStatus { get; set; }

		/// <summary>
		/// Uses the same pattern as AdminData: up to eight uppercase alphanumerics, then seven
		/// digits. For example, 12345678 passes as one digit followed by seven.
		/// </summary>
		[Ep2XmlItem(Name = "MctID"), Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[RegularExpression(@"^[A-Z0-9]{1,8}[0-9]{7}$")]
		public string MerchantId { get; set; }

	}

}
