/*
 * Defines the deferred authorisation request element, named dfrdauthreq. Each property carries
 * attributes giving its XML item name, a Mandatory or Optional condition code and a value check.
 * Only MessageNumber maps to an XML attribute; every other property maps to a named item. The
 * nested DeferredDataElements is marked for validation as a container in its own right.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.FE
{
    using System.ComponentModel.DataAnnotations;
    using System.Xml;

    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

    using Container;

    [Ep2XmlItem(Name = "dfrdauthreq")]
    public class DeferredAuthorisationRequest : Ep2Container
    {
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// The upper bound is too large for int, so C# picks RangeAttribute's double overload and
        /// compares the 11-digit AcquirerId as a double.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DfrdDE")]
        public DeferredDataElements DeferredDataElements { get; set; }

        /// <summary>
        /// The pattern needs four uppercase letters or digits, then four digits. "AB120045" passes;
        /// "ab120045" fails on case.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate { get; set; }

        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// The whole group is optional, so an empty string matches even though the field is
        /// Mandatory. Otherwise the value must be HHmmss in 24-hour form: "235959" passes and
        /// "240000" fails on the hour.
        /// </summary>
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }
    }
}
