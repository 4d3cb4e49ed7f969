using System;
using System.Linq;

using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    /// <summary>
    /// Container of a ECommerce Record presented within a Capture Submit transaction,
    /// used for ECommerce shopping.
    /// </summary>
	[Ep2XmlItem(Name = "RecECom")]
    public class RecordECommerce : Ep2Container
    {
        /// <summary>
        /// OrderID
        /// Maximum length: 18
        /// Holds a character string with I18n-Unicode(65536), which contains the XML 1.0-permitted character patterns, decimal codepoints #x9(%9), #xA(%10), #xD(%13), #x20(&#32;) and the structural character &lt; (&#60;) is excluded.
        /// ECommerce tag: 6801
        /// </summary>
		[MaxLength(18)]
		[RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "OrderID")]
        public string OrderID { get; set; }

        /// <summary>
        /// Price of this particular product in total. If a price is provided, then all quantities will be 1 by default. If no price is provided, then the quantity must be &gt; 0. The price is in minor units of the transaction currency.
        /// Minimum value: -999999999999
        /// Maximum value: 999999999999
        /// ECommerce tag: 6805
        /// </summary>
		[Range(-999999999999, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "Price")]
        public Int64? Price { get; set; }

        /// <summary>
        /// ProductDescription
        /// Maximum length: 80
        /// Holds a character string with Open-I18n-Unicode(65536), which contains the XML 1.0-permitted character patterns, decimal codepoints #x9(%9), #xA(%10) and  #xD(%13) and is excluded.
        /// ECommerce tag: 6803
        /// </summary>
		[MaxLength(80)]
		[RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "ProdDescript")]
        public string ProductDescription { get; set; }
	}
}
