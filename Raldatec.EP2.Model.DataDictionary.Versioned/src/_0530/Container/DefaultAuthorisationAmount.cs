using System;
using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

using ValidationContext = System.ComponentModel.DataAnnotations.ValidationContext;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container
{
    /// <inheritdoc />
    /// <summary>
    /// SWAA 8.14
    /// </summary>
    [Ep2XmlItem(Name = "DefAuthAmtCurr")]
    public class DefaultAuthorisationAmount : Common.Ep2Container
    {
        /// <summary>
        /// Gets or sets the currency code.
        /// </summary>
        /// <value>
        /// The currency code.
        /// </value>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// Gets or sets the default authorisation amount.
        /// </summary>
        /// <value>
        /// The default authorisation amount.
        /// </value>
        [Range(0, 9999999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DefAuthAmt")]
        public long AuthorisationAmount { get; set; }
    }
}
