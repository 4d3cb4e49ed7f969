/*
 * Groups four values, all marked Mandatory, into an Ep2Container with no logic, and
 * DataAnnotations bound each one.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container
{
    [Ep2XmlItem(Name = "OrignDE")]
    public class OriginalDataElements : Ep2Container
	{
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "AID")]
		[MaxLength(16)]
		public byte[] Aid { get; set; } = default!;

        /// <summary>
        /// Eight characters: four uppercase letters or digits, then four digits, so AB123456 passes
        /// while ab123456 fails on case.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "TrmID")]
		[RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
		public string TerminalId { get; set; } = default!;

        /// <summary>
        /// The range allows up to eight decimal digits, so 100000000 fails.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "TrxSeqCnt")]
		[Range(0, 99999999)]
		public int TransactionSequenceCounter { get; set; } = default!;

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "TrxTypeExt")]
		[Range(0, 99)]
		public short TransactionTypeExtension { get; set; } = default!;
    }
}
