namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using Common;
    using Common.Attributes;
    using Validation;

    using Deviations = Raldatec.EP2.Model.Common.Deviations;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;



    /// <summary>Object type containing Transaction Currency data related to dualbrand.CONTAINER CURRENCY DATA
    ///
    /// Comment: Object type containing Transaction Currency data related to dualbrand.</summary>
    [Ep2XmlItem(Name = "CurrData")]
	[Ep2StreamItem(TreatAsDom = true)]
    public class CurrencyData : Ep2Container 
    {

	    /// <summary>Transaction currency code data element
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 999)]
        [Ep2XmlItem(Name = "TrxCurr")]
        public Int16 TrxCurrency { get; set; }


	    /// <summary>Transaction currency exponent data element
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 99)]
        [Ep2XmlItem(Name = "TrxCurrE")]
        public Byte TrxCurrencyExponent { get; set; }


        /// <summary>
        /// Joins the currency code and exponent into one string with no separator.
        /// </summary>
        public override string ToString()
        {
            // Both values are non-nullable, so each always contributes digits. For example,
            // TrxCurrency 756 with exponent 2 gives "7562". Because code and exponent run
            // together, the string alone does not show where one ends and the other starts.
            return string.Concat
            (
                TrxCurrency,

                TrxCurrencyExponent
            );
        }
    }
}
