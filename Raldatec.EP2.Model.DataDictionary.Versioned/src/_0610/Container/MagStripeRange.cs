using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container
{
    /// <summary>
    /// O [0..*] Note: This container is used in the interchange profiling process for BIN profiles to indicate that this BIN is used on cards with magnetic stripe. It specifies matching criteria for cards with magnetic stripe like PAN ranges or expiry dates to be able to match the PAN and/or expiry date to the correct BIN/prefix.
    /// </summary>
    [Ep2XmlItem(Name = "MagStrpRng")]
    public class MagStripeRange : Ep2Container
    {
        /// <summary>
        /// C [1] Note: This is the possible end of the PAN range on this card profile.
        /// </summary>
        [StringLength(19)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CrdProfEndPrfx")]
        public string CardProfileEndPrefix { get; set; }

        /// <summary>
        /// C [1] Note: This is the possible start of the PAN range on this card profile.
        /// </summary>
        [StringLength(19)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CrdProfStrtPrfx")]
        public string CardProfileStartPrefix { get; set; }

        /// <summary>
        /// C [1] Note: This is the length of the card’s PAN (primary account number).
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PANLen")]
        public int PanLength { get; set; }

        /// <summary>
        /// C [1] Note: This is the service code of a magnetic stripe card. Using wildcards is possible e.g. x01.
        /// </summary>
        [RegularExpression("^[x0-9]{3}$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SC")]
        public string ServiceCode { get; set; }
    }
}
