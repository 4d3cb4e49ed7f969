/*
 * Holds one magnetic-stripe language entry as three optional properties: a position from 0 to 999,
 * a source of at most two letters or digits, and a value of at most twenty.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    /// <summary>
    /// All three properties are nullable or strings, and the DataAnnotations Range, StringLength
    /// and RegularExpression checks accept null. An empty instance therefore passes validation, and
    /// the pattern's * also lets an empty string through.
    /// </summary>
    [Ep2XmlItem(Name = "MagStrpLng")]
    public class MagneticStripeLanguage : Ep2Container
    {
        /// <summary>
        /// EPAS7060: Language position 
        /// </summary>
        [Range(0, 999)]
        [Ep2XmlItem(Name = "LngPos")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public int? LanguagePosition { get; set; }
 
        /// <summary>
        /// EPAS7040: Language source 
        /// </summary>
        [StringLength(2)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2XmlItem(Name = "LngSource")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public string LanguageSource { get; set; }
 
        /// <summary>
        /// EPAS7050: Language value 
        /// </summary>
        [StringLength(20)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2XmlItem(Name = "LngValue")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public string LanguageValue { get; set; }
    }
}
