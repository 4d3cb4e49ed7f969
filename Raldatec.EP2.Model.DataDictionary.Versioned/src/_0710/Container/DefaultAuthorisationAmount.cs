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



    /// <summary>Object type containing the data elements relevant for authorisation data. This denotes any sort of initial data that needs to be sent with authorisation 
    ///
    /// requests and influences the authorsiation itself.CONTAINER DEFAULT AUTHORISATION AMOUNT
    ///
    /// Comment: Object type containing the data elements relevant for authorisation data. This denotes any sort of initial data that needs to be sent with authorisation requests and influences the authorsiation itself.</summary>
    [Ep2XmlItem(Name = "DefAuthAmtCurr")]
    public class DefaultAuthorisationAmount : Ep2Container 
    {

	    /// <summary>Currency code data element
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 999)]
        [Ep2XmlItem(Name = "CurrCode")]
        public Int16 CurrencyCode { get; set; }


	    /// <summary>Default transaction authorisation amount
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 999999999999)]
        [Ep2XmlItem(Name = "DefAuthAmt")]
        public Int64 AuthorisationAmount { get; set; }

    }
}
