/*
 * Maps the Wallet element to a single WalletType string.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    [Ep2XmlItem(Name = "Wallet")]
    public class Wallet : Common.Ep2Container
    {
        /// <summary>
        /// Tagged TagMandatory. The value is limited to three characters, letters and digits only,
        /// so "AB1" passes and "A-1" fails the pattern.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)][MaxLength(3)][RegularExpression(@"^[A-Za-z0-9]*$")][Ep2XmlItem(Name = "WalletType")]
        public string WalletType { get; set; }
    }
}
