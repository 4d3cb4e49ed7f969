/*
 * Declares two containers derived from Common.Ep2Container, each naming itself through a private
 * XmlName constant in its Ep2XmlItem attribute. RecordRecurring holds merchant contact text and
 * RecordShop holds a price and product description. Every property is Ep2ConditionCode.Optional
 * for Direction.Any, so any of them may stay null.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container
{
    /// <summary>
    /// DD-ITEM 200745
    /// </summary>
    [Ep2XmlItem(Name = RecordRecurring.XmlName)]
    public class RecordRecurring : Common.Ep2Container
    {
        private const string XmlName = "RecRecurr";

        /// <summary>
        /// MaxLength counts characters here, so an 81-character address fails DataAnnotations
        /// validation while a null one passes.
        /// </summary>
        [MaxLength(80)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctURL")]
        public string MerchantInternetAddress { get; set; }  // Originally this was called "Merchant URL"

        [MaxLength(20)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctPhone")]
        public string MerchantPhoneNumber { get; set; } // Originally this was called "Merchant Telephone No."

    }

    [Ep2XmlItem(Name = RecordShop.XmlName)]
    public class RecordShop : Common.Ep2Container
    {
        private const string XmlName = "RecShop";

        /// <summary>
        /// The bounds are long literals, which bind to RangeAttribute's double overload, so a Price
        /// such as 10000000000000001 is compared after conversion to double; a null Price is not
        /// checked by Range.
        /// </summary>
        [Range(-10000000000000000, 10000000000000000)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Price")]
        public long? Price { get; set; }

        [MaxLength(80)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ProdDescript")]
        public string ProductDescription { get; set; }

    }
}
