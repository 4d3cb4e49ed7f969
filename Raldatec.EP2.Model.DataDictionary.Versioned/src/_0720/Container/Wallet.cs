/*
 * Carries one wallet type string, marked TagMandatory, under its own XML item name.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    using System.ComponentModel.DataAnnotations;
    using System.Xml.Serialization;

    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    [Ep2XmlItem(Name = "Wallet")]
    public class Wallet : Ep2Container
    {
        /// <summary>
        /// Allows up to 3 characters, letters and digits only. For example, "AB1" passes, while
        /// "AB-1" fails both length and pattern. Null passes both attributes.
        /// </summary>
        [MaxLength(3)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
        [Ep2XmlItem(Name = "WalletType")]
        public string WalletType { get; set; }
    }
}
