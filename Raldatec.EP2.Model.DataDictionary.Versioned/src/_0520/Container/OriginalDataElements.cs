/*
 * Holds the identifying values of an earlier transaction: an AID byte array, a terminal id, a
 * sequence counter and a type extension. All four are marked Mandatory.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container
{
    [Ep2XmlItem(Name = "OrignDE")]
    public class OriginalDataElements : Ep2Container
    {
        /// <summary>
        /// MaxLength on a byte array counts bytes, so 0 to 16 bytes pass; a null array also passes
        /// this attribute.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// Exactly eight characters: four uppercase letters or digits, then four digits. "AB120034"
        /// passes, and "ab120034" fails on case.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// At most eight decimal digits, from 0 to 99999999; 100000000 fails.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        public short TransactionTypeExtension { get; set; }
    }
}
