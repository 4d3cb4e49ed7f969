/*
 * Carries a wallet's type as the single child of the Wallet element.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    [Ep2XmlItem(Name = "Wallet")]
    public class Wallet : Ep2Container
    {
        /// <summary>
        /// Validation allows at most three ASCII letters or digits, so "AB1" passes while "AB-"
        /// fails the pattern and "ABCD" fails the length.
        /// </summary>
        [MaxLength(3)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "WalletType")]
        public string WalletType { get; set; }
    }
}
