/*
 * Holds the errntf error notification: an error code plus the identifiers it applies to. Only
 * ErrorCode is marked mandatory. The numeric identifiers are nullable, so an absent one stays
 * null, and the Range check accepts null.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages;

[Ep2XmlItem(Name = "errntf")]
public class ErrorNotification : Common.Ep2Container
{
    /// <summary>
    /// The upper bound is a long literal, so the double-based Range constructor applies; any value
    /// from 0 to 99999999999 (eleven digits) passes.
    /// </summary>
    [Range(0, 99999999999)]
    [Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any, Deviations.None)]
    [Ep2XmlItem(Name = "AcqID")]
    public long? AcquirerId { get; set; }

    [Range(0, 9999)]
    [Ep2XmlItem(Name = "ErrCode")]
    [Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory, Common.Enums.Direction.Any, Deviations.None)]
    public int ErrorCode { get; set; }

    /// <summary>
    /// An empty string matches the first branch; otherwise one to eight uppercase letters or digits
    /// must end in seven digits, so AB1234567 passes and ab1234567 fails.
    /// </summary>
    [RegularExpression("(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)")]
    [Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any, Deviations.None)]
    [Ep2XmlItem(Name = "MctID")]
    public string MerchantId { get; set; }

    [Range(0, 99999999999)]
    [Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any, Deviations.None)]
    [Ep2XmlItem(Name = "PMSID")]
    public long? PmsId { get; set; }

    [Range(0, 999999)]
    [Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any, Deviations.None)]
    [Ep2XmlItem(Name = "POSID")]
    public long? PosId { get; set; }

    [Range(0, 99999999999)]
    [Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any, Deviations.None)]
    [Ep2XmlItem(Name = "SCID")]
    public long? SCId { get; set; }

    [RegularExpression("(^$)|(^[A-Z0-9]{4}[0-9]{4}$)")]
    [Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any, Deviations.None)]
    [Ep2XmlItem(Name = "TrmID")]
    public string TerminalId { get; set; }
}
