using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container
{
	/// <summary>
	/// Record E-Commerce
	/// </summary>
	[Ep2XmlItem(Name = "RecECom")]
	public class RecordECommerce : Ep2Container
	{
		/// <summary>
		/// Price
		/// </summary>
		[Range(-1e16, 1e16)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "Price")]
		public long? Price { get; set; }

		/// <summary>
		/// Product Description
		/// </summary>
		[MaxLength(80)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "ProdDescript")]
		public string ProductDescription { get; set; }
	}
}
