/*
 * Pairs a mandatory currency code with a floor limit held as raw bytes, under one XML item name.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Xml.Serialization;

    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    [Ep2XmlItem(Name = "TrmFLCurr")]
    public class TerminalFloorLimit : Ep2Container
    {
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// MaxLength counts bytes here, so up to 4 bytes pass. The attribute itself lets a null
        /// array through whatever the condition code says.
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmFL")]
        public byte[] FloorLimit { get; set; }
    }
}
