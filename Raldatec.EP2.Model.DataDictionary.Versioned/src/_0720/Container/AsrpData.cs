/*
 * Holds one identifier and value pair as raw bytes, with both parts mandatory in every direction;
 * the identifier is capped at two bytes and the value at 255.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    [Ep2XmlItem(Name = "ASRPDData")]
    public class AsrpData : Ep2Container
    {
        /// <summary>
        /// The length attribute counts array elements, so this limit is in bytes.
        /// </summary>
        [MaxLength(2)]
        [Ep2XmlItem(Name = "ASRPDID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public byte[] Id { get; set; }

        [MaxLength(255)]
        [Ep2XmlItem(Name = "ASRPDValue")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public byte[] Value { get; set; }
    }
}
