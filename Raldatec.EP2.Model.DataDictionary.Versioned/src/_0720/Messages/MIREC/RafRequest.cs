using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.MIREC
{
    /// <summary>
    /// 1        msg <rafreq  -- NEW ELEMENT -->
    /// 2        msgnum           C          // 0104      message number within same EP2 session
    /// 3        AcqID            M          // 0100      EP2 Acquirer ID as assigned by the PBS
    /// 4        MctID            M          // 0350      EP2 Merchant ID
    /// 5        PeEndDate        M          // 0201      YYYYMMDD
    /// 6        PMSID            C
    /// 7    >  </rafreq>  -- NEW ELEMENT --
    /// </summary>
    [Ep2XmlItem(Name = "rafreq")]
    public class RafRequest : Ep2Container
    {
        /// <summary>
        /// msgnum
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// AcqID
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// MctID
        /// </summary>
        [RegularExpression(@"^[A-Z0-9]{1,8}[0-9]{7}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctID")]
        public string MerchantId { get; set; }

        /// <summary>
        /// PeEndDate
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PeEndDate")]
        public string PeriodEndDate { get; set; }

        /// <summary>
        /// PMSID
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "PMSID")]
        public long? PmsId { get; set; }
    }
}
