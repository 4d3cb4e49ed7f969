using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    /// <summary>
    /// Wire element "SupportedASRPD". Id is mandatory and at most 2 bytes long. Value is serialized
    /// as "ListASRPD", with one "ASRPDValue" element per byte array. No length or count limit is
    /// declared on the list or its entries.
    /// </summary>
    [Ep2XmlItem(Name = "SupportedASRPD")]
    public class SupportedAsrpData : Ep2Container
    {
        /// <summary>
        ///  This shall contain the identifier of the Acceptance Sub-Profile Reader Data checked by the
        ///  Wallet Provider
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "ASRPDID")]
        public byte[] Id { get; set; }

        /// <summary>
        /// This shall contain a list of Acceptance Sub Profile Reader Data supported by the Reader
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlByteArrayListItem(Name = "ListASRPD", ListItemXmlName = "ASRPDValue")]
        public List<byte[]> Value { get; set; }
    }
}
