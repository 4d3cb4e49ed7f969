using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container
{
    /// <inheritdoc />
    /// <summary>
    /// SWAA 8.61
    /// </summary>
    [Ep2XmlItem(Name = "MagStrpRng")]
    public class MagStripeRange : Common.Ep2Container
    {
        /// <summary>
        /// Gets or sets the card profile end prefix.
        /// </summary>
        /// <value>
        /// The card profile end prefix.
        /// </value>
        [StringLength(19)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CrdProfEndPrfx")]
        public string CardProfileEndPrefix { get; set; }

        /// <summary>
        /// Gets or sets the card profile start prefix.
        /// </summary>
        /// <value>
        /// The card profile start prefix.
        /// </value>
        [StringLength(19)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CrdProfStrtPrfx")]
        public string CardProfileStartPrefix { get; set; }

        /// <summary>
        /// Gets or sets the pan length.
        /// </summary>
        /// <value>
        /// The pan length.
        /// </value>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PANLen")]
        public int PanLength { get; set; }

        /// <summary>
        /// Gets or sets the service code.
        /// </summary>
        /// <value>
        /// The service code.
        /// </value>
        [RegularExpression("^[x0-9]{3}$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SC")]
        public string ServiceCode { get; set; }
    }
}
