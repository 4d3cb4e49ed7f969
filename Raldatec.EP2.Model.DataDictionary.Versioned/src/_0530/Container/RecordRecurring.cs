using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container
{
    /// <summary>
    /// <para>RecRecurr</para>
    /// <para>Recording recurring transaction detail in DE 55 or DE 57 of request messages.</para>
    /// <para>When sent in DE 55, the Recurring Payment Data Container may contain the information while the transaction is being authorized.</para>
    /// <para>When sent in DE 57, this detail may be included continue to provide informtion just after an authrorization that was sent in DE 55.</para>
    /// </summary>
    [Ep2XmlItem(Name = "RecRecurr")]
    public class RecordRecurring : Ep2Container
    {
        /// <summary>
        /// <para>MerchantInternetAddress - Alphanumeric, maximum: 80</para>
        /// <para>Source: Amounts &amp; Country Data Container (RecAAD)</para>
        /// <para>Keyer: Merchant</para>
        /// <para>Description: Merchant's Internet address</para>
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(80)]
        [Ep2XmlItem(Name = "MctURL")]
        public string MerchantInternetAddress { get; set; }

        /// <summary>
        /// <para>MerchantPhoneNumber - Alphanumeric, maximum: 20</para>
        /// <para>Source: Amounts &amp; Country Data Container (RecAAD)</para>
        /// <para>Keyer: Merchant</para>
        /// <para>Description: Merchant's phone number</para>
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(20)]
        [Ep2XmlItem(Name = "MctPhone")]
        public string MerchantPhoneNumber { get; set; }
    }
}
