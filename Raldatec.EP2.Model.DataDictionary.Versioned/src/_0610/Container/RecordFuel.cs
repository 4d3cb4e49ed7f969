using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container
{
    /// <summary>
    /// Fuel product record, serialised as "RecFuel". Every field is optional and nullable, so a
    /// quantity or price that was never set is null, not 0.
    /// </summary>
    [Ep2XmlItem(Name = "RecFuel")]
    public class RecordFuel : Ep2Container
    {
        /// <summary>
        /// Maximum length is 3 bytes (7 chars)
        /// </summary>
        [Ep2XmlItem(Name = "Liter")]
        [Range(-9999999, 9999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public int? Liter { get; set; }

        /// <summary>
        /// Maximum length is 6 bytes (13 chars)
        /// Unit: Currency minor unit
        /// </summary>
        [Ep2XmlItem(Name = "Price")]
        [Range(-1E16, 1E16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public long? Price { get; set; }

        /// <summary>
        /// Alphanumeric
        /// Maximum 40 bytes (80 chars)
        /// </summary>
        [Ep2XmlItem(Name = "ProdDescript")]
        [MaxLength(80)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public string ProductDescription { get; set; }

        /// <summary>
        /// Maximum length is 6 bytes
        /// Minor unit for Currency
        /// </summary>
        [Ep2XmlItem(Name = "UnitPrice")]
        [Range(-1E16, 1E16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public long? UnitPrice { get; set; }
    }
}
