/*
 * Declares the reversal notification request, where ReversalNotificationMessage holds one
 * mandatory ReversalNotification that is written as the revntf element. The request attribute
 * marks it as the first message of a session, encoded with the MAC security extension, and
 * processed without streaming for both request and response. Unlike AuthorisationResponse, this
 * container has an optional, nullable TransactionReferenceNumber. It adds the Aid bytes, the
 * nested OriginalDataElements, a reason code, and the transaction date and time.
 */
using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.FE
{
    [Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class ReversalNotificationMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ReversalNotification ReversalNotification { get; set; }
    }

    [Ep2XmlItem(Name = "revntf")]
    public class ReversalNotification : Ep2Container
    {
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = System.Xml.XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// This mandatory byte array holds at most 16 bytes. MaxLength sets no minimum, so an empty
        /// array passes this check.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// MaxLength on a string counts characters, so the value is at most two alphanumerics. It
        /// is Optional here, whereas AuthorisationResponse marks it Mandatory.
        /// </summary>
        [MaxLength(2)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AuthRespC")]
        public string AuthorisationResponseCode { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "OrignDE")]
        public OriginalDataElements OriginalDataElements { get; set; }

        /// <summary>
        /// Only three reason values pass the Range check: 0, 1 or 2.
        /// </summary>
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "RevReason")]
        public short ReversalMessageReasonCode { get; set; }

        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// ValidateDateTimeOffset checks the value against the yyyyMMdd pattern, eight digits for
        /// year, month and day, and the property itself stays a string.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long? TransactionReferenceNumber { get; set; }

        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// The value is HHmmss on a 24-hour clock, with hours 00–23 and minutes and seconds 00–59,
        /// so "235959" passes and "240000" fails. The whole group is optional, so the regex alone
        /// also accepts an empty string.
        /// </summary>
        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }
    }
}
