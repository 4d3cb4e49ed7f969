/*
 * Pairs a currency code with a raw default amount; TerminalContactlessApplicationConfigData holds
 * a list of these under SetDfAuthAmt.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container
{
    [Ep2XmlItem(Name = XmlElementName.DefaultAuthorisationAmount)]
    public class DefaultAuthorisationAmount : Ep2Container
    {
        /// <summary>
        /// Non-nullable with no Range attribute, unlike the CurrCode fields of the sibling
        /// containers, which are capped at 0 to 999.
        /// </summary>
        [Ep2XmlItem(Name = XmlElementName.CurrencyCode)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public short CurrencyCode { get; set; }

        [Ep2XmlItem(Name = XmlElementName.DefaultAmount)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] DefaultAmount { get; set; }
    }
}
