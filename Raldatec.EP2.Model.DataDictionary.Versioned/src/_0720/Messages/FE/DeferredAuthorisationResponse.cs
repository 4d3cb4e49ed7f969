/*
 * Models the deferred authorisation response element, named dfrdauthrsp, plus a predicate that
 * makes one of its fields conditional. Each property carries its XML item name, a condition code
 * and value checks. Nullable numeric types let Optional amounts and codes be absent, while
 * non-nullable ones such as MessageNumber hold 0 when unset. AuthorisationCode alone takes its
 * condition from the WhenDeferredApproved type, whose DoesApply reads AuthorisationResult on the
 * same instance, so that result must be set before the rule is evaluated.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.FE
{
    using System.ComponentModel.DataAnnotations;
    using System.Xml;

    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    using Container;

    [Ep2XmlItem(Name = "dfrdauthrsp")]
    public class DeferredAuthorisationResponse : Ep2Container
    {
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// This bound is also beyond int, so the double overload applies. RangeAttribute treats a
        /// null value as valid, so an absent amount passes this check.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtAuth")]
        public long? AmountAuthorised { get; set; }

        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtAvail")]
        public long? AmountAvailable { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtAvailCurrC")]
        public short? AmountAvailableCurrencyCode { get; set; }

        /// <summary>
        /// At most six characters: letters and digits followed only by trailing spaces. "AB12  "
        /// passes, "A B1" fails because a letter follows a space, and an empty string also matches.
        /// </summary>
        [StringLength(6)]
        [RegularExpression("^[A-Za-z0-9]*[ ]*$")]
        [Ep2ConditionCode(typeof(WhenDeferredApproved), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AuthC")]
        public string AuthorisationCode { get; set; }

        [StringLength(2)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AuthRespC")]
        public string AuthorisationResponseCode { get; set; }

        /// <summary>
        /// The range allows any result from 0 to 999, and WhenDeferredApproved splits it at 99.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AuthReslt")]
        public short AuthorisationResult { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CustomerData")]
        public CustomerData CustomerData { get; set; }

        [MaxLength(29)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PayAccountRef")]
        public string PaymentAccountReference { get; set; }

        [StringLength(20)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SubBrand")]
        public string SubBrand { get; set; }

        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long TransactionReferenceNumber { get; set; }

        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrigTrmInit")]
        public int? TriggerTerminalInit { get; set; }
    }

    /// <summary>
    /// Condition predicate for AuthorisationCode. It applies only to a
    /// DeferredAuthorisationResponse whose AuthorisationResult is 99 or less, so within the 0..999
    /// range only results 0 to 99 bring the Mandatory condition into force.
    /// </summary>
    public class WhenDeferredApproved : Ep2ConditionCodeAttribute.IWhen
    {
        public bool DoesApply(Ep2Container instance)
        {
            // A null instance or any other container type fails the pattern match and yields
            // false, so the predicate never applies outside this element.
            if (!(instance is DeferredAuthorisationResponse deferredAuthorisationResponse))
            {
                return false;
            }

            // Example: an AuthorisationResult of 0 or 99 gives true, while 100 gives false.
            return deferredAuthorisationResponse.AuthorisationResult <= 99;
        }
    }
}
