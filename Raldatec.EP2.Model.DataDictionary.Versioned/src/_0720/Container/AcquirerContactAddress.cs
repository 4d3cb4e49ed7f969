using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;
using static Raldatec.EP2.Model.Common.Constants;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
	/// <summary>
	/// AcquirerContactAddress
	/// </summary>
	[Ep2XmlItem(Name = DataElements.AcquirerContactAddress)]
	public class AcquirerContactAddress : Ep2Container
	{
		#region dE 993

		/// <summary>
		/// City
		/// </summary>
		[StringLength(48)]
		[RegularExpression(REGEX_FORMAT_PATTERN_OUTSIDE_MAIN_CHARFIELD)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = DataElements.City)]
		public string City { get; set; }
		#endregion

		#region dE 994

		/// <summary>
		/// Company Name
		/// </summary>
		[StringLength(48)]
		[RegularExpression(REGEX_FORMAT_PATTERN_OUTSIDE_MAIN_CHARFIELD)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = DataElements.CompanyName)]
		public string CompanyName { get; set; }
		#endregion

		#region dE 996

		/// <summary>
		/// Contact Family Name
		/// </summary>
		[StringLength(48)]
		[RegularExpression(REGEX_FORMAT_PATTERN_OUTSIDE_MAIN_CHARFIELD)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = DataElements.ContactFamilyName)]
		public string ContactFamilyName { get; set; }
		#endregion

		#region dE 995

		/// <summary>
		/// Contact First Name
		/// </summary>
		[StringLength(48)]
		[RegularExpression(REGEX_FORMAT_PATTERN_OUTSIDE_MAIN_CHARFIELD)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = DataElements.ContactFirstName)]
		public string ContactFirstName { get; set; }
		#endregion

		#region dE 1001

		/// <summary>
		/// Country
		/// </summary>
		[StringLength(48)]
		[RegularExpression(REGEX_FORMAT_PATTERN_OUTSIDE_MAIN_CHARFIELD)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = DataElements.Country)]
		public string Country { get; set; }
		#endregion

		#region dE 1003

		/// <summary>
		/// E-Mail
		/// </summary>
		[StringLength(80)]
		[RegularExpression(REGEX_FORMAT_PATTERN_OUTSIDE_MAIN_CHARFIELD)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = DataElements.EMail)]
		public string Email { get; set; }
		#endregion

		#region dE 1002

		/// <summary>
		/// Fax
		/// </summary>
		[StringLength(20)]
		[RegularExpression(REGEX_FORMAT_PATTERN_INSIDE_MAIN_CHARFIELD)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = DataElements.FaxNo)]
		public string Fax { get; set; }
		#endregion

		#region dE 1004

		/// <summary>
		/// Telephone
		/// </summary>
		[StringLength(20)]
		[RegularExpression(REGEX_FORMAT_PATTERN_INSIDE_MAIN_CHARFIELD)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = DataElements.PhoneNo)]
		public string Phone { get; set; }
		#endregion

		#region dE 1132

		/// <summary>
		/// Postal Box
		/// </summary>
		[StringLength(30)]
		[RegularExpression(REGEX_FORMAT_PATTERN_INSIDE_MAIN_CHARFIELD)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = DataElements.PostalBox)]
		public string PostalBox { get; set; }
		#endregion

		#region dE 1100

		/// <summary>
		/// Postal Code
		/// </summary>
		[StringLength(12)]
		[RegularExpression(REGEX_FORMAT_PATTERN_OUTSIDE_MAIN_CHARFIELD)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = DataElements.PostalCode)]
		public string PostalCode { get; set; }
		#endregion

		#region dE 1128

		/// <summary>
		/// Street Name
		/// </summary>
		[StringLength(48)]
		[RegularExpression(REGEX_FORMAT_PATTERN_OUTSIDE_MAIN_CHARFIELD)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = DataElements.StreetName)]
		public string StreetName { get; set; }
		#endregion

		#region dE 1127

		/// <summary>
		/// Street Number
		/// </summary>
		[StringLength(16)]
		[RegularExpression(REGEX_FORMAT_PATTERN_INSIDE_MAIN_CHARFIELD)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Ep2XmlItem(Name = DataElements.StreetNumber)]
		public string StreetNumber { get; set; }
		#endregion

	}
}
