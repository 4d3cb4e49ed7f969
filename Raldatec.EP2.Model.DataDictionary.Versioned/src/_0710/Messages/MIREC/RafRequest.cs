using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.MIREC
{
    /// <summary>
    /// Element name: rafreq Element class: Mandatory Element type: RafRequest
    /// </summary>
    [Ep2XmlItem(Name = "rafreq")]
    public class RafRequest : Ep2Container
    {
        /// <summary>
        /// Element name: msgnum Element class: Optional Element type: MessageNumber
        /// </summary>
        /// <remarks>
        /// This attribute is used for matching a Ack message with its request message in case of
        /// parallel sessions.
        /// 
        /// The valid range is from 0 to 9999.
        /// </remarks>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Element name: AcqID Element class: Mandatory Element type: AcquirerID
        /// </summary>
        /// <remarks>The valid range is from 0 to 99999999999.</remarks>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Element name: MctID Element class: Mandatory Element type: MerchantIDExtended
        /// </summary>
        /// <remarks>
        /// The data-type is in the format that all PIs, the last PI excluded, is to be alpha-numeric
        /// padded with lading zeros to a length equal to its maximum length and the last PI (check
        /// digit) is to be the numeric Luhn PI. The fully completed format must be an alpha-
        /// numeric string of length 15 padded with leading zeros
        /// </remarks>
        [RegularExpression(@"^[A-Z0-9]{1,8}[0-9]{7}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctID")]
        public string MerchantId { get; set; }

        /// <summary>
        /// Element name: PeEndDate Element class: Mandatory Element type: PeriodEndDate
        /// </summary>
        /// <remarks>
        /// The data type is in the form YYYYMMDD.
        /// </remarks>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PeEndDate")]
        public string PeriodEndDate { get; set; }

        /// <summary>
        /// Element name: PMSID Element class: Optional Element type: PaymentSystemID
        /// </summary>
        /// <remarks>
        /// The PMSID can be used to validate that the acquirer has access to the MCT specified in
        /// the request, e.g. if multiple MISCDs has been given the same merchant ID. The valid
        /// range is from 0 to 99999999999
        /// 
        /// Error condition:
        /// 
        /// 5205 – If MCTID is not unique within the MISCD and the PMSID is present and either
        /// MISCD is not found then return error condition 5205 “Value exceeds capacity or Value not
        /// unique”.
        /// </remarks>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PMSID")]
        public long? PmsId { get; set; }
    }
}
