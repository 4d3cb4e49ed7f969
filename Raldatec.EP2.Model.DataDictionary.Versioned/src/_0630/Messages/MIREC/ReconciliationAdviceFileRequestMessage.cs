/*
 * Models the reconciliation advice file request. The message class wraps a single mandatory rafreq
 * container. Attributes on that container map each field to its XML name, give its condition code
 * and set a validation rule for acquirer, merchant, period end date and optional message number
 * and PMS ID.
 */
using Raldatec.EP2.Model.Common;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.MIREC
{

    /// <summary>
    /// The request is sent whole, but the response is processed as a stream, which matches the
    /// Ep2StreamItem mark on ReconciliationAdviceFileResponseMessage.
    /// </summary>
    [Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac,
        ProcessRequestAsStream = false, ProcessResponseAsStream = true)]
    public class ReconciliationAdviceFileRequestMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        public RafRequest RafRequest { get; set; }
    }

    [Ep2XmlItem(Name = "rafreq")]
    public class RafRequest : Ep2Container
    {
        /// <summary>
        /// Written as the msgnum attribute of rafreq rather than as a child element; because it is
        /// a short, an unset value is 0.
        /// </summary>
        [Range(0000, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// The value is eight to fifteen characters, and the last seven must be digits: ABC1234567
        /// matches, while ABC123 fails because fewer than seven digits follow.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{1,8}[0-9]{7}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "MctID")]
        public string MerchantId { get; set; }

        /// <summary>
        /// Held as a string; the validator is given the yyyyMMdd pattern, so the value is eight
        /// digits in year, month, day order.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "PeEndDate")]
        public string PeriodEndDate { get; set; }

        /// <summary>
        /// Nullable, unlike AcquirerId, so an unset value stays null instead of 0.
        /// </summary>
        [Range(000000000000, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "PMSID")]
        public long? PmsId { get; set; }
    }
}
