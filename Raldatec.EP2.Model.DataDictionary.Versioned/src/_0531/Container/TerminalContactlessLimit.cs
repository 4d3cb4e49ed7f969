using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.ModelRepository.Contract;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container
{
    /// <summary>
    /// XML element name for this container; the property attributes carry the per-field element
    /// names, condition codes and field order, so renaming a property does not change the wire
    /// format but editing an attribute does.
    /// </summary>
    [Ep2XmlItem(Name = "SetTrmCtlessLim")]
    public class TerminalContactlessLimit : Ep2Container
    {
        /// <summary>
        /// TAG: 9F06
        /// Field order: 1028
        /// Required: Optional
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessAppPrgID")]
        public byte[] ContactlessApplicationPrgramId { get; set; }

        /// <summary>
        /// Field order: 1029
        /// Required: Optional
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessStatusCheckSupportFlag")]
        public short? ContactlessStatusCheckSupportFlag { get; set; }

        /// <summary>
        /// TAG: 9F42
        /// Field order: 1050
        /// Required: Mandatory
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// TAG: DF8124
        /// Field order: 1051
        /// Required: Mandatory
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmCtlessCVMLim")]
        public byte[] TerminalContactlessCvmLimit { get; set; }

        /// <summary>
        /// TAG: DF8123
        /// Field order: 1052
        /// Required: Mandatory
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmCtlessFL")]
        public byte[] TerminalContactlessFloorLimit { get; set; }

        /// <summary>
        /// TAG: DF8126
        /// Field order: 1053
        /// Required: Optional
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "TrmCtlessFLInt")]
        public byte[] TerminalContactlessFloorLimitInternational { get; set; }

        /// <summary>
        /// TAG: DF8125
        /// Field order: 1054
        /// Required: Mandatory
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmCtlessTrxLim")]
        public byte[] TerminalContactlessTrxLimit { get; set; }

        /// <summary>
        /// Field order: 1055
        /// Required: Optional
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessTrxLimOnDevice")]
        public long? ContactlessTrxLimitOnDevice { get; set; }

        /// <summary>
        /// Field order: 1056
        /// Required: Optional
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessTrxLimNoOnDevice")]
        public long? ContactlessTrxLimitNoOnDevice { get; set; }

        /// <summary>
        /// Field order: 1057
        /// Required: Optional
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "ZeroAmountAllowedFlag")]
        public short? ZeroAmountAllowedFlag { get; set; }
    }
}
