/*
 * Describes a magnetic-stripe range as an Ep2Container with two Mandatory prefix strings of up to
 * 19 characters, plus TagMandatory PAN length and service code fields. The attributes check each
 * field on its own; nothing here compares the start prefix with the end prefix.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.Common;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    /// <summary>
    /// The ServiceCode pattern fixes the length at exactly three characters through {3} between ^
    /// and $, so it needs no StringLength. Each character must be a lowercase x or come from
    /// Constants.REGEX_0_9. PanLength is a non-nullable int, so an unset value is 0 and is still
    /// range-checked.
    /// </summary>
    [Ep2XmlItem(Name = "MagStrpRng")]
    public class MagStripeRange : Ep2Container
    {
        /// <summary>
        /// [M] Data type an..19.
        /// </summary>
        [System.ComponentModel.DataAnnotations.StringLength(19)]
        [System.ComponentModel.DataAnnotations.RegularExpression(@"^[" + Constants.REGEX_A_Z + Constants.REGEX_0_9 + "]*$")] // Pattern  = [A-Za-z0-9]{1,19}"
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CrdProfEndPrfx")]
        public string CardProfileEndPrefix { get; set; }

        /// <summary>
        /// [M] Data type an..19.
        /// </summary>
        [System.ComponentModel.DataAnnotations.StringLength(19)]
        [System.ComponentModel.DataAnnotations.RegularExpression(@"^[" + Constants.REGEX_A_Z + Constants.REGEX_0_9 + "]*$")] // Pattern  = [A-Za-z0-9]{1,19}"
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CrdProfStrtPrfx")]
        public string CardProfileStartPrefix { get; set; }

        /// <summary>
        /// [Tm] Data type n..2.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Range(Constants.MIN_VALUE_PAN_LENGTH, Constants.MAX_VALUE_PAN_LENGTH)]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PANLen")]
        public int PanLength { get; set; }

        /// <summary>
        /// [Tm] Data type an3.
        /// </summary>
        [System.ComponentModel.DataAnnotations.RegularExpression(@"^[x" + Constants.REGEX_0_9 + "]{3}$")]       // Pattern = (x|d){3} ... SC is either 3 numbers or 3 times lowecase "x"
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SC")]
        public string ServiceCode { get; set; }
    }
}
