/*
 * Identifies an earlier transaction by application ID, terminal ID, sequence counter and type
 * extension, all four marked Mandatory, as annotated properties with no logic.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
    [Ep2XmlItem(Name = "OrignDE")]
    public class OriginalDataElements : Ep2Container
    {
        /// <summary>
        /// MaxLength(16) bounds the number of bytes in the array; a null array passes it.
        /// </summary>
        [Ep2XmlItem(Name = "AID")]
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public byte[] Aid { get; set; }

        /// <summary>
        /// Four uppercase letters or digits, then four digits: AB123456 matches, but ab123456 fails
        /// because the pattern is case-sensitive.
        /// </summary>
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public string TerminalId { get; set; }

        /// <summary>
        /// At most eight decimal digits; the int is not nullable, so an unset counter is 0 and
        /// passes.
        /// </summary>
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public int TransactionSequenceCounter { get; set; }

        [Ep2XmlItem(Name = "TrxTypeExt")]
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public short TransactionTypeExtension { get; set; }
    }
}
