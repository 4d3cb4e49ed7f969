using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.FE
{
    /// <summary>
    ///     Reversal Notification Message.
    /// </summary>
    [Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class ReversalNotificationMessage : Message
    {
        /// <summary>
        ///     Gets or sets the reversal notification request container element.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ReversalNotification ReversalNotification { get; set; }
    }

    /// <summary>
    ///     Represents the reversal notification container element.
    /// </summary>
    [Ep2XmlItem(Name = "revntf")]
    public class ReversalNotification : Ep2Container
    {
        /// <summary>
        ///     Gets or sets the message number identifier.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(
            Name = "msgnum",
            NodeType = XmlNodeType.Attribute,
            NamespaceString = "",
            NamespacePrefix = ""
        )]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Gets or sets the Acquirer Identifier.
        /// </summary>
        [Range(0L, 99999999999L)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Gets or sets the Application Identifier (AID).
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(typeof(WhenNotCancelReservation), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// Gets or sets the Authorisation Response code.
        /// </summary>
        [MaxLength(2)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AuthRespC")]
        public string AuthorisationResponseCode { get; set; }

        /// <summary>
        /// Gets or sets the Original Data Elements.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenNotCancelReservation), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "OrignDE")]
        public OriginalDataElements OriginalDataElements { get; set; }

        /// <summary>
        /// Gets or sets the Reversal Message Reason code.
        /// </summary>
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "RevReason")]
        public short ReversalMessageReasonCode { get; set; }

        /// <summary>
        /// Gets or sets the terminal identifier. The format is: SEEEEVVVV,
        /// where SEEEE is the Service Network identifier and VVVV is the terminal Id.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Gets or sets the Transaction date.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate { get; set; }

        /// <summary>
        /// Gets or sets the transaction reference number.
        /// </summary>
        [Range(0L, 99999999999L)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long? TransactionReferenceNumber { get; set; }

        /// <summary>
        /// Gets or sets the transaction sequence counter.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// Gets or sets the Transaction time.
        /// </summary>
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }

        /// <summary>
        ///     Determines whether the reversal reason code is Cancel Reservation (2).
        /// </summary>
        /// <param name="notification">The reversal notification.</param>
        /// <returns>True if the reversal reason code is Cancel Reservation (2), otherwise false.</returns>
        private static bool IsCancelReservation(ReversalNotification notification)
        {
            // A reason code of 2 marks a Cancel Reservation reversal. RevReason is range-checked
            // to 0..2, so only 0 and 1 count as non-cancel reasons here. ReversalMessageReasonCode
            // is a non-nullable short, so an unset value reads as 0. That is treated as a
            // non-cancel reversal, which makes AID and OrignDE mandatory. This check is the single
            // place that decides the cancel case. Both the Aid and OriginalDataElements conditions
            // go through it via WhenNotCancelReservation, so changing the code value here changes
            // both requirements together.
            return notification.ReversalMessageReasonCode == 2;
        }

        /// <summary>
        ///     Represents a Reversal Notification condition that is only valid when the reversal reason code is set to a value that is not Cancel Reservation.
        /// </summary>
        public class WhenNotCancelReservation : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            ///     Returns true if instance is a ReversalNotification instance and reversal reason code is not Cancel Reservation.
            /// </summary>
            /// <param name="instance">The ReversalNotification instance.</param>
            /// <returns>True if instance is a ReversalNotification instance and reversal reason code is not Cancel Reservation, otherwise False.</returns>
            public bool DoesApply(Ep2Container instance)
            {
                // The condition is evaluated against whatever container the attribute sits on.
                // Anything that is not a ReversalNotification returns false, so the Mandatory rule
                // is not applied to it rather than failing validation. Reusing this class on
                // another container type therefore silently makes those fields unconstrained by
                // this rule.
                if (!(instance is ReversalNotification reversalNotification))
                {
                    // Not applying means AID and OrignDE fall back to no condition for this
                    // instance. The instance is not rejected.
                    return false;
                }

                // The result is inverted because the fields are required for every reason except
                // Cancel Reservation. For reason 0 or 1, AID and OrignDE must be present. For
                // reason 2, they may be omitted, since a cancelled reservation carries no original
                // transaction data to reverse. Dropping the negation would flip this, making both
                // fields mandatory only for cancellations and optional for ordinary reversals.
                return !IsCancelReservation(reversalNotification);
            }
        }
    }
}
