using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

#pragma warning disable 618

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
    /**
     * <summary>The amount that the Terminal uses at authorisation in a transaction that is authorised offline, Only used when AuthAmtFlag not set, or when SAF Limit is exceeded</summary>
     */
    [Ep2XmlItem(Name = "DefAuthAmtCurr")]
		  public class DefaultAuthorisationAmount : Ep2Container
		  {
        /**
         * <summary>Currency Code</summary>
         */
        [Ep2XmlItem(Name = "CurrCode")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 999)]
        public short CurrencyCode { get; set; }

        /**
         * <summary>Authorisation Amount</summary>
         */
        [Ep2XmlItem(Name = "DefAuthAmt")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 999999999999)]
        public long AuthorisationAmount { get; set; }
    }
}
