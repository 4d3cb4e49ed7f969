using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages
{
    /// <summary>
    /// Error notification.
    /// </summary>
    [Ep2XmlItem(Name = "errntf")]
    public class ErrorNotification : Ep2Container
    {
        /// <summary>
        /// Acquirer ID.
        /// </summary>
        [Range(0, 99999_999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public Int64? AcquirerId { get; set; }

        /// <summary>
        /// The error code is identically to the response code.
        /// </summary>
        [Range(0, 9999)]
        [Ep2XmlItem(Name = "ErrCode")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        public Int32 ErrorCode { get; set; }

        /// <summary>
        /// Merchant ID.
        /// </summary>
        [RegularExpression(@"(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "MctID")]
        public String MerchantId { get; set; }

        /// <summary>
        /// PMS ID.
        /// </summary>
        [Range(0, 99999_999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "PMSID")]
        public Int64? PmsId { get; set; }

        /// <summary>
        /// POS ID.
        /// </summary>
        [Range(0, 999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "POSID")]
        public Int64? PosId { get; set; }

        /// <summary>
        /// The System supplying a meaningful value for this attribute value when a serial number is available.
        /// The System supplies a meaningless value when no serial number is available.
        /// </summary>
        [Range(0, 99999_999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "SCID")]
        public Int64? SCId { get; set; }

        /// <summary>
        /// Terminal ID.
        /// </summary>
        [RegularExpression(@"(^$)|(^[A-Z0-9]{4}[0-9]{4}$)")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public String TerminalId { get; set; }
    }
}
