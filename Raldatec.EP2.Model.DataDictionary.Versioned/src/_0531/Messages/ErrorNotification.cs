using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages
{
    /// <summary>
    /// The ErrorNotification is reserved for future use.
    /// The ErrorNotification is sent from the EP2 Host to an Acquirer in exceptional cases
    /// to report a problem regarding a terminal.
    /// The information AcqID, MctID, PMSID, POSID, SCID, and TrmID are used to
    /// specify the terminal involved. If the information is present, the last
    /// identification level that at least one of them provides is the terminal level. A specific
    /// problem of a higher identification level may be reported before reporting a more
    /// specific problem.
    /// </summary>
    [Ep2XmlItem(Name = "errntf")]
    public class ErrorNotification : Ep2Container
    {
        /// <summary>
        /// Provides the Acquirer ID.
        /// </summary>
        [Range(0L, 99999999999L)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AcqID")]
        public long? AcquirerId { get; set; }

        /// <summary>
        /// Provides the actual value of the error code reporting the problem encountered during
        /// processing of incoming messages or during the internal execution of processes.
        /// </summary>
        [Range(0, 9999)]
        [Ep2XmlItem(Name = "ErrCode")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public int ErrorCode { get; set; }

        /// <summary>
        /// Provides the merchant ID (DE:42).
        /// </summary>
        [RegularExpression(@"(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "MctID")]
        public string MerchantId { get; set; }

        /// <summary>
        /// Provides the PMS ID.
        /// </summary>
        [Range(0L, 99999999999L)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "PMSID")]
        public long? PmsId { get; set; }

        /// <summary>
        /// Provides the POS ID.
        /// </summary>
        [Range(0, 999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "POSID")]
        public long? PosId { get; set; }

        /// <summary>
        /// Provides the SC ID.
        /// </summary>
        [Range(0L, 99999999999L)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "SCID")]
        public long? SCId { get; set; }

        /// <summary>
        /// Provides the actual Terminal ID.
        /// </summary>
        [RegularExpression(@"(^$)|(^[A-Z0-9]{4}[0-9]{4}$)")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
