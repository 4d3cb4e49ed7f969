/*
 * Defines the deferred authorisation response: a response message wrapper that holds one mandatory
 * DeferredAuthorisationResponse, the container itself, and a condition class used by one of its
 * fields. Each container property is mapped to an XML element (MessageNumber to the msgnum
 * attribute) and limited by range, length or pattern attributes plus a condition code that marks
 * it mandatory or optional. AuthorisationCode is the one field whose mandatory rule is
 * conditional: its Ep2ConditionCode names WhenDeferredApproved, whose DoesApply takes the
 * container being checked and reports whether that rule holds. Nested CustomerData and the wrapped
 * container carry ValidateEp2Container.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.FE
{
    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
    using Container;
    using System.ComponentModel.DataAnnotations;
    using System.Xml;
    using Ep2Container = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Ep2Container;

    /// <remarks />
    [Ep2ResponseMessage]
    public class DeferredAuthorisationResponseMessage : Message
    {
        /// <remarks />
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public DeferredAuthorisationResponse DeferredAuthorisationResponse { get; set; }
    }

    /// <remarks />
    [Ep2XmlItem(Name = "dfrdauthrsp")]
    public class DeferredAuthorisationResponse : Ep2Container
    {
        /// <remarks />
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespacePrefix = "", NamespaceString = "")]
        public short MessageNumber { get; set; }

        /// <remarks />
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <remarks />
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtAuth")]
        public long? AmountAuthorised { get; set; }

        /// <remarks />
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtAvail")]
        public long? AmountAvailable { get; set; }

        /// <remarks />
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtAvailCurrC")]
        public short? AmountAvailableCurrencyCode { get; set; }

        /// <remarks />
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtAvailCurrE")]
        public byte? AmountAvailableCurrencyExponent { get; set; }

        /// <remarks />
        [StringLength(6)]
        [RegularExpression(@"^[A-Za-z0-9]*[ ]*$")]
        [Ep2ConditionCode(typeof(WhenDeferredApproved), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AuthC")]
        public string AuthorisationCode { get; set; }

        /// <remarks />
        [StringLength(2)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AuthRespC")]
        public string AuthorisationResponseCode { get; set; }

        /// <remarks />
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AuthReslt")]
        public short AuthorisationResult { get; set; }

        /// <remarks />
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CustomerData")]
        public CustomerData CustomerData { get; set; }

        /// <remarks />
        [MaxLength(29)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PayAccountRef")]
        public string PaymentAccountReference { get; set; }

        /// <remarks />
        [StringLength(20)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SubBrand")]
        public string SubBrand { get; set; }

        /// <remarks />
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <remarks />
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long TransactionReferenceNumber { get; set; }

        /// <remarks />
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        /// <remarks />
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrigTrmInit")]
        public int? TriggerTerminalInit { get; set; }
    }

    /// <remarks />
    public class WhenDeferredApproved : Ep2ConditionCodeAttribute.IWhen
    {
        /// <remarks />
        public bool DoesApply(Ep2Container instance)
        {
            // The `as` cast gives null instead of throwing when the instance is null or is any
            // container other than DeferredAuthorisationResponse. The null check on the next line
            // then returns false, so this condition never applies to other container types. It is
            // only meant for the AuthorisationCode property of this class.
            var response = instance as DeferredAuthorisationResponse;
            // A result from 0 to 99 makes the condition apply, so AuthorisationCode becomes
            // mandatory. A result of 100 or more, up to the 999 allowed by the Range attribute on
            // AuthorisationResult, makes it not apply. For example, 0 or 99 gives true and 100 or
            // 999 gives false. AuthorisationResult is a non-nullable short, so an unset value
            // reads as 0 and counts as applying.
            return response != null && response.AuthorisationResult <= 99;
        }
    }
}
