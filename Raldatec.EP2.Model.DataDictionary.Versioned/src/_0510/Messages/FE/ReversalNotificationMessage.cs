/*
 * Models the 0510 reversal notification, a session-opening request sent with the MAC security
 * extension and processed without streaming in either direction. Its ReversalNotification
 * container, mapped to revntf, lists the fields with DataAnnotations bounds and Ep2ConditionCode
 * flags. Aid and OriginalDataElements are mandatory only under WhenNotCancelReservation, a nested
 * predicate that calls the container's private IsCancelReservation helper on
 * ReversalMessageReasonCode. Changing how reason code 2 is tested therefore changes when those two
 * conditions apply.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.FE
{
    // EP2 Message Type 324000
    [Ep2RequestMessage(FirstMessageOfSession = true,
                       EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac,
                       ProcessRequestAsStream = false,
                       ProcessResponseAsStream = false)]
    public class ReversalNotificationMessage : Message
    {
        /// <summary>
        /// ReversalNotification.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ReversalNotification ReversalNotification { get; set; }
    }

    /// <summary>
    /// TransactionTime must be empty or a six-digit HHmmss time: "235959" and "" match, "240000"
    /// fails on the hour and "126000" fails on the minutes. TransactionReferenceNumber is nullable
    /// because it is optional here, and AuthorisationResponseCode is optional, with up to two
    /// letters or digits. TransactionDate is held as a string, and its validation attribute is
    /// given the yyyyMMdd format.
    /// </summary>
    [Ep2XmlItem(Name = "revntf")]
    public class ReversalNotification : Ep2Container
    {
        /// <summary>
        /// Sequence number for messages within a session.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = System.Xml.XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Acquirer Id.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Application Id.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(typeof(WhenNotCancelReservation), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// DV 4.A.9.
        /// </summary>
        [MaxLength(2)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AuthRespC")]
        public string AuthorisationResponseCode { get; set; }

        /// <summary>
        /// OriginalDataElements.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenNotCancelReservation), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "OrignDE")]
        public OriginalDataElements OriginalDataElements { get; set; }

        /// <summary>
        /// ReversalMessageReasonCode.
        /// 2 = CancelReservation.
        /// </summary>
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "RevReason")]
        public short ReversalMessageReasonCode { get; set; }

        /// <summary>
        /// Terminal Id.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Transaction Date 
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate { get; set; }

        /// <summary>
        /// Transaction Reference Number.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long? TransactionReferenceNumber { get; set; }

        /// <summary>
        /// TransactionSequenceCounter.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// Transaction Time.
        /// </summary>
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }


        /// <summary>
        /// Private static helper used by the nested WhenNotCancelReservation class, which can reach
        /// it because a nested type sees its outer type's private members.
        /// </summary>
        private static bool IsCancelReservation(ReversalNotification notification)
        {
            var result = false;

            // Only the exact value 2 sets the flag; 0 and 1, the other values the Range allows,
            // leave it false.
            if (notification.ReversalMessageReasonCode == 2)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Predicate type named by the conditions on Aid and OriginalDataElements; for a
        /// ReversalNotification it returns the negation of IsCancelReservation.
        /// </summary>
        public class WhenNotCancelReservation : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// A reason code of 0 or 1 makes this return true, while reason 2 makes it return
            /// false.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                // A container of any other type yields false, so the predicate never applies
                // outside a reversal notification.
                if (!(instance is ReversalNotification)) return false;

                // Only care if NOT "CancelReservation"
                return !IsCancelReservation((ReversalNotification) instance);
            }
        }
    }
}
