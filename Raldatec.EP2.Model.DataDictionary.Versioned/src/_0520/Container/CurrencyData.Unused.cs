/*
 * Groups the per-currency terminal settings of a contactless application configuration: capability
 * and qualifier bytes, currency code and exponent, a configuration version, and nested containers
 * for terminal action codes, limits and random-selection thresholds.
 * TerminalContactlessApplicationConfigData holds a list of these under its Currencies property.
 * Only the container-typed properties carry ValidateEp2Container; the plain byte and number
 * properties do not.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container
{
    [Ep2XmlItem(Name = XmlElementName.CurrencyData)]
    public class CurrencyData : Ep2Container
    {
        [Ep2XmlItem(Name = XmlElementName.AdditionalTerminalCapabilities)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] AdditionalTerminalCapabilities { get; set; }

        [Ep2XmlItem(Name = XmlElementName.ApplicationIdentifier)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] ApplicationIdentifier { get; set; }

        [Ep2XmlItem(Name = XmlElementName.TrxFunctionsBitmap)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] ApplicationTransactionFunctionsBitmap { get; set; }

        /// <summary>
        /// Nullable even though tagged Mandatory, so an unset code stays null and can be told apart
        /// from zero; CurrencyExponent below follows the same pattern.
        /// </summary>
        [Ep2XmlItem(Name = XmlElementName.CurrencyCode)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? CurrencyCode { get; set; }

        /// <summary>
        /// Non-nullable long, so an unset version reads as 0 and cannot be told apart from a real
        /// 0.
        /// </summary>
        [Ep2XmlItem(Name = XmlElementName.CurrencyConfigurationVersion)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public long CurrencyConfigurationVersion { get; set; }

        [Ep2XmlItem(Name = XmlElementName.CurrencyExponent)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? CurrencyExponent { get; set; }

        /// <summary>
        /// The only TerminalActionCode here tagged Optional; the denial and online codes below are
        /// Mandatory.
        /// </summary>
        [Ep2XmlItem(Name = XmlElementName.TerminalActionCodeDefault)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public TerminalActionCode DefaultTerminalActionCode { get; set; }

        [Ep2XmlItem(Name = XmlElementName.TerminalActionCodeDenial)]
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public TerminalActionCode DenialTerminalActionCode { get; set; }

        [Ep2XmlItem(Name = XmlElementName.TerminalActionCodeOnline)]
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public TerminalActionCode OnlineTerminalActionCode { get; set; }

        /// <summary>
        /// Typed as TerminalContactlessLimit, whose class tag names it SetTrmCtlessLim, while this
        /// property uses the XmlElementName.TerminalContactlessLimit constant.
        /// </summary>
        [Ep2XmlItem(Name = XmlElementName.TerminalContactlessLimit)]
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public TerminalContactlessLimit TerminalContactlessLimit { get; set; }

        [Ep2XmlItem(Name = XmlElementName.TerminalFloorLimit)]
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public TerminalFloorLimit TerminalFloorLimit { get; set; }

        [Ep2XmlItem(Name = XmlElementName.TerminalTransactionQualifier)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] TerminalTransactionQualifiers { get; set; }

        /// <summary>
        /// Optional, like DefaultTerminalActionCode; when set, it holds one currency code and a
        /// threshold of at most four bytes.
        /// </summary>
        [Ep2XmlItem(Name = XmlElementName.ThresholdRandomSelection)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public ThresholdRandomSelection ThresholdRandomSelection { get; set; }
    }
}
