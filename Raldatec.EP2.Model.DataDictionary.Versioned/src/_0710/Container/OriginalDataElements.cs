/*
 * Defines the "OrignDE" container, which repeats the identifying fields of an earlier transaction:
 * terminal, date, time, sequence counter and transaction type extension, plus AID, contactless
 * kernel and reference number. Most fields carry a fixed presence code. Aid and
 * TransactionReferenceNumber are instead tied to the nested WhenOnlineAdvice rule, which looks at
 * the parent container rather than at this one. For that rule to see anything, ParentContainer
 * must point to the enclosing AuthorisationRequest when the condition is checked.
 */
using System;
using System.ComponentModel.DataAnnotations;
using AutoMapper;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.FE;



namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    [Ep2XmlItem(Name = "OrignDE")]
    public class OriginalDataElements : Ep2Container
    {
        /// <summary>
        /// Condition rule for Aid and TransactionReferenceNumber. It is true only when this
        /// container sits inside an AuthorisationRequest whose own TransactionTypeExtension equals
        /// the online-advice value. Any other parent, or no parent, gives false.
        /// </summary>
        public class WhenOnlineAdvice : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (instance.ParentContainer == null) return false;
                var authReq = instance.ParentContainer as AuthorisationRequest;
                if (authReq == null) return false;
                return IsOnlineAdvice(authReq);
            }
        }

        [Ep2XmlItem(Name = "AID")]
        [Ep2ConditionCode(typeof(WhenOnlineAdvice), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(16)]
        public byte[] Aid { get; set; }

        [Ep2XmlItem(Name = "CtlessKnlID")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(3)]
        public byte[] ContactlessKernelId { get; set; }

        [Ep2XmlItem(Name = "TrmID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }

        [Ep2XmlItem(Name = "TrxDate")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string TransactionDate { get; set; }

        /// <summary>
        /// The upper bound has 11 digits, which is beyond int, hence long. The property is nullable
        /// so it can be absent outside online advice, and Range lets null pass.
        /// </summary>
        [Ep2XmlItem(Name = "TrxRefNum")]
        [Ep2ConditionCode(typeof(WhenOnlineAdvice), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99999999999)]
        public long? TransactionReferenceNumber { get; set; }

        [Ep2XmlItem(Name = "TrxSeqCnt")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 99999999)]
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// The whole pattern is optional, so an empty string passes. "235959" matches, while
        /// "240000" fails on the hour.
        /// </summary>
        [Ep2XmlItem(Name = "TrxTime")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        public string TransactionTime { get; set; }

        [Ep2XmlItem(Name = "TrxTypeExt")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 99)]
        public short TransactionTypeExtension { get; set; }

        /// <summary>
        /// Reads the parent request's field, not this container's TransactionTypeExtension.
        /// Convert.ToInt16 turns the enum member into its numeric value so it can be compared with
        /// the short.
        /// </summary>
        private static bool IsOnlineAdvice(AuthorisationRequest authReq)
        {
            return authReq.TransactionTypeExtension == Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.OnlineAdvice);
        }
    }
}
