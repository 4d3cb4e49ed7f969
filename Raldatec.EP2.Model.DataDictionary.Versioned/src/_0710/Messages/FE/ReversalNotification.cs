using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.FE
{
    /// <summary>
    /// Serialised as the "revntf" element. Whether OriginalDataElements or
    /// TransactionReferenceNumber is mandatory depends on ReversalMessageReasonCode, so that code
    /// must be set before validation runs.
    /// </summary>
    [Ep2XmlItem(Name = "revntf")]
    public class ReversalNotification : Ep2Container
    {
        /// <summary>
        /// A sequential non-negative integer value, which is used to identify a message instance
        /// within a session.
        /// Message numbers shall be assigned starting at a predefined value for each session and
        /// shall be incremented by 1 for every consecutive new message.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public Int16 MessageNumber { get; set; }

        /// <summary>
        /// The acquirer identifier.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public Int64 AcquirerId { get; set; }

        /// <summary>
        /// The AID value.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// The authorisation response code, as received by the acquiring application via the POI while performing an authorisation request.
        /// </summary>
        [MaxLength(2)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "AuthRespC")]
        public String AuthorisationResponseCode { get; set; }

        /// <summary>
        /// Identifier of the contactless kernel used to process the transaction.
        /// </summary>
        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "CtlessKnlID")]
        public byte[] ContactlessKernelId { get; set; }

        /// <summary>
        /// Original Data Elements
        /// Data elements of the transaction sequence that can be changed by a message in the sequence.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenNotCancelReservation), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "OrignDE")]
        public _0710.Container.OriginalDataElements OriginalDataElements { get; set; }

        /// <summary>
        /// Code identifying the reason of non-performance or cancellation of a transaction.
        /// </summary>
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "RevReason")]
        public Int16 ReversalMessageReasonCode { get; set; }

        /// <summary>
        /// Sequence made of the Terminal Serial Number and the Terminal Reference Number.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public String TerminalId { get; set; }

        /// <summary>
        /// Date of the transaction in the terminal.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "TrxDate")]
        public String TransactionDate { get; set; }

        /// <summary>
        /// Transaction Reference Number as assigned by terminal.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(typeof(WhenCancelReservation), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public Int64? TransactionReferenceNumber { get; set; }

        /// <summary>
        /// Sequence Number of the transaction, has to be incremented by the POI for each message sent to the FE part of the CA.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public Int32 TransactionSequenceCounter { get; set; }

        /// <summary>
        /// Time of the transaction in the terminal.
        /// </summary>
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "TrxTime")]
        public String TransactionTime { get; set; }

        /// <summary>
        /// OriginalDataElements is mandatory only when this returns true, that is, for any reason
        /// code other than 2. It returns false for a container of another type, so the rule never
        /// applies to one.
        /// </summary>
        public class WhenNotCancelReservation : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is ReversalNotification))
                {
                    return false;
                }
                return !IsCancelReservation((ReversalNotification)instance);
            }
        }
        /// <summary>
        /// TransactionReferenceNumber is mandatory only for reason code 2. Together with
        /// WhenNotCancelReservation, exactly one of the two fields is required for any
        /// ReversalNotification.
        /// </summary>
        public class WhenCancelReservation : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is ReversalNotification))
                {
                    return false;
                }
                return IsCancelReservation((ReversalNotification)instance);
            }
        }

        /// <summary>
        /// Reason code 2 is the only value treated as a cancelled reservation. Codes 0 and 1, which
        /// are also allowed by the range on ReversalMessageReasonCode, fall into the other branch.
        /// </summary>
        private static bool IsCancelReservation(ReversalNotification notification)    
        {   
           return notification.ReversalMessageReasonCode == 2;    
        }
    }
}
