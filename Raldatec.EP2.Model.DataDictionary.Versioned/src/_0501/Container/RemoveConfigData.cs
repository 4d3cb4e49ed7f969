using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container
{
	/// <summary>
	/// Remove Configuration Data
	/// </summary>
	[Ep2XmlItem(Name = "remcfgdata")]
	public class RemoveConfigData : Ep2Container
	{
		/// <summary>
		/// Acquirer Identifier
		/// </summary>
		[Range(0d, 9.9999999999e10)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "AcqID")]
		public long? AcquirerId { get; set; }

		/// <summary>
		/// Application Identifier
		/// </summary>
		[MaxLength(16)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "AID")]
		public byte[] Aid { get; set; }

		/// <summary>
		/// Registered Application Provider Identifier
		/// </summary>
		[MaxLength(5)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "RID")]
		public byte[] Rid { get; set; }
	}
}
