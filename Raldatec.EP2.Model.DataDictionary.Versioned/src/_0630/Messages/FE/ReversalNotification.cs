/*
 * Defines the revntf body, which reports a reversal by terminal, date, time and sequence counter.
 * RevReason decides which fields are mandatory: the private helper IsCancelReservation treats code
 * 2 as cancel reservation, and the two nested IWhen classes return that test or its negation. With
 * code 2, TrxRefNum is mandatory. With 0 or 1, AID and OrignDE are mandatory instead.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.FE
{
    [Ep2XmlItem(Name = "revntf")]
    public class ReversalNotification : Ep2Container
    {
        #region When's

        public class WhenNotCancelReservation : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Instances that are not a ReversalNotification return false before the helper is
            /// reached, so the helper never receives null.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                var notification = instance as ReversalNotification;
                if (notification == null)
                {
                    return false;
                }
                return !IsCancelReservation(notification);
            }
        }

        public class WhenCancelReservation : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var notification = instance as ReversalNotification;
                if (notification == null)
                {
                    return false;
                }
                return IsCancelReservation(notification);
            }
        }

        #endregion


        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }


        [Range(0, 9.9999999999E+10)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }


        /// <summary>
        /// At most 16 bytes; mandatory unless RevReason is 2.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(typeof(WhenNotCancelReservation), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }


        /// <summary>
        /// Optional, with up to two letters or digits; an empty string also passes the pattern.
        /// </summary>
        [MaxLength(2)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AuthRespC")]
        public string AuthorisationResponseCode { get; set; }


        [Ep2ConditionCode(typeof(WhenNotCancelReservation), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "OrignDE")]
        [ValidateEp2Container]
        public OriginalDataElements OriginalDataElements { get; set; }


        /// <summary>
        /// Only 0, 1 and 2 pass, and 2 switches the message to the cancel-reservation set of
        /// mandatory fields.
        /// </summary>
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "RevReason")]
        public short ReversalMessageReasonCode { get; set; }


        /// <summary>
        /// Unlike the request's TerminalId, empty does not match here: the value must be exactly
        /// four upper-case letters or digits followed by four digits.
        /// </summary>
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }


        /// <summary>
        /// Checked as an eight-digit year, month and day string through the yyyyMMdd format.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate { get; set; }


        /// <summary>
        /// Nullable so it can be left out when RevReason is not 2; the upper bound is
        /// 99,999,999,999.
        /// </summary>
        [Range(0, 9.9999999999E+10)]
        [Ep2ConditionCode(typeof(WhenCancelReservation), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long? TransactionReferenceNumber { get; set; }


        /// <summary>
        /// Up to eight digits, at most 99,999,999, which fits in int.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }


        /// <summary>
        /// HHmmss on a 24-hour clock, so "235959" passes and "240000" fails; the trailing ? also
        /// lets an empty string pass.
        /// </summary>
        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }

        #region Helpers

        /// <summary>
        /// Compares RevReason with 2; callers must pass a non-null instance, which both IWhen
        /// classes ensure.
        /// </summary>
        private static bool IsCancelReservation(ReversalNotification notification)
        {
            return notification.ReversalMessageReasonCode == 2;
        }

        #endregion
    }
}
