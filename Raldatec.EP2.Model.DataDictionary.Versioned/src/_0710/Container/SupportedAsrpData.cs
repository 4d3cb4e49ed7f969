/*
 * Serializes an entry as "SupportedASRPD". It pairs a mandatory identifier of at most two bytes
 * with a mandatory list of byte arrays, written as "ListASRPD" with each element named
 * "ASRPDValue".
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    /// <summary>
    /// Only Id has a length cap. Neither the list nor its entries have any size attribute.
    /// </summary>
    [Ep2XmlItem(Name = "SupportedASRPD")]
    public class SupportedAsrpData: Ep2Container
    {
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "ASRPDID")]
        [MaxLength(2)]
        public byte[] Id { get; set; }


        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlByteArrayListItem(Name = "ListASRPD", ListItemXmlName = "ASRPDValue")]
        public List<byte[]> Value { get; set; }
    }
}
