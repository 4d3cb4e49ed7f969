/*
 * Describes the reversal notification as a container written as the "revntf" XML element, with
 * msgnum as an attribute and the other properties as child elements. Each property carries its own
 * range, length, pattern and condition-code rules. AID and OriginalDataElements are marked
 * Mandatory only under WhenNotCancelReservation. That condition defers to IsCancelReservation,
 * which reads ReversalMessageReasonCode, so whether those two fields are required follows from the
 * reason code. TransactionDate is checked against the yyyyMMdd format. The TransactionTime pattern
 * accepts either an empty string or six digits from 000000 to 235959.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.FE
{
    /// <summary>
    /// 3.27 <i>Reversal Notification</i>
    /// 
    /// </summary>
    [Ep2XmlItem(Name = "revntf")]
    public class ReversalNotification : Ep2Container
    {
        /// <summary>
        /// Message Number
        /// 
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Acquirer ID
        /// 
        /// </summary>
        [Range(0, 9.9999999999e+10)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// AID
        /// 
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(typeof(WhenNotCancelReservation), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// Authorisation Response Code
        /// 
        /// </summary>
        [MaxLength(2)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AuthRespC")]
        public string AuthorisationResponseCode { get; set; }

        /// <summary>
        /// Original Data Elements
        /// 
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenNotCancelReservation), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "OrignDE")]
        public _0501.Container.OriginalDataElements OriginalDataElements { get; set; }

        /// <summary>
        /// Reversal Reason Message
        /// 
        /// </summary>
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "RevReason")]
        public short ReversalMessageReasonCode { get; set; }

        /// <summary>
        /// Terminal ID
        /// 
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Transaction Date
        /// 
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate { get; set; }

        /// <summary>
        /// Transaction Reference Number
        /// 
        /// </summary>
        [Range(0, 9.9999999999e+10)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long? TransactionReferenceNumber { get; set; }

        /// <summary>
        /// Transaction Sequence Counter
        /// 
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// Transaction Time
        /// 
        /// </summary>
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }

        /// <summary>
        /// Private and static, yet the nested WhenNotCancelReservation class can still call it,
        /// because a nested type may reach the private members of its containing type. The
        /// reason-code test is kept here so that the condition class has a single place to ask it.
        /// </summary>
        private static bool IsCancelReservation(ReversalNotification notification)
        {
            // The Range attribute limits the reason code to 0 through 2, and only the value 2
            // counts as a cancel reservation. For example, a reason of 0 or 1 returns false, and a
            // reason of 2 returns true.
            return notification.ReversalMessageReasonCode == 2;
        }
        
        /// <summary>
        /// Represents the condition code rule WhenNotCancelReservation.
        /// </summary>
        public class WhenNotCancelReservation : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Whether the DoesApply is applicable to the given ReversalNotification instance.
            /// </summary>
            /// <param name="instance">An instance of Ep2Container.</param>
            public bool DoesApply(Ep2Container instance)
            {
                // The type test runs first, so the cast that follows cannot fail; any other
                // container type returns false and the condition does not hold for it. Traced
                // through: a notification with RevReason 1 returns true, which makes AID and
                // OrignDE mandatory. With RevReason 2 it returns false, so neither field is
                // required by this condition.
                return instance is ReversalNotification &&
                       !ReversalNotification.IsCancelReservation((ReversalNotification) instance);
            }
        }
    }
}
