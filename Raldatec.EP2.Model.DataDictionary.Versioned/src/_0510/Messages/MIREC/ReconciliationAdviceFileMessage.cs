/*
 * Defines the MIREC reconciliation advice file exchange: a request message wrapping an rafreq
 * container and a response message wrapping an rafrsp container. Attributes on each property
 * supply both validation (ranges, patterns, date format, condition codes) and the XML element or
 * attribute names. The request sets ProcessResponseAsStream, and the response message is the one
 * marked Ep2StreamItem. The response nests mandatory header and detail containers.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.MIREC
{
    [Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, ProcessRequestAsStream = false, ProcessResponseAsStream = true)]
    public class ReconciliationAdviceFileRequestMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, direction: Direction.Any)]
        public RafRequest RafRequest { get; set; }
    }

    [Ep2XmlItem(Name = "rafreq")]
    public class RafRequest : Ep2Container
    {
        /// <summary>
        /// msgnum is mapped to an XML attribute with an empty namespace rather than a child
        /// element; Range rejects negatives and anything above 9999, well inside short's limit.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, direction: Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// The 11-digit ceiling 99999999999 is larger than int.MaxValue 2147483647, which is why
        /// the acquirer id is a long.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, direction: Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// One to eight uppercase letters or digits followed by exactly seven digits, so 8 to 15
        /// characters: AB1234567 passes, ab1234567 fails on case.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{1,8}[0-9]{7}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, direction: Direction.Any)]
        [Ep2XmlItem(Name = "MctID")]
        public string MerchantId { get; set; }

        /// <summary>
        /// Kept as a string and checked against the yyyyMMdd pattern, so it holds a date with no
        /// time or offset part.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, direction: Direction.Any)]
        [Ep2XmlItem(Name = "PeEndDate")]
        public string PeriodEndDate { get; set; }

        /// <summary>
        /// Nullable, so an omitted value stays null and is left out.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, direction: Direction.Any)]
        [Ep2XmlItem(Name = "PMSID")]
        public long? PmsId { get; set; }
    }

    [Ep2ResponseMessage]
    [Ep2StreamItem]
    public class ReconciliationAdviceFileResponseMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, direction: Direction.Any)]
        public ReconciliationAdviceFileResponse ReconciliationAdviceFileResponse { get; set; }
    }

    [Ep2XmlItem(Name = "rafrsp")]
    public class ReconciliationAdviceFileResponse : Ep2Container
    {
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, direction: Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, direction: Direction.Any)]
        public Container.ReconciliationAdviceFileHeader ReconciliationAdviceFileHeader { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, direction: Direction.Any)]
        public Container.ReconciliationAdviceFileDetail ReconciliationAdviceFileDetail { get; set; }
    }
}
