/*
 * Carries the identifying items of an earlier transaction under the OrignDE tag: an AID of at most
 * 16 bytes, a terminal ID, a sequence counter and a type extension, all marked Mandatory.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
    [Ep2XmlItem(Name = "OrignDE")]
    public class OriginalDataElements : Ep2Container
    {
        [Ep2XmlItem(Name = "AID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [MaxLength(16)]
        public byte[] Aid { get; set; }

        /// <summary>
        /// The pattern requires exactly eight characters, four uppercase letters or digits followed
        /// by four digits: AB121234 matches, while ab121234 and AB12123 do not. An empty string
        /// passes because RegularExpression skips empty values.
        /// </summary>
        [Ep2XmlItem(Name = "TrmID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }

        [Ep2XmlItem(Name = "TrxSeqCnt")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0, 99999999)]
        public int TransactionSequenceCounter { get; set; }

        [Ep2XmlItem(Name = "TrxTypeExt")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0, 99)]
        public short TransactionTypeExtension { get; set; }
    }
}
