/*
 * Carries one wallet type code of up to 3 letters or digits, marked TagMandatory. The pattern also
 * matches an empty string; for example, "AB1" passes while "A-1" fails.
 */
using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
	[Ep2XmlItem(Name = "Wallet")]
	public class Wallet : Ep2Container
	{
		/// <summary>
		///     Element: Wallet Type
		/// </summary>
		[MaxLength(3)]
		[RegularExpression("^[A-Za-z0-9]*$")]
		[Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
		[Ep2XmlItem(Name = "WalletType")]
		public string WalletType { get; set; }
	}
}
