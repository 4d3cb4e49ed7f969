using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using extReg = Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    /// <summary>
    /// The amount range reaches 999999999999, which is well above int.MaxValue (2147483647), so the
    /// field must stay a long. Both properties are non-nullable, so unset values serialise as 0.
    /// </summary>
    [Ep2XmlItem(Name = "DefAuthAmtCurr")]
    public class DefaultAuthorisationAmount : Ep2Container
    {
        /// <summary>
        /// The 3-digit numeric ISO numeric currency code of the 
        /// currency for which there's an overriding authorisation amount
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, extReg.Deviations.None)]
        [Range(0, 999)]
        [Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// The amount used as authorized amount in transactions, limited to 12 digits in total
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, extReg.Deviations.None)]
        [Range(0, 999999999999)]
        [Ep2XmlItem(Name = "DefAuthAmt")]
        public long AuthorisationAmount { get; set; }
    }
}
