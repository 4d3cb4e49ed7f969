/*
 * Describes one magnetic-stripe card range as four properties: start and end card prefixes of up
 * to 19 letters or digits, a PAN length and a service code. The prefixes are Mandatory, the other
 * two TagMandatory, and all four carry DataAnnotations limits.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    /// <summary>
    /// ServiceCode needs no StringLength because its pattern fixes the length: exactly three
    /// characters, each a digit or a lowercase x, so "1x1" passes while "1X1" or "11" fail.
    /// PanLength is a plain int, so when unset it reads 0, which Range(0, 99) accepts.
    /// </summary>
    [Ep2XmlItem(Name = "MagStrpRng")]
    public class MagStripeRange : Ep2Container
    {
        /// <summary>
        /// EPAS7000: Card profile end prefix 
        /// </summary>
        [StringLength(19)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2XmlItem(Name = "CrdProfEndPrfx")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public string CardProfileEndPrefix { get; set; }
 
        /// <summary>
        /// EPAS6990: Card profile start prefix 
        /// </summary>
        [StringLength(19)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2XmlItem(Name = "CrdProfStrtPrfx")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public string CardProfileStartPrefix { get; set; }
        
        /// <summary>
        /// EPAS7010: PAN length 
        /// </summary>
        [Range(0, 99)]
        [Ep2XmlItem(Name = "PANLen")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        public int PanLength { get; set; }
 
        /// <summary>
        /// EPAS7030: Service code 
        /// </summary>
        [RegularExpression("^[x0-9]{3}$")]
        [Ep2XmlItem(Name = "SC")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        public string ServiceCode { get; set; }
    }
}
