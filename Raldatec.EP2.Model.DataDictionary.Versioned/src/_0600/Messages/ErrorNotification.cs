/*
 * Models the error notification container, written under the element name errntf, with one
 * mandatory error code and six optional identifiers. The optional numbers are nullable, so an
 * unset value stays null rather than becoming 0. Both string identifiers accept an empty string as
 * well as their pattern.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages
{
    [Ep2XmlItem(Name = "errntf")]
    public class ErrorNotification : Ep2Container
    {
        /// <summary>
        /// An upper bound of 99999999999 allows at most eleven digits. A null value passes, because
        /// the DataAnnotations range check skips null.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(conditionCode: Ep2ConditionCode.Optional,
                          deviation: Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long? AcquirerId { get; set; }
        
        /// <summary>
        /// This is a plain int, so an unset code reads 0, which still lies inside 0 to 9999.
        /// </summary>
        [Range(0, 9999)]
        [Ep2XmlItem(Name = "ErrCode")]
        [Ep2ConditionCode(conditionCode: Ep2ConditionCode.Mandatory,
                          deviation: Model.Common.Deviations.None)]
        public int ErrorCode { get; set; }
        
        /// <summary>
        /// The value is either empty, or one to eight uppercase letters or digits followed by seven
        /// digits, giving 8 to 15 characters. For example, ABC1234567 matches and abc1234567 does
        /// not.
        /// </summary>
        [RegularExpression(@"(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)")]
        [Ep2ConditionCode(conditionCode: Ep2ConditionCode.Optional,
                          deviation: Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "MctID")]
        public string MerchantId { get; set; }
        
        [Range(0, 99999999999)]
        [Ep2ConditionCode(conditionCode: Ep2ConditionCode.Optional,
                          deviation: Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "PMSID")]
        public long? PmsId { get; set; }
        
        /// <summary>
        /// The upper bound of 999999 allows six digits, against eleven for the other numeric
        /// identifiers.
        /// </summary>
        [Range(0, 999999)]
        [Ep2ConditionCode(conditionCode: Ep2ConditionCode.Optional,
                          deviation: Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "POSID")]
        public long? PosId { get; set; }
        
        [Range(0, 99999999999)]
        [Ep2ConditionCode(conditionCode: Ep2ConditionCode.Optional,
                          deviation: Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "SCID")]
        public long? SCId { get; set; }
        
        /// <summary>
        /// The value is either empty, or four uppercase letters or digits followed by four digits,
        /// as in AB121234.
        /// </summary>
        [RegularExpression(@"(^$)|(^[A-Z0-9]{4}[0-9]{4}$)")]
        [Ep2ConditionCode(conditionCode: Ep2ConditionCode.Optional,
                          deviation: Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
