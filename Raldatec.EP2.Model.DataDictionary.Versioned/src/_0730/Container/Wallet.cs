/*
 * Names a wallet type inside the Wallet XML element.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    using System.ComponentModel.DataAnnotations;

    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    [Ep2XmlItem(Name = "Wallet")]
    public class Wallet : Ep2Container
    {
        /// <summary>
        /// Up to three letters or digits. The anchored pattern with * also accepts an empty string,
        /// and the condition code is TagMandatory rather than Mandatory.
        /// </summary>
        [MaxLength(3)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "WalletType")]
        public string WalletType { get; set; }
    }
}
