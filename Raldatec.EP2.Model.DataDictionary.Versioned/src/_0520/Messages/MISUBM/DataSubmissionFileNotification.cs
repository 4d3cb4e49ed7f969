/*
 * Defines the body of a data submission file notification, written as the dsfntf element. It holds
 * an acquirer ID, an optional message number, PMS ID and terminal ID, a mandatory nested DSFDetail
 * container and a mandatory sequence counter. DataSubmissionFileNotificationMessage wraps one
 * instance.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.MISUBM
{
    [Ep2XmlItem(Name = "dsfntf")]
    public class DataSubmissionFileNotification : Ep2Container
    {
        #region Properties enumerated in messages.xsd

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        [Range(0d, 99999999999d)]
        public Int64 AcquirerId { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = System.Xml.XmlNodeType.Attribute, NamespacePrefix = "", NamespaceString = "")]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Nullable, so an absent PMS ID stays null instead of turning into 0.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "PMSID")]
        [Range(0d, 99999999999d)]
        public Int64? PmsId { get; set; }

        /// <summary>
        /// Unlike the pattern in the ack, this one has no empty alternative. The value must be
        /// eight characters ending in four digits, as in AB121234, and 1234ABCD fails.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }

        /// <summary>
        /// This property has no Ep2XmlItem. The nested DSFDetail container is marked with
        /// ValidateEp2Container instead.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [ValidateEp2Container]
        public DSFDetail DSFDetail { get; set; }

        /// <summary>
        /// Mandatory yet a nullable int, so null means not set. The range allows at most eight
        /// digits: 99999999 passes and 100000000 fails.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DSFSeqCnt")]
        [Range(0, 99999999)]
        public int? DSFSequenceCounter { get; set; }
     
        #endregion
    }

}
