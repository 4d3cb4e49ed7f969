#region

using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Common;

#endregion

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages
{
    /// <summary>
    /// Error notification container, mapped to the "errntf" element. Only the error code is
    /// mandatory; each identifier is optional and filled in when the error concerns that party. The
    /// two string identifiers also accept an empty string, because each pattern has an "(^$)"
    /// alternative.
    /// </summary>
    [Ep2XmlItem(Name = "errntf")]
    public class ErrorNotification : Ep2Container
    {
        /// <summary>
        /// Acquirer identifier, assigned by the EPSO
        /// </summary>
        [Ep2XmlItem(Name = "AcqID")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 99999999999L)]
        public long? AcquirerId { get; set; }

        /// <summary>
        /// Mandatory and limited to 0..9999, so at most four decimal digits. Being a non-nullable
        /// int, an unset value is 0, which passes the range check.
        /// </summary>
        [Ep2XmlItem(Name = "ErrCode")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 9999)]
        public int ErrorCode { get; set; }

        /// <summary>
        /// Merchant identifier, assigned by Acquirer, if message is related to a Merchant
        /// </summary>
        [Ep2XmlItem(Name = "MctID")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [RegularExpression(@"(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)")]
        public string MerchantId { get; set; }

        /// <summary>
        /// POS identifier, assigned by Merchant. Required if message is related to a POS
        /// </summary>
        [Ep2XmlItem(Name = "PMSID")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 99999999999L)]
        public long? PmsId { get; set; }

        /// <summary>
        /// Point of Service identifier
        /// </summary>
        [Ep2XmlItem(Name = "POSID")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 999999)]
        public long? PosId { get; set; }

        /// <summary>
        /// Security Center identifier, required if message is related to Security Center
        /// </summary>
        [Ep2XmlItem(Name = "SCID")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 99999999999L)]
        public long? SCId { get; set; }

        /// <summary>
        /// Terminal identifier, assigned by Acquirer. Shall be set in case of a Payment Terminal
        /// </summary>
        [Ep2XmlItem(Name = "TrmID")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [RegularExpression(@"(^$)|(^[A-Z0-9]{4}[0-9]{4}$)")]
        public string TerminalId { get; set; }
    }
}
