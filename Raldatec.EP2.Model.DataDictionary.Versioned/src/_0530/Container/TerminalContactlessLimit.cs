using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container
{
    /// <summary>
    /// SetTrmCtlessLim
    /// </summary>
    [Ep2XmlItem(Name = "SetTrmCtlessLim")]
    public class TerminalContactlessLimit : Ep2Container
    {
        /// <summary>
        /// SetTrmCtlessLim/CurrCode
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// SetTrmCtlessLim/TrmCtlessCVMLim
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "TrmCtlessCVMLim")]
        public byte[] TerminalContactlessCvmLimit { get; set; }

        /// <summary>
        /// SetTrmCtlessLim/TrmCtlessFL
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "TrmCtlessFL")]
        public byte[] TerminalContactlessFloorLimit { get; set; }

        /// <summary>
        /// SetTrmCtlessLim/TrmCtlessFLInt
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "TrmCtlessFLInt")]
        public byte[] TerminalContactlessFloorLimitInternational { get; set; }

        /// <summary>
        /// SetTrmCtlessLim/TrmCtlessTrxLim
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "TrmCtlessTrxLim")]
        public byte[] TerminalContactlessTrxLimit { get; set; }
    }
}
