/*
 * Groups four Mandatory identifying values: an application ID as raw bytes, a terminal ID, a
 * transaction sequence counter and a type extension.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Common;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container
{
    [Ep2XmlItem(Name = "OrignDE")]
    public class OriginalDataElements : Ep2Container
    {
        /// <summary>
        /// MaxLength(16) counts array elements, so up to 16 bytes pass; a null array also passes.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AID")]
        [MaxLength(16)]
        public byte[] Aid { get; set; }

        /// <summary>
        /// Eight characters: four uppercase letters or digits, then four digits, so "AB121234"
        /// passes and "ab121234" fails.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Range(0, 99999999) keeps the counter to eight decimal digits.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        [Range(0, 99999999)]
        public int TransactionSequenceCounter { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        [Range(0, 99)]
        public short TransactionTypeExtension { get; set; }
    }
}
