using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container
{
    /// <summary>
    /// SetTrmCtlessLim
    /// At a certain currency the contactless limits increase, above the ones used for a Book 4 (KERNEL-1) terminal.
    /// The maximum cardholder amount for a contactless transaction that is possible for the terminal to manage without Cardholder Verification requirements.
    /// Without this required limit, the limit needs to be set to ZERO.
    /// </summary>
    [Ep2XmlItem(Name = "SetTrmCtlessLim")]
    public class TerminalContactlessLimit : Ep2Container
    {
        /// <summary>
        /// CurrCode
        /// ISO4217 three-digit numeric code representing the currency.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// TrmCtlessCVMLim
        /// Terminal Contactless CVM required limit, i.e. the transaction amount above which CVM is required. Can be set to ZERO to lead to OnlinePIN in any case.
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmCtlessCVMLim")]
        public byte[] TerminalContactlessCvmLimit { get; set; }

        /// <summary>
        /// TrmCtlessFL
        /// The highest amount for contactless transaction at the terminal (without online authorisation)
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmCtlessFL")]
        public byte[] TerminalContactlessFloorLimit { get; set; }

        /// <summary>
        /// TrmCtlessTrxLim
        /// The maximum transaction amount for contactless transaction at the terminal (only possible with online authorisation)
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmCtlessTrxLim")]
        public byte[] TerminalContactlessTrxLimit { get; set; }
    }
}
