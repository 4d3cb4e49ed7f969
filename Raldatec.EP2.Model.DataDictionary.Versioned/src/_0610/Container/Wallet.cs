/*
 * Holds a wallet type code, written as the Wallet element, of up to three ASCII letters or digits
 * and marked TagMandatory.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container
{
    [Ep2XmlItem(Name = "Wallet")]
    public class Wallet : Ep2Container
    {
        /// <summary>
        /// The * quantifier also lets an empty string match, so length is capped only by
        /// MaxLength(3).
        /// </summary>
        [RegularExpression("^[A-Za-z0-9]*$")]
        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
        [Ep2XmlItem(Name = "WalletType")]
        public string WalletType { get; set; }
    }
}
