/*
 * Describes the revntf container, whose fields are checked by DataAnnotations and Ep2 condition
 * codes. Two fields, Aid and OriginalDataElements, use the nested WhenNotCancelReservation
 * condition, which reads ReversalMessageReasonCode through IsCancelReservation. Reason codes 0 and
 * 1 make that condition apply, while code 2 does not. The remaining fields carry fixed Mandatory
 * or Optional codes.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.FE
{
    [Ep2XmlItem(Name = "revntf")]
    public class ReversalNotification : Ep2Container
    {
        [Range((int) 0, (int) 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        [Range(0L, 99999999999L)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Omitted from message, if the transaction is to be reversed.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(typeof(WhenNotCancelReservation), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        [MaxLength(2)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AuthRespC")]
        public string AuthorisationResponseCode { get; set; }

        /// <summary>
        /// Omitted from message, if the transaction is to be reversed.               
        /// </summary>
        /// /// <see cref="WhenNotCancelReservation"/>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenNotCancelReservation), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "OrignDE")]
        public OriginalDataElements OriginalDataElements { get; set; }

        /// <summary>
        /// Allowed values are 0, 1 and 2; the value 2 is the one IsCancelReservation tests for.
        /// </summary>
        [Range((int) 0, (int) 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "RevReason")]
        public short ReversalMessageReasonCode { get; set; }

        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// The date is kept as a string. Its format is checked by ValidateDateTimeOffset against
        /// the yyyyMMdd pattern rather than being parsed into a date type here.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate { get; set; }

        /// <summary>
        /// Omitted from message, if the transaction is to be reversed.
        /// </summary>
        [Range(0L, 99999999999L)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long? TransactionReferenceNumber { get; set; }

        [Range((int) 0, (int) 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// Six digits read as hours, minutes and seconds, with hours 00 to 23 and minutes and
        /// seconds 00 to 59, so "235959" passes and "240000" fails. The outer optional group also
        /// lets an empty string match.
        /// </summary>
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }

        /// <summary>
        /// Only reason code 2 counts as a cancelled reservation; codes 0 and 1 return false.
        /// </summary>
        private static bool IsCancelReservation(ReversalNotification notification)
        {
            return notification.ReversalMessageReasonCode == 2;
        }

        /// <summary>
        /// Referenced by type from the condition-code attributes on Aid and OriginalDataElements in
        /// this class.
        /// </summary>
        public class WhenNotCancelReservation : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // Any other container type, or a null instance, returns false before the cast, so
                // the cast below cannot fail.
                if (!(instance is ReversalNotification))
                    return false;

                // For example, reason code 1 makes IsCancelReservation false, so the condition
                // applies; code 2 makes it true, so it does not.
                return !IsCancelReservation((ReversalNotification) instance);
            }
        }
    }
}
