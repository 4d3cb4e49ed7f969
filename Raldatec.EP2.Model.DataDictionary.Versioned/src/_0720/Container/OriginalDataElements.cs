/*
 * Holds the reference fields of an earlier transaction, with constraints declared by attributes as
 * in the other containers. AID and the transaction reference number are mandatory only under
 * WhenOnlineAdvice. That test looks at the parent container rather than at this object: it needs
 * ParentContainer to be an AuthorisationRequest whose own TransactionTypeExtension equals the
 * online-advice value. This container's TransactionTypeExtension plays no part in that decision.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    [Ep2XmlItem(Name = "OrignDE")]
    public class OriginalDataElements : Ep2Container
    {
        public OriginalDataElements()
        {
        }


        [MaxLength(16)]
        [Ep2ConditionCode(typeof(WhenOnlineAdvice), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessKnlID")]
        public byte[] ContactlessKernelId { get; set; }

        /// <summary>
        /// Eight characters: four uppercase letters or digits, then four digits; for example
        /// AB120001 matches and ab120001 does not.
        /// </summary>
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(typeof(WhenOnlineAdvice), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long? TransactionReferenceNumber { get; set; }

        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// Accepts a 24-hour HHmmss time, so 235959 matches and 240000 fails; because the whole
        /// group is optional, the empty string also matches.
        /// </summary>
        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        public short TransactionTypeExtension { get; set; }

        /// <summary>
        /// Converts the unversioned online-advice enum value to a short so it can be compared with
        /// the request's short field.
        /// </summary>
        private static bool IsOnlineAdvice(AuthorisationRequest authReq)
        {
            return authReq.TransactionTypeExtension == Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.OnlineAdvice);
        }

        public class WhenOnlineAdvice : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Returns false when there is no parent or the parent is not an AuthorisationRequest,
            /// so a detached container never triggers the conditional mandatory rule.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                if (instance.ParentContainer == null)
                {
                    return false;
                }

                var authorisationRequest = instance.ParentContainer as AuthorisationRequest;
                if (authorisationRequest == null)
                {
                    return false;
                }

                return IsOnlineAdvice(authorisationRequest);
            }
        }
    }
}
